/*
 * Drives the two main menus through taps on scene objects and clicks on GUI controls. The first
 * menu offers level unlocking from the saved LEVEL, its quit dialog, sound, help and the more
 * link. The second offers sound, store purchases paid from SCORE, an exit dialog and the level
 * grid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void MainMenuOpensUnlockedLevelsAndItsDialogs () {
		// LEVEL 1 unlocks buttons 1 and 2; the third shows a lock, and clicking it keeps scene 0
		// loaded.
		PlayerPrefs.SetInt("LEVEL", 1);
		Load("MainMenu");
		Tap("/MainMenu/Play");
		Assert.Null(GameObject.Find("/MainMenu"));
		GUIControl[] levels = Engine.Gui.Where(c => c.kind == "Button").ToArray();
		Assert.Equal(new[] { "1", "2", "lock" }, levels.Take(3).Select(c => c.background));
		Click(levels[2]);
		Assert.Equal(0, Application.loadedLevel);
		Click(levels[1]);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, MainMenuHandler.levelSelected);

		Load("MainMenu");
		Engine.Key(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("/QuitDailog"));
		Tap("/QuitDailog/No");
		Assert.Null(GameObject.Find("/QuitDailog"));
		Assert.NotNull(GameObject.Find("/MainMenu"));

		Tap("/MainMenu/Sound");
		Assert.False(MainMenuHandler.isSound);
		Assert.Equal("sound_off", Find<Renderer>("/MainMenu/Sound").material.mainTexture.name);

		Tap("/MainMenu/Help");
		Assert.True(Shows("help_screen"));
		// A click anywhere, here near the corner, closes the help screen.
		Engine.Click(10, 10);
		Assert.False(Shows("help_screen"));

		Tap("/MainMenu/More");
		Assert.Contains(Log, line => line.StartsWith("OpenURL"));
		Engine.Key(KeyCode.Escape);
		Tap("/QuitDailog/Yes");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void SecondMenuStoreExitDialogAndLevelGrid () {
		PlayerPrefs.SetInt("SCORE", 100);
		Load("MainMenu2");
		Click("btnSound");
		Assert.True(AudioListener.pause);
		Assert.True(Shows("btnSoundPressed"));
		Click("btnMore");
		Assert.Contains(Log, line => line.StartsWith("OpenURL") && line.Contains("developer"));
		Click("btnStore");
		// The first gun equips at any score; the second costs 250, so it fails at 100 and succeeds
		// at 300, and its success message is gone within 3 s.
		Click("btnEquip", 0);
		Assert.Equal(0, PlayerPrefs.GetInt("GUN", -1));
		PlayerPrefs.SetInt("GUN", -1);
		Click("btnEquip", 1);
		Assert.True(Shows("Failed!! You need 250 Points to Buy."));
		Assert.Equal(-1, PlayerPrefs.GetInt("GUN", -1));
		PlayerPrefs.SetInt("SCORE", 300);
		Click("btnEquip", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("GUN", -1));
		Engine.Wait(3);
		Assert.False(Shows("Success!! Airsoft sniper Equiped."));
		Click("btnBack");
		Assert.False(Shows("storeDialog"));

		Engine.Key(KeyCode.Escape);
		Assert.True(Shows("quitDialog"));
		// The dialog's second control opens a URL.
		Click(Engine.Gui[1]);
		Assert.Contains(Log, line => line.StartsWith("OpenURL"));
		Click("btnNo");
		Assert.False(Shows("quitDialog"));

		Assert.False(Shows("Level3"));
		GUIGameScene.killCount = 3;
		// Play resets killCount to 0 and shows the level grid; Level3 loads scene 3 and selects
		// level 3.
		Click("btnPlay");
		Assert.Equal(0, GUIGameScene.killCount);
		Assert.True(Shows("Loading..."));
		Click("Level3");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(3, MainMenuHandler.levelSelected);
	}
}
