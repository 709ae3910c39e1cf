using UnityEngine;

/// <summary>
/// Enables the turret once when the player comes within 2 units; it is never disabled again.
/// </summary>
public class TurretActivator : MonoBehaviour {

  // The Turret try to find
  public GameObject MyTurret;

  // Turret Script and activation stat
  private Turret MyTurretScript;
  private bool TurretActivated;

  // Player stuff and persistent Vectors
  private Transform Player;
  private Transform MyTransform;
  private float ToPlayerDistance;

  void Awake()
  {
    Player = GameObject.FindGameObjectWithTag("Player").transform;

    MyTransform = transform;

    MyTurretScript = MyTurret.GetComponent<Turret>();
  }

  void Update()
  {
    // turret has not been activated
    if (!TurretActivated)
    {
      
      // distance from turret to player
      ToPlayerDistance = Vector3.Distance(Player.position, MyTransform.position);

      // near to activator object
      if (ToPlayerDistance < 2)
      {
        MyTurretScript.enabled = true;
        TurretActivated = true;
      }
    }
  }
}
