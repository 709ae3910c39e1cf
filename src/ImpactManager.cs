/*
 * Resolves each shot fired from a muzzle: a raycast along the muzzle's forward axis finds the hit,
 * and then damage, camera shake, a surface-specific decal, particles and sound, and a physics push
 * are applied. Start builds two parallel lists, scene targets and their Health components, which
 * stay index-aligned so SetDamage can map a hit object to its Health. Impact must run before
 * SpawnBulletDecal, because it stores the decal clone, the decal script, and the computed hit
 * position and rotation that SpawnBulletDecal and DecalActivation read from fields.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Weapon))]

public class ImpactManager : MonoBehaviour {
	private GameObject Player;
	private PlayerCamera MyPlayerCamera;
	/// <summary>
	/// Index i here matches index i in AllTargetsHealth; only objects found in Start can ever take
	/// damage.
	/// </summary>
	private List <GameObject> AllTargets = new List<GameObject>();
	private List <Health> AllTargetsHealth = new List<Health>();
	public GameObject DecalGO;
	public GameObject DecalClone;
	public BulletDecal MyBulletDecal;

	public Texture2D texDefault;
	public Texture2D texConcrete;
	public Texture2D texWood;
	public Texture2D texMetal;
	public Texture2D texGround;
	public Texture2D texBody;

	public AudioClip sndDefault;
	public AudioClip sndConcrete;
	public AudioClip sndWood;
	public AudioClip sndMetal;
	public AudioClip sndGround;
	public AudioClip sndBody;
	
	public ParticleSystem prtDefault;
	public ParticleSystem prtConcrete;
	public ParticleSystem prtWood;
	public ParticleSystem prtMetal;
	public ParticleSystem prtGround;
	public ParticleSystem prtBody;
	
	private RaycastHit MyHit;
	private Ray MyRay;
	private Collider TargetCollider;
	private Vector3 CalculatedPosition;
	private Quaternion CalculatedRotation;


	void Start(){
		Player = GameObject.FindGameObjectWithTag(TagsManager.Player);
		MyPlayerCamera = GameObject.FindGameObjectWithTag(TagsManager.MainCamera).GetComponent<PlayerCamera>();
		AllTargets.Add(Player);
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag(TagsManager.Enemy));
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag(TagsManager.DestroyableObject));
		 
		// Null entries are removed and i is stepped back so the next element is not skipped; this
		// keeps both lists the same length and in the same order.
		for(int i=0;i<AllTargets.Count;i++){
			if(AllTargets[i]!=null){
			AllTargetsHealth.Add(AllTargets[i].GetComponent<Health>());
			}
			else{
				AllTargets.RemoveAt(i--);
			}
		}
	}
	
	public void Impact(Transform Muzzle,float BulletMass,float BulletSpeed,GameObject TmpDecalClone,BulletDecal TmpDecalScript){
		
		// These are kept in fields because SpawnBulletDecal and DecalActivation use them after
		// this method returns.
		MyBulletDecal = TmpDecalScript;
		DecalClone = TmpDecalClone;
		
		MyRay = new Ray(Muzzle.position,Muzzle.forward);
		Physics.Raycast(MyRay, out MyHit);
		TargetCollider = MyHit.collider;
		
		// Moves the point 0.03% of the way back toward the muzzle: a hit 100 units away sits 0.03
		// units in front of the surface.
		CalculatedPosition = MyHit.point + (Muzzle.position - MyHit.point)*0.0003f;
		// Turns the decal's forward axis to point into the surface, opposite the hit normal.
		CalculatedRotation = Quaternion.FromToRotation (Vector3.forward , -MyHit.normal);
		
		if(TargetCollider!=null && !TargetCollider.isTrigger){
			
			// Only these tags are looked up for damage, and a match also needs the object to be in
			// AllTargets from Start.
			if(TargetCollider.tag == TagsManager.Enemy || TargetCollider.tag == TagsManager.Player || TargetCollider.tag == TagsManager.DestroyableObject){
				SetDamage(BulletMass,BulletSpeed,TargetCollider.gameObject);
			}
			
			if(TargetCollider.tag == TagsManager.Player){
					// The shake strength is the bullet's momentum, mass times speed.
					MyPlayerCamera.CameraShakeOneShot(BulletMass*BulletSpeed);
			}
			
			SpawnBulletDecal(TargetCollider);
				
			if(TargetCollider.rigidbody){
				// The push is momentum divided by the body's mass, so heavier bodies move less:
				// mass 0.01, speed 400 and body mass 2 give a force of 2 along the muzzle
				// direction.
				TargetCollider.rigidbody.AddForce(Muzzle.forward*(BulletMass*BulletSpeed/TargetCollider.rigidbody.mass));
			}
		}
	}
	
	void SetDamage(float SetBulletMass,float SetBulletSpeed, GameObject TempGO){
		// Linear search by reference; break stops after the first match.
		for(int i=0;i<AllTargets.Count;i++){
			if(AllTargets[i] == TempGO){
				AllTargetsHealth[i].DamageHealth(SetBulletMass,SetBulletSpeed);
				break;
			}
		}
	}
	
	/// <summary>
	/// Chooses the texture, particle clone and sound by the collider's tag and places the effect at
	/// the point and rotation stored by Impact. Destroyable and physics objects share the wood set,
	/// enemy and player share the body set, and any other tag falls to the defaults.
	/// </summary>
	public void SpawnBulletDecal (Collider TargetCollider){
		DecalActivation(TargetCollider.transform);
		switch(TargetCollider.tag){
			case TagsManager.matConcrete:
				DecalClone.renderer.material.mainTexture = texConcrete;
				MyBulletDecal.prtConcreteClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtConcreteClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtConcreteClone.Play();
				AudioSource.PlayClipAtPoint(sndConcrete,CalculatedPosition);
			break;
			
			case TagsManager.DestroyableObject:
			case TagsManager.PhysicsObject:
			case TagsManager.matWood:
				DecalClone.renderer.material.mainTexture = texWood;
				MyBulletDecal.prtWoodClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtWoodClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtWoodClone.Play();
				AudioSource.PlayClipAtPoint(sndWood,CalculatedPosition);
			break;
			
			case TagsManager.matMetal:
				DecalClone.renderer.material.mainTexture = texMetal;
				MyBulletDecal.prtMetalClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtMetalClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtMetalClone.Play();
				AudioSource.PlayClipAtPoint(sndMetal,CalculatedPosition);
			break;
			
			case TagsManager.matGround:
				DecalClone.renderer.material.mainTexture = texGround;
				MyBulletDecal.prtGroundClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtGroundClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtGroundClone.Play();
				AudioSource.PlayClipAtPoint(sndGround,CalculatedPosition);
			break;
			
			case TagsManager.Enemy:
			case TagsManager.Player:
				DecalClone.renderer.material.mainTexture = texBody;
				MyBulletDecal.prtBodyClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtBodyClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtBodyClone.Play();
				AudioSource.PlayClipAtPoint(sndBody,CalculatedPosition);
			break;
			
			default:
				DecalClone.renderer.material.mainTexture = texDefault;
				MyBulletDecal.prtDefaultClone.transform.position = CalculatedPosition;
				MyBulletDecal.prtDefaultClone.transform.rotation = CalculatedRotation;
				MyBulletDecal.prtDefaultClone.Play();
				AudioSource.PlayClipAtPoint(sndDefault,CalculatedPosition);
			break;
		}
	}
	
	void DecalActivation(Transform TargetColliderTransform){
		DecalClone.transform.position = CalculatedPosition;
		DecalClone.transform.rotation = CalculatedRotation;
		// Parenting to the hit object makes the decal follow it when it moves.
		DecalClone.transform.parent = TargetColliderTransform;
		DecalClone.SetActive(true);
	}
}
