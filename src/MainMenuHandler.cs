/*
 * Drives the main menu scene. Start sets audio from the static isSound flag, reads saved progress
 * from PlayerPrefs and loads the button textures from Resources. Update turns Escape presses and
 * the static flags playClicked and QuitDailogShow into which of the menu and quit dialog objects
 * is active each frame. OnGUI draws the level grid while playClicked is set, locks levels above
 * the saved progress, and on a click stores levelSelected and loads the game scene.
 * buttonFunctions sets these static fields from button callbacks, and the game scene scripts read
 * levelSelected after the scene change.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour {

	// buttons' variables
	public static bool playClicked;
	public GameObject LevelSelectionMenu;
	public GameObject LevelBtnFunctions;
	public GameObject MainMenu;
	/// <summary>
	/// Highest cleared level from the PlayerPrefs key "LEVEL", or 0 if the key is absent.
	/// </summary>
	private int levelCleared;
	public GUIStyle lvl1;
	public GUIStyle lvl2;
	public GUIStyle lvl3;
	public GUIStyle lvl4;
	public GUIStyle lvl5;
	public GUIStyle lvl6;
	public GUIStyle lvl7;
	public GUIStyle lvl8;
	public GUIStyle lvl9;
	public GUIStyle lvl10;
	public GUIStyle back;
	public GUIStyle dailog;
	public GUIStyle locked;
	public GUIStyle LevelLabel;
	/// <summary>
	/// Screen size is cached once in Start, and every GUI rect is a fraction of it, so a later
	/// resolution change is not picked up.
	/// </summary>
	private int w;
	private int h;
	public GUIStyle loadingTextStyle;
	private Texture LoadingTex;
	/// <summary>
	/// Set by a level click so that later OnGUI passes draw only the loading screen until the scene
	/// switch.
	/// </summary>
	private bool isLoading;
	public GameObject QuitDailog;
	public static bool QuitDailogShow;
	
	// game variables
	public static int levelSelected = 5;
	public static bool isSound = true;
	
	// Use this for initialization
	
	private void  Start (){
		// AudioListener.pause mutes all audio globally, while audio.Play starts this object's own
		// AudioSource.
		if(isSound){
			AudioListener.pause=false;
			audio.Play();
		}else{
			AudioListener.pause=true;
		}
		QuitDailogShow=false;
		playClicked  = false;
		levelCleared=PlayerPrefs.GetInt("LEVEL",0);
		
		// store screen width & height
		w = Screen.width;
		h = Screen.height;
		
		// loading menu GUI
		lvl1.normal.background = Resources.Load("1") as Texture2D;
		lvl2.normal.background = Resources.Load("2") as Texture2D;
		lvl3.normal.background = Resources.Load("3") as Texture2D;
		lvl4.normal.background = Resources.Load("4") as Texture2D;
		lvl5.normal.background = Resources.Load("5") as Texture2D;
		lvl6.normal.background = Resources.Load("6") as Texture2D;
		lvl7.normal.background = Resources.Load("7") as Texture2D;
		lvl8.normal.background = Resources.Load("8") as Texture2D;
		back.normal.background = Resources.Load ("back") as Texture2D;
		dailog.normal.background = Resources.Load ("missions") as Texture2D;
		locked.normal.background = Resources.Load("lock") as Texture2D;
		LoadingTex = Resources.Load("LoadingBg") as Texture2D;
	}
	private void  Update (){
		// While the help overlay is up, a click dismisses it and Escape is not handled by this
		// script.
		if (Input.GetMouseButtonDown (0) && buttonFunctions.helpShow) {
            buttonFunctions.helpShow = false;
        }

        if (Input.GetKeyDown (KeyCode.Escape) && buttonFunctions.helpShow == false) {
			// Escape leaves the level grid first, and opens the quit dialog only from the plain
			// menu.
			if(playClicked)
			{
				playClicked = false;
			}
			else
			{				
				// showing quit dailog 
				QuitDailog.SetActive(true);
				MainMenu.SetActive(false);
				QuitDailogShow=true;
			}
		}
		// escapeNo clears QuitDailogShow, and that closes the dialog here; below, the menu stays
		// hidden while the grid or the dialog is up.
		if(!QuitDailogShow){
			QuitDailog.SetActive(false);
		}
		if(playClicked){
			MainMenu.SetActive(false);
		}
		else if(QuitDailogShow){}
		else 
		{
			MainMenu.SetActive(true);
		}
	  }
	  private void  OnGUI (){
		  if(isLoading){
			ShowLoading();
			return;
		}
		// Audio is paused while the grid is drawn and resumed in the else branch only if sound is
		// on.
		if(playClicked){
			AudioListener.pause=true;
			
			GUI.Box(new Rect (0, 0, w, h), "" , dailog); 
			// Buttons are square, with both sides 0.12*w; at 1280x720 each is 153.6 px and this
			// one sits at (256, 216).
			if(GUI.Button(new Rect(0.20f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", lvl1)){
			isLoading = true;
			levelSelected =1;
			Application.LoadLevel("GameSceneDinosours");
			}

			// Level n is playable when levelCleared >= n-1; otherwise a locked button with an
			// ignored result fills the same rect. With levelCleared 3, levels 1 to 4 are playable.
			if(levelCleared >=1){
			if(GUI.Button(new Rect(0.37f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", lvl2)) {
					isLoading = true;
					levelSelected = 2;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.37f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", locked);
			}
				if(levelCleared >=2){		
					if(GUI.Button(new Rect(0.54f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", lvl3)) {
						isLoading = true;
						levelSelected = 3;
						Application.LoadLevel("GameSceneDinosours");
					}
				}else{
				GUI.Button(new Rect(0.54f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", locked);
				}

				if(levelCleared >=3){
				if(GUI.Button(new Rect(0.71f*w , 0.30f*h , 0.12f*w , 0.12f*w), "", lvl4)) {
					isLoading = true;
					levelSelected = 4;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.71f*w , 0.30f*h , 0.12f*w , 0.12f*w), "",locked);
			}

			if(levelCleared >=4){
				if(GUI.Button(new Rect(0.20f*w , 0.55f*h , 0.12f*w , 0.12f*w),"",lvl5)) {
					isLoading = true;
					levelSelected = 5;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.20f*w , 0.55f*h , 0.12f*w , 0.12f*w), "",locked);
			}

			if(levelCleared >=5){
				if(GUI.Button(new Rect(0.37f*w , 0.55f*h , 0.12f*w , 0.12f*w), "", lvl6)) {
					isLoading = true;
					levelSelected = 6;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.37f*w , 0.55f*h , 0.12f*w , 0.12f*w),"",locked);
			}
			
			if(levelCleared >=6) {
				if(GUI.Button(new Rect(0.54f*w , 0.55f*h , 0.12f*w , 0.12f*w), "", lvl7)) {
					isLoading = true;
					levelSelected = 7;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.54f*w , 0.55f*h , 0.12f*w , 0.12f*w),"",locked);
			}
			
			if(levelCleared >=7) {
				if(GUI.Button(new Rect(0.71f*w , 0.55f*h , 0.12f*w , 0.12f*w), "", lvl8)) {
					isLoading = true;
					levelSelected = 8;
					Application.LoadLevel("GameSceneDinosours");
				}
			}else{
				GUI.Button(new Rect(0.71f*w , 0.55f*h , 0.12f*w , 0.12f*w),"",locked);
			}
			
			// Returning to the menu lets the else branch below resume audio on the next pass.
			if(GUI.Button(new Rect(0.10f*w , 0.78f*h , 0.08f*w , 0.08f*w), "", back))
				playClicked = false;
		}else if(isSound) {
			AudioListener.pause=false;
		}
	}
		
	  
	/// <summary>
	/// Shown on every OnGUI pass after a level click: a full-screen texture under a centred label.
	/// </summary>
	private void  ShowLoading (){
		// pause sound
		AudioListener.pause=true;
		
		// load image
		GUI.DrawTexture(new Rect(0, 0, w, h), LoadingTex);
		
		// show loading
		loadingTextStyle.fontSize = GetFontSize(10);
		loadingTextStyle.normal.textColor = Color.white;
		loadingTextStyle.alignment = TextAnchor.MiddleCenter;
		// The label is half the screen wide and 0.1*w tall, centred; at 1280x720 that is (320,
		// 296, 640, 128).
		GUI.Label(new Rect(0.5f*w - 0.5f*w*0.5f,0.5f*h - 0.1f*w*0.5f,0.5f*w,0.1f*w), "Loading...", loadingTextStyle);
		
		return;
	}
	 
	/// <summary>
	/// Integer division of the shorter screen side, so 720/10 gives 72; a Ratio of 0 throws
	/// DivideByZeroException.
	/// </summary>
	public int  GetFontSize (int Ratio){
		return Mathf.Min(Screen.width, Screen.height) / Ratio ; 
	}
	     
    private void  zombieAppear (){
	}
}
