using UnityEngine;

/// <summary>
/// Gives the wave level's kill target to the Scene*Logic scripts, from the value set in the scene.
/// </summary>
public class SceneManager : MonoBehaviour {
	public static int targetToBeKilled;
	public int TargetKills = 6;

	void Awake () {
		targetToBeKilled = TargetKills;
	}
}
