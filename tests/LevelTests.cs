/*
 * Plays the dinosaur scene's levels and checks the level build, the patrols, escapes, the
 * overlay's menus and the rules that turn kill and escape counts into completion or game over.
 * Some tests run frames until something happens, capped at 900. Others set GUIGameScene's static
 * counters directly and run one frame so the HUD judges them. Progress is saved in PlayerPrefs
 * under LEVEL, which completion reads and raises.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	[Fact]
	public void LevelBuildSetsSkyboxAndDinosaursAtTheLocations () {
		// Loaded without PlayLevel, so nothing is clicked; the checks rely only on what the load
		// built.
		MainMenuHandler.levelSelected = 7;
		Load("GameSceneDinosours");
		Assert.Equal("volcanic", RenderSettings.skybox.name);
		GameObject[] dinos = Enemies;
		Assert.Equal(new[] { "triceratops", "tiranosaurus", "triceratops", "tiranosaurus", "ankylosaurus_exp4", "velociraptor" },
			dinos.Select(d => d.name.Replace("(Clone)", "")));
		string[] slots = { "Dino1", "Dino2", "Dino3", "Dino4", "BigDino1", "BigDino2" };
		for (int i = 0; i < 6; i++) {
			// Each dino stands on its slot's Location child, in slot order, and only the last two,
			// the BigDino slots, are big.
			Assert.Equal(Location("/Level7/" + slots[i]), dinos[i].transform.position);
			Assert.Equal(i >= 4, dinos[i].GetComponent<Health>().BigDino);
		}
	}

	[Fact]
	public void PatrolWalksTheRoutePausingAtEachWaypointAndLoops () {
		PlayLevel(1);
		// Every RPointLast collider is switched off before the dino starts to walk.
		foreach (GameObject end in Engine.Live().Where(go => go.name == "RPointLast")) end.GetComponent<Collider>().enabled = false;
		Transform dino = Enemies[0].transform;
		Vector3 start = dino.position;
		// The dino stands still for 0.8 s, heads along +z by 2.3 s and reaches z 36.5–37 by 4.9 s.
		// It pauses there for 0.5 s, and 7 s later it is between z 37 and 45, facing −z.
		Engine.Wait(0.8f);
		Assert.Equal(start, dino.position);
		Engine.Wait(1.5f);
		Assert.True(dino.position.z > start.z + 2);
		Assert.True(Vector3.Angle(dino.forward, Vector3.forward) < 5);
		Engine.Wait(2.6f);
		Vector3 atWaypoint = dino.position;
		Assert.InRange(atWaypoint.z, 36.5f, 37);
		Engine.Wait(0.5f);
		Assert.Equal(atWaypoint, dino.position);
		Engine.Wait(7);
		Assert.InRange(dino.position.z, 37, 45);
		Assert.True(Vector3.Angle(dino.forward, -Vector3.forward) < 5);

		// each of level 5's seven dinosaurs walks its own route
		PlayLevel(5);
		GameObject[] dinos = Enemies;
		Assert.Equal(7, dinos.Length);
		Engine.Wait(2);
		for (int m = 0; m < 7; m++) Assert.True(dinos[m].transform.position.z > Location("/Level5/Dino" + (m + 1)).z + 1);
	}

	[Fact]
	public void DinosaurReachingTheEndEscapesAndTooManyEndTheGame () {
		PlayLevel(1);
		GameObject first = Enemies[0];
		// Up to 900 frames for the first dino to reach the end and vanish; one escape raises
		// destroyedDinos to 1 and keeps the HUD.
		for (int i = 0; i < 900 && first; i++) Engine.Frame();
		Assert.False(first);
		Assert.Equal(1, GUIGameScene.destroyedDinos);
		Assert.Single(Enemies);
		Assert.Equal(GUIGameScene.MenuOptions.hud, GUIGameScene.menu);
		for (int i = 0; i < 900 && Enemies.Length > 0; i++) Engine.Frame();
		// The extra frame lets the HUD see the second escape, which ends level 1.
		Engine.Frame();
		Assert.Equal(2, GUIGameScene.destroyedDinos);
		Assert.Equal(GUIGameScene.MenuOptions.gameover, GUIGameScene.menu);
		Assert.Contains(Log, line => line.StartsWith("Ad: HZInterstitialAd"));
		// The game-over menu appears between 1.9 and 2.1 s after the loss and stops time.
		Engine.Wait(1.9f);
		Assert.Null(GameObject.Find("/GameOverMenu"));
		Engine.Wait(0.2f);
		Assert.NotNull(GameObject.Find("/GameOverMenu"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void OverlayRunsMissionHudCompletionAndPause () {
		PlayerPrefs.SetInt("LEVEL", 0);
		MainMenuHandler.levelSelected = 1;
		Load("GameSceneDinosours");
		Assert.True(Shows("Kill One Dino To Clear Level"));
		Click("ok");
		Assert.True(Shows("pause"));
		ShootDown(Enemies[0]);
		Engine.Frame();
		Assert.Equal(GUIGameScene.MenuOptions.levelComplete, GUIGameScene.menu);
		// Completing level 1 with LEVEL 0 raises the save to 1 and selects level 2; the complete
		// menu appears after about 2.1 s.
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL", 0));
		Assert.Equal(2, MainMenuHandler.levelSelected);
		Assert.Contains(Log, line => line.StartsWith("Ad: Advertisement.Show"));
		Engine.Wait(2.1f);
		Assert.NotNull(GameObject.Find("/LevelCompleteMenu"));
		Tap("/LevelCompleteMenu/Next");
		Assert.True(Shows("Kill Two Dinos To Clear Level"));

		Click("ok");
		// The pause button and Escape both open the paused menu at timeScale 0; Resume restores 1
		// and MainMenu loads scene 0.
		Click("pause");
		Assert.NotNull(GameObject.Find("/GamePausedMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(Log, line => line.StartsWith("Ad: AdBuddizBinding"));
		Tap("/GamePausedMenu/Resume");
		Assert.Null(GameObject.Find("/GamePausedMenu"));
		Assert.Equal(1, Time.timeScale);
		Engine.Key(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("/GamePausedMenu"));
		Assert.Equal(0, Time.timeScale);
		Tap("/GamePausedMenu/MainMenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	// The win and loss rules of the overlay's HUD, with the counters that the kills and escapes raise;
	// two kills in one frame can step past the target.
	[Theory]
	[InlineData(3, 4, 0, 0, GUIGameScene.MenuOptions.levelComplete)]
	[InlineData(3, 3, 0, 0, GUIGameScene.MenuOptions.levelComplete)]
	[InlineData(6, 2, 1, 0, GUIGameScene.MenuOptions.levelComplete)]
	[InlineData(6, 2, 2, 0, GUIGameScene.MenuOptions.hud)]
	[InlineData(7, 3, 1, 0, GUIGameScene.MenuOptions.hud)]
	[InlineData(8, 6, 2, 0, GUIGameScene.MenuOptions.levelComplete)]
	[InlineData(1, 1, 0, 2, GUIGameScene.MenuOptions.gameover)]
	[InlineData(4, 0, 0, 1, GUIGameScene.MenuOptions.gameover)]
	public void HudJudgesTheLevel (int level, int kills, int bigKills, int lost, GUIGameScene.MenuOptions result) {
		// Level 3 completes at 3 or 4 kills. Level 6 completes with 2 kills and 1 big kill but not
		// with 2 big kills. Level 7 stays on the HUD at 3 and 1. Two escapes on level 1, or one on
		// level 4, end the game.
		PlayLevel(level);
		GUIGameScene.killCount = kills;
		GUIGameScene.BigDinoKillCount = bigKills;
		GUIGameScene.destroyedDinos = lost;
		// One frame is enough for the HUD to judge the counters.
		Engine.Frame();
		Assert.Equal(result, GUIGameScene.menu);
	}

	// An old level keeps the saved progress; level 8 raises it and wraps the next level to 1.
	[Theory]
	[InlineData(5, 2, 2, 0, 5, 3, "Kill Two Dinos To Clear Level")]
	[InlineData(5, 8, 6, 2, 8, 1, "Kill Eight Dinos")]
	public void CompletingALevelSavesProgressAndRestartReplaysIt (int saved, int level, int kills, int bigKills, int savedAfter, int next, string mission) {
		PlayerPrefs.SetInt("LEVEL", saved);
		PlayLevel(level);
		GUIGameScene.killCount = kills;
		GUIGameScene.BigDinoKillCount = bigKills;
		Engine.Wait(2.1f);
		Assert.Equal(savedAfter, PlayerPrefs.GetInt("LEVEL", 0));
		Assert.Equal(next, MainMenuHandler.levelSelected);
		// Restart sets levelSelected back to the level just played and shows its mission again.
		Tap("/LevelCompleteMenu/Restart");
		Assert.Equal(level, MainMenuHandler.levelSelected);
		Assert.True(Shows(mission));
	}
}
