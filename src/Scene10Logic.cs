/*
 * Runs one level's enemy spawning and clear check. Start resets the shared kill count and places
 * five enemies at scene objects named StartPoint1 to StartPoint5. Update refills each emptied slot
 * at its EnemyInstPnt entry until the spawn tally reaches SceneManager.targetToBeKilled. Once
 * kills reach that target, the level-cleared flag on FPSInputController is raised 3 s later. A
 * sixth slot is filled only while FPSInputController.attack is true.
 */
using UnityEngine;

public class Scene10Logic : MonoBehaviour {
	public Transform EnemyPrefab1;
	public Transform EnemyPrefab2;
	public Transform EnemyPrefab3;
	public Transform EnemyPrefab4;
	public Transform EnemyPrefab5;
	public Transform EnemyPrefab6;
	
	private Transform Enemy1;
	private Transform Enemy2;
	private Transform Enemy3;
	private Transform Enemy4;
	private Transform Enemy5;
	private Transform Enemy6;
	
	public Transform[] EnemyInstPnt;
	
	int speed;
	bool doCreate=true;
	
	bool doAction = true;
	
	/// <summary>
	/// Counts enemies spawned so far, starting at the five placed in Start; with a target of 8, at
	/// most three more spawn unless several fill in one frame.
	/// </summary>
	int NoOfEnemies =5;
	
	
	
	// Use this for initialization
	void Start () {
		
		Status.targetsKilled = 0; //init
		// Each name must exist in the scene; Find then returns null and reading .transform throws.
		Transform startPoint1 = GameObject.Find("StartPoint1").transform;
		Transform startPoint2 = GameObject.Find("StartPoint2").transform;
		Transform startPoint3 = GameObject.Find("StartPoint3").transform;
		Transform startPoint4 = GameObject.Find("StartPoint4").transform;
		Transform startPoint5 = GameObject.Find("StartPoint5").transform;
		Transform startPoint6 = GameObject.Find("StartPoint6").transform;
		Enemy1 =  Instantiate(EnemyPrefab1,startPoint1.position,startPoint1.rotation)  as Transform;
		Enemy2 =  Instantiate(EnemyPrefab2,startPoint2.position,startPoint2.rotation)  as Transform;
		Enemy3 =  Instantiate(EnemyPrefab3,startPoint3.position,startPoint3.rotation)  as Transform;
		Enemy4 =  Instantiate(EnemyPrefab4,startPoint4.position,startPoint4.rotation)  as Transform;
		Enemy5 =  Instantiate(EnemyPrefab5,startPoint5.position,startPoint5.rotation)  as Transform;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// doAction makes the level-cleared dialog get scheduled only once, 3 s after the kill
		// count reaches the target.
		if(Status.targetsKilled >= SceneManager.targetToBeKilled && doAction)
		{
			Invoke("dialogMethod", 3.0f);
			doAction = false;
		}
		// Respawning stops once NoOfEnemies reaches the target, also when a frame that refills
		// several slots at once pushes it past.
		if(NoOfEnemies >= SceneManager.targetToBeKilled)
		{
			return ;
		}
		
		// A destroyed enemy compares equal to null under Unity's overloaded ==, which is how a
		// kill frees its slot.
		if(Enemy1 == null )
		{
			// Refills use identity rotation, while Start copies each start point's rotation.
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
		
		if(Enemy5 == null)
		{
			Enemy5 =  Instantiate(EnemyPrefab5,EnemyInstPnt[4].position,Quaternion.identity)  as Transform;
			NoOfEnemies++;
		}
		
		// The sixth slot starts empty and is first filled here, only while attack is set, and it
		// counts toward the tally like the others.
		if(Enemy6 == null && FPSInputController.attack == true)
		{
			Enemy6 =  Instantiate(EnemyPrefab6,EnemyInstPnt[5].position,Quaternion.identity)  as Transform;
			NoOfEnemies++;
		}
	}
	
	/// <summary>
	/// Reached only by name through Invoke, so renaming it breaks the call silently.
	/// </summary>
	void dialogMethod()
	{
		FPSInputController.LevelClearedDialog=true;
	}
}
