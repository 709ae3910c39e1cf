/*
 * Draws the main menu with Unity's immediate-mode GUI and switches between its screens using
 * flags: the button panel, a weapon store, a loading screen and a quit dialog. Start caches the
 * screen size, loads textures from Resources and builds fixed rects from fractions of that size,
 * so it must run before the first OnGUI pass draws anything. Update turns Escape into either
 * opening the quit dialog or closing an open overlay. OnGUI reads those flags each pass and picks
 * what to draw. The sound choice and equipped gun persist in PlayerPrefs under SOUND and GUN, and
 * the store reads SCORE.
 */
using UnityEngine;

public class MainMenuScript2 : MonoBehaviour {
	
	/// <summary>
	/// Screen size in pixels, read once in Start; every rect and font size is derived from these,
	/// so a resolution change afterwards keeps the layout built for the old size.
	/// </summary>
	int w;
	int h;
	
	public AudioClip clickSound;
	
	Texture HelpTe;
	
	Texture HelpDialogTex;
	Texture UpgradesDialogTex;
	Texture OptionsDialogTex;
	Texture TitleTex;
	Texture LoadingTex;
	Texture bgButtons;
	Texture gun1;
	Texture gun2;
	Texture gun3;
	
	/// <summary>
	/// Set by the Play button; while true OnGUI draws the loading screen in place of the menu.
	/// </summary>
	bool isLoading;
	bool showStore;
	bool showUpgrades;
	bool showOptions;
	
	public static bool isMenuAds = true;
	
	//showing gui elements only
	public GUIStyle MainGUI;
	public GUIStyle AboutMoreAppsStyle;
	
	//showing image buttons
	public GUIStyle PlayBtnStyle;
	public GUIStyle MoreAppsStyle;
	public GUIStyle HelpBtnStyle;
	public GUIStyle SoundBtnStyle;
	public GUIStyle equipBtnStyle;
	public GUIStyle backBtnStyle;
	
	
	public Texture storeBox;

	LTRect HelpWindowRect;
	LTRect StoreDialogWindowRect;
	LTRect BgButtonsRect;
	Texture StoreTex;
	Texture2D lockImage;
	bool firstStart = true ;
	string storeLabel = string.Empty;
	LTRect SoundBtnRect;
	LTRect TileBtnRect;
	LTRect PlayBtnRect;
	LTRect HelpBtnRect;
	LTRect MoreAppsBtnRect;
	LTRect TitleTexRect;

	/// <summary>
	/// A value of 1 makes OnGUI draw the quit dialog; Escape sets it to 1 and the No button sets it
	/// back to 0.
	/// </summary>
	int count = 0;
	public GUIStyle QuitDialog;
	public GUIStyle sniperGameTex;
	public GUIStyle noButtonStyle;
	public GUIStyle yesButtonStyle;
	LTRect exitDialogRect;
	/// <summary>
	/// While true OnGUI returns right after the quit dialog, so nothing else is drawn with it.
	/// </summary>
	bool ExitDialog = false;

	Texture2D SoundOn;
	Texture2D SoundOff;
	/// <summary>
	/// Mirrors the SOUND pref and is the state the toggle in MapMenu shows and changes.
	/// </summary>
	bool sound;
	/// <summary>
	/// Set by every equip click and cleared by HideStoreLabel 3 s later.
	/// </summary>
	bool showLabel;
	public GUISkin Mainskin;

	GameObject obj;
	/// <summary>
	/// Records which of two promo images the quit dialog shows, so its button opens the matching
	/// store page.
	/// </summary>
	bool game1 = true;
	Texture bgTransparent;
	
	void Start()
	{
		// Invoke in the store runs on scaled time, so the label timer would stall if timeScale
		// stayed at 0.
		Time.timeScale = 1;
		
		w = Screen.width;
		h = Screen.height;
		
		// A missing key reads as 1, so sound starts on; any stored value other than 1 means off.
		if(PlayerPrefs.GetInt("SOUND",1) == 1)
		{
			sound = true;
		}
		else 
		{
			sound = false;
		}
		
		
		ExitDialog = false;
		
		TitleTex = (Texture2D)Resources.Load("title");
		LoadingTex = (Texture2D)Resources.Load("LoadingBg");
		HelpDialogTex = (Texture2D)Resources.Load("helpDialog");
		
		StoreTex = (Texture)Resources.Load("storeDialog");
		
		bgTransparent =(Texture) Resources.Load("bg_transparent");
		bgButtons = (Texture2D)Resources.Load("bg_buttons");
		
		UpgradesDialogTex = (Texture2D)Resources.Load("UpgradesDialog");
		OptionsDialogTex = (Texture2D)Resources.Load("OptionsDialog");
		lockImage = (Texture2D)Resources.Load("lock-on");
		
		
		SoundOn = (Texture2D)Resources.Load("btnSound");
		SoundOff = (Texture2D)Resources.Load("btnSoundPressed");
		
		// These styles are assigned in the Inspector; their backgrounds are overwritten here on
		// every start.
		PlayBtnStyle.normal.background = (Texture2D)Resources.Load("btnPlay");
		PlayBtnStyle.hover.background = (Texture2D)Resources.Load("btnPlayPressed");
		PlayBtnStyle.active.background = (Texture2D)Resources.Load("btnPlayPressed");
		
		HelpBtnStyle.normal.background = (Texture2D)Resources.Load("btnStore");
		HelpBtnStyle.hover.background = (Texture2D)Resources.Load("btnStorePressed");
		HelpBtnStyle.active.background = (Texture2D)Resources.Load("btnStorePressed");
		
		MoreAppsStyle.normal.background = (Texture2D)Resources.Load("btnMore");
		MoreAppsStyle.hover.background = (Texture2D)Resources.Load("btnMorePressed");
		MoreAppsStyle.active.background = (Texture2D)Resources.Load("btnMorePressed");
		
		
		equipBtnStyle.normal.background = (Texture2D)Resources.Load("btnEquip");
		equipBtnStyle.active.background = (Texture2D)Resources.Load("btnEquipPressed");
		
		backBtnStyle.normal.background = (Texture2D)Resources.Load("btnBack");
		backBtnStyle.active.background = (Texture2D)Resources.Load("btnBackPressed");
		
		storeBox = (Texture2D)Resources.Load("storeBox");
		
		gun1 = (Texture2D)Resources.Load("gun1");
		gun2 = (Texture2D)Resources.Load("gun2");
		gun3 = (Texture2D)Resources.Load("gun3");
		
		SoundBtnStyle.normal.background = (Texture2D)Resources.Load("btnSound");
		
		
		
		// Centred at 70% by 80% of the screen: x = 0.5w - 0.35w = 0.15w. On 1280x720 it spans x
		// 192 to 1088 and y 72 to 648.
		StoreDialogWindowRect = new LTRect(0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.8f * h * 0.5f, 0.7f * w, 0.8f * h);
		// Not centred: x subtracts 0.63 of the width and y uses 0.35 rather than 0.42 of the
		// height. On 1280x720 the panel starts near (188, 234) and measures about 717x302.
		BgButtonsRect = new LTRect(0.5f * w - 0.56f * w * 0.63f,0.5f * h - 0.35f * h * 0.5f,w * 0.56f,0.42f * h);
		HelpWindowRect = new LTRect(0.025f*w, 0.28f * h, 0.95f*w,0.68f * h);
		SoundBtnRect = new LTRect(0.16f * w, 0.74f * h, 0.1f*w, 0.08f*h);
		// Centred horizontally; the height is 0.1w, tied to width, so the title keeps a 5:1 shape
		// on any aspect ratio.
		TitleTexRect = new LTRect( 0.5f * w - 0.5f * w * 0.5f, 0.05f * h,0.5f*w,0.1f*w);
		
		PlayBtnRect = new LTRect( 0.05f * w, 0.4f * h,0.3f*w,0.08f*w);
		HelpBtnRect = new LTRect( 0.05f * w, 0.55f * h,0.3f*w,0.08f*w);
		MoreAppsBtnRect = new LTRect( 0.05f * w, 0.7f * h,0.3f*w,0.08f*w);
		 
		
		count = 0;
		QuitDialog.normal.background = (Texture2D)Resources.Load("quitDialog");
		noButtonStyle.normal.background =(Texture2D) Resources.Load("btnNo");
		noButtonStyle.active.background = (Texture2D)Resources.Load("btnNoPressed");
		yesButtonStyle.normal.background = (Texture2D)Resources.Load("btnYes");
		yesButtonStyle.active.background = (Texture2D)Resources.Load("btnYesPressed");
		// Centred at 70% of each screen side.
		exitDialogRect = new LTRect(0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.7f * h * 0.5f, 0.7f * w, 0.7f * h);
	}
	
	void Update()
	{	
		//implementing back button
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape opens the quit dialog only when no store, upgrades, options or level grid is
			// up; otherwise it closes the overlays.
			if(!showStore && !showUpgrades && !showOptions && !LevelSelection.showLevelScene){
				count=1;
				ExitDialog=true;
				// Integer Random.Range excludes the upper bound, so r is 0 to 9; the five even
				// values pick the first image, giving each a 50% chance.
				int r = Random.Range(0,10);
				if(r%2==0){
					sniperGameTex.normal.background =(Texture2D) Resources.Load("sniperGameImage");
					game1=true;
				}else{
					sniperGameTex.normal.background =(Texture2D) Resources.Load("sniperGame2Image");
					game1=false;
				}
				
			} else {
				if(showStore){
					showStore=false;
				}
				showUpgrades=false;
				showOptions=false;
			}
		}

	}
	
	void OnGUI()
	{

		// Once the level grid is showing, only the loading screen is drawn here, beneath it.
		if(LevelSelection.showLevelScene){
			if(isLoading)
				ShowLoading();
			return;
		}
		
		// Drawn before the ExitDialog check below, so the dialog still appears while the rest of
		// OnGUI is skipped.
		if(count==1)
		{
			GUI.Box(exitDialogRect.rect, string.Empty, QuitDialog);
			
			// The promo image is itself the button; game1, chosen when Escape opened the dialog,
			// decides which page opens.
			if(GUI.Button(new Rect(0.5f*w -0.5f*w*0.5f, 0.5f*h - 0.35f*h*0.5f , 0.5f*w, 0.35f*h),string.Empty,sniperGameTex))
			{
				audio.PlayOneShot(clickSound);
				if(game1){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.melnelor.village.sniper.shooting");
				}else{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.melnelor.monster.kill.beast.shooting");
				}
			}
			
			if(GUI.Button(new Rect(0.3f*w , 0.68f*h, 0.1f*w, 0.1f*h),string.Empty,yesButtonStyle))
			{
				Application.Quit();
				audio.PlayOneShot(clickSound);
			}
						
			if(GUI.Button(new Rect(0.6f*w , 0.68f*h, 0.1f*w, 0.1f*h),string.Empty,noButtonStyle))
			{
				// Clearing both flags lets the next pass draw the menu again.
				count=0;
				ExitDialog=false;
				audio.PlayOneShot(clickSound);
			}
			
		}
		
		if(ExitDialog==true)
			return;
		
		
		
		
		
		// Store and loading may both draw in one pass. The menu, and the Animation on this object,
		// run only when none of store, options or loading is up.
		if(showStore)
		{
			ShowStoreWindow();
		}
		if(isLoading)
		{
			ShowLoading();
		}
		if(!showStore  && !showOptions && !isLoading)
		{
			MapMenu();
			animation.Play();
		}
		else 
			animation.Stop();
	}
	
	
	
	void MapMenu()
	{
		// Drawn wider than the screen (w + w/6), so its right part falls off the edge.
		GUI.DrawTexture(new Rect(0, 0, w + w/6f, h), bgTransparent);
		
		GUI.DrawTexture(TitleTexRect.rect, TitleTex);
		
		
		
		// Toggle returns the new state each frame. Pausing AudioListener mutes everything, menu
		// clicks included; a change is saved to SOUND, which Start reads.
		bool soundBefore = sound;
		sound = GUI.Toggle(SoundBtnRect.rect, sound, string.Empty,SoundBtnStyle);
		if(sound != soundBefore){
			PlayerPrefs.SetInt("SOUND", sound ? 1 : 0);
			PlayerPrefs.Save();
		}
		// Runs every pass, not only on change, so the icon and the listener pause always match the
		// current value.
		if(sound){
			SoundBtnStyle.normal.background = SoundOn;
			AudioListener.pause = false;
		}else{
			SoundBtnStyle.normal.background = SoundOff;
			AudioListener.pause = true;
		}
		// Inside the group, rects are relative to the panel and clipped to it, so the buttons
		// scale with w1 and h1 rather than the screen.
		GUI.BeginGroup(BgButtonsRect.rect);
		float w1 = BgButtonsRect.rect.width;
		float h1 = BgButtonsRect.rect.height;
		
		GUI.DrawTexture(new Rect (0, 0, w1, h1),bgButtons);
		
		if(GUI.Button(new Rect (0.01f * w1, 0.2f * h1,w1 * 0.285f,0.6f * h1),string.Empty,PlayBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			// The loading flag and LevelSelection.showLevelScene are set together. From the next pass
			// OnGUI draws only the loading screen, at its top, and the level grid comes over it.
			isLoading = true;
			LevelSelection.showLevelScene=true;
			GameManager.resetData();
			
		}
		if(GUI.Button(new Rect (0.3f * w1, 0.14f * h1,w1 * 0.56f,0.32f * h1),string.Empty,MoreAppsStyle))
		{
			audio.PlayOneShot(clickSound);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=MELNELOR");
			
		}
		
		// This button opens the store; Start loads the store textures into HelpBtnStyle.
		if(GUI.Button(new Rect (0.3f * w1, 0.58f * h1,w1 * 0.56f,0.32f * h1),string.Empty,HelpBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			showStore = true;
			
		}
		 
		
		GUI.EndGroup();
	}
	
	void ShowStoreWindow()
	{
		// With the ratio 35 this gives 20 on a 1280x720 screen.
		MainGUI.fontSize=GetFontSize(35);
		MainGUI.fontStyle = FontStyle.BoldAndItalic;
		MainGUI.normal.textColor = Color.white;
		
		GUI.BeginGroup(StoreDialogWindowRect.rect);
		
		float w1 = StoreDialogWindowRect.rect.width;
		float h1 = StoreDialogWindowRect.rect.height;
		
		GUI.DrawTexture(new Rect (0, 0, w1, h1),StoreTex);
		
		// SCORE is read on every pass and at each equip click; equipping leaves it unchanged.
		GUI.Label(new Rect(0.06f * w1, 0.12f * h1, 0.12f * w1, 0.12f * h1),"Score : " + PlayerPrefs.GetInt("SCORE",0).ToString(),MainGUI);
		
		GUI.DrawTexture(new Rect (0.09f * w1, 0.2f * h1, 0.26f * w1, 0.55f*h1),gun1);
		
		// The first gun has no score check and always writes GUN 0.
		if(GUI.Button(new Rect (0.15f * w1, 0.65f * h1,0.15f * w1,0.08f * h1),string.Empty,equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			
			
			
			storeLabel = "Success!! M57A sniper Equiped.";
			showLabel = true;
			Invoke("HideStoreLabel",3f);
			PlayerPrefs.SetInt("GUN",0);
			PlayerPrefs.Save();

		}
		
		GUI.DrawTexture(new Rect (0.37f * w1, 0.2f * h1, 0.26f * w1, 0.55f*h1),gun2);
		
		// Needs SCORE of at least 250, so 250 passes and 249 fails; on failure only the message
		// changes and GUN keeps its old value.
		if(GUI.Button(new Rect (0.43f * w1, 0.65f * h1,0.15f * w1,0.08f * h1),string.Empty,equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			
			if(PlayerPrefs.GetInt("SCORE",0) >= 250){
				storeLabel = "Success!! Airsoft sniper Equiped.";
				PlayerPrefs.SetInt("GUN",1);
				PlayerPrefs.Save();
			}else{
				storeLabel = "Failed!! You need 250 Points to Buy.";
			}
			showLabel = true;
			Invoke("HideStoreLabel",3f);



		}
		
		GUI.DrawTexture(new Rect (0.65f * w1, 0.2f * h1, 0.26f * w1, 0.55f*h1),gun3);
		
		// Same pattern with a 500 threshold, writing GUN 2 on success.
		if(GUI.Button(new Rect (0.7f * w1, 0.65f * h1,0.15f * w1,0.08f * h1),string.Empty,equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			if(PlayerPrefs.GetInt("SCORE",0) >= 500){
				storeLabel = "Success!! Dragnov niper Equiped.";
				PlayerPrefs.SetInt("GUN",2);
				PlayerPrefs.Save();
			}else{
				storeLabel = "Failed!! You need 500 Points to Use.";
			}
			showLabel = true;
			Invoke("HideStoreLabel",3f);
		}
		
		GUI.DrawTexture(new Rect (0.25f * w1, 0.76f * h1, 0.5f * w1, 0.15f*h1),storeBox);
		if(showLabel){
			// The message is drawn on top of storeBox, inside its bounds.
			GUI.Label(new Rect(0.27f * w1, 0.8f * h1, 0.45f * w1, 0.1f * h1),storeLabel,MainGUI);
		}
		if(GUI.Button(new Rect (0.8f * w1, 0.82f * h1,0.12f * w1,0.1f * h1),string.Empty,backBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			// Escape also clears showStore, so either path returns to the menu on the next pass.
			showStore=false;
		}
		GUI.EndGroup();

	}
	
	/// <summary>
	/// Reached only by name through Invoke, so renaming it breaks the call with no compile error.
	/// </summary>
	void HideStoreLabel()
	{
		showLabel = false;
	}
	
	void ShowLoading()
	{	
		// Both this and the store set MainGUI's font size before drawing, because the style is
		// shared and keeps the last value set.
		GUI.DrawTexture(new Rect (0, 0, w ,h), LoadingTex);
		MainGUI.fontSize=GetFontSize(10);
		MainGUI.normal.textColor = Color.white;
		
		GUI.Label(new Rect(0.5f*w - 0.3f*w *0.5f, 0.5f*h - 0.1f*w *0.5f, 0.3f*w, 0.1f*w), "Loading...", MainGUI);
		
	}
	
	// ///////////////////////////////////////////////////////////////////////////////////////////////
	//Get Font Size Function
	// ///////////////////////////////////////////////////////////////////////////////////////////////
	int GetFontSize(int Ratio)
	{ 
		// Integer division truncates: on 1280x720 a ratio of 10 gives 72 and a ratio of 35 gives
		// 20.
		return Mathf.Min(w, h) / Ratio;
	}
	
	
}
