using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guards against objects tagged Enemy. The list is gathered once in Awake, so enemies spawned
/// later are never targeted.
/// </summary>
public class Turret : MonoBehaviour
{
  // debug line stuff
  public bool DV_ShowTargetLine;

  // case tower and metchine guns objects and scripts
  public string TurretTowerNameGO;
  public string LeftCannonNameGO;
  public string RightCannonNameGO;

  private Transform TurretTower;
  private Weapon MyLeftCannon;
  private Weapon MyRightCannon;

  // raycaster
  private Ray MyRay;
  private RaycastHit MyHit;

  // position vectors
  private Vector3 TargetDirection;
  private Vector3 CurrentTargetPosition;

  private GameObject CurrentTarget;

  // some case mathematics
  private float ReadyTime;
  private float TargetDistance;
  private float CurrentDistance;

  // the case attack zone
  public float AttackZone = 20;
  public float AttackAngle = 15;

  // case active stats
  public float RotationSpeed = 15;

  // target store
  private List<GameObject> AllTargets = new List<GameObject>();

  void Awake()
  {
    TurretTower = transform.Find(TurretTowerNameGO);

    // Without the tower the cannons are not looked up, and ErrorChecker reports all three.
    if (TurretTower)
    {
      MyLeftCannon = TurretTower.Find(LeftCannonNameGO).GetComponent<Weapon>();
      MyRightCannon = TurretTower.Find(RightCannonNameGO).GetComponent<Weapon>();
    }

    ErrorChecker();

    // Awake still runs while the component is disabled, so the list is filled before
    // TurretActivator enables it.
    AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
  }

  void Update()
  {
    ProtectionActivity();

    // look at target position
    if (CurrentTarget != null && DV_ShowTargetLine)
    {
      Debug.DrawLine(TurretTower.position, CurrentTargetPosition, Color.blue);
    }
  }

  ////////////////////////////////////////////////////////////////////////
  /// Main activity here ////////////////////////////////////////////////
  ////////////////////////////////////////////////////////////////////////

  private void ProtectionActivity()
  {

    // attack process
    if (CurrentTarget != null && CurrentTarget.activeSelf)
    {

      // declare vectors
      CurrentTargetPosition = CurrentTarget.transform.position;
      // Read before CaseNearestTarget, so a target switch only takes effect next frame.
      TargetDirection = CurrentTargetPosition - TurretTower.position;

      // scane for nearest target
      CaseNearestTarget();

      // check attack zone
      if (Vector3.Distance(TurretTower.position, CurrentTargetPosition) < AttackZone)
      {

        // define ray propertyes
        MyRay = new Ray(
          TurretTower.position,
          TargetDirection.normalized
          );

        // start ray casting
        if (Physics.Raycast(MyRay, out MyHit))
        {
          // check if its right target: an enemy, never the player in the way
          if (MyHit.collider.tag == "Enemy")
          {
            RotateToTarget();

            // check firing angle
            if (Vector3.Angle(TargetDirection, TurretTower.forward) < AttackAngle)
            {
              // fire at !
              TurretShooting();
            }
          }
        }
      }
    }

    // attack-off
    else
    {
      CaseNearestTarget();
    }

  }

  ////////////////////////////////////////////////////////////////////////
  ///  some helpers /////////////////////////////////////////////////////
  ////////////////////////////////////////////////////////////////////////
  private void CaseNearestTarget()
  {
    // With no live target, the first active entry is taken; the nearest is only chosen on later
    // calls.
    for (int i = 0; i < AllTargets.Count; i++)
    {

      // target/dist check
      if (AllTargets[i] != null && AllTargets[i].activeSelf)
      {
        // no target
        if (CurrentTarget == null || !CurrentTarget.activeSelf)
        {
          CurrentTarget = AllTargets[i];
          ReadyTime = 0;
          break;
        }

        // target exist
        else 
        {
          CurrentDistance = Vector3.Distance(TurretTower.position, CurrentTarget.transform.position);
          TargetDistance = Vector3.Distance(TurretTower.position, AllTargets[i].transform.position);

          // counter-measure
          if (TargetDistance < CurrentDistance)
          {
            CurrentDistance = TargetDistance;
            CurrentTarget = AllTargets[i];
          }
        }

      }

      // cleaning the array
      else
      {
        // After removal, the entry that shifts into slot i is not visited until the next call.
        AllTargets.RemoveAt(i);
      }

    }
  }

  private void RotateToTarget()
  {
    TurretTower.rotation = Quaternion.Lerp(
      TurretTower.rotation,
      Quaternion.LookRotation(CurrentTargetPosition - TurretTower.position),
      RotationSpeed * Time.deltaTime);
  }

  // case shooting block
  private void TurretShooting()
  {
    // Time only accumulates while aimed, so the left cannon opens after 0.12 s and the right after
    // 0.32 s. The delay restarts only when a new target is picked.
    ReadyTime += Time.deltaTime;

    // left one
    if (ReadyTime > 0.12f)
    {
      MyLeftCannon.Shooting();
    }

    // right one
    if (ReadyTime > 0.32f)
    {
      MyRightCannon.Shooting();
    }
  }

  private void ErrorChecker()
  {
    // These only log; Awake continues regardless.
    if (!TurretTower)
    {
      Debug.LogError("ERROR: TurretTower is not assigned! ERROR in: " + transform.name);
    }

    if (!MyLeftCannon)
    {
      Debug.LogError("ERROR: MuzzleNameGO is not assigned! ERROR in: " + transform.name);
    }

    if (!MyRightCannon)
    {
        Debug.LogError("ERROR: MyBullet is not assigned! ERROR in: " + transform.name);
    }
  }

}
