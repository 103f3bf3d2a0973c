// The host's part, which Unity and NGUI play on a phone: it builds the menu scene and the gameplay
// scenes in code (no scene files here), runs Awake, Start, Update and OnGUI, plays the hostage's
// Animator controller, and clicks the buttons named on standard input as NGUI does.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the game from standard input: Main builds the menu, then each input line goes through
/// Run, which acts on the scene and then prints it with Show.
/// </summary>
public static class Example {
	// the hostage controller's states, by iBLState
	static readonly string[] States = { "up", "down", "stand", "walk" };
	/// <summary>
	/// Maps each button built by Node to its action; NewScene clears it so no destroyed object
	/// stays a key.
	/// </summary>
	static Dictionary<GameObject, Action> handlers = new Dictionary<GameObject, Action> ();
	/// <summary>
	/// Root of the current scene: NewScene replaces it, Load activates it, and Show prints its name
	/// and leaves it out of the listing.
	/// </summary>
	static GameObject scene;
	/// <summary>
	/// The load operation already turned into a gameplay scene, so a finished GameR.async builds
	/// its scene once and not on every later frame.
	/// </summary>
	static AsyncOperation activated;

	public static void Main () {
		// Menu must run before the first Show, which reads scene and the player that GameR's Awake
		// creates.
		Menu ();
		Show ();
		string line;
		// Reads until end of input and echoes each line after "> ", so the transcript shows each
		// command before its result.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Run (line);
		}
	}

	// a button's name or path clicks it; name=value sets a slider or the input; frame N runs N
	// frames; lost, defuse, free and follow play the gameplay's part
	public static void Run (string line) {
		// For "Sensitivity=2.5" pair is {"Sensitivity", "2.5"}; a line with no '=' gives a single
		// element and means a click.
		string[] pair = line.Split ('=');
		GameObject g = GameObject.Find (pair [0]);
		Action handler;
		// The command words are checked before the lookup result, so they win over an object of
		// the same name.
		if (line.StartsWith ("frame ")) {
			// "frame 3" gives Substring(6) = "3", so Frame runs three times; zero or a negative
			// count runs none.
			for (int i = int.Parse (line.Substring (6)); i > 0; i--) Frame ();
		} else if (line == "lost") {
			GameR.gameManager.bGameOver = true;
		} else if (line == "defuse") {
			// FindObjectsOfType only returns components on active objects, so only bombs in the
			// shown scene are broken.
			foreach (BreakBomb bomb in Object.FindObjectsOfType (typeof(BreakBomb))) bomb.Breaked ();
		} else if (line == "free" || line == "follow") {
			// "free" lets each hostage get up and then stand; "follow" also sets bFollow, so once
			// standing it walks.
			foreach (Hostage hostage in Object.FindObjectsOfType (typeof(Hostage))) {
				hostage.bFree = true;
				hostage.bFollow = line == "follow";
			}
		} else if (g == null) {
			Console.WriteLine ("nothing named " + pair [0] + " is shown");
		} else {
			// UIButton.current is set before OnClick reaches the object's MonoBehaviours, so they
			// see the clicked button; it is null on an object without a UIButton.
			if (pair.Length == 1) {
				UIButton.current = g.GetComponent<UIButton> ();
				g.SendMessage ("OnClick");
			} else if (g.GetComponent<UISlider> () != null) {
				g.GetComponent<UISlider> ().value = float.Parse (pair [1], CultureInfo.InvariantCulture);
			} else {
				g.GetComponent<UILabel> ().text = pair [1];
			}
			// The registered action runs after the click message or the new value, so a slider's
			// handler sees the value just set.
			if (handlers.TryGetValue (g, out handler)) handler ();
		}
		// Every line, even an unknown name, ends with the scene printed.
		Show ();
	}

	/// <summary>
	/// One frame: Update and then OnGUI go to every active object, then the animators advance, then
	/// a finished load swaps in the gameplay scene.
	/// </summary>
	static void Frame () {
		Send ("Update");
		Send ("OnGUI");
		foreach (Animator animator in Object.FindObjectsOfType (typeof(Animator))) {
			// An iBLState that was never set reads 0 and plays "up"; 1 plays "down"; a negative
			// value leaves the current state as it is.
			int state = animator.GetInteger ("iBLState");
			if (state >= 0) animator.Play (States [state]);
			animator.Update (Time.deltaTime);
		}
		// When the load in GameR.async reports done and is not the one already used, the gameplay
		// scene named by StoreFps1.LScene replaces the current one.
		if (GameR.async != null && GameR.async.isDone && GameR.async != activated) {
			activated = GameR.async;
			Gameplay (StoreFps1.LScene);
		}
	}

	static void Send (string message) {
		// The list is taken before any message is sent, so objects created during the pass get
		// nothing until the next call, and objects deactivated during it are skipped.
		foreach (Transform t in Object.FindObjectsOfType (typeof(Transform)))
			if (t.gameObject.activeInHierarchy) t.gameObject.SendMessage (message);
	}

	// in place of the scene that was: its objects are built while it is inactive, then woken
	static GameObject NewScene (string name) {
		// Only roots of active objects are found; DestroyObject takes their children with them.
		foreach (Transform t in Object.FindObjectsOfType (typeof(Transform)))
			if (t.parent == null) Object.DestroyObject (t.gameObject);
		handlers.Clear ();
		scene = new GameObject (name);
		// The root stays inactive while the scene is built, so no added component gets Awake until
		// Load.
		scene.SetActive (false);
		return scene;
	}

	/// <summary>
	/// Activating the root wakes each component in the active tree once, and only then is Start
	/// sent, so every Start runs after all the Awakes.
	/// </summary>
	static void Load () {
		scene.SetActive (true);
		Send ("Start");
	}

	/// <summary>
	/// Makes a named child of parent; a handler also makes it a button, with a UIButton and an
	/// entry in handlers for Run.
	/// </summary>
	static GameObject Node (GameObject parent, string name, Action handler = null) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		if (handler != null) {
			g.AddComponent<UIButton> ();
			handlers [g] = handler;
		}
		return g;
	}

	static T Node<T> (GameObject parent, string name, Action handler = null) where T : Component, new () {
		// Returns the new component itself, so callers can assign it to a field directly.
		return Node (parent, name, handler).AddComponent<T> ();
	}

	static void Sound (GameObject parent) {
		// Built under an inactive root, so these fields are set before its Awake runs; each clip's
		// name is what PlayOneShot logs, e.g. "sound BuyBullet".
		GameSoundResR sound = Node<GameSoundResR> (parent, "Sound");
		sound.audioSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.buyBullet = new AudioClip { name = "BuyBullet" };
		sound.equip = new AudioClip { name = "Equip" };
		sound.buttonClick = new AudioClip { name = "ButtonClick" };
		sound.goodOne = new AudioClip { name = "GoodOne" };
	}

	public static void Menu () {
		GameObject ui = Node (NewScene ("menu"), "UI Root");
		ui.AddComponent<GameR> ();
		StoreFps1 store = ui.AddComponent<StoreFps1> ();
		MenuFps1 menu = ui.AddComponent<MenuFps1> ();
		PlayRateFps1 rate = ui.AddComponent<PlayRateFps1> ();
		ShowMessage message = ui.AddComponent<ShowMessage> ();
		LevelInfoFps1 info = ui.AddComponent<LevelInfoFps1> ();
		// One delegate shared by most menu buttons; before each click, Run sets UIButton.current
		// to that button's UIButton.
		Action click = store.OnClick;
		Sound (ui);

		// the menu opens the store's tabs, whose highlights are the store's selectedTab
		string[] tabs = { "LevelBtn", "weaponBtn", "ShopBtn", "rankBtn", "SettingBtn" };
		menu.menuFps1 = Node (ui, "Menu");
		Node (menu.menuFps1, "RateBtn", rate.ShowPlayRate);
		GameObject s = store.storeFps1 = Node (ui, "Store");
		store.selectedTab = new Transform [tabs.Length];
		for (int i = 0; i < tabs.Length; i++) {
			// Each tab is built twice, in Menu and in Store; Find by bare name returns the menu's,
			// which is created first, while a path such as Store/ShopBtn picks the store's.
			Node (menu.menuFps1, tabs [i], click);
			// selectedTab[i] is the Selected sprite under the store's tab of the same index.
			store.selectedTab [i] = Node<UISprite> (Node (s, tabs [i], click), "Selected").transform;
		}
		store.coins = Node<UILabel> (Node (s, "CoinsBtn", click), "Coins");
		Node (s, "ExitBtn", click);
		store.wVFreeCoinsBtn = Node (s, "WVFreeCoinsBtn", click);

		store.wpFps1 = Node (s, "Weapons");
		store.wpList = new Transform [4];
		for (int i = 0; i < store.wpList.Length; i++) {
			// Rows WeaponW1 to WeaponW4 repeat their child names, so a path such as
			// WeaponW2/AddClip is needed to reach one row's child.
			GameObject row = Node (store.wpFps1, "WeaponW" + (i + 1), click);
			store.wpList [i] = row.transform;
			Node<UILabel> (row, "Name");
			// The label is named like its parent, so WeaponW1/Price finds the outer node and
			// WeaponW1/Price/Price finds the label.
			Node<UILabel> (Node (row, "Price"), "Price");
			Node<UILabel> (row, "clips");
			Node<UILabel> (Node (row, "Unlock", click), "Label");
			Node<UISprite> (row, "Equip");
			Node<UISprite> (row, "Sprite");
			Node (row, "AddClip", click);
		}
		Node (store.wpFps1, "BuyBtn", click);
		Node (store.wpFps1, "EquipBtn", click);

		store.shopFps1 = Node (s, "Shop");
		foreach (string b in new string[] { "FreeCoinsBtn", "WatchVideo", "Game1", "Task" }) Node (store.shopFps1, b, click);

		store.setFps1 = Node (s, "Settings");
		store.sensitivity = Node<UISlider> (store.setFps1, "Sensitivity", store.SensitivityChange);
		store.sensitivityValue = Node<UILabel> (store.setFps1, "SensitivityLabel");
		store.smoothSpeedSlider = Node<UISlider> (store.setFps1, "SmoothSpeed", store.SmoothSpeedChange);
		store.smoothSpeedLabel = Node<UILabel> (store.setFps1, "SmoothSpeedLabel");
		store.defense = Node<UILabel> (store.setFps1, "Defense");
		store.input = Node<UILabel> (store.setFps1, "Input");
		// Input has no slider, so "Input=25" replaces this text through Run's label branch.
		store.input.text = "0";
		Node (store.setFps1, "Upgrade", click);

		GameObject map = store.mapFps1 = Node (s, "Maps");
		store.maps = new Transform [5];
		for (int i = 0; i < store.maps.Length; i++) {
			// Names run from mission01 to mission05; maps[i] is the Map sprite under
			// mission0(i+1).
			GameObject mission = Node (map, "mission0" + (i + 1), click);
			store.maps [i] = Node<UISprite> (mission, "Map").transform;
			Node<UILabel> (Node (mission, "lock COIN"), "Result");
		}
		string[] modes = { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" };
		store.selectModes = new Transform [modes.Length];
		// The mode buttons are in the same order as GameMode's members, so selectModes[i] matches
		// the mode with value i.
		for (int i = 0; i < modes.Length; i++) store.selectModes [i] = Node<UISprite> (Node (map, modes [i], click), "Selected").transform;
		store.modeDesc = Node<UILabel> (map, "ModeDesc");
		store.level = Node (map, "Level").transform;
		// Level1 to Level8, each with a number label, a background and three star sprites.
		for (int i = 1; i <= 8; i++) {
			GameObject level = Node (store.level.gameObject, "Level" + i, click);
			Node<UILabel> (level, "Num1");
			Node<UISprite> (level, "Background");
			for (int j = 1; j <= 3; j++) Node<UISprite> (level, "Stars" + j);
		}
		store.lr = Node (map, "LR").transform;
		Node (store.lr.gameObject, "PreBtn", click);
		Node (store.lr.gameObject, "NextBtn", click);
		GameObject ai = Node (map, "GangsterAndAi");
		store.gangsterAndAiSet = ai.transform;
		store.eCount = Node<UILabel> (ai, "ECount");
		Node (ai, "Add", click);
		Node (ai, "Reduce", click);
		store.eAiSlider = Node<UISlider> (ai, "AiSlider", store.AiSliderChange);
		Node (map, "PlayBtn", click);

		store.rankFps1 = Node (s, "Rank");
		store.levelModes = new UILabel [4];
		store.customModes = new UILabel [4];
		store.hostageModes = new UILabel [4];
		for (int i = 0; i < 4; i++) {
			GameObject m = Node (store.rankFps1, "Map" + (i + 1));
			// Every map reuses the names Map1Mode1 to Map1Mode3, so a path such as Map3/Map1Mode2
			// picks one map's button.
			store.levelModes [i] = Node<UILabel> (Node (m, "Map1Mode1", click), "Label");
			store.customModes [i] = Node<UILabel> (Node (m, "Map1Mode2", click), "Label");
			store.hostageModes [i] = Node<UILabel> (Node (m, "Map1Mode3", click), "Label");
		}
		Node (store.rankFps1, "ACBtn", click);

		store.slider = Node<UISlider> (ui, "Progress");
		rate.playRateFps1 = Node (ui, "PlayRate");
		// A click first sends OnClick, so BtnClick.btnname holds "Close" or "Rate" before the
		// shared response runs.
		Node<BtnClick> (rate.playRateFps1, "Close", rate.PlayRateBtnResponse);
		Node<BtnClick> (rate.playRateFps1, "Rate", rate.PlayRateBtnResponse);
		message.msgPanel = Node (ui, "Message");
		message.msgLabel = Node<UILabel> (message.msgPanel, "Label");
		info.levelInfo = Node (ui, "LevelInfo");
		info.levelLabel = Node<UILabel> (info.levelInfo, "Label");
		Node (info.levelInfo, "StartBtn", info.StartGame);
		// Hidden before Load, so Find, Send and Show skip them until something activates them;
		// StartBtn cannot be clicked until LevelInfo is shown.
		foreach (GameObject hidden in new GameObject[] { store.slider.gameObject, rate.playRateFps1, message.msgPanel, info.levelInfo }) hidden.SetActive (false);
		Load ();
	}

	// a gameplay scene: the camera, a billboard, a bomb and a hostage
	static void Gameplay (string level) {
		// Only objects are destroyed: statics set by the menu's Awake, such as GameR's managers
		// and the player, carry over.
		NewScene (level);
		Node<Camera> (scene, "MainCamera").transform.position = new Vector3 (0, 2, -10);
		BBFull billboard = Node<BBFull> (scene, "Billboard");
		billboard.transform.position = new Vector3 (0, 2, 10);
		billboard._RotSpeed = 90;
		BreakBomb bomb = Node<BreakBomb> (scene, "Bomb");
		bomb.transform.position = new Vector3 (3, 0, 5);
		bomb.explosionEffect = Node (scene, "Explosion").transform;
		bomb.explosionEffect.gameObject.SetActive (false);
		// The Animator and the Hostage both exist before Load, so Hostage.Start finds the Animator
		// with GetComponent.
		Node<Animator> (scene, "Hostage").gameObject.AddComponent<Hostage> ();
		// A fresh sound object, whose Awake points the GameSoundResR statics at this scene's
		// instance.
		Sound (scene);
		Load ();
	}

	static string Path (Transform t, int depth) {
		// With depth 2, the Label under WeaponW1's Unlock gives "WeaponW1/Unlock/Label"; a root,
		// or depth 0, gives the bare name.
		return t.parent == null || depth == 0 ? t.name : Path (t.parent, depth - 1) + "/" + t.name;
	}

	// what a player would see
	static void Show () {
		Console.WriteLine ("[" + scene.name + "] state " + GameR.gameState + ", coins " + PlayerRManager.player.coins);
		string buttons = "buttons:";
		foreach (Transform t in Object.FindObjectsOfType (typeof(Transform))) {
			GameObject g = t.gameObject;
			string line = Path (t, 2);
			if (g == scene) continue;
			// The first match gives the detail: label text, sprite colour, slider value, or
			// outside the menu the position and facing; other menu nodes print nothing but can
			// still be listed as buttons.
			if (g.GetComponent<UILabel> () != null) line += ": " + g.GetComponent<UILabel> ().text;
			else if (g.GetComponent<UISprite> () != null) line += " " + g.GetComponent<UISprite> ().color;
			else if (g.GetComponent<UISlider> () != null) line += " = " + g.GetComponent<UISlider> ().value;
			else if (scene.name != "menu") line += " at " + t.position + " facing " + t.rotation * Vector3.forward + " up " + t.rotation * Vector3.up;
			else line = null;
			if (g.GetComponent<Animator> () != null)
				foreach (string state in States)
					if (g.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (state)) line += ", playing " + state;
			// Buttons are named with one ancestor, e.g. "Store/ShopBtn", and printed together
			// after the listing.
			if (handlers.ContainsKey (g)) buttons += " " + Path (t, 1);
			if (line != null) Console.WriteLine (line);
		}
		Console.WriteLine (buttons);
	}
}
