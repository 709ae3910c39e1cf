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
}
