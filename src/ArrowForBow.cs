using UnityEngine;

/// <summary>
/// A crossbow arrow: once Weapon sets ToMoove it flies forward on its own every frame.
/// </summary>
public class ArrowForBow : MonoBehaviour {
	public bool ToMoove;
	public float ArrowSpeed = 40;

	void Update () {
		if(ToMoove){
			transform.position += transform.forward * ArrowSpeed * Time.deltaTime;
		}
	}
}
