using UnityEngine;

/// <summary>
/// The decal a bullet leaves, with the impact effects Weapon clones for it; ImpactManager plays the
/// one that fits the surface hit.
/// </summary>
public class BulletDecal : MonoBehaviour {
	public ParticleSystem prtDefaultClone;
	public ParticleSystem prtConcreteClone;
	public ParticleSystem prtWoodClone;
	public ParticleSystem prtMetalClone;
	public ParticleSystem prtGroundClone;
	public ParticleSystem prtBodyClone;

	/// <summary>
	/// ImpactManager parents each decal to what it hit, but the decals belong to the weapons'
	/// pools: before that object is destroyed they go back to the level cache, inactive.
	/// </summary>
	public static void Release (GameObject host) {
		Transform cache = GameObject.FindGameObjectWithTag(TagsManager.LEVELCache).transform;
		foreach(BulletDecal decal in host.GetComponentsInChildren<BulletDecal>()){
			decal.transform.parent = cache;
			decal.gameObject.SetActive(false);
		}
	}
}
