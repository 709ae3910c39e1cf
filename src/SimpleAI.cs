using UnityEngine;

/// <summary>
/// Spots the player by line of sight, distance and view angle, then turns, chases and fires.
/// </summary>
public class SimpleAI : MonoBehaviour {
  private NavMeshAgent My_NMA;
  public GameObject Player;

  // radius where playes is gets AI's attention
  public float AttackDistance = 18;
  // angle, where is a zone for to check player presence 
  public float SeeAngle = 45;  
  // radius where AI will start shooting
  public float AttackAngle = 15;
  public float RotationSpeed = 10;

  // its your weapon name as it says ;)
  public string MyWeaponNAME = "myWeapon";

  // position vectors for distance/angle  checking
  private Vector3 PlayerPosition;
  private Vector3 PlayerDirection;
  private float PlayerDistance;
  private float PlayerAngle;

  // if see player
  public bool SeePlayer;

  // my components
  private Transform MyTransform;
  private Weapon MyWeapon;
  private RaycastHit MyHit;

  // raycaster :)
  private Ray MyRay;

  void Awake () {
    // NavMesh setup    
    My_NMA = GetComponent<NavMeshAgent>();
    // The agent halts 5 units from the player instead of pushing into it.
    My_NMA.stoppingDistance = 5;

    MyTransform = transform;
    // The weapon must be a direct child named MyWeaponNAME.
    MyWeapon = transform.FindChild(MyWeaponNAME).GetComponent<Weapon>();

    // play identification
    Player = GameObject.FindGameObjectWithTag("Player");
	}

  /// <summary>
  /// Sight requires the first thing the ray hits to be tagged Player. If the ray hits nothing,
  /// SeePlayer keeps its previous value.
  /// </summary>
  void LateUpdate()
  {
    ////////////////////////////////////
    // distance/angle calc ////////////
    /////////////////////////////////

    PlayerPosition = Player.transform.position;
    PlayerDirection = PlayerPosition - MyTransform.position;
    PlayerDistance = Vector3.Distance(PlayerPosition, MyTransform.position);
    PlayerAngle = Vector3.Angle(PlayerDirection, MyTransform.forward);
    
    /////////////////////////////////////
    // see player check ///////////////
    /////////////////////////////////

    // define ray stats
    MyRay = new Ray(
      MyTransform.position,
      PlayerDirection.normalized);

    // start ray casting
    if (Physics.Raycast(MyRay, out MyHit))
    {
      // if player hit
      if (MyHit.collider.tag == "Player")
      {
        // check is it angle and distance corresponds to start a hunting
        if (PlayerDistance < AttackDistance && PlayerAngle < SeeAngle)
        {
          SeePlayer = true;
        }

        else
        {
          SeePlayer = false;
        }
      }
      else SeePlayer = false;
    }


    // if see player activity start
    if (SeePlayer)
    {
      // look at a player
      MyTransform.rotation = Quaternion.Lerp(
        MyTransform.rotation,
        Quaternion.LookRotation(PlayerPosition - MyTransform.position),
        RotationSpeed * Time.deltaTime);

      // check attack angle - if its fine for shooting
      if (PlayerAngle < AttackAngle)
      {
        // start shooting
        MyWeapon.Shooting();
      }

      // keep coursing to a player
      My_NMA.SetDestination(PlayerPosition);
    }
  }
}
