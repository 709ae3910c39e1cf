using UnityEngine;

/// <summary>
/// On the camera tagged MainCamera: each shot or hit kicks it up by an angle that grows with the
/// force, and it settles back to its rest rotation.
/// </summary>
public class PlayerCamera : MonoBehaviour {
	// degrees of kick per unit of force: a rifle shot (1500) gives 1.5
	public float ShakePerForce = 0.001f;
	public float SettleSpeed = 10;

	private float ShakeAngle;
	private Quaternion RestRotation;

	void Awake () {
		RestRotation = transform.localRotation;
	}

	void Update () {
		ShakeAngle = Mathf.Lerp(ShakeAngle, 0, SettleSpeed * Time.deltaTime);
		transform.localRotation = RestRotation * Quaternion.Euler(-ShakeAngle, 0, 0);
	}

	public void CameraShakeOneShot (float force) {
		ShakeAngle += force * ShakePerForce;
	}
}
