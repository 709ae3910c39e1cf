// The build list of the game's scenes, built in code as the engine would load them from scene
// files: each holds what its scripts look up and nothing more. Prefabs stay outside the scene.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	public static void Register () {
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("GameSceneDinosours", DinoLevel);
		Engine.AddScene("MainMenu2", MainMenu2);
		Engine.AddScene("dinosours", DinoLevel);
		Engine.AddScene("Scene1", () => WaveLevel(typeof(Scene1Logic), 6));
		Engine.AddScene("Scene2", () => WaveLevel(typeof(Scene2Logic), 6));
		Engine.AddScene("Scene10", () => WaveLevel(typeof(Scene10Logic), 7));
	}

	static void MainMenu () {
		GameObject handlerGO = Obj("MainMenuHandler", null, 0, 0, 0);
		handlerGO.AddComponent<AudioSource>();
		MainMenuHandler handler = handlerGO.AddComponent<MainMenuHandler>();
		// after MainMenuHandler, so that one Escape only closes help
		GameObject functionsGO = Obj("buttonFunctions", null, 0, 0, 0);
		buttonFunctions functions = functionsGO.AddComponent<buttonFunctions>();
		handler.MainMenu = Obj("MainMenu", null, 0, 0, 5);
		Button("Play", handler.MainMenu, -3, functionsGO, "Play");
		functions.sound = Button("Sound", handler.MainMenu, -1, functionsGO, "SoundCheck");
		Button("Help", handler.MainMenu, 1, functionsGO, "help");
		Button("More", handler.MainMenu, 3, functionsGO, "MoreLink");
		handler.QuitDailog = Obj("QuitDailog", null, 0, 0, 5);
		Button("Yes", handler.QuitDailog, -1, functionsGO, "escapeYes");
		Button("No", handler.QuitDailog, 1, functionsGO, "escapeNo");
		handler.QuitDailog.SetActive(false);
	}

	static void MainMenu2 () {
		GameObject menu = Obj("MainMenu", null, 0, 0, 0);
		menu.AddComponent<AudioSource>();
		menu.AddComponent<Animation>();
		menu.AddComponent<MainMenuScript2>().clickSound = new AudioClip { name = "click" };
		menu.AddComponent<LevelSelection>();
	}

	// The level scene: dinoSceneHandler spawns the chosen level's dinosaurs at its Locations.
	static void DinoLevel () {
		Kit kit = new Kit();
		dinoSceneHandler handler = Obj("dinoSceneHandler", null, 0, 0, 0).AddComponent<dinoSceneHandler>();
		handler.spinosaurus = Dino("spinosaurus", false);
		handler.brontosaurus = Dino("brontosaurus", false);
		handler.carnotaurus = Dino("carnotaurus", false);
		handler.ankylosaurus_exp4 = Dino("ankylosaurus_exp4", true);
		handler.stegosaurus = Dino("stegosaurus", false);
		handler.triceratops = Dino("triceratops", false);
		handler.tiranosaurus = Dino("tiranosaurus", false);
		handler.velociraptor = Dino("velociraptor", true);
		handler.morningSunny = new Material { name = "morningSunny" };
		handler.blueLining = new Material { name = "blueLining" };
		handler.greenLining = new Material { name = "greenLining" };
		handler.volcanic = new Material { name = "volcanic" };
		int[] dinos = { 2, 3, 5, 3, 7, 3, 4, 7 };
		int[] bigDinos = { 0, 0, 0, 0, 0, 1, 2, 2 };
		for (int level = 1; level <= 8; level++) {
			GameObject root = Obj("Level" + level, null, 0, 0, 0);
			for (int m = 1; m <= dinos[level - 1]; m++) {
				Obj("Location", Obj("Dino" + m, root, 0, 0, 0), m * 6 - 24, 0, 25);
				if (level <= 5) Route("Level" + level + "Dino" + m, m * 6 - 24);
			}
			for (int b = 1; b <= bigDinos[level - 1]; b++) {
				Obj("Location", Obj("BigDino" + b, root, 0, 0, 0), b * 12 - 18, 0, 35);
			}
		}
		GameObject player = Player(kit);
		GameObject overlay = Obj("GUIGameScene", null, 0, 0, 0);
		GUIGameScene scene = overlay.AddComponent<GUIGameScene>();
		scene.player = player;
		scene.PlayerMain = player.transform.parent.gameObject;
		scene.PosCamera = Obj("PosCamera", null, 0, 0, 0);
		scene.joy = Obj("joy", null, 0, 0, 0);
		scene.GamePausedMenu = Panel("GamePausedMenu", overlay, "Resume", "resumeBtn", "MainMenu", "MainMenuBtn", "Restart", "RestartBtn");
		scene.GameOverMenu = Panel("GameOverMenu", overlay, "MainMenu", "MainMenuBtn", "Restart", "RestartBtn");
		scene.LevelCompleteMenu = Panel("LevelCompleteMenu", overlay, "MainMenu", "MainMenuBtn", "Restart", "RestartBtn", "Next", "NextBtn");
	}

	// A wave level: the logic spawns enemies at the start points and respawns them at EnemyInstPnt.
	static void WaveLevel (Type logicType, int kills) {
		Kit kit = new Kit();
		GameObject enemy = Enemy(kit, Engine.Prefab("Enemy"));
		GameObject logicGO = Obj("SceneLogic", null, 0, 0, 0);
		logicGO.AddComponent<SceneManager>().TargetKills = kills;
		Component logic = logicGO.AddComponent(logicType);
		Transform[] points = new Transform[6];
		for (int i = 1; i <= 6; i++) {
			// the start points face the player; the respawn points look away
			Obj("StartPoint" + i, null, i * 5 - 17.5f, 0, 15).transform.rotation = Quaternion.Euler(0, 180, 0);
			points[i - 1] = Obj("EnemyInstPnt" + i, null, i * 5 - 17.5f, 0, 25).transform;
		}
		foreach (FieldInfo field in logicType.GetFields()) {
			if (field.Name.StartsWith("EnemyPrefab")) field.SetValue(logic, enemy.transform);
		}
		logicType.GetField("EnemyInstPnt").SetValue(logic, points);
		Player(kit);
		// two enemies of the scene itself, behind the player's start, looking away and out of the
		// waves' line of fire, guarded by a turret that wakes when the player comes to its activator
		Enemy(kit, Obj("Enemy", null, -14, 0, -20)).transform.rotation = Quaternion.Euler(0, 180, 0);
		Enemy(kit, Obj("Enemy", null, -10, 0, -13)).transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject turretGO = Obj("Turret", null, -11, 0, -6);
		GameObject tower = Obj("Tower", turretGO, 0, 1, 0);
		Gun(kit, tower, "LeftCannon", new Vector3(-0.5f, 0, 0.5f), WeaponModes.Rifle, true);
		Gun(kit, tower, "RightCannon", new Vector3(0.5f, 0, 0.5f), WeaponModes.Rifle, true);
		Turret turret = turretGO.AddComponent<Turret>();
		turret.TurretTowerNameGO = "Tower";
		turret.LeftCannonNameGO = "LeftCannon";
		turret.RightCannonNameGO = "RightCannon";
		turret.enabled = false;
		Obj("TurretActivator", null, 0, 0, -4).AddComponent<TurretActivator>().MyTurret = turretGO;
		// a row of surfaces on the player's right, at the muzzle's height, one for each kind that
		// ImpactManager tells apart, out of the waves', the guards' and the turret's line of fire
		string[] surfaces = { "Concrete", "Wood", "Metal", "Ground", "Rock", "Barrel", "Crate" };
		string[] tags = { TagsManager.matConcrete, TagsManager.matWood, TagsManager.matMetal, TagsManager.matGround, "Untagged", TagsManager.PhysicsObject, TagsManager.DestroyableObject };
		for (int i = 0; i < 7; i++) Sphere(Obj(surfaces[i], null, 8, 0.5f, i * 3 - 9, tags[i]), 1);
		GameObject.Find("Barrel").AddComponent<Rigidbody>();
		GameObject.Find("Crate").AddComponent<Health>();
	}

	// ---- parts ----

	// The prefabs that the weapons fire and clone, and their sounds.
	class Kit {
		public GameObject decal = Engine.Prefab("Decal");
		public ParticleSystem[] effects = new ParticleSystem[6];
		public ParticleSystem flash = Effect("MuzzleFlash");
		public GameObject shell = Engine.Prefab("Shell"), grenade = Engine.Prefab("Grenade");
		public GameObject rocket = Engine.Prefab("Rocket"), arrow = Engine.Prefab("Arrow");
		public AudioClip shot = Clip("shot"), empty = Clip("empty"), reload = Clip("reload");

		public Kit () {
			decal.AddComponent<Renderer>();
			decal.AddComponent<BulletDecal>();
			string[] surfaces = { "Default", "Concrete", "Wood", "Metal", "Ground", "Body" };
			for (int i = 0; i < 6; i++) effects[i] = Effect("prt" + surfaces[i]);
			shell.AddComponent<Rigidbody>();
			grenade.AddComponent<Rigidbody>();
			arrow.AddComponent<ArrowForBow>();
		}
	}

	static ParticleSystem Effect (string name) { return Engine.Prefab(name).AddComponent<ParticleSystem>(); }
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static GameObject Obj (string name, GameObject parent, float x, float y, float z, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Collider Sphere (GameObject go, float radius, bool trigger = false) {
		Collider c = go.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	// A 3D button: a click on it sends the message to the target.
	static GameObject Button (string name, GameObject parent, float x, GameObject target, string message) {
		GameObject go = Obj(name, parent, x, 0, 0);
		Sphere(go, 0.5f);
		go.AddComponent<Renderer>();
		ButtonController button = go.AddComponent<ButtonController>();
		button.target = target;
		button.message = message;
		return go;
	}

	// An inactive panel of buttons, given as pairs of name and message.
	static GameObject Panel (string name, GameObject target, params string[] buttons) {
		GameObject panel = Obj(name, null, 0, 0, 2);
		for (int i = 0; i < buttons.Length; i += 2) Button(buttons[i], panel, i - 2, target, buttons[i + 1]);
		panel.SetActive(false);
		return panel;
	}

	// A dinosaur: a root tagged Enemy and a smaller child collider with dinoScript.
	static GameObject Dino (string name, bool big) {
		GameObject dino = Engine.Prefab(name);
		dino.tag = TagsManager.Enemy;
		Sphere(dino, 2);
		dino.AddComponent<CharacterController>();
		dino.AddComponent<Health>().BigDino = big;
		dino.AddComponent<playerAI>().pauseDuration = 1;
		GameObject body = Obj("Body", dino, 0, 0, 0);
		Sphere(body, 1);
		body.AddComponent<dinoScript>();
		return dino;
	}

	// A route that playerAI finds by tag: from the dinosaur's Location away to the trigger RPointLast.
	static void Route (string name, float x) {
		Obj("WayPoint", null, x, 0, 25, "wayPoints" + name);
		Obj("WayPoint", null, x, 0, 37, "wayPoints" + name);
		Sphere(Obj("RPointLast", null, x, 0, 49, "wayPoints" + name), 1, true);
		Obj("RunningWayPoint", null, x + 3, 0, 30, "runningWP" + name);
	}

	// The player with its camera, weapons and laser sight; the level cache and the HUD beside it.
	static GameObject Player (Kit kit) {
		GameObject player = Obj("Player", Obj("PlayerMain", null, 0, 0, 0), 0, 0, 0, TagsManager.Player);
		Sphere(player, 1);
		player.AddComponent<CharacterController>();
		player.AddComponent<Health>();
		player.AddComponent<PlayerController>();
		player.AddComponent<FPSInputController>();
		Obj("Main Camera", player, 0, 1.6f, 0, TagsManager.MainCamera).AddComponent<PlayerCamera>();
		Vector3 hand = new Vector3(0.3f, 0.5f, 0.5f);
		Weapon rifle = Gun(kit, player, "AutoRifle", hand, WeaponModes.Rifle, false);
		GameObject laser = Obj("LaserSight", rifle.gameObject, 0, 0, 0.6f);
		laser.AddComponent<LineRenderer>();
		Obj("LaserDot", laser, 0, 0, 0);
		laser.AddComponent<LaserScore>();
		Gun(kit, player, "Shotgun", hand, WeaponModes.Shotgun, false);
		Gun(kit, player, "Crossbow", hand, WeaponModes.Crossbow, false);
		Gun(kit, player, "GranadeLauncher", hand, WeaponModes.GranadeLauncher, false);
		Gun(kit, player, "RocketLauncher", hand, WeaponModes.RocketLauncher, false);
		Obj("LEVELCache", null, 0, -10, 0, TagsManager.LEVELCache);
		GameObject hud = Obj("HUD", null, 0.5f, 0.5f, 0);
		Obj("crossaimgo", hud, 0, 0, 0).AddComponent<GUITexture>().texture = Resources.Load("crossaim") as Texture2D;
		foreach (string text in new[] { "AProj", "ADev", "CAmmo", "CHealth" }) Obj(text, hud, 0, 0, 0).AddComponent<GUIText>();
		hud.AddComponent<SimpleGUI>();
		return player;
	}

	static Weapon Gun (Kit kit, GameObject owner, string name, Vector3 at, WeaponModes mode, bool npc) {
		GameObject gun = Obj(name, owner, at.x, at.y, at.z, npc ? "Untagged" : TagsManager.PlayerWeapon);
		Animation animation = gun.AddComponent<Animation>();
		animation["Reload"].length = 1;
		animation["Dropout"].length = 0.3f;
		GameObject ports = Obj("EjectingPorts", gun, 0, 0, 0);
		Obj("Muzzle", ports, 0, 0, 0.5f).AddComponent<AudioSource>();
		Obj("ShellRecluse", ports, 0.1f, 0, 0);
		Weapon weapon = gun.AddComponent<Weapon>();
		weapon.CurrentWeaponMode = mode;
		weapon.NPC_Weapon = npc;
		weapon.UsingAnimation = !npc;
		weapon.MuzzleFlashFX = kit.flash;
		weapon.ShotSFX = kit.shot;
		weapon.EmptySFX = kit.empty;
		weapon.ReloadSFX = kit.reload;
		weapon.MyShellGO = kit.shell;
		if (mode == WeaponModes.Crossbow) weapon.MyBulletGO = kit.arrow;
		if (mode == WeaponModes.GranadeLauncher) weapon.MyBulletGO = kit.grenade;
		if (mode == WeaponModes.RocketLauncher) weapon.MyBulletGO = kit.rocket;
		if (mode == WeaponModes.Rifle || mode == WeaponModes.Shotgun) {
			ImpactManager impact = gun.AddComponent<ImpactManager>();
			impact.DecalGO = kit.decal;
			impact.prtDefault = kit.effects[0];
			impact.prtConcrete = kit.effects[1];
			impact.prtWood = kit.effects[2];
			impact.prtMetal = kit.effects[3];
			impact.prtGround = kit.effects[4];
			impact.prtBody = kit.effects[5];
			impact.texDefault = Resources.Load("decal_default") as Texture2D;
			impact.texConcrete = Resources.Load("decal_concrete") as Texture2D;
			impact.texWood = Resources.Load("decal_wood") as Texture2D;
			impact.texMetal = Resources.Load("decal_metal") as Texture2D;
			impact.texGround = Resources.Load("decal_ground") as Texture2D;
			impact.texBody = Resources.Load("decal_body") as Texture2D;
		}
		return weapon;
	}

	// An enemy: tagged Enemy, with a NavMeshAgent, SimpleAI and its rifle 'myWeapon'.
	static GameObject Enemy (Kit kit, GameObject enemy) {
		enemy.tag = TagsManager.Enemy;
		Sphere(enemy, 1);
		enemy.AddComponent<Health>();
		enemy.AddComponent<NavMeshAgent>();
		Gun(kit, enemy, "myWeapon", new Vector3(0.3f, 0.5f, 0.5f), WeaponModes.Rifle, true);
		enemy.AddComponent<SimpleAI>();
		return enemy;
	}
}
