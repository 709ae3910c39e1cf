/*
 * Runs a four-enemy level. Start zeroes the shared kill count and places enemies at StartPoint1,
 * StartPoint2, StartPoint3 and StartPoint5. Update refills any destroyed slot at the matching
 * EnemyInstPnt entry until the spawn tally reaches SceneManager.targetToBeKilled. It raises
 * FPSInputController.LevelClearedDialog 3 s after kills reach that target.
 */
using UnityEngine;

public class Scene2Logic : MonoBehaviour {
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
	/// Counts spawns, starting at the four from Start; with a target of 6 only two refills happen.
	/// </summary>
	int NoOfEnemies =4;
	
	
	
	// Use this for initialization
	void Start () {
		
		Status.targetsKilled = 0; //init
		Transform startPoint1 = GameObject.Find("StartPoint1").transform;
		Transform startPoint2 = GameObject.Find("StartPoint2").transform;
		Transform startPoint3 = GameObject.Find("StartPoint3").transform;
		// This scene looks up the object named StartPoint5 for the fourth enemy, so that name must
		// exist here.
		Transform startPoint4 = GameObject.Find("StartPoint5").transform;
		Enemy1 =  Instantiate(EnemyPrefab1,startPoint1.position,startPoint1.rotation)  as Transform;
		Enemy2 =  Instantiate(EnemyPrefab2,startPoint2.position,startPoint2.rotation)  as Transform;
		Enemy3 =  Instantiate(EnemyPrefab3,startPoint3.position,startPoint3.rotation)  as Transform;
		Enemy4 =  Instantiate(EnemyPrefab4,startPoint4.position,startPoint4.rotation)  as Transform;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// doAction lets the 3 s dialog invoke be scheduled only once.
		if(Status.targetsKilled >= SceneManager.targetToBeKilled && doAction)
		{
			Invoke("dialogMethod", 3.0f);
			doAction = false;
		}
		// Respawning stops at the target or past it, since several refills in one frame can skip
		// past it.
		if(NoOfEnemies >= SceneManager.targetToBeKilled)
		{
			return ;
		}
		
		// A destroyed enemy compares equal to null under Unity's overloaded ==, so its slot is
		// refilled at identity rotation.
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
