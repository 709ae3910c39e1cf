using UnityEngine;

/// <summary>
/// Draws the laser to whatever the forward ray hits and places a dot there for other scripts to
/// read.
/// </summary>
public class LaserScore : MonoBehaviour
{

  // PRIVATE
  private float MinSize = 0.45f;
  private float MaxSize = 0.56f;
  private float MaxDistance = 1000;

  private LineRenderer LaserScope;
  private RaycastHit MyHit;
  private Ray MyRay;
  private Transform MyTransform;
  private Transform MyDotTransform;
  private float ResizeFactor;

  // PUBLIC
  public float ToPointDistanse;
  public Collider PointCollider;

  void Awake()
  {
    MyTransform = transform;

    MyDotTransform = MyTransform.FindChild("LaserDot");

    LaserScope = GetComponent<LineRenderer>();
  }

  void Update()
  {
    MyRay = new Ray(MyTransform.position, MyTransform.forward);

    // With nothing hit, the beam and the dot go out to MaxDistance, the dot facing back along it.
    if (!Physics.Raycast(MyRay, out MyHit))
    {
      MyHit.distance = MaxDistance;
      MyHit.point = MyTransform.position + MyTransform.forward * MaxDistance;
      MyHit.normal = -MyTransform.forward;
    }

    // The beam end is set along local forward at the hit distance.
    LaserScope.SetPosition(1, MyHit.distance * Vector3.forward);

    // dynamic dot size
    ResizeFactor = Mathf.PingPong(Time.time * 0.5f, 0.65f);
    // PingPong gives 0..0.65, floored at 0.45 and scaled by 0.56, so the width pulses between
    // 0.252 and 0.364.
    ResizeFactor = Mathf.Max(MinSize, ResizeFactor) * MaxSize;
    LaserScope.SetWidth(ResizeFactor, ResizeFactor);

    // set Hit dot position
    MyDotTransform.position = MyHit.point + (MyTransform.position - MyHit.point) * 0.0015f;
    MyDotTransform.rotation = Quaternion.LookRotation(MyHit.normal, MyTransform.up);

    // pointing to Distanse
    ToPointDistanse = Vector3.Distance(MyTransform.position, MyDotTransform.position);

    // pointing to etc. puporses
    PointCollider = MyHit.collider;
  }


}
