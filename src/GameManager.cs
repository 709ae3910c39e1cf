using UnityEngine;

/// <summary>
/// Clears the statics that carry one run's progress, before a new run starts.
/// </summary>
public class GameManager {
	public static void resetData () {
		GUIGameScene.killCount = 0;
		GUIGameScene.BigDinoKillCount = 0;
		GUIGameScene.destroyedDinos = 0;
		Status.targetsKilled = 0;
		FPSInputController.attack = false;
		FPSInputController.LevelClearedDialog = false;
	}
}
