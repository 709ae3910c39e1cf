/*
 * Moves a spawned dinosaur along waypoints with a CharacterController. Start chooses the waypoint
 * set by tag. Level 1 uses one fixed tag pair. Levels 2 to 5 compare the object's position with
 * each /LevelN/DinoK/Location marker that dinoSceneHandler spawned at and take the tags of the
 * first match. Update then visits patrolWayPoints in turn: it turns toward each point, moves at
 * patrolSpeed, pauses pauseDuration seconds on arrival, and starts again from the first point when
 * loop is set.
 */
using UnityEngine;

public class playerAI : MonoBehaviour
{
	
	public float patrolSpeed = 3.0f;
	public GameObject[] patrolWayPoints;
	public GameObject[] patrolRunningWayPoints;
	public bool loop = true;
	public float dampingLook = 6.0f;
	public bool attacked = false;
	public float pauseDuration;
	
	/// <summary>
	/// Time.time when the pause at the current waypoint began; 0 means no pause has started yet.
	/// </summary>
	private float curTime;
	/// <summary>
	/// Index into patrolWayPoints of the point being approached.
	/// </summary>
	private int currentWaypoint = 0;
	private CharacterController character;
	private GameObject[] hidePoints;
	
	void Start()
	{
		character = GetComponent<CharacterController>();
		if(MainMenuHandler.levelSelected==1){
			// FindGameObjectsWithTag returns the tagged objects in no guaranteed order, so the
			// visiting order follows that array and not any scene order.
			patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel1Dino1");
			patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel1Dino1");
		}else if(MainMenuHandler.levelSelected==2){
			// This match works because Start runs before the object moves, when it still sits at
			// the marker it was spawned on; Vector3 == is Unity's approximate comparison. If
			// nothing matches, the arrays keep their Inspector values, and a missing marker path
			// makes Find return null and throws.
			if(transform.position==GameObject.Find("/Level2/Dino1/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel2Dino1");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel2Dino1");
			}else if(transform.position==GameObject.Find("/Level2/Dino2/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel2Dino2");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel2Dino2");
			}else if(transform.position==GameObject.Find("/Level2/Dino3/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel2Dino3");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel2Dino3");
			}
		}else if(MainMenuHandler.levelSelected==3){
			if(transform.position==GameObject.Find("/Level3/Dino1/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel3Dino1");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel3Dino1");
			}else if(transform.position==GameObject.Find("/Level3/Dino2/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel3Dino2");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel3Dino2");
			}else if(transform.position==GameObject.Find("/Level3/Dino3/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel3Dino3");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel3Dino3");
			}else if(transform.position==GameObject.Find("/Level3/Dino4/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel3Dino4");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel3Dino4");
			}else if(transform.position==GameObject.Find("/Level3/Dino5/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel3Dino5");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel3Dino5");
			}
		}else if(MainMenuHandler.levelSelected==4){
			if(transform.position==GameObject.Find("/Level4/Dino1/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel4Dino1");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel4Dino1");
			}else if(transform.position==GameObject.Find("/Level4/Dino2/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel4Dino2");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel4Dino2");
			}else if(transform.position==GameObject.Find("/Level4/Dino3/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel4Dino3");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel4Dino3");
			}
		}else if(MainMenuHandler.levelSelected==5){
			if(transform.position==GameObject.Find("/Level5/Dino1/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino1");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino1");
			}else if(transform.position==GameObject.Find("/Level5/Dino2/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino2");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino2");
			}else if(transform.position==GameObject.Find("/Level5/Dino3/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino3");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino3");
			}else if(transform.position==GameObject.Find("/Level5/Dino4/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino4");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino4");
			}else if(transform.position==GameObject.Find("/Level5/Dino5/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino5");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino5");
			}else if(transform.position==GameObject.Find("/Level5/Dino6/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino6");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino6");
			}else if(transform.position==GameObject.Find("/Level5/Dino7/Location").transform.position){
				patrolWayPoints=GameObject.FindGameObjectsWithTag("wayPointsLevel5Dino7");
				patrolRunningWayPoints=GameObject.FindGameObjectsWithTag("runningWPLevel5Dino7");
			}
		}
	}
	
	void Update()
	{
		// When the index reaches Length with loop set, it resets to 0 and patrol resumes next
		// frame; without loop the object stops. An empty array with loop set resets every frame
		// and never moves.
		if(currentWaypoint < patrolWayPoints.Length) {
			patrol();
		} else if(loop) {
			//start from the beginning again
			currentWaypoint = 0;
		}
	}
	
	void patrol()
	{
		Vector3 destination = patrolWayPoints[currentWaypoint].transform.position;
		// Flattening the target to the object's own height keeps height differences from blocking
		// arrival and keeps the turn level.
		destination.y = transform.position.y;
		Vector3 forwardVector = destination - transform.position;
		
		// Within 0.5 units counts as arrived. Arriving at Time.time 10.0 with pauseDuration 2
		// advances the index on the first frame at or after 12.0.
		if(forwardVector.magnitude < 0.5f) {
			if(curTime == 0f) {
				curTime = Time.time;
			}
			
			if((Time.time - curTime) >= pauseDuration) {
				currentWaypoint++;
				curTime = 0f;
			}
		} else {
			// The slerp factor is deltaTime*dampingLook, so at 60 fps and 6.0 each frame closes
			// 10% of the remaining angle; the move covers 3/60 = 0.05 units per frame at the
			// default speed.
			Quaternion lookRotation = Quaternion.LookRotation(destination-transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*dampingLook);
			character.Move(forwardVector.normalized * patrolSpeed * Time.deltaTime);
		}
	}
}
