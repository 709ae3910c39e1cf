using UnityEngine;

/// <summary>
/// Flags shared by the level scripts: attack lets Scene10Logic spawn its sixth enemy, and
/// LevelClearedDialog is raised when a wave level is cleared.
/// </summary>
public class FPSInputController : MonoBehaviour {
	public static bool attack;
	public static bool LevelClearedDialog;
}
