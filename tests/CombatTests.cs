/*
 * Plays level 6 of the dinosaur scene and the wave scene Scene1 by feeding axes, keys and the
 * Fire1 button frame by frame through the base class's helpers. It then checks the results: weapon
 * state, the projectiles and shells each weapon fires, decals and hit effects, damage and kill
 * counters, HUD text and the laser sight. Each test starts after the base constructor's resets.
 * Within a test, later steps rely on earlier ones, above all on the weapon that each Switch leaves
 * selected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest {

	const string Rifle = "/PlayerMain/Player/AutoRifle";

	/// <summary>
	/// Matches exact names, so clones are found by their "(Clone)" suffix; the array is a snapshot
	/// taken at the moment of the call.
	/// </summary>
	static GameObject[] Live (string name) { return Engine.Live().Where(go => go.name == name).ToArray(); }

	/// <summary>
	/// Holds Fire1 for exactly one frame; the release runs no frame of its own, so it takes effect
	/// on whatever frame the caller runs next.
	/// </summary>
	static void FireOnce () {
		Engine.SetButton("Fire1", true);
		Engine.Frame();
		Engine.SetButton("Fire1", false);
	}

	[Fact]
	public void PlayerMovesTurnsSwitchesWeaponsAndToggles () {
		PlayLevel(6);
		Transform player = Player.transform;
		// After 30 frames forward and 30 to the side, the player must be past 3 on both z and x.
		Hold("Vertical", 1, 30);
		Hold("Horizontal", 1, 30);
		Assert.True(player.position.z > 3 && player.position.x > 3);
		// Ten frames of Mouse X at 1 must leave the yaw near 120 degrees, which matches the 12
		// degrees per unit per frame that Aim assumes when it divides by 12.
		Hold("Mouse X", 1, 10);
		Assert.InRange(player.rotation.eulerAngles.y, 119, 121);

		// K toggles the cursor: the first press hides and locks it, the second shows it again.
		Engine.Key(KeyCode.K);
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Engine.Key(KeyCode.K);
		Assert.True(Screen.showCursor);
		Engine.Key(KeyCode.I);
		Assert.True(Shows("Use 'WSAD' - Movement"));

		Weapon rifle = Find<Weapon>(Rifle);
		// The single shot leaves 29 of 30 in the clip; the reload refills it to 30 and takes one
		// round from the pocket of 300, leaving 299.
		Engine.Key(KeyCode.X);
		Assert.True(rifle.SingleShotMode);
		FireOnce();
		Engine.Key(KeyCode.R);
		Assert.True(rifle.Reloading);
		Engine.Wait(1.1f);
		Assert.Equal(30, rifle.CurrentAmmoInClip);
		Assert.Equal(299, rifle.CurrentAmmoInPocket);

		// Scrolling walks a ring of weapons: +1 from the rifle gives the shotgun, -1 twice goes
		// back past the rifle to the rocket launcher, and +1 wraps to the rifle again; X pressed
		// on the shotgun leaves its single-shot mode off.
		Assert.Equal("Shotgun", Switch(1).name);
		Engine.Key(KeyCode.X);
		Assert.False(Find<Weapon>("/PlayerMain/Player/Shotgun").SingleShotMode);
		Assert.Equal("AutoRifle", Switch(-1).name);
		Assert.Equal("RocketLauncher", Switch(-1).name);
		Assert.Equal("AutoRifle", Switch(1).name);
	}

	[Fact]
	public void EachWeaponFiresFromItsPoolAndRunsOutOfAmmo () {
		PlayLevel(6);
		// One frame at 15 turns the player by about 180 degrees, which is why the arrow later
		// flies along -z.
		Hold("Mouse X", 15);
		FireOnce();
		// The rifle's shot leaves one decal and one shell moving at 8; the shotgun's shot adds ten
		// decals, for 11, and a second shell.
		Assert.Single(Live("Decal(Clone)"));
		Assert.Equal(8, Live("Shell(Clone)").Single().GetComponent<Rigidbody>().velocity.magnitude, 3);
		Switch(1);
		FireOnce();
		Assert.Equal(11, Live("Decal(Clone)").Length);
		Assert.Equal(2, Live("Shell(Clone)").Length);
		Switch(1);
		FireOnce();
		// The third weapon's arrow covers about 20 units in 0.5 s, so about 40 units a second,
		// within 5 degrees of -z.
		Transform arrow = Live("Arrow(Clone)").Single().transform;
		Vector3 shot = arrow.position;
		Engine.Wait(0.5f);
		Assert.Equal(20, Vector3.Distance(shot, arrow.position), 1);
		Assert.True(Vector3.Angle(arrow.position - shot, -Vector3.forward) < 5);
		Switch(1);
		FireOnce();
		// The fourth weapon throws a grenade at 15, and the fifth, the rocket launcher, fires a
		// single rocket.
		Assert.Equal(15, Live("Grenade(Clone)").Single().GetComponent<Rigidbody>().velocity.magnitude, 3);
		Switch(1);
		FireOnce();
		Assert.Single(Live("Rocket(Clone)"));

		// One more scroll wraps from the rocket launcher back to the rifle.
		Weapon rifle = Switch(1);
		Engine.SetButton("Fire1", true);
		// The clip held 29 after the first shot; emptying it starts a reload without R, and the
		// reload still takes a full 30 from the pocket, so 300 − 30 = 270. The 300-frame cap ends
		// the loop if the clip never empties.
		for (int i = 0; i < 300 && rifle.CurrentAmmoInClip > 0; i++) Engine.Frame();
		Engine.SetButton("Fire1", false);
		Assert.True(rifle.Reloading);
		Engine.Wait(1.1f);
		Assert.Equal(30, rifle.CurrentAmmoInClip);
		Assert.Equal(270, rifle.CurrentAmmoInPocket);

		// With clip and pocket both at 0, a second of held fire must play the muzzle source
		// exactly twice more, the last time with the "empty" clip.
		rifle.CurrentAmmoInClip = 0;
		rifle.CurrentAmmoInPocket = 0;
		AudioSource muzzle = Find<AudioSource>(Rifle + "/EjectingPorts/Muzzle");
		int played = muzzle.timesPlayed;
		Engine.SetButton("Fire1", true);
		Engine.Wait(1);
		Assert.Equal("empty", muzzle.lastPlayed.name);
		Assert.Equal(played + 2, muzzle.timesPlayed);
	}

	// Clip 12 of 30 with a pocket of 10, 20 or 100.
	[Theory]
	[InlineData(10, 22, 0)]
	[InlineData(20, 30, 2)]
	[InlineData(100, 30, 82)]
	public void ReloadMovesAmmoFromThePocket (int pocket, int clip, int left) {
		PlayLevel(6);
		Weapon rifle = Find<Weapon>(Rifle);
		rifle.CurrentAmmoInClip = 12;
		rifle.CurrentAmmoInPocket = pocket;
		// Reload moves only what the clip lacks: 12 + 10 gives 22 and leaves 0; 12 + 18 gives 30
		// and leaves 20 − 18 = 2; 100 − 18 leaves 82.
		Engine.Key(KeyCode.R);
		Engine.Wait(1.1f);
		Assert.Equal(clip, rifle.CurrentAmmoInClip);
		Assert.Equal(left, rifle.CurrentAmmoInPocket);
	}

	[Fact]
	public void SingleShotModeFiresOncePerPull () {
		PlayLevel(6);
		Weapon rifle = Find<Weapon>(Rifle);
		Engine.Key(KeyCode.X);
		Engine.SetButton("Fire1", true);
		// A held trigger in single-shot mode spends one round however long it is held; releasing
		// for 0.05 s and pulling again spends the next.
		Engine.Wait(0.5f);
		Assert.Equal(29, rifle.CurrentAmmoInClip);
		Engine.SetButton("Fire1", false);
		Engine.Wait(0.05f);
		Engine.SetButton("Fire1", true);
		Engine.Wait(0.2f);
		Assert.Equal(28, rifle.CurrentAmmoInClip);

		// at 24 frames a second, a frame longer than the 0.03 s that re-arms the trigger
		Engine.SetButton("Fire1", false);
		Time.timeScale = 2.5f;
		Engine.Wait(0.05f);
		Engine.SetButton("Fire1", true);
		Engine.Wait(0.5f);
		// Even with the longer frames, the release re-armed the trigger, so the new pull spends a
		// third round.
		Assert.Equal(27, rifle.CurrentAmmoInClip);
	}

	[Fact]
	public void RifleDispersionWidensPerShotAndShrinksAfterAPause () {
		PlayLevel(6);
		Weapon rifle = Find<Weapon>(Rifle);
		FireOnce();
		// One shot widens dispersion to 0.325; two seconds of held fire bring it to 2.2. It holds
		// there for 0.75 s after release, starts shrinking by 0.85 s and is under 0.12 a second
		// after that.
		Assert.Equal(0.325f, rifle.DispersionSize, 3);
		Engine.SetButton("Fire1", true);
		Engine.Wait(2);
		Engine.SetButton("Fire1", false);
		Assert.Equal(2.2f, rifle.DispersionSize, 3);
		Engine.Wait(0.75f);
		Assert.Equal(2.2f, rifle.DispersionSize, 3);
		Engine.Wait(0.1f);
		Assert.True(rifle.DispersionSize < 2.2f);
		Engine.Wait(1);
		Assert.True(rifle.DispersionSize < 0.12f);
	}

	[Fact]
	public void ImpactDamagesCountsKillsAndMarksTheSurface () {
		PlayLevel(6);
		GameObject dino = Enemies[2], bigDino = Enemies[3];
		Aim(dino.transform.position);
		FireOnce();
		// A rifle hit takes 3.2 × 915 / 100 = 29.28 from 100, leaving 70.72.
		Assert.Equal(100 - 3.2f * 915 / 100, dino.GetComponent<Health>().CurrentHealth, 2);
		// Effect 5 is the body effect in Marked's list.
		Marked(dino, dino.transform.position, "body", 5);
		ShootDown(dino);
		// The small dino raises killCount and the big one raises only BigDinoKillCount, while
		// Status.targetsKilled counts both.
		Assert.Equal(1, GUIGameScene.killCount);
		ShootDown(bigDino);
		Assert.Equal(1, GUIGameScene.killCount);
		Assert.Equal(1, GUIGameScene.BigDinoKillCount);
		Assert.Equal(2, Status.targetsKilled);

		Load("Scene1");
		Health health = Player.GetComponent<Health>();
		// Waits up to 600 frames for an enemy to hit the player; the health lost must be a whole
		// number of 29.28-point hits, at least one.
		for (int i = 0; i < 600 && health.CurrentHealth == 100; i++) Engine.Frame();
		float hits = (100 - health.CurrentHealth) / (3.2f * 915 / 100);
		Assert.Equal(System.Math.Max(1, System.Math.Round(hits)), hits, 3);
		Engine.Frame();
		// After being hit, the camera must point more than a degree away from the player's
		// forward.
		Assert.True(Vector3.Angle(GameObject.FindGameObjectWithTag("MainCamera").transform.forward, Player.transform.forward) > 1);

		// the row of surfaces on the player's right, one for each kind of decal and effect
		string[] surfaces = { "Concrete", "Wood", "Metal", "Ground", "Rock", "Barrel", "Crate" };
		// These three arrays run in parallel: Rock takes the default texture and effect 0, and
		// Barrel and Crate take the wood decal and effect.
		string[] textures = { "concrete", "wood", "metal", "ground", "default", "wood", "wood" };
		int[] effects = { 1, 2, 3, 4, 0, 2, 2 };
		for (int i = 0; i < surfaces.Length; i++) {
			GameObject surface = GameObject.Find(surfaces[i]);
			Vector3 at = surface.transform.position;
			Aim(at);
			Engine.Wait(1);
			FireOnce();
			Marked(surface, at, textures[i], effects[i]);
		}
		// The barrel is pushed at 3.2 × 915 = 2928 units a second, compared to the nearest whole
		// number.
		Assert.Equal(3.2f * 915, GameObject.Find("Barrel").rigidbody.velocity.magnitude, 0);
		GameObject crate = GameObject.Find("Crate");
		Assert.Equal(100 - 3.2f * 915 / 100, crate.GetComponent<Health>().CurrentHealth, 2);
		ShootDown(crate);
		// Destroying the crate adds no kill to Status.targetsKilled.
		Assert.Equal(0, Status.targetsKilled);
	}

	// The host's decal has the surface's texture, and only that surface's effect plays, at the hit
	// point on the collider around 'at'.
	static void Marked (GameObject host, Vector3 at, string texture, int effect) {
		// Single throws unless exactly one live decal is parented to the host.
		GameObject decal = Live("Decal(Clone)").Single(d => d.transform.parent == host.transform);
		Assert.Equal("decal_" + texture, decal.GetComponent<Renderer>().material.mainTexture.name);
		BulletDecal script = decal.GetComponent<BulletDecal>();
		// The order here fixes the effect numbers that callers pass: 0 default, 1 concrete, 2
		// wood, 3 metal, 4 ground, 5 body.
		ParticleSystem[] played = { script.prtDefaultClone, script.prtConcreteClone, script.prtWoodClone, script.prtMetalClone, script.prtGroundClone, script.prtBodyClone };
		Assert.Equal(new[] { effect }, Enumerable.Range(0, 6).Where(e => played[e].isPlaying));
		Assert.Equal(host.GetComponent<Collider>().radius, Vector3.Distance(played[effect].transform.position, at), 1);
	}

	[Fact]
	public void HudShowsAmmoAndHealth () {
		Load("Scene1");
		GUIText ammo = Find<GUIText>("/HUD/CAmmo"), health = Find<GUIText>("/HUD/CHealth");
		// The HUD shows clip / pocket, so one shot turns 30 / 300 into 29 / 300.
		Assert.Equal("Ammo: 30 / 300", ammo.text);
		Assert.Equal("Health: 100", health.text);
		FireOnce();
		Assert.Equal("Ammo: 29 / 300", ammo.text);
		for (int i = 0; i < 600 && health.text == "Health: 100"; i++) Engine.Frame();
		// The HUD shows health cast to int, which truncates, so 70.72 shows as 70.
		Assert.Equal("Health: " + (int)Player.GetComponent<Health>().CurrentHealth, health.text);
		Assert.NotEqual("Health: 100", health.text);
	}

	[Fact]
	public void LaserSightFollowsWhatItPointsAt () {
		PlayLevel(6);
		LaserScore laser = Find<LaserScore>(Rifle + "/LaserSight");
		Hold("Mouse X", 15);
		// nothing hit: the beam and the dot go 1000 ahead
		Assert.Null(laser.PointCollider);
		// With nothing hit, the beam's end point in local space is 1000 straight ahead.
		Assert.Equal(new Vector3(0, 0, 1000), laser.GetComponent<LineRenderer>().GetPosition(1));
		Assert.True(Vector3.Distance(laser.transform.position + laser.transform.forward * 1000, GameObject.Find("LaserDot").transform.position) < 2);
		GameObject dino = Enemies[2];
		Aim(dino.transform.position);
		Engine.Frame();
		Assert.Same(dino.GetComponent<Collider>(), laser.PointCollider);
		float distance = Vector3.Distance(laser.transform.position, dino.transform.position) - 2;
		float beam = laser.GetComponent<LineRenderer>().GetPosition(1).z;
		// Against the dino, the beam stops up to 0.5 past a point 2 units short of its centre.
		// ToPointDistanse is at most 0.1 shorter than the beam, and the dot sits about 2 from the
		// centre.
		Assert.InRange(beam, distance, distance + 0.5f);
		Assert.InRange(beam - laser.ToPointDistanse, 0, 0.1f);
		Assert.Equal(2, Vector3.Distance(GameObject.Find("LaserDot").transform.position, dino.transform.position), 1);
	}
}
