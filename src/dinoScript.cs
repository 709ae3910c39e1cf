/*
 * Removes a dinosaur when its trigger meets an object named RPointLast: it increments
 * GUIGameScene.destroyedDinos, calls BulletDecal.Release on the parent and destroys it.
 */
using UnityEngine;

public class dinoScript : MonoBehaviour {
	
	private static dinoScript instance;
	
	private int BulletHits = 3;

	// points where the dino runs from
	public Transform point1;
	public Transform point2;
	public Transform point3;
	
	public Transform Raptor;
	public bool collide1;
	public bool collide2;
	public bool collide3;
	
	public GameObject PowerPlane1;
	public GameObject EmptyPower;
	public bool bullethitAnim; 
	public bool move=true;
	private bool reachedEnd;
	
	public AudioClip DinoDeath;
	private void Start () {

		bullethitAnim = false;
		// Replaces any Inspector value with this object's parent.
		Raptor=transform.parent;  
	}
	
	private void Update (){
		if(move==false){
			return;
		}
	}
	
	
	public static dinoScript SharedInstance(){
		instance=new dinoScript();
		return instance;
	}
	
	private void OnTriggerEnter (Collider collision){
		if(collision.name=="RPointLast"&&!reachedEnd){
			// Set before counting, so repeated trigger events count one dinosaur only once.
			reachedEnd=true;
			print("" + GUIGameScene.destroyedDinos);
			GUIGameScene.destroyedDinos++;
			BulletDecal.Release(Raptor.gameObject);
			Destroy(Raptor.gameObject);
		}
	}
}
