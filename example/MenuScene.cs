// The engine's part for the menu scene: builds it in code from the project's own components, runs
// frames of 1/30 s and turns typed commands into touches and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// Seconds per simulated frame: a wait of 1 second runs about 30 frames, and a 0.3 s Slide clip
	/// lasts about 9.
	/// </summary>
	public const float Step = 1 / 30f;

	/// <summary>
	/// The first Frame sends Awake and Start to everything Build made before the first Print. After
	/// that, the state is printed only after a command that returns true.
	/// </summary>
	public static void Main()
	{
		Build();
		Frame();
		Print();
		string line;
		// loadedLevel is tested before reading, so once a command has loaded a level no further
		// line is consumed.
		while (Application.loadedLevel == null && (line = Console.ReadLine()) != null)
		{
			if (Command(line))
			{
				Print();
			}
		}
	}

	/// <summary>
	/// Only creates and wires objects: the engine sends Awake and Start from Engine.Frame alone, so
	/// every reference set here is in place before any script reads it.
	/// </summary>
	public static void Build()
	{
		GameObject character = Obj("Character", null, 0, -1);
		Camera camera = Make<Camera>("Camera", null, 0, 0);
		// At z -10 the camera's rays run along +z into the unit boxes at z 0, which span z -0.5 to
		// 0.5, so a hit lies 9.5 units away.
		camera.transform.position = new Vector3(0, 0, -10);

		// Every panel sits unparented at the origin; only Main is built as the main panel.
		MenuElement main = Panel("Main", true);
		MenuElement newPlayer = Panel("NewPlayer");
		MenuElement levels = Panel("Levels");
		MenuElement options = Panel("Options");
		MenuElement loadingPanel = Panel("Loading");
		loadingPanel.gameObject.AddComponent<loading>();

		MenuManager manager = Make<MenuManager>("MenuManager", null, 0, 0);
		manager.rootElement = main;
		manager.initClick = manager.gameObject.AddComponent<AudioSource>();
		manager.initBack = manager.gameObject.AddComponent<AudioSource>();
		manager.initBlock = manager.gameObject.AddComponent<AudioSource>();
		manager.initBackGround = manager.gameObject.AddComponent<AudioSource>();
		manager.DynamiTexts = Make<Points>("DynamiTexts", manager.transform, 0, 0).gameObject;
		manager.DynamiTexts.AddComponent<TextMesh>();
		manager.DynamiTexts.AddComponent<Renderer>().enabled = false;
		Make<TalvemexInputManager>("InputManager", null, 0, 0);

		// The board and all its texts share the point (0, 4), while DifficultySwitch and MuteSound
		// sit at x -2 and 2.
		InfoBoard board = Make<InfoBoard>("InfoBoard", null, 0, 4);
		board.CoinsText = Make<TextMesh>("Coins", board.transform, 0, 4);
		board.ShopCoinsText = Make<TextMesh>("ShopCoins", board.transform, 0, 4);
		board.PoinstText = Make<TextMesh>("Points", board.transform, 0, 4);
		board.RoboInfoText = Make<TextMesh>("RoboInfo", board.transform, 0, 4);
		board.RoboInfoCost = Make<TextMesh>("RoboCost", board.transform, 0, 4);
		board.Background = board.gameObject.AddComponent<Renderer>();
		Transform buttons = Obj("Buttons", board.transform, 0, 4).transform;
		DifficultySwitch difficulty = Make<DifficultySwitch>("DifficultySwitch", buttons, -2, 4);
		difficulty.infoText = Make<TextMesh>("GameMode", difficulty.transform, -2, 4);
		MuteSound mute = Make<MuteSound>("MuteSound", buttons, 2, 4);
		mute.gameObject.AddComponent<Renderer>();
		mute.OnMaterial = new Material();
		mute.OffMaterial = new Material();

		playMenuTextInput input = camera.gameObject.AddComponent<playMenuTextInput>();
		input.newGameTextField = Obj("NameField", newPlayer.transform, -4, 2);
		input.PlayerNameLabel = Make<TextMesh>("PlayerName", newPlayer.transform, -4, 2);
		input.PlayerPointsLabel = Make<TextMesh>("PlayerPoints", newPlayer.transform, -4, 2);
		input.CoinsInfoLabel = new[] { Make<TextMesh>("PlayerCoins", newPlayer.transform, -4, 2) };
		input.smallFontInput = input.largeFontInput = input.inputStyle.font = new Font();
		StaticTextMenuGUI label = camera.gameObject.AddComponent<StaticTextMenuGUI>();
		label.Label = character;
		label.worldCamera = camera;
		label.smallFont = new Font();
		label.largeFont = new Font();

		Make<SaveNewPlayer>("SaveNewPlayer", newPlayer.transform, -4, 0).NextMenuElement = levels;
		Make<ModelSelector>("ModelSelector", main.transform, 4, 0);
		// The level row at y 2 runs x -4, -2, 0, 2, 4: Play1, Play2, Level2, Level3 and PrevNext.
		Make<Play>("Play1", levels.transform, -4, 2).LevelIndex = 1;
		Make<Play>("Play2", levels.transform, -2, 2).LevelIndex = 2;
		for (int n = 2; n <= 3; n++)
		{
			// x is 2n - 4, so Level2 lands at 0 and Level3 at 2. Its lock is parented to it at the
			// same point, and the key string matches UserData names such as Level2unLocked.
			runLevel level = Make<runLevel>("Level" + n, levels.transform, 2 * n - 4, 2);
			level.levelName = "Level" + n;
			level.levelNumber = n;
			level.unlockingParamName = "Level" + n + "unLocked";
			level.loadingElem = loadingPanel;
			level.lockElem = Obj("Lock" + n, level.transform, 2 * n - 4, 2);
		}
		Make<MenuPrevNextElement>("PrevNext", levels.transform, 4, 2).nextElement = options;

		// With width 4, MusicBar covers x -5 to -1 and EffectsBar 1 to 5, so "touch MusicBar 1"
		// presses at x -2.
		Bar("MusicBar", ESoundBarType.ESBT_BGSOUND, options, -3);
		Bar("EffectsBar", ESoundBarType.ESBT_SFX, options, 3);
		GameObject marker = Obj("DeviceMarker", options.transform, 0, -6);
		foreach (EDeviceMode mode in Enum.GetValues(typeof(EDeviceMode)))
		{
			// x is 2 × value - 4, so EDM_PHONE is at -4 and EDM_TABLET at -2, both sharing one
			// marker.
			deviceSelector selector = Make<deviceSelector>("Device" + mode, options.transform, 2 * (int)mode - 4, -4);
			selector.deviceType = mode;
			selector.marker = marker;
		}
		Make<TweeterShare>("TweeterShare", options.transform, 0, -4);
		Make<twitterShare>("twitterShare", options.transform, 2, -4);
		Make<fbShare>("fbShare", options.transform, 4, -4);
	}

	/// <summary>
	/// The parent is set first, so the position given is a world position, which the Transform
	/// turns into a local offset.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	// Buttons get a collider of 1 x 1 around their place.
	static T Make<T>(string name, Transform parent, float x, float y) where T : Component, new()
	{
		GameObject o = Obj(name, parent, x, y);
		if (typeof(MenuButton).IsAssignableFrom(typeof(T)))
		{
			o.AddComponent<BoxCollider>();
		}
		return o.AddComponent<T>();
	}

	public static MenuElement Panel(string name, bool mainPanel = false)
	{
		MenuElement panel = Make<MenuElement>(name, null, 0, 0);
		panel.gameObject.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.3f }, "Slide");
		MenuShowHide showHide = panel.gameObject.AddComponent<MenuShowHide>();
		showHide.animationName = "Slide";
		showHide.mainPanel = mainPanel;
		return panel;
	}

	// A bar 4 units wide with its meter, both quads.
	static void Bar(string name, ESoundBarType type, MenuElement panel, float x)
	{
		soundBar bar = Make<soundBar>(name, panel.transform, x, -2);
		bar.type = type;
		bar.GetComponent<BoxCollider>().size = new Vector3(4, 1, 1);
		bar.gameObject.AddComponent<MeshFilter>().mesh = Quad();
		bar.metter = Obj(name + "Meter", bar.transform, x, -2);
		bar.metter.AddComponent<MeshFilter>().mesh = Quad();
	}

	/// <summary>
	/// The quad spans x -2 to 2 and y -0.5 to 0.5, so Hud.GetMeshWidth gives (4, 1) and GetUVWidth
	/// gives 1. A new Mesh on each call keeps the bar's and the meter's meshes apart.
	/// </summary>
	static Mesh Quad()
	{
		return new Mesh
		{
			vertices = new[] { new Vector3(-2, -0.5f, 0), new Vector3(2, -0.5f, 0), new Vector3(-2, 0.5f, 0), new Vector3(2, 0.5f, 0) },
			uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) }
		};
	}

	/// <summary>
	/// Holds the panels already sent OnBecameVisible. A panel is removed while hidden, so showing
	/// it again sends the message again.
	/// </summary>
	static readonly HashSet<MenuShowHide> visible = new HashSet<MenuShowHide>();

	/// <summary>
	/// One frame; a panel that has become shown gets OnBecameVisible sent to its objects, as the
	/// renderer would.
	/// </summary>
	public static void Frame()
	{
		// The scan follows the whole frame, so a panel shown by any script this frame gets the
		// message in the same frame, after OnGUI.
		Engine.Frame(Step);
		foreach (MenuShowHide panel in UnityEngine.Object.FindObjectsOfType(typeof(MenuShowHide)))
		{
			if (!panel.Shown)
			{
				visible.Remove(panel);
			}
			else if (visible.Add(panel))
			{
				// Reaches only live objects under the panel, with the panel's own components
				// first.
				panel.gameObject.BroadcastMessage("OnBecameVisible");
			}
		}
	}

	/// <summary>
	/// touch NAME [DX]: a touch begins at the centre of object NAME, or DX world units to its right,
	/// for one frame. type TEXT: keys typed for one frame. wait SECONDS: frames for that long.
	/// </summary>
	public static bool Command(string line)
	{
		// Splits on single spaces. An empty line gives words[0] as "" and prints the usage; a
		// touch whose name finds no live object also falls through to the usage.
		string[] words = line.Trim().Split(' ');
		// Everything after the first word, trimmed, so "type Bob Smith" sets inputString to "Bob
		// Smith".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		GameObject target = words[0] == "touch" && words.Length > 1 ? GameObject.Find(words[1]) : null;
		if (target != null)
		{
			// A DX that is not a number makes float.Parse throw FormatException.
			float dx = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0;
			Vector3 point = target.transform.position + new Vector3(dx, 0, 0);
			// The point goes to the screen and back through ScreenPointToRay, so the ray starts at
			// the object's x and y. The touch is Began for one frame only, so commands never
			// produce OnHold.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreenPoint(point) } };
			Frame();
			Input.touches = new Touch[0];
		}
		else if (words[0] == "type")
		{
			Input.inputString = rest;
			Frame();
			Input.inputString = "";
		}
		else if (words[0] == "wait")
		{
			// A wait of 0 or less runs no frame, and the loop also stops as soon as a level is
			// loaded.
			for (float t = float.Parse(rest, CultureInfo.InvariantCulture); t > 0 && Application.loadedLevel == null; t -= Step)
			{
				Frame();
			}
		}
		else
		{
			// Returning false keeps Main from printing the state again.
			Console.WriteLine("commands: touch NAME [DX], type TEXT, wait SECONDS");
			return false;
		}
		return true;
	}

	static void Print()
	{
		if (Application.loadedLevel != null)
		{
			return;
		}
		var shown = UnityEngine.Object.FindObjectsOfType(typeof(MenuShowHide)).Cast<MenuShowHide>().Where(p => p.Shown);
		Console.WriteLine("panel: " + string.Join(", ", shown.Select(p => p.name)));
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
		{
			Console.WriteLine("text " + text.name + ": " + text.text);
		}
		// Holds what OnGUI drew in the last frame, since the engine clears the list just before
		// OnGUI.
		foreach (var drawn in GUI.drawn)
		{
			Console.WriteLine("gui: " + drawn.text);
		}
		Console.WriteLine("volume: listener " + AudioListener.volume + ", music " + MenuManager.BackGround.volume + ", effects " + MenuManager.Click.volume);
	}
}
