/*
 * Fires a weapon in one of five modes using object pools built once in Awake, and tracks its clip,
 * reserve ammo, reload and fire-rate state. Callers such as SimpleAI and Turret may call Shooting
 * every frame. It lets a shot through only when the fire-rate lock is open, no reload is running,
 * the clip has ammo and, in single-shot mode, the latch is armed. FirstStageShooting does the
 * per-shot work and calls FinalStageShooting once per projectile; that call jitters the muzzle,
 * uses the next pool slot and then restores the muzzle. Update re-arms single-shot mode and
 * shrinks rifle dispersion back down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{

  /// <summary>
  /// NPC_Weapon turns on UnlimitedAmmo in Awake. It also skips the camera lookup, shell pools,
  /// dispersion growth, camera shake and clip decrement.
  /// </summary>
  public bool UsingAnimation, UnlimitedAmmo, NPC_Weapon, SingleShotMode;
  /// <summary>
  /// Chooses which pools Awake builds and which branch each shot takes: Rifle and Shotgun use decal
  /// pools, while GranadeLauncher, Crossbow and RocketLauncher use pooled projectile objects.
  /// </summary>
  public WeaponModes CurrentWeaponMode;

  public GameObject MyBulletGO;
  private Transform Muzzle;
  private Vector3 MuzzleDefaultLocalAngles;

  public GameObject MyShellGO;
  private Transform ShellRecluse;

  public AudioClip ShotSFX, EmptySFX, ReloadSFX;
  private AudioSource MyAudioSource;

  public ParticleSystem MuzzleFlashFX;
  private ParticleSystem MuzzleFlashClone;

  private ImpactManager MyImpactManager;
  /// <summary>
  /// A single ring index shared by the decal, rifle-shell and projectile pools, all of which hold
  /// NumberItemsInPool entries. It wraps to 0 after the last slot.
  /// </summary>
  private int IndexItemInPool;

  /// <summary>
  /// A separate ring index for the shotgun shell pool, which is half the size of the other pools
  /// and advances once per shot rather than once per pellet.
  /// </summary>
  private int ShotgunShellIndex;

  private GameObject LEVELCacheGO;

  private Animation MyAnimation;

  // changing speed of shooting
  public float ShotsPerMinute = 685;

  // something as recoil force
  public float BulletMass = 3.2f;

  // projectile range
  public float BulletSpeed = 915;
  public float BulletAccelleration = 15;

  // pellets fired per shotgun shot
  public int ShotGunBulletClones = 10;

  // Dispersion for projectile
  public float Dispersion_X = 100, Dispersion_Y = 75;

  // change dispersion after shooting
  private bool SingleShotRedy = true;
  /// <summary>
  /// Counts seconds since Shooting was last called in single-shot mode. Shooting resets it to 0 on
  /// every call.
  /// </summary>
  private float SingleShotRedyTime;

  /// <summary>
  /// DispersionSize scales the random muzzle jitter. For player rifles it starts at 0.2 and grows
  /// by IncDispersionSize per shot up to MaxDispersionSize. It shrinks by DecDispersionSize each
  /// frame once the weapon has been idle for 0.8 s.
  /// </summary>
  public float DispersionSize = 1;
  public float MaxDispersionSize = 2.2f;
  public float IncDispersionSize = 0.125f;
  public float DecDispersionSize = 0.045f;

  private float DispersionTime;
  /// <summary>
  /// While DSDefault is false, Update runs the dispersion decay. It is cleared by each player rifle
  /// shot and set again once DispersionSize falls below 0.12.
  /// </summary>
  private bool DSDefault = true;

  // ammo section
  public bool Reloading;

  public int MaxAmmoInClip = 30;
  public int CurrentAmmoInClip = 30;

  public int MaxAmmoInPocket = 300;
  public int CurrentAmmoInPocket = 300;

  private PlayerCamera ThisPlayerCamera;

  // cashing store
  public int NumberItemsInPool = 15;
  private List<GameObject> PoolForBulletsGO = new List<GameObject>();
  private List<ArrowForBow> PoolForArrowSCRIPT = new List<ArrowForBow>();

  private List<GameObject> PoolForShellsGO = new List<GameObject>();

  private List<GameObject> PoolForDecalsGO = new List<GameObject>();
  private List<BulletDecal> PoolForDecalsSCRIPT = new List<BulletDecal>();

  // firerate constraints
  private bool WeaponReady = true;

  // animations Section
  public string ShotAnimName = "Shot";
  public float ShotAnimSpeed = 1.5f;

  public string ReloadAnimName = "Reload";
  public float ReloadAnimSpeed = 1.2f;

  public string IdleAnimName = "Stand";
  public float IdleAnimSpeed = 1;

  public string WalkAnimName = "Walk";
  public float WalkAnimSpeed = 1.25f;

  public string DropoutAnimName = "Dropout";
  public float DropoutAnimSpeed = 1;

  public string DropinAnimName = "Dropin";
  public float DropinAnimSpeed = 1;

  // Use this for initialization
  void Awake()
  {

    Muzzle = transform.Find("EjectingPorts/Muzzle");

    if ((CurrentWeaponMode == WeaponModes.Rifle) ||
    (CurrentWeaponMode == WeaponModes.Shotgun))
    {
      ShellRecluse = transform.FindChild("EjectingPorts/ShellRecluse");
    }

    // Shot, empty and reload sounds all play from the AudioSource on the muzzle object.
    MyAudioSource = Muzzle.audio;
    MyImpactManager = GetComponent<ImpactManager>();

    // animation part
    if (UsingAnimation)
    {
      // Each of the six animation names set below must exist as a state on this Animation
      // component.
      MyAnimation = animation;

      MyAnimation[ShotAnimName].speed = ShotAnimSpeed;
      MyAnimation[ReloadAnimName].speed = ReloadAnimSpeed;
      MyAnimation[IdleAnimName].speed = IdleAnimSpeed;
      MyAnimation[WalkAnimName].speed = WalkAnimSpeed;
      MyAnimation[DropoutAnimName].speed = DropoutAnimSpeed;
      MyAnimation[DropinAnimName].speed = DropinAnimSpeed;
    }

    // gametime store holder
    LEVELCacheGO = GameObject.FindGameObjectWithTag("LEVELCache");

    // Saved before any shot so that FinalStageShooting can undo its random rotation. Without the
    // reset, jitter from successive shots would add up.
    MuzzleDefaultLocalAngles = Muzzle.localEulerAngles;

    // A crossbow gets no flash clone, so MuzzleFlashClone stays null and every Play on it must
    // check the mode first (as FirstStageShooting does).
    if (CurrentWeaponMode != WeaponModes.Crossbow)
    {
      // The flash clone is parented to the muzzle so it moves with the weapon and plays at its
      // tip.
      MuzzleFlashClone = Instantiate(MuzzleFlashFX, Muzzle.position, Muzzle.rotation) as ParticleSystem;
      MuzzleFlashClone.transform.parent = Muzzle;
    }

    // Mark weapon as "NPC_Weapon" for unlimited ammo
    if (NPC_Weapon)
    {
      UnlimitedAmmo = true;
    }

    // set default Dispersion for this weapons
    if ((CurrentWeaponMode == WeaponModes.Rifle) && !NPC_Weapon)
    {
      DispersionSize = 0.2f;
    }

    if (!NPC_Weapon)
    {
      ThisPlayerCamera = GameObject.FindGameObjectWithTag("MainCamera").
        GetComponent<PlayerCamera>();
    }

    // store-area for fired objects
    for (var i = 0; i < NumberItemsInPool; i++)
    {
      // Every pooled object is parented to the LEVELCache-tagged object and left inactive until a
      // shot activates it.
      switch (CurrentWeaponMode)
      {
        // rifle, shotgun, overrediing material
        case WeaponModes.Rifle:
        case WeaponModes.Shotgun:

          // decals
          PoolForDecalsGO.Add(Instantiate(MyImpactManager.DecalGO,
            Muzzle.position, Muzzle.rotation) as GameObject);
          PoolForDecalsGO[i].transform.parent = LEVELCacheGO.transform;

          // store script
          PoolForDecalsSCRIPT.Add(PoolForDecalsGO[i].GetComponent<BulletDecal>());

          // prt storife
          PoolForDecalsSCRIPT[i].prtDefaultClone = Instantiate(
            MyImpactManager.prtDefault, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation)
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtDefaultClone.transform.parent = LEVELCacheGO.transform;

          PoolForDecalsSCRIPT[i].prtConcreteClone = Instantiate(
            MyImpactManager.prtConcrete, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation)
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtConcreteClone.transform.parent = LEVELCacheGO.transform;

          PoolForDecalsSCRIPT[i].prtWoodClone = Instantiate(
            MyImpactManager.prtWood, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation)
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtWoodClone.transform.parent = LEVELCacheGO.transform;

          PoolForDecalsSCRIPT[i].prtMetalClone = Instantiate(
            MyImpactManager.prtMetal, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation)
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtMetalClone.transform.parent = LEVELCacheGO.transform;

          PoolForDecalsSCRIPT[i].prtGroundClone = Instantiate(
            MyImpactManager.prtGround, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation)
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtGroundClone.transform.parent = LEVELCacheGO.transform;

          PoolForDecalsSCRIPT[i].prtBodyClone = Instantiate(
    MyImpactManager.prtBody, LEVELCacheGO.transform.position, LEVELCacheGO.transform.rotation) 
            as ParticleSystem;
          PoolForDecalsSCRIPT[i].prtBodyClone.transform.parent = LEVELCacheGO.transform;


          PoolForDecalsGO[i].SetActive(false);

          // shells
          if ((CurrentWeaponMode == WeaponModes.Rifle) && !NPC_Weapon)
          {
            // shells store
            PoolForShellsGO.Add(Instantiate(MyShellGO, ShellRecluse.position,
                                          ShellRecluse.rotation) as GameObject);

          PoolForShellsGO[i].transform.parent = LEVELCacheGO.transform;
          PoolForShellsGO[i].SetActive(false);
          }

          break;

          // other else weapon type
        case WeaponModes.GranadeLauncher:

          // granade store
          PoolForBulletsGO.Add(Instantiate(MyBulletGO,
            Muzzle.position, Muzzle.rotation) as GameObject);
          PoolForBulletsGO[i].transform.parent = LEVELCacheGO.transform;
          PoolForBulletsGO[i].SetActive(false);

          break;
        // ground-air granade and bow type
        case WeaponModes.Crossbow:
        case WeaponModes.RocketLauncher:

          // rocket store
          PoolForBulletsGO.Add(Instantiate(MyBulletGO,
            Muzzle.position, Muzzle.rotation) as GameObject);
          PoolForBulletsGO[i].transform.parent = LEVELCacheGO.transform;

          // bow store
          if (CurrentWeaponMode == WeaponModes.Crossbow)
          {
            PoolForArrowSCRIPT.Add(PoolForBulletsGO[i].GetComponent<ArrowForBow>());
          }

          PoolForBulletsGO[i].SetActive(false);

          break;

      }
    }

    /////////////////////////////////////////////////////////
    // shotude store-shell setups  ///////////////////////////

    if ((CurrentWeaponMode == WeaponModes.Shotgun) && !NPC_Weapon)
    {
      // Integer division: with the default 15 slots, a shotgun gets 7 shells, which
      // FirstStageShooting cycles through one per shot.
      for (var i = 0; i < NumberItemsInPool / 2; i++)
      {
        PoolForShellsGO.Add(Instantiate(MyShellGO, ShellRecluse.position,
                                        ShellRecluse.rotation) as GameObject);

        PoolForShellsGO[i].transform.parent = LEVELCacheGO.transform;
        PoolForShellsGO[i].SetActive(false);
      }
    }

  }

  void Update()
  {

    // Single-shot mode re-arms only after Shooting has gone uncalled for more than 0.03 s.
    if (!SingleShotRedy)
    {
      RateOfFireSingleShot();
    }

    // Dispersion decays only for player weapons. The rifle is the only mode that ever clears
    // DSDefault.
    if (!DSDefault && !NPC_Weapon)
    {
      ChangeDispersionSize();
    }

  }

  //////////////////////////////////////////////////////////////////////////////
  //////////////////////////////////////////////////////////////////////////////
  //////////////////////////////////////////////////////////////////////////////
  ////////////////////// PUBLIC ////////////////////////////////////////////////

  public void Shooting()
  {
    // The reset happens before any gate, so calls made while the weapon is locked or reloading
    // still hold off re-arming.
    if (SingleShotMode)
    {
      SingleShotRedyTime = 0;
    }

    if (WeaponReady)
    {
      // While a reload coroutine is running, Shooting does nothing at all, including the
      // empty-clip handling below.
      if (!Reloading)
      {
        if (CurrentAmmoInClip > 0)
        {
          if (SingleShotMode)
          {
            if (SingleShotRedy)
            {
              FirstStageShooting();

              SingleShotRedy = false;
            }
          }

          else {
            FirstStageShooting();
          }
        }
        else
        {
          if (CurrentAmmoInPocket > 0)
          {
            WeaponReload();
          }
          else
          {
            MyAudioSource.PlayOneShot(EmptySFX);
            // With the clip and pocket both empty, the empty click is locked out for 0.7 s, so a
            // held trigger plays it at most once per 0.7 s.
            WeaponReady = false;
            StartCoroutine(RateOfFire(0.7f));
          }
        }
      }
    }
  }

  // main reload ammo fiction
  public void WeaponReload()
  {
    // reload possibility check
    if (CurrentAmmoInClip < MaxAmmoInClip && CurrentAmmoInPocket > 0)
    {
      // A reload that is already running is not restarted. The outer check also stops reloads when
      // the clip is full or the pocket is empty.
      if (!Reloading)
      {
        // simple weapon
        if (UsingAnimation)
        {
          // Rewinding first makes the cross-fade start the reload clip from its beginning. The
          // refill waits for that state's length.
          MyAnimation.Rewind(ReloadAnimName);
          MyAnimation.CrossFade(ReloadAnimName, 0.33f, PlayMode.StopAll);

          MyAudioSource.PlayOneShot(ReloadSFX);

          Reloading = true;
          StartCoroutine(WeaponReloadChecker(MyAnimation[ReloadAnimName].length));
        }

        // complex animation weapon case
        else
        {
          // Without animation, the refill finishes on the next wait, after 0.01 s.
          Reloading = true;
          StartCoroutine(WeaponReloadChecker(0.01f));
        }
      }
    }
  }

  ////////////////////////////////////////////////////////////////////
  /////////////// PRIVATE ////////////////////  ////////////////////
  ////////////////////////////////////////////////////////////////////

  private void FirstStageShooting()
  {
    if (CurrentWeaponMode == WeaponModes.Shotgun)
    {

      // Each pellet is a separate FinalStageShooting call, with its own jitter and its own decal
      // slot. With 10 pellets and 15 slots, the second shot reuses slots 10–14 and 0–4, taking
      // over five of the first shot's decals.
      for (int i = 0; i < ShotGunBulletClones; i++)
      {
        FinalStageShooting();
      }

      if (!NPC_Weapon)
      {
        PoolForShellsGO[ShotgunShellIndex].SetActive(true);
        PoolForShellsGO[ShotgunShellIndex].transform.position = ShellRecluse.position;
        PoolForShellsGO[ShotgunShellIndex].transform.rotation = Muzzle.rotation;
        PoolForShellsGO[ShotgunShellIndex].rigidbody.velocity =
          ShellRecluse.TransformDirection(Vector3.forward * 8);
        PoolForShellsGO[ShotgunShellIndex].transform.Rotate(
          Random.Range(-Dispersion_Y * 55, Dispersion_Y * 55) * Time.deltaTime,
          Random.Range(-Dispersion_X * 55, Dispersion_X * 55) * Time.deltaTime, 0);

        ShotgunShellIndex++;
        if (ShotgunShellIndex > PoolForShellsGO.Count - 1)
        {
          ShotgunShellIndex = 0;
        }
      }

    }

    else
    {
      FinalStageShooting();
    }

    // scale dispersion
    if ((CurrentWeaponMode == WeaponModes.Rifle) && !NPC_Weapon)
    {

      // Starting at 0.2, each shot adds 0.125, so the 2.2 cap is reached after about 16 shots in a
      // row.
      DispersionSize += IncDispersionSize;
      if (DispersionSize > MaxDispersionSize)
      {
        DispersionSize = MaxDispersionSize;
      }
      // Restarting the idle timer means the decay only begins 0.8 s after the last shot.
      DispersionTime = 0;
      DSDefault = false;
    }

    // simple weapon
    // rapid animation rewind and fire block
    if (UsingAnimation)
    {
      MyAnimation.Rewind(ShotAnimName);
      MyAnimation.Play(ShotAnimName, PlayMode.StopAll);
    }

    //camera shake
    if (!NPC_Weapon)
    {
      // Shakes the camera once per trigger shot, not once per pellet.
      ThisPlayerCamera.CameraShakeOneShot(1500);
    }

    MyAudioSource.PlayOneShot(ShotSFX);

    if (CurrentWeaponMode != WeaponModes.Crossbow)
    {
      MuzzleFlashClone.Play();
    }

    // AMMO section
    if (!UnlimitedAmmo)
    {
      // The clip is reduced only for player weapons without unlimited ammo. For all other weapons
      // the clip stays above zero, so the auto-reload below never fires.
      if (!NPC_Weapon)
      {
        CurrentAmmoInClip -= 1;
      }
    }

    // fire block start
    WeaponReady = false;
    // With the default 685 shots per minute, the lock lasts 60/685 ≈ 0.088 s between shots.
    StartCoroutine(RateOfFire(60 / ShotsPerMinute));

    // Reloads straight after the last round is fired, as long as the pocket still has ammo.
    if (CurrentAmmoInClip < 1)
    {
      if (CurrentAmmoInPocket > 0)
      {
        WeaponReload();
      }
    }
  }

  /// <summary>
  /// Rotates the muzzle at random, fires one projectile along it, then restores the saved angles.
  /// For a player rifle at 60 fps, pitch jitter is ±75 × 0.2 × 0.0167 ≈ ±0.25° per shot.
  /// </summary>
  private void FinalStageShooting()
  {

    // bullet randomize recoil
    Muzzle.Rotate(
      Random.Range(-Dispersion_Y * DispersionSize, Dispersion_Y * DispersionSize) * Time.deltaTime,
      Random.Range(-Dispersion_X * DispersionSize, Dispersion_X * DispersionSize) * Time.deltaTime, 0);

    switch (CurrentWeaponMode)
    {
      case WeaponModes.Rifle:
      case WeaponModes.Shotgun:

        // The pooled decal and its script go to ImpactManager.Impact together with the rotated
        // muzzle, the mass and the speed.
        PoolForDecalsGO[IndexItemInPool].SetActive(true);

        // shells drop
        if ((CurrentWeaponMode == WeaponModes.Rifle) && !NPC_Weapon)
        {
          // A rifle shell uses the same slot index as its decal, so both pools must have the same
          // size.
          PoolForShellsGO[IndexItemInPool].SetActive(true);
          PoolForShellsGO[IndexItemInPool].transform.position = ShellRecluse.position;
          PoolForShellsGO[IndexItemInPool].transform.rotation = Muzzle.rotation;
          PoolForShellsGO[IndexItemInPool].rigidbody.velocity =
            ShellRecluse.TransformDirection(Vector3.forward * 8);
          PoolForShellsGO[IndexItemInPool].transform.Rotate(
            Random.Range(-Dispersion_Y * 55, Dispersion_Y * 55) * Time.deltaTime,
            Random.Range(-Dispersion_X * 55, Dispersion_X * 55) * Time.deltaTime, 0);
        }

        MyImpactManager.Impact(
          Muzzle,
          BulletMass,
          BulletSpeed,
          PoolForDecalsGO[IndexItemInPool],
          PoolForDecalsSCRIPT[IndexItemInPool]);

        break;

      case WeaponModes.Crossbow:
      case WeaponModes.GranadeLauncher:
      case WeaponModes.RocketLauncher:

        PoolForBulletsGO[IndexItemInPool].SetActive(true);
        PoolForBulletsGO[IndexItemInPool].transform.position = Muzzle.position;
        PoolForBulletsGO[IndexItemInPool].transform.rotation = Muzzle.rotation;

        if (CurrentWeaponMode == WeaponModes.Crossbow)
        {
          // A crossbow arrow is only flagged to move through its ArrowForBow script. A grenade
          // gets a rigidbody velocity along the muzzle, and a rocket is only placed.
          PoolForArrowSCRIPT[IndexItemInPool].ToMoove = true;
        }

        else if (CurrentWeaponMode == WeaponModes.GranadeLauncher)
        {
          PoolForBulletsGO[IndexItemInPool].rigidbody.velocity =
            Muzzle.transform.TransformDirection(Vector3.forward * BulletAccelleration);
        }



        break;

    }

    // Reusing a slot moves and reactivates its object, even if it is still in use from an earlier
    // shot.
    IndexItemInPool++;
    if (IndexItemInPool > NumberItemsInPool - 1)
    {
      IndexItemInPool = 0;
    }

    // Restored after every projectile, so each shotgun pellet's jitter starts from the default
    // aim.
    Muzzle.localEulerAngles = MuzzleDefaultLocalAngles;
  }

  // for rifle weapon case (simple animation)
  private IEnumerator WeaponReloadChecker(float ReloadTime)
  {
    yield return new WaitForSeconds(ReloadTime);

    // Cleared before the refill math. No yield follows, so Shooting cannot run in between.
    Reloading = false;

    // main reload function
    int AmmoNeeded = MaxAmmoInClip - CurrentAmmoInClip;

    // Example with 30 max and 5 in the clip: 300 in the pocket fills the clip to 30 and leaves
    // 275; 28 in the pocket fills it and leaves 3; 10 in the pocket brings the clip to 15, and the
    // pocket ends at 10 − 25, clamped to 0.
    if (CurrentAmmoInPocket > MaxAmmoInClip)
    {
      CurrentAmmoInClip += AmmoNeeded;
    }

    else
    {
      if (CurrentAmmoInPocket > AmmoNeeded)
      {
        CurrentAmmoInClip += AmmoNeeded;
      }

      else
      {
        CurrentAmmoInClip += CurrentAmmoInPocket;
      }

      if (CurrentAmmoInClip > MaxAmmoInClip)
      {
        // Any amount above MaxAmmoInClip is moved back to the pocket before the pocket is charged
        // for the refill.
        CurrentAmmoInPocket += CurrentAmmoInClip - MaxAmmoInClip;
        CurrentAmmoInClip = MaxAmmoInClip;
      }
    }

    // pocket ammo update
    CurrentAmmoInPocket -= AmmoNeeded;

    // fix -
    if (CurrentAmmoInPocket < 0)
    {
      // The pocket is always charged the full AmmoNeeded, so this clamp is what stops a partial
      // refill from leaving it negative.
      CurrentAmmoInPocket = 0;
    }

  }

  // rate of fire function
  private IEnumerator RateOfFire(float RateTime)
  {
    yield return new WaitForSeconds(RateTime);
    // Reopens the gate that Shooting checks first.
    WeaponReady = true;
  }

  // change dinamic dispersion size
  private void ChangeDispersionSize()
  {
    DispersionTime += Time.deltaTime;

    // After 0.8 s idle, the size drops by 0.045 per frame, not per second. Example: from 0.325 it
    // falls to 0.28, 0.235, 0.19, 0.145 and then 0.10, where it stops below the 0.2 starting
    // value.
    if (DispersionTime > 0.8f)
    {
      DispersionSize -= DecDispersionSize;
      if (DispersionSize < 0.12)
      {
        DSDefault = true;
        DispersionTime = 0;
      }
    }
  }

  // case for single shot mode
  private void RateOfFireSingleShot()
  {
    // Controls how quickly a released trigger can fire again in single-shot mode. The time is
    // checked before this frame's is added, so a held trigger, which resets it each frame, never
    // re-arms, however long a frame lasts.
    if (SingleShotRedyTime > 0.03f)
    {
      SingleShotRedy = true;
      SingleShotRedyTime = 0;
    }

    SingleShotRedyTime += Time.deltaTime;
  }

}
