using UnityEngine;

/// <summary>
/// Grid of buttons for levels 1 to 10; each stores the choice and loads the game scene.
/// </summary>
public class LevelSelection : MonoBehaviour {

	private int w;
	private int h;
	/// <summary>
	/// Static so the choice survives the scene load; it is MainMenuHandler.levelSelected, which the
	/// level scene builds and judges.
	/// </summary>
	public static int levelSelected { get { return MainMenuHandler.levelSelected; } set { MainMenuHandler.levelSelected = value; } }
	/// <summary>
	/// Set by MainMenuScript2's Play; the grid is drawn only while it is set.
	/// </summary>
	public static bool showLevelScene;
	private GUIStyle Dialog;

	// Use this for initialization
	void Start () {
		// Cached once in Start, so the layout does not follow later resolution changes.
		w = Screen.width;
		h = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
	
		if(!showLevelScene){
			return;
		}
		
		GUI.Box(new Rect(0, 0, w, h),string.Empty);   
		
		if(GUI.Button(new Rect(0.1f*w, 0.1f*h,0.2f*w, 0.2f*h), "Level1"))
		{
			levelSelected = 1;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.3f*w, 0.1f*h,0.2f*w, 0.2f*h), "Level2"))
		{   
			levelSelected = 2;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.5f*w, 0.1f*h,0.2f*w, 0.2f*h), "Level3"))
		{ 
			levelSelected = 3;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.7f*w, 0.1f*h, 0.2f*w, 0.2f*h), "Level4"))
		{
			levelSelected = 4;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.1f*w, 0.3f*h,0.2f*w, 0.2f*h), "Level5"))
		{
			levelSelected = 5;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.3f*w, 0.3f*h,0.2f*w, 0.2f*h), "Level6"))
		{
			levelSelected = 6;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.5f*w, 0.3f*h, 0.2f*w, 0.2f*h), "Level7"))
		{
			levelSelected = 7;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.7f*w, 0.3f*h,0.2f*w, 0.2f*h), "Level8"))
		{
			levelSelected = 8;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.1f*w, 0.5f*h,0.2f*w, 0.2f*h), "Level9"))
		{
			levelSelected = 9;
			Application.LoadLevel("dinosours");
		}
		if(GUI.Button(new Rect(0.3f*w, 0.5f*h,0.2f*w, 0.2f*h), "Level10"))
		{
			levelSelected = 10;
			Application.LoadLevel("dinosours");
		}
	}
}
