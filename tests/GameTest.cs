using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static player, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes on the stand-in engine and drives them with its input, as the program
/// does; no script may throw while a test runs.
/// </summary>
public abstract class GameTest : IDisposable {
	protected readonly List<string> Log = new List<string>();

	static GameTest () {
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
		Scenes.Register();
	}

	protected GameTest () {
		Engine.Output = Log.Add;
		PlayerPrefs.DeleteAll();
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse ScrollWheel" }) Engine.SetAxis(axis, 0);
		Engine.SetButton("Fire1", false);
		Time.timeScale = 1;
		MainMenuHandler.isSound = true;
		buttonFunctions.helpShow = false;
		LevelSelection.showLevelScene = false;
		GameManager.resetData();
	}

	public void Dispose () {
		Assert.Null(Log.FirstOrDefault(line => line.StartsWith("Error")));
	}

	protected static void Load (string scene) {
		Assert.True(Engine.Load(scene));
		Engine.Frame();
	}

	// Loads a level of the dinosaur scene and presses the mission dialog's OK.
	protected static void PlayLevel (int level) {
		MainMenuHandler.levelSelected = level;
		Load("GameSceneDinosours");
		Click("ok");
		Assert.Equal(GUIGameScene.MenuOptions.hud, GUIGameScene.menu);
	}

	protected static GUIControl Control (string backgroundOrText, int index = 0) {
		return Engine.Gui.Where(c => c.background == backgroundOrText || c.text == backgroundOrText).ElementAt(index);
	}
	protected static bool Shows (string backgroundOrText) {
		return Engine.Gui.Any(c => c.background == backgroundOrText || c.text == backgroundOrText);
	}
	// Clicks the control, then runs a frame so that the screen shows what the click changed.
	protected static void Click (GUIControl control) {
		Engine.Click(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		Engine.Frame();
	}
	protected static void Click (string backgroundOrText, int index = 0) { Click(Control(backgroundOrText, index)); }

	// Taps the object, then runs a frame, as Click does.
	protected static void Tap (string path) {
		Assert.True(Engine.Tap(path));
		Engine.Frame();
	}

	protected static T Find<T> (string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	protected static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("Enemy"); } }

	// Holds an axis for a number of frames.
	protected static void Hold (string axis, float value, int frames = 1) {
		Engine.SetAxis(axis, value);
		for (int i = 0; i < frames; i++) Engine.Frame();
		Engine.SetAxis(axis, 0);
	}

	// One frame of Mouse X that turns the player toward the point.
	protected static void Aim (Vector3 target) {
		Transform player = Player.transform;
		Vector3 to = target - player.position;
		double yaw = (Math.Atan2(to.x, to.z) - Math.Atan2(player.forward.x, player.forward.z)) * 180 / Math.PI;
		yaw = (yaw + 540) % 360 - 180;
		Hold("Mouse X", (float)yaw / 12);
	}

	// Holds Fire1, turned toward the target, until it is destroyed.
	protected static void ShootDown (GameObject target) {
		Engine.SetButton("Fire1", true);
		for (int i = 0; i < 900 && target; i++) Aim(target.transform.position);
		Engine.SetButton("Fire1", false);
		Assert.False(target);
	}

	// Scrolls to the weapon and waits out the change.
	protected static Weapon Switch (float scroll) {
		Hold("Mouse ScrollWheel", scroll);
		Engine.Wait(0.4f);
		return GameObject.FindGameObjectWithTag("PlayerWeapon").GetComponent<Weapon>();
	}

	protected static Vector3 Location (string path) { return GameObject.Find(path + "/Location").transform.position; }
}
