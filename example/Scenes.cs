// Unity's part for the game: the scenes and prefabs that the editor would hold, built in code with the
// objects named as the scripts read them and the buttons wired as NGUI's inspector would.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("menu", Menu);
		// Six map scenes, map1 to map6, are all built by the same Map method.
		for (int i = 1; i <= 6; i++) Engine.AddScene("map" + i, Map);
	}

	static GameObject Obj(string name, Component parent)
	{
		GameObject go = new GameObject(name);
		// A null parent makes a root object, which LoadScene destroys on the next load unless the
		// object is kept.
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, Component parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Wires one click: the delegate calls method on target, passing arg when that method takes one
	/// parameter and nothing when it takes none.
	/// </summary>
	static GameObject Button(string name, Component parent, MonoBehaviour target, string method, object arg)
	{
		UIButton b = Add<UIButton>(name, parent);
		EventDelegate d = new EventDelegate(target, method);
		d.parameter = arg;
		b.onClick.Add(d);
		return b.gameObject;
	}

	static AudioClip Clip(string name, float seconds)
	{
		// A mono 44100 Hz clip whose length comes from its sample count, so 0.2 s gives 8820
		// samples.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	static GameObject GamePrefab()
	{
		// This is the game object GamePlayR keeps across loads. Its Awake fetches the three
		// resource components with GetComponent, so they must sit on this same object.
		GameObject game = GameObject.Prefab("game");
		game.tag = "GamePlay";
		game.AddComponent<GamePlayR>();
		GameResR res = game.AddComponent<GameResR>();
		res.lineEf = GameObject.Prefab("lineEf");
		res.ProjectilePrefab = GameObject.Prefab("Projectile");
		res.ProjectilePrefab.AddComponent<Move>();
		GameSoundResR sound = game.AddComponent<GameSoundResR>();
		sound.button = Clip("button", 0.2f);
		sound.kehuanBtn = Clip("kehuanBtn", 0.2f);
		sound.back = Clip("back", 0.2f);
		sound.equip = Clip("equip", 0.5f);
		sound.unlock = Clip("unlock", 0.5f);
		sound.upgrade = Clip("upgrade", 0.5f);
		sound.upgrading = Clip("upgrading", 1f);
		sound.buyBullet = Clip("buyBullet", 0.5f);
		GameSoundResPlayR play = game.AddComponent<GameSoundResPlayR>();
		play.surroundings2 = new AudioClip[] { Clip("surroundings1", 20f), Clip("surroundings2", 20f) };
		play.hit = Clip("hit", 0.3f);
		play.nice = Clip("nice", 1f);
		play.gDie = Clip("gDie", 1f);
		game.AddComponent<GameSoundManagerPlay>();
		return game;
	}

	static void Menu()
	{
		// LoadGame is handed the game object's transform; only the menu builds that object.
		Add<LoadGame>("LoadGame", null).game = GamePrefab().transform;
		Transform root = Obj("UI Root", null).transform;

		Loading loading = Add<Loading>("Loading", root);
		loading.loadObj = Obj("LoadingPanel", loading);
		loading.loadObj.SetActive(false);

		MenuFps1 menu = Add<MenuFps1>("MenuFps1", root);
		menu.menuFps1 = Obj("MenuPanel", menu);
		// All nine buttons call the same MenuFps1.OnClick with no argument, so during the call
		// they differ only in the button held by UIButton.current.
		foreach (string b in new string[] { "PlayBtn", "ShopBtn", "SettingBtn", "MoreBtn", "ExitBtn", "ShareBtn", "RateBtn", "Game1", "GetFreeCoinsBtn" })
			Button(b, menu.menuFps1.transform, menu, "OnClick", null);

		StoreFps1 store = Add<StoreFps1>("StoreFps1", root);
		store.storeFps1 = Obj("StorePanel", store);
		// Tab order matters: StoreFps1 shows index 0 for weapons, 1 for shop and 2 for settings.
		store.tabs = new GameObject[] { Obj("WeaponTab", store.storeFps1.transform), Obj("ShopTab", store.storeFps1.transform), Obj("SettingTab", store.storeFps1.transform) };
		// LevelPanel is not among the tabs, so ShowSelectedTab leaves it as it is.
		store.levelPanel = Obj("LevelPanel", store.storeFps1.transform);

		MapFps1 map = Add<MapFps1>("MapFps1", root);
		map.mapFps1 = Obj("MapPanel", map);
		for (int i = 1; i <= 4; i++) Button("Map" + i, map.mapFps1.transform, map, "OnClick", null);

		LevelInfoFps1 info = Add<LevelInfoFps1>("LevelInfoFps1", root);
		info.levelInfo = Obj("LevelInfoPanel", info);
		info.task = Add<UILabel>("Task", info.levelInfo.transform);
		info.task2 = Add<UILabel>("Task2", info.levelInfo.transform);
		info.slider = Add<UISlider>("Slider", info.levelInfo.transform);
		Button("PlayBtn", info.levelInfo.transform, info, "OnClick", null);
		Button("CloseBtn", info.levelInfo.transform, info, "OnClick", null);

		// These are wired only now because their delegates point at MapFps1 and LevelInfoFps1,
		// which must exist first.
		Button("MapBtn", store.tabs[0].transform, map, "ShowMap", null);
		Button("NextBtn", store.tabs[0].transform, store, "ShowLevel", true);
		Button("Level1", store.levelPanel.transform, info, "ShowLevelInfo", true);

		ExitFps1 exit = Add<ExitFps1>("ExitFps1", root);
		exit.exitFps1 = Obj("ExitPanel", exit);
		exit.ts = exit.exitFps1.AddComponent<TweenScale>();
		exit.exit = Button("Exit", exit.exitFps1.transform, exit, "OnClick", null);
		exit.rate = Button("Rate", exit.exitFps1.transform, exit, "OnClick", null);
		foreach (string b in new string[] { "Close", "Game1", "Game2" })
			Button(b, exit.exitFps1.transform, exit, "OnClick", null);

		ShowMessage msg = Add<ShowMessage>("ShowMessage", root);
		// The message panel is itself a button, so a click anywhere on it calls HideMsg. It is
		// hidden only after its label has been added beneath it.
		msg.msgPanel = Button("MsgPanel", msg, msg, "HideMsg", null);
		msg.guiText = Add<UILabel>("Msg", msg.msgPanel.transform);
		msg.ta = new TweenAlpha[] { msg.msgPanel.AddComponent<TweenAlpha>() };
		msg.msgPanel.SetActive(false);

		Add<CommonUI>("CommonUI", root).coins = Add<UILabel>("Coins", root);
		Add<Purchase>("Purchase", root);
		Analitycs analitycs = Add<Analitycs>("Analitycs", root);
		analitycs.googleAnalyticsV4 = analitycs.gameObject.AddComponent<GoogleAnalyticsV4>();
		Add<HideAndroidButtons>("HideAndroidButtons", root);
	}

	static GameObject PrefabChild(string name, GameObject parent, Vector3 localPosition)
	{
		// Places a new prefab copy under parent, at a position relative to that parent.
		GameObject go = GameObject.Prefab(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	// a gangster: its Terrorist2 kind, agent, animator controller, sounds, muzzle flash and fire point
	public static GameObject Gangster<T>(GType gType, RoleState start) where T : Terrorist2
	{
		// The prefab is named after T. The object built here is a template that the mode managers
		// Instantiate.
		GameObject g = GameObject.Prefab(typeof(T).Name);
		g.tag = "Gangsters";
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<Animator>().controller = new AnimatorState[] {
			new AnimatorState("iBLState", 0, "Base Layer.run", 0.8f), new AnimatorState("iBLState", 1, "Base Layer.walk", 1f),
			new AnimatorState("iBLState", 2, "Base Layer.reload", 2f), new AnimatorState("iBLState", 4, "Base Layer.die", 1.5f),
			new AnimatorState("iBLState", 6, "Base Layer.shoot", 0.5f), new AnimatorState("iBLState", 7, "Base Layer.idle", 2f) };
		// Needed because QGangsterSoundController plays through GetComponent<AudioSource>.
		g.AddComponent<AudioSource>();
		QGangsterSoundController sound = g.AddComponent<QGangsterSoundController>();
		sound.ak47ShootClip = Clip("ak47Shoot", 0.2f);
		sound.m4a1ShootClip = new AudioClip[] { Clip("m4a1Shoot1", 0.2f), Clip("m4a1Shoot2", 0.2f) };
		sound.ak47Clip = Clip("ak47Clip", 1f);
		sound.m4a1Clip = Clip("m4a1Clip", 1f);
		T t = g.AddComponent<T>();
		t.gtType = gType;
		t.roleState = start;
		t.MuzzleFlash = PrefabChild("MuzzleFlash", g, new Vector3(0, 1.4f, 0.8f));
		t.fireEffectParticleSystem = PrefabChild("FirePoint", g, new Vector3(0, 1.4f, 0.8f));
		return g;
	}

	static Transform[] Points(string name, Component parent, int count, float radius)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			// Spreads count points evenly on a circle round the origin at height 0, starting on +z
			// and turning toward +x. Four points at radius 4 fall at (0,0,4), (4,0,0), (0,0,-4)
			// and (-4,0,0), up to float rounding. Names count from 1, as in HidePoint1 to
			// HidePoint4.
			double a = 2 * System.Math.PI * i / count;
			points[i] = Obj(name + (i + 1), parent).transform;
			points[i].position = new Vector3(radius * (float)System.Math.Sin(a), 0, radius * (float)System.Math.Cos(a));
		}
		return points;
	}

	static void Map()
	{
		// Every map scene holds the same set: the player, the HUD, hide and hostage points, and
		// one manager per mode with its enemy templates and spawn points. GamePlayR's
		// OnLevelWasLoaded then has ModeManagerR.CreateModeRoles start the round.
		GameObject player = Obj("Player", null);
		player.tag = "Player";
		// PlayerRManager's Start uses PlayerRManager.player, which GamePlayR's Awake creates on
		// the game object kept from the menu.
		player.AddComponent<PlayerRManager>().insertShell = Clip("insertShell", 0.3f);

		QDT qdt = Add<QDT>("QDT", null);
		qdt.enemyBlood = Add<UISlider>("EnemyBlood", qdt);
		qdt.headShot = Obj("HeadShot", qdt);

		// Tagged HidePoint so that RoleI.StartRole finds them by tag.
		foreach (Transform t in Points("HidePoint", null, 4, 4f)) t.gameObject.tag = "HidePoint";
		foreach (Transform t in Points("Hostage", null, 2, 25f)) t.gameObject.tag = "Hostage";
		GameObject zombie = GameObject.Prefab("Zombie");

		LevelModeManager level = Add<LevelModeManager>("LevelModeManager", null);
		level.gangster = Gangster<TerroristForLevel>(GType.GTAK47, RoleState.FindingPlayer);
		// Six spawn points. The manager wraps with i % points.Length, so 8 gangsters put the 7th
		// and 8th on the first two points.
		level.points = Points("LevelSpawn", level, 6, 30f);

		BreakBombModeManager bomb = Add<BreakBombModeManager>("BreakBombModeManager", null);
		bomb.gangster = Gangster<TerroristForBreakBomb2>(GType.GTM4, RoleState.FindingPlayer);
		bomb.points = Points("BombSpawn", bomb, 6, 30f);

		HostageRescueModeManager hostage = Add<HostageRescueModeManager>("HostageRescueModeManager", null);
		// Spawning alternates these two templates by i % 2, starting with the AK47 one.
		hostage.gangsters = new GameObject[] { Gangster<TerroristForResuedHostage>(GType.GTAK47, RoleState.SeekHostage), Gangster<TerroristForResuedHostage2>(GType.GTM4, RoleState.SeekHostage) };
		hostage.points = Points("HostageSpawn", hostage, 6, 30f);

		GangsterQModeManager gangsterQ = Add<GangsterQModeManager>("GangsterQModeManager", null);
		gangsterQ.gangster = Gangster<Terrorist2>(GType.GTAK47, RoleState.FindingPlayer);
		// GangsterQModeManager spawns one gangster per point, so these four points also set the
		// kills needed to win.
		gangsterQ.points = Points("GangsterSpawn", gangsterQ, 4, 30f);

		ZombieQModeManager zombieQ = Add<ZombieQModeManager>("ZombieQModeManager", null);
		zombieQ.zombie = zombie;
		zombieQ.points = Points("ZombieSpawn", zombieQ, 5, 30f);

		EliteQModeManager elite = Add<EliteQModeManager>("EliteQModeManager", null);
		elite.zombie = zombie;
		// EliteQModeManager adds these two zombies to the four gangsters it has
		// GangsterQModeManager spawn.
		elite.points = Points("EliteSpawn", elite, 2, 30f);
	}
}
