using UnityEngine;

/// <summary>
/// Kills counted for the wave levels; Health raises it and the Scene*Logic scripts compare it with
/// SceneManager.targetToBeKilled.
/// </summary>
public class Status : MonoBehaviour {
	public static int targetsKilled;
}
