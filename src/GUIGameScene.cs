/*
 * Runs the in-level interface: a mission briefing at start, then a HUD that checks kill and
 * destroy counters on every GUI pass and switches to level-complete or game-over, plus pause
 * handling. Start reads MainMenuHandler.levelSelected to set this level's targets and zeroes the
 * shared static counters. OnGUI then draws whichever screen the static menu value selects. Each
 * menu method shows one of the paused, game-over or level-complete objects, hides the player and
 * joystick, and freezes time and audio. The button methods restore the time scale and reload a
 * scene; LevelComplete has already advanced levelSelected, so a reload plays the next level.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GUIGameScene : MonoBehaviour {

	private int w;
	private int h;
	/// <summary>
	/// Static so other scripts can add to it; statics outlive Application.LoadLevel, which is why
	/// Start zeroes this and the other counters on every load.
	/// </summary>
	public static int killCount;
	public static int BigDinoKillCount;
	/// <summary>
	/// Kill target for levels 1–5 and 9–10; levels 6–8 use their own checks in ShowHUD.
	/// </summary>
	private int totalDinosToKill;
	public static int destroyedDinos;
	/// <summary>
	/// Game over comes only when destroyedDinos goes above this, so a value of 1 lets one dino be
	/// destroyed.
	/// </summary>
	private int totalDestroyAllowed;
	public GameObject player;
	public GUIStyle fir,zoom;
	public GUIStyle pauseBtnStyle;
	public GUIStyle textStyle;
	public GUIStyle missionDescStyle;
	/// <summary>
	/// Gates the game-over and level-complete dialogs; delayDialogTime sets it, so those screens
	/// wait for it before freezing the game.
	/// </summary>
	public static bool dialogShow;
	public GUIStyle pauseDialog,gameoverDialog,levelCompleteDialog;
	public GUIStyle resumeBtnStyle,restartBtnStyle,mainmenuBtnStyle,nextBtnStyle;
	
	/// <summary>
	/// OnGUI draws exactly one of these screens per pass, chosen by the static menu value.
	/// </summary>
	public enum MenuOptions {onStart,hud, pause, gameover, levelComplete };
	public static MenuOptions menu = MenuOptions.hud;
	private Texture LoadingTex;
	private bool isLoading;
	private FPSInputController script,script2;
	public GameObject PosCamera;
	public GameObject GameOverMenu;
	public GameObject LevelCompleteMenu;
	public GameObject GamePausedMenu;
	public GUIStyle blankDailog;
	public GUIStyle mission1Label,mission2Label,mission3Label,mission4Label,mission5Label,mission6Label,mission7Label,mission8Label,OK;

	public GUIStyle loadingTextStyle;
	/// <summary>
	/// One ad per scene load: pause, Escape, game over and level complete all clear this same flag,
	/// so whichever shows an ad first blocks the others.
	/// </summary>
	public bool adShow = true;
	public GameObject admobInt;
	/// <summary>
	/// Keeps LevelComplete, which OnGUI calls on every pass, from saving and advancing the level
	/// more than once.
	/// </summary>
	private bool incrementLevel = true;
	public static bool AllDinosRun;
	private bool levelIncremented = true;
	public GameObject PlayerMain;
	public GameObject joy;

	// Use this for initialization
	void Start () {
		PlayerMain.SetActive(true);
		joy.SetActive(true);
		// Unity Ads must be initialized before LevelComplete calls Advertisement.Show.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		if(MainMenuHandler.isSound){
			AudioListener.pause = false;
		}else{
			AudioListener.pause = false;
		}
		adShow = true;
		BigDinoKillCount = 0;
		incrementLevel = true;
		AllDinosRun = false;
		destroyedDinos = 0;
		SetAudioTrue();
		// Targets must be set before the first OnGUI pass, because ShowHUD compares the counters
		// against them.
		totalDinos ();
		PosCamera.transform.position = player.transform.position;
		// Time.timeScale is global and survives scene loads, so a reload after a frozen dialog
		// would start paused without this.
		Time.timeScale = 1;
		// Screen size is cached once here; ShowHUD's fire and zoom buttons read Screen directly
		// instead.
		w = Screen.width;
		h = Screen.height;
		dialogShow=false;
		// Each level opens on the mission briefing; its OK button moves to the HUD.
		menu = MenuOptions.onStart;
		killCount = 0;
		#region LoadButtonTexture

		fir.normal.background = Resources.Load("fire_button") as Texture2D;
		fir.hover.background = Resources.Load("FIRE HOVER") as Texture2D;

		//zoom button
		zoom.normal.background = Resources.Load("snipper_mode") as Texture2D;
		zoom.hover.background = Resources.Load("snipper_mode") as Texture2D; 

		//pause button
		pauseBtnStyle.normal.background = Resources.Load("pause") as Texture2D;
		pauseBtnStyle.hover.background = Resources.Load("pause") as Texture2D;

		//onstart objective
		blankDailog.normal.background = Resources.Load("blank") as Texture2D;
		mission1Label.normal.background = Resources.Load("m1") as Texture2D;
		mission2Label.normal.background = Resources.Load("m2") as Texture2D;
		mission3Label.normal.background = Resources.Load("m3") as Texture2D;
		mission4Label.normal.background = Resources.Load("m4") as Texture2D;

		mission5Label.normal.background = Resources.Load("m5") as Texture2D;
		mission6Label.normal.background = Resources.Load("m6") as Texture2D;
		mission7Label.normal.background = Resources.Load("m7") as Texture2D;
		mission8Label.normal.background = Resources.Load("m8") as Texture2D;
		OK.normal.background = Resources.Load("ok") as Texture2D;

		//loading ui
		LoadingTex = Resources.Load("LoadingBg") as Texture2D;

		#endregion
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape freezes the game the same way PauseMenu does but leaves menu unchanged, so the
		// HUD stays selected; its buttons are hidden because timeScale is no longer 1.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 0;
			AudioListener.pause = true;

			dialogShow=true;
			LevelCompleteMenu.SetActive(false);
			GameOverMenu.SetActive(false);
			GamePausedMenu.SetActive(true);
			
			PlayerMain.SetActive(false);
			joy.SetActive(false);
			
			if(adShow)
			{
				
				AdBuddizBinding.ShowAd ();
				print("abc");
				adShow=false;
			}

		}
		
	}
	void OnGUI()
	{
		// The loading screen takes precedence over every menu state.
		if(isLoading)
		{
			ShowLoading();
		}
		else
		{
			switch (menu) {
			case MenuOptions.onStart:
				ShowOnStartMission();
				break;
			case MenuOptions.hud:
				ShowHUD();
				break;
			case MenuOptions.pause:
				PauseMenu();
				break;
			case MenuOptions.levelComplete:
				LevelComplete();
				break;
			case MenuOptions.gameover:
				GameOver();
				break;
			}
		}
	}

	/// <summary>
	/// Sets the level's targets from the selected number. Levels 8–10 set only the kill target, so
	/// totalDestroyAllowed keeps its default 0 and the first destroyed dino ends the game. A number
	/// outside 1–10 leaves both targets at 0.
	/// </summary>
	void totalDinos()
	{
		if(MainMenuHandler.levelSelected==1){
		
			totalDestroyAllowed = 1;
			totalDinosToKill=1;
		}else if(MainMenuHandler.levelSelected==2){
		totalDestroyAllowed=1;
			totalDinosToKill=2;
		}else if(MainMenuHandler.levelSelected==3){
		totalDestroyAllowed=1;
			totalDinosToKill=3;
		}else if(MainMenuHandler.levelSelected==4){
		totalDestroyAllowed=0;
			totalDinosToKill=3;
		}else if(MainMenuHandler.levelSelected==5){
		totalDestroyAllowed=2;
			totalDinosToKill=5;
		}else if(MainMenuHandler.levelSelected==6){
		totalDestroyAllowed=1;
			totalDinosToKill=3;
		}else if(MainMenuHandler.levelSelected==7){
		totalDestroyAllowed=1;
			totalDinosToKill=3;
		}else if(MainMenuHandler.levelSelected==8){
			totalDinosToKill=2;
		}else if(MainMenuHandler.levelSelected==9){
			totalDinosToKill=2;
		}else if(MainMenuHandler.levelSelected==10){
			totalDinosToKill=2;
		}

	}

	/// <summary>
	/// Briefing for the selected level: the same dialog box, mission image and OK button for each
	/// level, with a hint line added from level 4 on. OK only switches menu to hud; time was
	/// already running from Start.
	/// </summary>
	void ShowOnStartMission()
	{
		if(MainMenuHandler.levelSelected==1){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission1Label);
			// Example: on a 1280×720 screen, GetFontSize(23) gives 720 / 23 = 31.
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill One Dino To Clear Level",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==2){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission2Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Two Dinos To Clear Level",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==3){
		GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
		GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission3Label);
		missionDescStyle.fontSize = GetFontSize(23);
		GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Three Dinos To Clear Level",missionDescStyle);
		if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
			menu=MenuOptions.hud;
			}
		}else if(MainMenuHandler.levelSelected==4){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission4Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Three Dinos To Clear Level",missionDescStyle);
			missionDescStyle.fontSize = GetFontSize(30);
			GUI.Label(new Rect (0.4f*w, 0.45f*h,0.2f*w, 0.2f*h),"Hint : On Bullet Shot All Dinos Run Away",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==5){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission5Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Five Dinos",missionDescStyle);
			missionDescStyle.fontSize = GetFontSize(30);
			GUI.Label(new Rect (0.4f*w, 0.45f*h,0.2f*w, 0.2f*h),"Hint : On Bullet Shot All Dinos Run Away",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==6){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission6Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Three Dinos",missionDescStyle);
			missionDescStyle.fontSize = GetFontSize(30);
			GUI.Label(new Rect (0.4f*w, 0.45f*h,0.2f*w, 0.2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==7){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission7Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Five Dinos",missionDescStyle);
			missionDescStyle.fontSize = GetFontSize(30);
			GUI.Label(new Rect (0.4f*w, 0.45f*h,0.2f*w, 0.2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}else if(MainMenuHandler.levelSelected==8){
			GUI.Box(new Rect (0.2f*w, 0.2f*h,0.6f*w, 0.6f*h), string.Empty, blankDailog);
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect (0.4f*w, 0.25f*h,0.2f*w, 0.1f*h),string.Empty,mission8Label);
			missionDescStyle.fontSize = GetFontSize(23);
			GUI.Label(new Rect (0.4f*w, 0.38f*h,0.2f*w, 0.2f*h),"Kill Eight Dinos",missionDescStyle);
			missionDescStyle.fontSize = GetFontSize(30);
			GUI.Label(new Rect (0.4f*w, 0.45f*h,0.2f*w, 0.2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle);
				if(GUI.Button(new Rect((0.44f*w), 0.63f*h,(0.13f*w), (0.115f*h)), string.Empty,OK)){
					menu=MenuOptions.hud;
				}
		}
	}

	/// <summary>
	/// The fire and zoom buttons ignore their click result, and both are square because width and
	/// height both come from Screen.width.
	/// </summary>
	void ShowHUD()
	{
		if(Time.timeScale == 1)
		{
			GUI.Button (new Rect((Screen.width*0.8f) , (Screen.height * 0.8f) , (Screen.width * 0.11f) , (Screen.width * 0.11f )  ), string.Empty, fir );
			
			//zoom button
			GUI.Button (new Rect((Screen.width*0.9f) , (Screen.height * 0.6f) , (Screen.width * 0.09f) , (Screen.width * 0.09f )  ), string.Empty, zoom );
			
			if(GUI.Button (new Rect((0.88f*w) , (0.05f*h) , (0.1f*w) , (0.1f*w )  ), string.Empty, pauseBtnStyle ))
			{
				menu = MenuOptions.pause;
			}
		}
		// Levels 6–8 also need an exact big-dino count. Example: level 6 completes once killCount
		// reaches 2 while BigDinoKillCount is exactly 1; a second big dino blocks completion.
		if (MainMenuHandler.levelSelected == 6) {
						if (killCount >= 2 && BigDinoKillCount == 1) {
				menu = MenuOptions.levelComplete;
						}
				} else if (MainMenuHandler.levelSelected == 7) {
			if (killCount >= 3 && BigDinoKillCount == 2) {
					menu = MenuOptions.levelComplete;
				}
				} else if (MainMenuHandler.levelSelected == 8 ) {
			if (killCount >= 6 && BigDinoKillCount == 2) {
					menu = MenuOptions.levelComplete;
				}
				}

		// Also past the target, which killCount can pass in one frame when two dinos die at once.
		if (totalDinosToKill <= killCount && MainMenuHandler.levelSelected != 6 && MainMenuHandler.levelSelected != 7 && MainMenuHandler.levelSelected != 8) {
						menu = MenuOptions.levelComplete;				
				}
		// This runs after the completion checks, so when both hold in the same pass, game over
		// wins. Example: level 1 allows 1, so the second destroyed dino ends the game.
		if (totalDestroyAllowed < destroyedDinos) {
					print("totalDestroyAllowed : "+ totalDestroyAllowed);
					print("destroyedDinos : "+ destroyedDinos);
						menu = MenuOptions.gameover;
				}

		// The small mission image in the corner matches the briefing; levels 9 and 10 get none.
		if(MainMenuHandler.levelSelected==1){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission1Label);
		}else if(MainMenuHandler.levelSelected==2){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission2Label);
		}else if(MainMenuHandler.levelSelected==3){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission3Label);
		}else if(MainMenuHandler.levelSelected==4){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission4Label);
		}else if(MainMenuHandler.levelSelected==5){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission5Label);
		}else if(MainMenuHandler.levelSelected==6){
		GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission6Label);
		}else if(MainMenuHandler.levelSelected==7){
			GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission7Label);
		}else if(MainMenuHandler.levelSelected==8){
			GUI.Label(new Rect (0.01f*w, 0.05f*h,0.2f*w, 0.1f*h),string.Empty,mission8Label);
		}

	}
	
	/// <summary>
	/// Runs on every OnGUI pass while paused, reapplying the freeze each time; the ad fires only on
	/// the first pass because adShow is then cleared.
	/// </summary>
	void PauseMenu()
	{
		Time.timeScale = 0;
		
		if(adShow)
		{
			AdBuddizBinding.ShowAd ();
			print("abc");
			adShow=false;
		}
		dialogShow=true;

		PlayerMain.SetActive(false);
		joy.SetActive(false);

		AudioListener.pause = true;
		GamePausedMenu.SetActive(true);
		GameOverMenu.SetActive(false);
		LevelCompleteMenu.SetActive(false);
	
	}

	/// <summary>
	/// The first pass queues delayDialogTime. Invoke counts scaled time, and time keeps running
	/// here until dialogShow is true, so the game-over dialog appears about 2 seconds after the
	/// loss. Until then the player and joystick stay active.
	/// </summary>
	void GameOver()
	{

		if(adShow)
		{
			HZInterstitialAd.show (string.Empty);
			adShow=false;
			print("failed");
		}
		Invoke("delayDialogTime",2.0f);

		if(dialogShow)
		{
			Time.timeScale = 0;
			
			PlayerMain.SetActive(false);
			joy.SetActive(false);

			AudioListener.pause = true;
			GameOverMenu.SetActive(true);
			GamePausedMenu.SetActive(false);
			LevelCompleteMenu.SetActive(false);
		}
	}

	void LevelComplete()
	{
		// PlayerPrefs "LEVEL" holds the highest level completed, with 0 before any.
		print ("Level:  "+PlayerPrefs.GetInt("LEVEL",0));
		if(incrementLevel)
		{
			// Progress is saved only when it rises. Example: finishing level 3 with LEVEL at 2
			// stores 3, and levelSelected becomes 4; replaying level 1 stores nothing.
			if(MainMenuHandler.levelSelected>PlayerPrefs.GetInt("LEVEL",0) && levelIncremented)
			{
				PlayerPrefs.SetInt("LEVEL",MainMenuHandler.levelSelected);
				PlayerPrefs.Save();
			}
			MainMenuHandler.levelSelected++;

			// After level 8 the selection wraps to 1; RestartBtn reverses this wrap.
			if(MainMenuHandler.levelSelected>8)
			{
				MainMenuHandler.levelSelected=1;
			}
			incrementLevel = false;
		}

		if(adShow)
		{
			Advertisement.Show(string.Empty);
			print("level comp");
			adShow=false;
		}

		// Same 2-second delay as GameOver, but this dialog leaves PlayerMain active and hides only
		// the joystick.
		Invoke("delayDialogTime",2.0f);
		if(dialogShow)
		{
			AudioListener.pause = true;
			joy.SetActive(false);

			Time.timeScale = 0;
			GameOverMenu.SetActive(false);
			GamePausedMenu.SetActive(false);
			LevelCompleteMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Draws the background over the full cached screen and a centred label half the screen wide.
	/// </summary>
	void ShowLoading()
	{
		AudioListener.pause = true;
		GUI.DrawTexture(new Rect(0, 0, w, h), LoadingTex);
		loadingTextStyle.fontSize = GetFontSize(10);
		loadingTextStyle.normal.textColor = Color.white;
		loadingTextStyle.alignment = TextAnchor.MiddleCenter;
		// Example: at 1280×720 the label box is x 320, y 296, width 640, height 128, so its centre
		// is the screen centre.
		GUI.Label(new Rect((0.5f * w) - (w * 0.5f * 0.5f), (0.5f*h) - (0.1f*w*0.5f), w*0.5f, 0.1f * w), "Loading...", loadingTextStyle);
	}

	/// <summary>
	/// Integer division on the shorter screen side keeps text the same relative size in either
	/// orientation; a larger Ratio gives smaller text.
	/// </summary>
	public int GetFontSize(int Ratio)
	{
		return (Mathf.Min(Screen.width, Screen.height) / Ratio);
	}

	/// <summary>
	/// Moves PosCamera to the player's exact position and rotation before hiding the player, so the
	/// view does not jump.
	/// </summary>
	void disableScript()
	{
		PosCamera.SetActive(true);
		PosCamera.transform.position=player.transform.position;
		PosCamera.transform.rotation=player.transform.rotation;
		player.SetActive(false);
	}
	void delayDialogTime()
	{
		dialogShow=true;
	}
	/// <summary>
	/// Undoes everything PauseMenu or Escape turned off and returns to the HUD, clearing dialogShow
	/// so the next dialog again waits for its delay.
	/// </summary>
	void resumeBtn()
	{
		SetAudioTrue();
		menu = MenuOptions.hud	;
		player.SetActive(true);
		
		joy.SetActive(true);
		PlayerMain.SetActive(true);

		Time.timeScale=1;
		dialogShow=false;
		GameOverMenu.SetActive(false);
		GamePausedMenu.SetActive(false);
		LevelCompleteMenu.SetActive(false);
	}
	void MainMenuBtn()
	{

		Time.timeScale=1;
		// timeScale is reset first because a frozen scale would carry into the menu scene.
		Application.LoadLevel(0);
	}
	void RestartBtn()
	{
		// LevelComplete has already raised levelSelected, so restart steps it back to replay the
		// same level; after level 8 it had wrapped to 1, and steps back to 8.
		if(LevelCompleteMenu.activeSelf)
		{

			MainMenuHandler.levelSelected--;
			if(MainMenuHandler.levelSelected<1)
			{
				MainMenuHandler.levelSelected=8;
			}
		}

		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}
	void NextBtn()
	{
		// levelSelected was already advanced by LevelComplete, so reloading the same scene runs
		// Start with the next level's targets.
		Time.timeScale=1;
		player.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	void SetAudioTrue()
	{
		AudioListener.pause = false;
	}
}
