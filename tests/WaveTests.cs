/*
 * Plays the wave scenes Scene1 and Scene10 and checks the guards placed in the scene, the turret,
 * and the spawner. The spawner puts clones on start points, respawns them at instance points after
 * kills, and clears the level at its kill target. Live here, unlike in CombatTests, returns only
 * enemy clones in Enemies order. Kill deals deadly damage directly, so kill counts can step by two
 * in one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest {

	// The two enemies placed in the wave scene itself, behind the player and looking away.
	static GameObject Guard (int index) { return Enemies.Where(e => e.name == "Enemy").ElementAt(index); }

	[Fact]
	public void EnemySeesThePlayerOnlyNearInViewAndInSight () {
		Load("Scene1");
		GameObject guard = Guard(1);
		SimpleAI ai = guard.GetComponent<SimpleAI>();
		Engine.Frame();
		Assert.False(ai.SeePlayer);

		Vector3 toPlayer = Player.transform.position - guard.transform.position;
		// Facing the player with a 30-degree offset is enough to see him; the guard turns to
		// within 30 degrees, fires within 0.5 s and closes in by more than a unit.
		guard.transform.rotation = Quaternion.LookRotation(toPlayer) * Quaternion.Euler(0, 30, 0);
		AudioSource muzzle = guard.transform.Find("myWeapon/EjectingPorts/Muzzle").audio;
		Engine.Frame();
		Assert.True(ai.SeePlayer);
		Assert.Equal(0, muzzle.timesPlayed);
		Assert.True(Vector3.Angle(guard.transform.forward, toPlayer) < 30);
		Vector3 start = guard.transform.position;
		Engine.Wait(0.5f);
		Assert.True(muzzle.timesPlayed > 0);
		Assert.True(Vector3.Distance(guard.transform.position, Player.transform.position) < Vector3.Distance(start, Player.transform.position) - 1);

		// An AttackDistance of 5 is too short to see the player, 18 is enough, and a radius-1
		// collider halfway between them blocks the sight.
		ai.AttackDistance = 5;
		Engine.Frame();
		Assert.False(ai.SeePlayer);
		ai.AttackDistance = 18;
		Engine.Frame();
		Assert.True(ai.SeePlayer);
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<Collider>().radius = 1;
		wall.transform.position = (guard.transform.position + Player.transform.position) / 2;
		Engine.Frame();
		Assert.False(ai.SeePlayer);
		Object.Destroy(wall);
		// At a 60-degree offset the guard no longer sees the player.
		guard.transform.rotation = Quaternion.LookRotation(Player.transform.position - guard.transform.position) * Quaternion.Euler(0, 60, 0);
		Engine.Wait(0.05f);
		Assert.False(ai.SeePlayer);
	}

	[Fact]
	public void TurretWakesNearThePlayerAndFiresLeftThenRight () {
		Load("Scene1");
		Turret turret = Find<Turret>("/Turret");
		Engine.Wait(0.5f);
		Assert.False(turret.enabled);
		Engine.SetAxis("Vertical", -1);
		// Backing up, the turret wakes within 60 frames, with the player less than 2 from the
		// activator.
		for (int i = 0; i < 60 && !turret.enabled; i++) Engine.Frame();
		Engine.SetAxis("Vertical", 0);
		Assert.True(turret.enabled);
		Assert.True(Vector3.Distance(Player.transform.position, GameObject.Find("TurretActivator").transform.position) < 2);

		AudioSource left = Find<AudioSource>("/Turret/Tower/LeftCannon/EjectingPorts/Muzzle");
		AudioSource right = Find<AudioSource>("/Turret/Tower/RightCannon/EjectingPorts/Muzzle");
		Transform tower = GameObject.Find("/Turret/Tower").transform;
		Vector3 nearest = Guard(1).transform.position;
		int leftFrame = 0, rightFrame = 0;
		for (int i = 1; i < 120 && rightFrame == 0; i++) {
			Engine.Frame();
			if (leftFrame == 0 && left.timesPlayed > 0) leftFrame = i;
			if (right.timesPlayed > 0) rightFrame = i;
		}
		Assert.True(leftFrame > 0);
		// The left cannon fires first and the right one 11 to 13 frames later, with the tower
		// aimed within 15 degrees of the second guard.
		Assert.InRange(rightFrame - leftFrame, 11, 13);
		Assert.True(Vector3.Angle(tower.forward, nearest - tower.position) < 15);
	}

	[Fact]
	public void WavesRespawnUntilTheTargetAndClearTheLevel () {
		Load("Scene1");
		GameObject[] spawned = Live();
		// Four clones start on StartPoint1 to StartPoint4 in order; each kill brings a respawn at
		// the next EnemyInstPnt, placed last in Live.
		Assert.Equal(4, spawned.Length);
		for (int i = 0; i < 4; i++) Assert.Equal(GameObject.Find("StartPoint" + (i + 1)).transform.position, spawned[i].transform.position);
		ShootDown(spawned[0]);
		Engine.Frame();
		Assert.Equal(GameObject.Find("EnemyInstPnt1").transform.position, Live().Last().transform.position);
		for (int i = 1; i < 4; i++) {
			ShootDown(spawned[i]);
			Engine.Frame();
		}
		// the rifle hurts only the enemies it gathered at its start; the shotgun, drawn now, gathers
		// the two that came back
		GameObject[] respawned = Live();
		Assert.Equal(2, respawned.Length);
		for (int i = 0; i < 2; i++) Assert.Equal(GameObject.Find("EnemyInstPnt" + (i + 1)).transform.position, respawned[i].transform.position);
		Switch(1);
		foreach (GameObject enemy in respawned) ShootDown(enemy);
		Engine.Frame();
		Assert.Empty(Live());
		// Four start enemies and two respawns make six kills; "Level Cleared" shows between 2.9
		// and 3.1 s later.
		Assert.Equal(6, Status.targetsKilled);
		Engine.Wait(2.9f);
		Assert.False(Shows("Level Cleared"));
		Engine.Wait(0.2f);
		Assert.True(FPSInputController.LevelClearedDialog);
		Assert.True(Shows("Level Cleared"));
	}

	[Fact]
	public void SixthEnemyComesOnlyAfterThePlayerFires () {
		Load("Scene10");
		Vector3 sixth = GameObject.Find("EnemyInstPnt6").transform.position;
		Engine.Wait(1);
		GameObject[] spawned = Live();
		Assert.Equal(5, spawned.Length);
		// After a second, five clones are in play and none stands on the sixth instance point.
		Assert.DoesNotContain(spawned, e => e.transform.position == sixth);
		ShootDown(spawned[0]);
		Engine.Frame();
		Assert.Single(Live(), e => e.transform.position == sixth);
		// five at the start, the sixth and one respawn make the target of seven: no more come
		Assert.Equal(6, Live().Length);
		ShootDown(spawned[1]);
		Engine.Frame();
		// The second kill brings no respawn, so the count drops to 5.
		Assert.Equal(5, Live().Length);
	}

	// Two kills in one frame step past the target of spawns, then past the target of kills: the
	// respawns stop all the same, and the level is cleared.
	[Theory]
	[InlineData("Scene1")]
	[InlineData("Scene10")]
	public void TwoKillsInOneFrameStepPastTheTargets (string scene) {
		Load(scene);
		Kill(Live()[0]);
		// The second Kill removes two in one frame; after that, each single kill lowers the count
		// by one with no respawn.
		Kill(Live()[0], Live()[1]);
		int left = Live().Length;
		while (left > 2) {
			Kill(Live()[0]);
			Assert.Equal(--left, Live().Length);
		}
		Kill(Live());
		// The last Kill takes the final two at once, so the count ends one past the target.
		Assert.Equal(SceneManager.targetToBeKilled + 1, Status.targetsKilled);
		Engine.Wait(3.1f);
		Assert.True(Shows("Level Cleared"));
	}

	// Each enemy takes a deadly hit in the same frame.
	static void Kill (params GameObject[] enemies) {
		// Both arguments are 100 for every enemy before any frame runs; two frames then pass
		// before the caller counts again.
		foreach (GameObject enemy in enemies) enemy.GetComponent<Health>().DamageHealth(100, 100);
		Engine.Frame();
		Engine.Frame();
	}

	static GameObject[] Live () { return Enemies.Where(e => e.name == "Enemy(Clone)").ToArray(); }
}
