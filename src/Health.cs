using UnityEngine;

/// <summary>
/// Health of the player, the enemies, the dinosaurs and destroyable objects. At 0 an enemy counts as
/// a kill (big dinosaurs apart) and anything but the player is destroyed.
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
		if(tag != TagsManager.Player){
			Destroy(gameObject);
		}
	}
}
