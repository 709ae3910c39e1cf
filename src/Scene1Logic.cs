/*
 * Runs a four-enemy level. Start zeroes the shared kill count and places one enemy at each of
 * StartPoint1 to StartPoint4. Update refills any destroyed slot at the matching EnemyInstPnt entry
 * until the spawn tally reaches SceneManager.targetToBeKilled. It also raises
 * FPSInputController.LevelClearedDialog 3 s after kills reach that same target.
 */
using UnityEngine;

public class Scene1Logic : MonoBehaviour {
	public Transform EnemyPrefab1;
	public Transform EnemyPrefab2;
	public Transform EnemyPrefab3;
	public Transform EnemyPrefab4;
	
	private Transform Enemy1;
	private Transform Enemy2;
	private Transform Enemy3;
	private Transform Enemy4;
	
	public Transform[] EnemyInstPnt;
	
	int speed;
	bool doCreate=true;
	
	bool doAction = true;
	
	/// <summary>
	/// Counts spawns, starting at the four from Start; a target of 10 allows six refills.
	/// </summary>
	int NoOfEnemies =4;
	
	
	
	// Use this for initialization
	void Start () {
		
		Status.targetsKilled = 0; //init
		// GameObject.Find returns null for a missing name, and reading .transform then throws.
		Transform startPoint1 = GameObject.Find("StartPoint1").transform;
		Transform startPoint2 = GameObject.Find("StartPoint2").transform;
		Transform startPoint3 = GameObject.Find("StartPoint3").transform;
		Transform startPoint4 = GameObject.Find("StartPoint4").transform;
		Enemy1 =  Instantiate(EnemyPrefab1,startPoint1.position,startPoint1.rotation)  as Transform;
		Enemy2 =  Instantiate(EnemyPrefab2,startPoint2.position,startPoint2.rotation)  as Transform;
		Enemy3 =  Instantiate(EnemyPrefab3,startPoint3.position,startPoint3.rotation)  as Transform;
		Enemy4 =  Instantiate(EnemyPrefab4,startPoint4.position,startPoint4.rotation)  as Transform;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// doAction lets the 3 s dialog invoke be scheduled once, not every frame after the target.
		if(Status.targetsKilled >= SceneManager.targetToBeKilled && doAction)
		{
			Invoke("dialogMethod", 3.0f);
			doAction = false;
		}
		// Extra spawns in one frame can step over the target, so respawning stops at it or past
		// it.
		if(NoOfEnemies >= SceneManager.targetToBeKilled)
		{
			return ;
		}
		
		// Destroyed enemies compare equal to null under Unity's overloaded ==, freeing the slot
		// for a refill at identity rotation.
		if(Enemy1 == null )
		{
			Enemy1 = Instantiate(EnemyPrefab1,EnemyInstPnt[0].position,Quaternion.identity) as Transform;
			NoOfEnemies++;
		}
		
		if(Enemy2 == null)
		{
			Enemy2 =  Instantiate(EnemyPrefab2,EnemyInstPnt[1].position,Quaternion.identity)  as Transform;
			NoOfEnemies++;
		}
		
		if(Enemy3 == null)
		{
			Enemy3 =  Instantiate(EnemyPrefab3,EnemyInstPnt[2].position,Quaternion.identity)  as Transform;
			NoOfEnemies++;
		}
		
		if(Enemy4 == null)
		{
			Enemy4 =  Instantiate(EnemyPrefab4,EnemyInstPnt[3].position,Quaternion.identity)  as Transform;
			NoOfEnemies++;
		}
	}
	
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks the call silently.
	/// </summary>
	void dialogMethod()
	{
		FPSInputController.LevelClearedDialog=true;
	}
}
