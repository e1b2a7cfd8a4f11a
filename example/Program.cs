// The start: plays the engine's part. It builds each scene's objects as its scene file would hold
// them, runs frames and passes the player's typed commands to the game; it holds no game logic.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Register has to run before Start, since Start finds the first scene by its registered name.
	/// Each typed line runs to completion, frames included, before the next is read. The loop ends
	/// at end of input or once Application.Quit has set HasQuit.
	/// </summary>
	public static void Main()
	{
		Register();
		EngineHost.Start("Splash");
		string line;
		while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	// The scenes in build order.
	public static void Register()
	{
		// The order of these calls fixes each build index: Splash is 0, Main 1, GameLevel 2 and
		// level n is n + 2. These are the numbers that Application.LoadLevel(int) and loadedLevel
		// use.
		EngineHost.AddScene("Splash", () => new GameObject("Splash").AddComponent<SplashScript>());
		EngineHost.AddScene("Main", BuildMain);
		EngineHost.AddScene("GameLevel", BuildGameLevel);
		for (int n = 1; n <= 10; n++) {
			// A fresh copy on each pass, because the lambda runs only when the scene loads.
			// Capturing the loop variable n itself would give every level the value 11 it holds
			// after the loop.
			int level = n;
			EngineHost.AddScene(n.ToString(), () => BuildLevel(level));
		}
	}

	public static void Run(string line)
	{
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.Length == 0 ? "" : word[0]) {
			case "wait":
				// wait 1.5 runs Math.Round(1.5 * 30) = 45 frames, and a negative or very small
				// number runs none.
				EngineHost.Run(Number(word[1]));
				break;
			case "click":
				// Calls OnClick on the components at once, outside any frame, so a scene load it
				// asks for happens only at the end of the next frame.
				Find(word[1]).SendMessage("OnClick");
				break;
			case "press":
				// The click stays pending until a frame ends, so the frame run here is the one
				// whose OnGUI sees it.
				EngineHost.Click(Number(word[1]), Number(word[2]));
				EngineHost.Frame();
				break;
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
				EngineHost.Frame();
				break;
			case "fire":
				GameObject gunObject = GameObject.FindGameObjectWithTag("Gun");
				if (gunObject == null)
					throw new ArgumentException("no gun in this scene");
				Transform gun = gunObject.transform;
				// Aims before pulling the trigger, so Gun.Update raycasts along the new forward in
				// this frame. For fire Deer, the gun at (0, 1, 0) and Deer at (−8, 0, 20) give
				// forward (−8, −1, 20) normalized. A nearer collider within one unit of that ray
				// would be hit instead.
				gun.forward = word.Length > 1 ? Find(word[1]).transform.position - gun.position : new Vector3(0, 0, 1);
				EngineHost.PullTrigger();
				EngineHost.Frame();
				break;
			case "enter":
				// Stands in for a physics contact: the first object gets OnTriggerEnter with the
				// second's Collider, or null when it has none.
				Find(word[1]).SendMessage("OnTriggerEnter", Find(word[2]).GetComponent<Collider>());
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command");
			}
		} catch (Exception e) {
			// Catches any failure so the loop goes on. A short line such as click alone fails on
			// word[1] with IndexOutOfRangeException, which is reported as a missing value.
			EngineHost.Log("skipped '" + line + "': " + (e is IndexOutOfRangeException ? "a value is missing" : e.Message));
		}
	}

	static float Number(string text)
	{
		// InvariantCulture makes 0.5 parse with a dot whatever the machine's locale, and text that
		// is no number throws FormatException.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		// Only active objects are found, so the exitPanel buttons can't be named until that panel
		// is switched on.
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	static void Show()
	{
		// Lists the scene's objects in creation order, inactive ones too. The Enemy template taken
		// out by Prefab and any destroyed objects are not in the list.
		foreach (GameObject go in EngineHost.objects) {
			string line = go.name + (go.activeInHierarchy ? "" : " (inactive)");
			if (go.GetComponent<UILabel>() != null)
				line += " text: " + go.GetComponent<UILabel>().text;
			if (go.GetComponent<Animation>() != null)
				line += " playing: " + go.GetComponent<Animation>().playing;
			if (go.GetComponent<NavMeshAgent>() != null)
				line += " at " + go.transform.position;
			EngineHost.Log(line);
		}
		EngineHost.Log("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", level " + LevelOnClick.currentLevelNo
			+ ", saved: " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject At(string name, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	// Points named name1, name2 … at the given x, z pairs.
	static Transform[] Points(string name, params float[] xz)
	{
		// Reads the values in pairs, so Points with birdPoint and 10, 30, 15, 30, 15, 35 makes
		// birdPoint1 at (10, 0, 30), birdPoint2 at (15, 0, 30) and birdPoint3 at (15, 0, 35).
		return Enumerable.Range(0, xz.Length / 2).Select(i => At(name + (i + 1), xz[2 * i], xz[2 * i + 1]).transform).ToArray();
	}

	static AnimationClip[] Clips(params string[] names)
	{
		return names.Select(n => new AnimationClip { name = n }).ToArray();
	}

	/// <summary>
	/// Status lets Gun count the first hit, and the Collider makes the animal a target for
	/// Physics.Raycast. The NavMeshAgent moves it each frame toward its destination.
	/// </summary>
	static GameObject Animal(string name, float x, float z)
	{
		GameObject go = At(name, x, z);
		go.AddComponent<Status>();
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<Animation>();
		go.AddComponent<Collider>();
		return go;
	}

	static void BuildMain()
	{
		new GameObject("Controll").AddComponent<HeyzapAdding>();
		GameObject loading = Make("LoadingScreen");
		loading.AddComponent<LoadingScreen>();
		Make("LoadImage", loading);
		GameObject menuPanel = Make("menuPanel"), exitPanel = Make("exitPanel", null, false);
		// Every button gets the same panel and sound wiring. soundOn and soundOff are taken by
		// place, as buttons[3] and buttons[4], so the order of these names matters.
		GameObject[] buttons = new[] { "btn_play", "btn_more", "btn_rate", "btnsound_on", "btnsound_off", "btn_exit" }.Select(n => Make(n, menuPanel))
			.Concat(new[] { "btn_yes", "btn_no" }.Select(n => Make(n, exitPanel))).ToArray();
		foreach (GameObject button in buttons) {
			MainOnClick click = button.AddComponent<MainOnClick>();
			click.soundOn = buttons[3];
			click.soundOff = buttons[4];
			click.exitPanel = exitPanel;
			click.menuPanel = menuPanel;
		}
		GameObject menu = Make("MenuGUI");
		menu.AddComponent<MenuScript>().btnSoundClip = new AudioClip { name = "click" };
		menu.AddComponent<AudioSource>();
	}

	static void BuildGameLevel()
	{
		for (int n = 1; n <= 10; n++)
			Make("btnLevel" + n).AddComponent<LevelOnClick>();
		Make("btnBack").AddComponent<LevelOnClick>();
		LockUnlock locks = Make("LockUnlock").AddComponent<LockUnlock>();
		locks.lockLevel2 = Make("lockLevel2", locks.gameObject, false);
		locks.lockLevel3 = Make("lockLevel3", locks.gameObject, false);
		locks.lockLevel4 = Make("lockLevel4", locks.gameObject, false);
		locks.lockLevel5 = Make("lockLevel5", locks.gameObject, false);
		locks.lockLevel6 = Make("lockLevel6", locks.gameObject, false);
		GameObject menu = Make("LevelGUI");
		menu.AddComponent<LevelScript>().btnSoundClip = new AudioClip { name = "click" };
		menu.AddComponent<AudioSource>();
	}

	// The ten levels share one layout; the spawn mode goes round the three by level.
	static void BuildLevel(int level)
	{
		Make("LevelManager").AddComponent<HeyzapAdding>();
		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<FPSInputController>();
		GameObject gun = Make("Gun");
		gun.tag = "Gun";
		gun.transform.position = new Vector3(0, 1, 0);
		gun.AddComponent<Gun>();
		GameObject gunView = Make("gunView"), gamePanal = Make("gamePanal"), pausePanal = Make("pausePanal", null, false);
		GameObject completPanal = Make("completPanal", null, false), faildPanal = Make("faildPanal", null, false);

		GameObject controller = Make("LevelController");
		LevelController levelController = controller.AddComponent<LevelController>();
		levelController.totalEnemy = 3;
		levelController.completPanal = completPanal;
		levelController.faildPanal = faildPanal;
		levelController.gamePanal = gamePanal;
		levelController.gunView = gunView;
		EnemyCounter counter = controller.AddComponent<EnemyCounter>();
		counter.totalLabel = Make("totalLabel").AddComponent<UILabel>();
		counter.killedLabel = Make("killedLabel").AddComponent<UILabel>();
		Timer timer = controller.AddComponent<Timer>();
		timer.timeLabel = Make("timeLabel").AddComponent<UILabel>();

		// Only the pause button is kept, for panelShow's pauseObject below, and all five buttons
		// share the same gunView.
		GameObject pause = Button("btnPause", "pause", gamePanal, pausePanal, gunView);
		Button("btnResume", "resume", pausePanal, gamePanal, gunView);
		Button("btnMenu", "menu", pausePanal, gamePanal, gunView);
		Button("btnReplay", "replay", pausePanal, gamePanal, gunView);
		Button("btnNext", "next", completPanal, gamePanal, gunView);

		GameObject deer = Animal("Deer", -8, 20);
		deer.GetComponent<NavMeshAgent>().speed = 2;
		PatrolAgent patrol = deer.AddComponent<PatrolAgent>();
		patrol.patrolPoint = Points("deerPoint", -10, 20, -6, 25);
		patrol.baseoffset1 = 3;
		patrol.navSpeed = 6;
		Animal("Bird", 10, 30).AddComponent<RunAI>().patrolPoint = Points("birdPoint", 10, 30, 15, 30, 15, 35);
		GameObject rabbit = Animal("Rabbit", 5, 15);
		rabbit.GetComponent<NavMeshAgent>().speed = 0;
		RunSightOutAI run = rabbit.AddComponent<RunSightOutAI>();
		run.patrolPoint = Points("rabbitPoint", 20, 15, 25, 30);
		run.navSpeed = 7;

		GameObject enemy = Animal("Enemy", 0, 0);
		enemy.tag = "Enemy";
		enemy.AddComponent<PatrolBehavior>();
		RandomWalk randomWalk = enemy.AddComponent<RandomWalk>();
		randomWalk.Myself = enemy.transform;
		randomWalk.walkAnimation = Clips("walk");
		randomWalk.patrolIdleAnimationList = Clips("idle");
		// Takes the Enemy out of the object list, so it gets no frame messages and no Find or
		// raycast reaches it. It is then handed to the spawner below as its template.
		EngineHost.Prefab(enemy);
		GeneratePoints spawner = Make("Spawner").AddComponent<GeneratePoints>();
		// With (level − 1) % 3, levels 1, 4, 7 and 10 get WalkOnAtATime, levels 2, 5 and 8 get
		// WalkAndRun, and levels 3, 6 and 9 get WalkAndfasttiger.
		spawner.generateMode = new[] { "WalkOnAtATime", "WalkAndRun", "WalkAndfasttiger" }[(level - 1) % 3];
		spawner.generateObjects = new[] { enemy };
		spawner.objectRoot = new[] { Root("rootA", -10), Root("rootB", 10) };
		spawner.walkAnimationList = Clips("walk");
		spawner.RunAnimationDuck = Clips("duckWalk");
		spawner.runAnimationList = Clips("run");
		spawner.timer = timer;

		GameObject tiger = Animal("Tiger", -15, 10);
		tiger.AddComponent<Rigidbody>();
		AttackAnimation attack = tiger.AddComponent<AttackAnimation>();
		attack.attackAnimation = Clips("attack1", "attack2");
		attack.source = Make("attackSound", null, false);
		attack.SceneSound = Make("sceneSound");
		GameObject lion = At("Lion", -20, 5);
		lion.tag = "Lion";
		lion.AddComponent<Collider>();

		panelShow zone = At("playerZone", 0, -3).AddComponent<panelShow>();
		zone.gameObject.AddComponent<Collider>();
		zone.faildPanal = faildPanal;
		zone.pauseObject = pause;
		zone.gunView = gunView;
		zone.m24Gunn = gun;

		GameObject helicopter = At("Helicopter", -5, 35);
		helicopter.AddComponent<Collider>();
		GameObject bullet = At("heliBullet", 8, 35);
		bullet.AddComponent<Collider>();
		helicopter.AddComponent<BulletCounter>().helibullet = bullet.transform;
	}

	static GameObject Button(string name, string tag, GameObject acteve, GameObject inActive, GameObject gunView)
	{
		GameObject button = Make(name);
		button.tag = tag;
		OnClickClass click = button.AddComponent<OnClickClass>();
		click.acteve = acteve;
		click.inActive = inActive;
		click.clickObj = button;
		click.gunView = gunView;
		return button;
	}

	// A spawn point at x, 45 with two routes beside it.
	static GeneratePoints.ObjectRoot Root(string name, float x)
	{
		GeneratePoints.ObjectRoot root = new GeneratePoints.ObjectRoot();
		root.generatePoint = At(name, x, 45).transform;
		// Route r, 1 or 2, runs (x − 4r, 45), (x − 4r, 55), (x, 55). For rootA at x = −10, route 1
		// is rootAroute1point1 at (−14, 0, 45), point2 at (−14, 0, 55) and point3 at (−10, 0, 55).
		root.walkPoints = new[] { 1, 2 }.Select(r => new GeneratePoints.WalkPoints { points = Points(name + "route" + r + "point", x - 4 * r, 45, x - 4 * r, 55, x, 55) }).ToArray();
		return root;
	}
}
