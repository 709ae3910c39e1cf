using UnityEngine;

/// <summary>
/// Health of the player, the enemies, the dinosaurs and destroyable objects. At 0 an enemy counts as
/// a kill (big dinosaurs apart) and anything but the player is destroyed at the end of the frame.
/// </summary>
public class Health : MonoBehaviour {
	public float CurrentHealth = 100;
	// set on the big dinosaurs that levels 6 to 8 count apart
	public bool BigDino;

	private bool Dead;

	public void DamageHealth (float BulletMass, float BulletSpeed) {
		CurrentHealth = Mathf.Max(0, CurrentHealth - BulletMass * BulletSpeed / 100);
		if(CurrentHealth > 0 || Dead){
			return;
		}
		Dead = true;
		if(tag == TagsManager.Enemy){
			if(BigDino){
				GUIGameScene.BigDinoKillCount++;
			}else{
				GUIGameScene.killCount++;
			}
			Status.targetsKilled++;
		}
	}

	/// <summary>
	/// The dead go after this frame's shots, whose decals ImpactManager parents to them after the
	/// damage: the decals go back to their pools, and the object leaves the physics and the scene.
	/// </summary>
	void LateUpdate () {
		if(Dead && tag != TagsManager.Player){
			BulletDecal.Release(gameObject);
			gameObject.SetActive(false);
			Destroy(gameObject);
		}
	}
}
