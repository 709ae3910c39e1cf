using UnityEngine;

/// <summary>
/// The player's input flags for the level scripts: attack is raised by the player's first shot and
/// lets Scene10Logic spawn its sixth enemy; while LevelClearedDialog is raised, after a wave level
/// is cleared, the level-cleared dialog is drawn.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public static bool attack;
	public static bool LevelClearedDialog;

	void Update () {
		if(Input.GetButton("Fire1")){
			attack = true;
		}
	}

	void OnGUI () {
		if(LevelClearedDialog){
			GUI.Box(new Rect(0.4f*Screen.width, 0.45f*Screen.height, 0.2f*Screen.width, 0.1f*Screen.height), "Level Cleared");
		}
	}
}
