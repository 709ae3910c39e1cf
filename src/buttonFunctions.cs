/*
 * Handles the main menu buttons by flipping static flags shared with MainMenuHandler (playClicked,
 * QuitDailogShow, isSound) or its own helpShow, and also quits the app or opens an external page.
 * OnGUI covers the screen with the help image while helpShow is set, and a click on this object or
 * Escape hides it.
 */
using UnityEngine;

public class buttonFunctions : MonoBehaviour {
	
	// buttons' variables  
	public  GameObject  sound;
	public static bool helpShow = false;
	private ButtonController script;
	
	public GUIStyle helpScreen;
	
	private void  Start (){
		helpScreen.normal.background = Resources.Load("help_screen") as Texture2D;
	}
	private void  Update (){
        if (Input.GetKeyDown(KeyCode.Escape)) {
            helpShow = false;
        }
    }
	
	private void  OnMouseDown (){
		helpShow = false;
	}
	
	private void  Play (){
		MainMenuHandler.playClicked = true;
	}
	
	/// <summary>
	/// Flips isSound and the global audio pause together, and swaps the texture on the sound
	/// object's ButtonController to match.
	/// </summary>
	private void  SoundCheck (){
		if(MainMenuHandler.isSound){
			print("sound cHeck");
			MainMenuHandler.isSound=false;
			AudioListener.pause=true;
			script  = sound.GetComponent("ButtonController") as ButtonController;
			script.setTexture(Resources.Load("sound_off") as Texture2D);
		}
		else{
			MainMenuHandler.isSound = true;
			AudioListener.pause = false;
			script = sound.GetComponent("ButtonController") as ButtonController;
			script.setTexture(Resources.Load("sound") as Texture2D);
		}
	}
	private void  MoreLink (){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=MELNELOR");
	}
	private void  escapeYes (){
		Application.Quit();
	}
	private void  help (){
		helpShow = true;
	}
	private void  escapeNo (){
		MainMenuHandler.QuitDailogShow = false;
	}
	
	private void  OnGUI (){
		if(helpShow) {
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", helpScreen);
		}
	}
}
