// The scenes, built in code: these stand in for the engine's scene files, which are not part of the
// project. Each scene holds the objects that its scripts look up by name, with the components they
// get, blank placeholders for art and sound, the inspector values the scripts need, and the buttons
// wired to the handlers the scripts leave to the scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scene name for each "Level", 1 first; "Test" and "Mars" are the names the scripts know.
	/// </summary>
	public static readonly string[] levels = { "Test", "Mars", "Level3", "Level4" };

	/// <summary>
	/// Units between the coins of a segment's row.
	/// </summary>
	const float coinSpacing = 1.5f;

	/// <summary>
	/// The Clicker whose click the buttons built next play, as the engine's scene wires them.
	/// </summary>
	static Clicker sound;

	/// <summary>
	/// Host sets this method as PlayerLoop.sceneBuilder, so every scene load passes through it.
	/// "Main" builds the menu, "Change" and "ChangeBeforeDeath" share one carousel, and any other
	/// name builds a level, so each entry of levels gets the same track.
	/// </summary>
	public static void Build(string level)
	{
		// Cleared first so a Clicker from the last scene is never wired into this one. MainMenu
		// and Level set it before they build their buttons. Change never sets it, so its buttons
		// get no click sound.
		sound = null;
		switch (level)
		{
			case "Main":
				MainMenu();
				break;

			case "Change":
			case "ChangeBeforeDeath":
				Change();
				break;

			default:
				Level();
				break;
		}
	}

	/// <summary>
	/// With a parent, the position is local to that parent; without one, it is a world position.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent ? parent.transform : null;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Only the name is set. Scripts that need a non-null asset get one, and Show and the material
	/// names print something recognisable.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}

	static Text Label(string name, string text, bool on = true, GameObject parent = null)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		label.enabled = on;
		label.font = Blank<Font>("Font");
		return label;
	}

	static Image Picture(string name, bool on)
	{
		Image image = Make(name).AddComponent<Image>();
		image.enabled = on;
		image.sprite = Blank<Sprite>(name);
		return image;
	}

	/// <summary>
	/// The Clicker is copied into a local so each lambda keeps the one current at build time. The
	/// next Build resets the static field without changing it. Listeners run in order: the click
	/// sound first, then each handler as given. Both the Image and the Button follow on, and
	/// Host.Click only invokes an enabled button.
	/// </summary>
	static Button UIButton(string name, bool on, params System.Action[] handlers)
	{
		Button button = Picture(name, on).gameObject.AddComponent<Button>();
		button.enabled = on;
		Clicker clicker = sound;
		if (clicker)
		{
			button.onClick.AddListener(() => clicker.gameObject.SendMessage("Sound"));
		}
		foreach (System.Action handler in handlers)
		{
			button.onClick.AddListener(handler);
		}
		return button;
	}

	/// <summary>
	/// Show prints an object with an Animation as "playing" whenever its playing value is set.
	/// </summary>
	static Animation Ribbon(string name)
	{
		return Make(name).AddComponent<Animation>();
	}

	/// <summary>
	/// A touch element: a GUITexture 120 pixels square centred at (x, y) of the screen, with an
	/// empty GUIText.
	/// </summary>
	static UITouch Touchable(string name, float x, float y, bool on = true)
	{
		GameObject o = Make(name, null, x, y);
		GUITexture texture = o.AddComponent<GUITexture>();
		// An inset of -60 on each side centres the 120-pixel square on the object's point.
		// Host.Point then touches the middle of screenRect.
		texture.pixelInset = new Rect(-60, -60, 120, 120);
		texture.texture = new Texture2D(120, 120) { name = name };
		texture.enabled = on;
		// Show appends this GUIText's font size to the line for the texture.
		o.AddComponent<GUIText>();
		return o.AddComponent<UITouch>();
	}

	static BoxCollider Box(GameObject o, float width, float height, bool trigger = false)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		// Width and height set x and y. The depth is always 10, so the box has thickness whatever
		// the object's z.
		box.size = new Vector3(width, height, 10);
		box.isTrigger = trigger;
		return box;
	}

	static void MainMenu()
	{
		GameObject camera = Make("Main Camera");
		// The tag makes this camera Camera.main, which Host.Point needs to aim at colliders.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		UI_Lenta lenta = camera.AddComponent<UI_Lenta>();
		Clicker clicker = camera.AddComponent<Clicker>();
		clicker.click = Blank<AudioClip>("click");
		// Set before the UIButton calls below, so every menu button plays the click first.
		sound = clicker;
		camera.AddComponent<Language>();
		camera.AddComponent<VolumeButton>();
		camera.AddComponent<Volume>();
		camera.AddComponent<WinBackButton>();
		camera.AddComponent<FBGroup>();
		MainLanguage language = camera.AddComponent<MainLanguage>();
		language.font = Blank<Font>("Russian font");
		language.rocko = Blank<Font>("Rocko");

		Ribbon("MainLenta_TopLenta");
		Ribbon("MainLenta_MiddleLenta").gameObject.AddComponent<Image>();
		Ribbon("MainLenta_BottomLenta").gameObject.AddComponent<Button>().enabled = false;
		foreach (string name in new[] { "Lenta_1", "Lenta_3", "Lenta_5", "Lenta_7", "DailyChallenge_BottomLenta" })
		{
			Ribbon(name);
		}
		Today today = Ribbon("DailyChallengeLenta").gameObject.AddComponent<Today>();
		today.color = new Color(1, 0.8f, 0);

		// The language is sent to the camera's scripts before the LanguageOut coroutine starts.
		UIButton("English", true, () => camera.SendMessage("English"), () => lenta.StartCoroutine("LanguageOut"));
		UIButton("Russian", true, () => camera.SendMessage("Russian"), () => lenta.StartCoroutine("LanguageOut"));
		GameObject play = UIButton("Play", false, () => lenta.StartCoroutine("MainOut"), () => camera.SendMessage("QuitChange")).gameObject;
		play.AddComponent<Animation>();
		Label("PlayText", "Play", false, play);
		UIButton("Setting", true, () => lenta.StartCoroutine("SettingIn"));
		UIButton("Fb", true, () => camera.SendMessage("FB_Group"));
		Label("RateText", "Rate", true, UIButton("Rate", true, () => camera.SendMessage("Rate")).gameObject);
		// Fog is called directly on the Clicker rather than sent by message.
		Label("DailyChallengeText", "Daily challenge", true, UIButton("DailyChallenge", true, () => camera.SendMessage("DailyChallengeIn"), () => clicker.Fog()).gameObject);
		UIButton("SettingRussian", false, () => camera.SendMessage("Russian"));
		UIButton("SettingEnglish", false, () => camera.SendMessage("English"));
		Label("SettingBackText", "Back", false, UIButton("SettingBack", false, () => lenta.StartCoroutine("SettingOut")).gameObject);
		// The button shown while sound is on sends VolumeOff, and the other one sends VolumeOn.
		UIButton("VolumeOn", false, () => camera.SendMessage("VolumeOff"));
		UIButton("VolumeOff", false, () => camera.SendMessage("VolumeOn"));
		Label("Loading", "Loading", false);
		Label("BackText", "Back");
		Picture("Fog", false);

		// Each of the five days gets a label, a box and a question mark that are on, and a check
		// mark that is off.
		for (int i = 1; i <= 5; i++)
		{
			Label("Day" + i, "Day " + i);
			Picture("box" + i, true);
			Picture("question" + i, true);
			Picture("check" + i, false);
		}

		Touchable("DailyChangeButton", 0.5f, 0.2f).gameObject.AddComponent<DailyChangeButton>();
		Make("Transparent").AddComponent<GUITexture>().enabled = false;
		Touchable("fb", 0.9f, 0.1f);
	}

	static void Change()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		MoveCamera move = camera.AddComponent<MoveCamera>();
		// MoveCamera.Update puts the camera at positions[phase - 1]. Phase 1 looks at Level near x
		// 0, phase 2 at Stand at x 20, and phase 3 at the upgrade boxes around x 40.
		move.positions = new[] { new Vector3(0, 0, -10), new Vector3(20, 0, -10), new Vector3(40, 0, -10) };
		// From the upgrades, Next loads levels[Level - 1]. A saved Level of 1 loads "Test" and 2
		// loads "Mars".
		move.levels = levels;
		camera.AddComponent<TouchGameObject>();
		camera.AddComponent<Upgrade>();
		camera.AddComponent<Volume>();
		camera.AddComponent<WinBackButton>();

		GameObject level = Make("Level");
		level.AddComponent<ScrollLevel>();
		for (int i = 3; i <= 4; i++)
		{
			// LockLevel3 sits at x -3 with number 2, and LockLevel4 at x 3 with number 3.
			GameObject lockLevel = Make("LockLevel" + i, level, i == 3 ? -3 : 3, -2);
			Box(lockLevel, 2, 2);
			lockLevel.AddComponent<UnlockPlane>().number = i - 1;
		}
		for (int i = 0; i < levels.Length; i++)
		{
			// Each level's highscore is set 20 units further back in z: Test at 0, Mars at -20,
			// Level3 at -40, Level4 at -60.
			GameObject highscore = Make("Highscore" + levels[i], level, 0, 3, -20 * i);
			highscore.AddComponent<TextMesh>();
			highscore.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Text"));
			highscore.AddComponent<ChangeHighscore>().levelName = levels[i];
			GameObject shadow = Make("Highscore" + levels[i] + "Shadow", level);
			shadow.AddComponent<TextMesh>();
			shadow.AddComponent<MeshRenderer>();
			shadow.AddComponent<UI_Shadow>().uiCopy = highscore;
			for (int medal = 1; medal <= 4; medal++)
			{
				// Medals 1 to 4 land at x -1.5, -0.5, 0.5 and 1.5. The renderer starts with "Medal
				// not taken", and UI_Medal holds "Medal taken".
				GameObject icon = Make("Medal" + medal + levels[i], level, medal - 2.5f, 1.5f, -20 * i);
				icon.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Medal")) { name = "Medal not taken" };
				icon.AddComponent<UI_Medal>().material = new Material(Shader.Find("Medal")) { name = "Medal taken" };
			}
		}

		GameObject stand = Make("Stand", null, 20, 0);
		stand.AddComponent<ScrollStand>();
		for (int i = 2; i <= 3; i++)
		{
			// Lock2 sits at x -3 with number 1, and Lock3 at x 3 with number 2.
			GameObject lockAuto = Make("Lock" + i, stand, i == 2 ? -3 : 3, -2);
			Box(lockAuto, 2, 2);
			lockAuto.AddComponent<UnlockPlane>().number = i - 1;
		}

		string[] upgrades = { "Speed", "Rotate", "DownForce" };
		string[] vehicles = { "Bycicle", "Moto", "ATV" };
		for (int v = 0; v < vehicles.Length; v++)
		{
			for (int u = 0; u < upgrades.Length; u++)
			{
				// The vehicle sets the column and the upgrade sets the row. Bycicle, Moto and ATV
				// sit at x 37, 40 and 43; Speed, Rotate and DownForce at y 2, 0 and -2. So
				// SpeedBycicle is at (37, 2).
				Box(Make(upgrades[u] + vehicles[v], null, 37 + 3 * v, 2 - 2 * u), 2, 1.5f);
			}
		}

		Clicker maxking = Make("Maxking").AddComponent<Clicker>();
		Clicker alletra = Make("Alletra").AddComponent<Clicker>();
		Picture("Fog", false);
		Picture("PopupBackground", false);
		Label("HeaderName", "Buy?", false);
		Label("Cancel", "Cancel", false);
		Label("Price", string.Empty, false).gameObject.AddComponent<Price>();
		// Price is looked up when the button is clicked, not when it is built.
		UIButton("PriceBackground", false, () => GameObject.Find("Price").SendMessage("Buy"));
		// A cancel calls PopupCancel on both Clickers, Maxking's first.
		UIButton("CancelBackground", false, maxking.PopupCancel, alletra.PopupCancel);
		Label("NextText", "Next").gameObject.AddComponent<UI_Text>();
		Label("CoinScoreUpdate", string.Empty).gameObject.AddComponent<UI_Text>();
		// MoveCamera handles Next and Back. Next on a locked level or vehicle only sets nextTouch.
		UIButton("Next", true, () => camera.SendMessage("Next"));
		UIButton("Back", true, () => camera.SendMessage("Back"));
	}

	/// <summary>
	/// Track segments for Generator, in the order of its offsets: each is a box as long as its
	/// offset, its top at the higher of its two ends, with a row of coins along it; some carry a
	/// power-up or a time pickup. The track is tagged Kill: the rider's head meets it only in a crash.
	/// </summary>
	static GameObject[] Segments()
	{
		// Each row gives a segment's length and the height of its far end.
		float[,] offsets = { { 43f, 0 }, { 16.3446f, 12.78266f }, { 57.80005f, 0 }, { 31.4099f, -5.981f }, { 60.37598f, 21.94f }, { 23.9f, -23.838f }, { 108.83f, 0 }, { 43.3f, 0 }, { 25.8f, -15.959f }, { 86.7f, -28.224f }, { 16.35f, -16.732f }, { 163.99f, -20.04f }, { 31.1f, 2.01f } };
		GameObject[] segments = new GameObject[offsets.GetLength(0)];
		for (int i = 0; i < segments.Length; i++)
		{
			float width = offsets[i, 0];
			// The top is the far end's height when that is positive, else 0. Row {16.3446,
			// 12.78266} gets a top of 12.78266; row {31.4099, -5.981} gets 0.
			float top = Mathf.Max(0, offsets[i, 1]);
			GameObject segment = Make("Segment" + i);
			segment.tag = "Kill";
			BoxCollider box = Box(segment, width, 30);
			// The box runs from x -width to 0 and from y top-30 to top, so its upper face is at
			// top. It reaches back along -x, the way Player drives.
			box.center = new Vector3(-width / 2, top - 15, 0);

			// Coins start at x -3 and step by 1.5 while x stays above -width, half a unit over the
			// top. For width 43 that gives 27 coins, the last at -42. For width 16.3446 it gives
			// 9.
			for (float x = -3; x > -width; x -= coinSpacing)
			{
				GameObject coin = Make("Coin", segment, x, top + 0.5f);
				Box(coin, 1, 1, true);
				coin.AddComponent<Coin>().coinPickup = Blank<AudioClip>("coin");
				coin.AddComponent<Magnetism>().speed = 20;
			}

			// Power-ups sit 3 units from the middle toward x 0. The time pickup sits 3 units past
			// the middle, so segment 6 carries both, 6 units apart.
			if (i == 2 || i == 6)
			{
				Pickup<Magnet>("MagnetPickup", segment, 3 - width / 2, top + 0.5f);
			}
			if (i == 0 || i == 7)
			{
				Pickup<shieldPickup>("ShieldPickup", segment, 3 - width / 2, top + 0.5f);
			}
			if (i == 1 || i == 12)
			{
				Pickup<nitroPickup>("NitroPickup", segment, 3 - width / 2, top + 0.5f);
			}
			if (i == 6 || i == 11)
			{
				Pickup<pointPickup>("TimePickup", segment, -3 - width / 2, top + 0.5f);
			}
			// Generator receives the value PlayerLoop.Asset returns for each segment, not the
			// object built here.
			segments[i] = PlayerLoop.Asset(segment);
		}
		return segments;
	}

	static void Pickup<T>(string name, GameObject segment, float x, float y) where T : Component, new()
	{
		GameObject pickup = Make(name, segment, x, y);
		Box(pickup, 1, 1, true);
		pickup.AddComponent<T>();
	}

	static void Level()
	{
		// The 2x1 box's centre at y 0.49 matches where Player.OnCollisionStay rests it on a top at
		// y 0: 0 + 1/2 - 0.01. So the first frame starts in contact, without a snap.
		GameObject player = Make("Player", null, -1, 0.49f);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		Box(player, 2, 1);
		player.AddComponent<Player>();
		player.AddComponent<LoadAuto>();
		foreach (string name in new[] { "Bycicle", "Motocycle", "ATV" })
		{
			GameObject vehicle = Make(name, player);
			vehicle.AddComponent<MeshFilter>().mesh = Quad();
			vehicle.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Diffuse")) { name = name };
		}
		// Find has to return the ATV built just above. No other object named ATV exists yet at
		// this point.
		GameObject atv = GameObject.Find("ATV");
		foreach (string name in new[] { "ForwardRightWheelATV", "ForwardLeftWheelATV" })
		{
			GameObject wheel = Make(name, atv, name.Contains("Right") ? -0.8f : 0.8f, -0.4f);
			wheel.AddComponent<Animation>();
			wheel.AddComponent<wheel>();
		}
		// Segments are tagged Kill, and this box sits 1 unit above the body, so only a crash
		// brings it onto the track.
		GameObject head = Make("Head", player, 0, 1);
		Box(head, 0.5f, 0.5f);
		head.AddComponent<Death>();
		// A 20x20 trigger around the body.
		Box(Make("ColliderForMagnet", player), 20, 20, true);

		GameObject camera = Make("Camera", null, 0, 2, -15);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animator>();
		camera.AddComponent<FieldView>();

		// Player.Awake finds UI_Lenta on the object named Maxking. The name has to match.
		GameObject maxking = Make("Maxking");
		UI_Lenta lenta = maxking.AddComponent<UI_Lenta>();
		lenta.flipColor = new Color(1, 0.5f, 0);
		Clicker clicker = maxking.AddComponent<Clicker>();
		clicker.click = Blank<AudioClip>("click");
		// Set before the level's UIButtons so each one clicks first.
		sound = clicker;
		maxking.AddComponent<Share>();
		maxking.AddComponent<LevelLanguage>().font = Blank<Font>("Russian font");
		maxking.AddComponent<WinBackButton>();
		maxking.AddComponent<Volume>();

		foreach (string name in new[] { "MainLenta_TopLenta", "Lenta_1", "Lenta_3", "Lenta_5", "Lenta_7", "Mission_Top", "Mission_1", "Mission_2", "Mission_3", "Mission_Bottom", "LoadingText_0.25", "Score_GameOver" })
		{
			Ribbon(name);
		}
		Ribbon("MainLenta_MiddleLenta").gameObject.AddComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f);
		// Wired by hand, so the Sound message runs last, after GameOverOut and the Change
		// coroutine. The button starts off.
		Button bottom = Ribbon("MainLenta_BottomLenta").gameObject.AddComponent<Button>();
		bottom.enabled = false;
		bottom.onClick.AddListener(() => lenta.StartCoroutine("GameOverOut"));
		bottom.onClick.AddListener(() => clicker.StartCoroutine("Change"));
		bottom.onClick.AddListener(() => maxking.SendMessage("Sound"));

		foreach (string name in new[] { "MiddleText", "TopText", "BottomText", "Highscore", "CoinScore", "Multiply", "MissionTopText" })
		{
			Label(name, string.Empty).gameObject.AddComponent<UI_Text>();
		}
		Text score = Label("Score", string.Empty);
		score.gameObject.AddComponent<Score>();
		score.gameObject.AddComponent<UI_Text>();

		UIButton("VK", false, () => maxking.SendMessage("VK"));
		UIButton("Twitter", false, () => maxking.SendMessage("Twitter"));
		Picture("Arrow", false);
		UIButton("Restart", true, () => maxking.SendMessage("RestartOrQuit"), () => maxking.SendMessage("Restart"));
		// Resume calls OffPause directly on the ribbon script.
		UIButton("Resume", true, lenta.OffPause);
		UIButton("Quit", true, () => lenta.StartCoroutine("Quit"));
		Label("RestartText", "Restart");
		Label("ResumeText", "Resume");
		Label("QuitText", "Quit");

		Spell spell = Make("Spell").AddComponent<Spell>();
		spell.magic = Blank<AudioClip>("magic");
		spell.electro = Blank<AudioClip>("electro");
		string[] slots = { "nitro", "magnet", "shield" };
		for (int s = 0; s < slots.Length; s++)
		{
			for (int i = 1; i <= 3; i++)
			{
				// Nine elements, all off. Numbers 1 to 3 sit at x 0.1, 0.2 and 0.3. Nitro, magnet
				// and shield rows sit at y 0.9, 0.8 and 0.7.
				Touchable("UI_" + slots[s] + "_" + i, 0.1f * i, 0.9f - 0.1f * s, false);
			}
		}
		foreach (string name in new[] { "Magnet", "Shield" })
		{
			Label(name + "Time", string.Empty, false);
			Picture(name, false);
			Picture(name + "Image", false);
			Make("Circle" + name).AddComponent<MeshRenderer>().enabled = false;
		}
		// The timers are added only after both labels exist.
		GameObject.Find("MagnetTime").AddComponent<MagnetTime>();
		GameObject.Find("ShieldTime").AddComponent<ShieldTime>();

		TimeCount time = Label("Time", string.Empty).gameObject.AddComponent<TimeCount>();
		time.hooter = Blank<AudioClip>("hooter");
		time.wind = Blank<AudioClip>("wind");
		Picture("GreenClock", true);

		Make("Missions").AddComponent<CompleteMission>();
		for (int i = 1; i <= 3; i++)
		{
			Label("Mission_Text_" + i, string.Empty);
			Picture("checkmark" + i, false);
		}
		Label("MissionCompletedText", string.Empty, false).gameObject.AddComponent<MissionCompletedText>();
		Make("Date").AddComponent<Date>();

		GameObject go = Make("Go");
		go.AddComponent<TextMesh>();
		Go countdown = go.AddComponent<Go>();
		countdown.beep = Blank<AudioClip>("beep");
		countdown.beeps = Blank<AudioClip>("beeps");

		DistanceMedal distance = Label("DistanceMedal", string.Empty).gameObject.AddComponent<DistanceMedal>();
		distance.medalSprite = new[] { Blank<Sprite>("Medal1"), Blank<Sprite>("Medal2"), Blank<Sprite>("Medal3"), Blank<Sprite>("Medal4") };
		Picture("MedalImage", true);
		// Medal gates stand along -x, the driving direction, at 250, 500, 1000 and 2000 units.
		// Each is a 1000-unit-tall trigger, so any height passes through it.
		float[] medals = { -250, -500, -1000, -2000 };
		for (int i = 0; i < medals.Length; i++)
		{
			GameObject medal = Make("Medal" + (i + 1), null, medals[i]);
			Box(medal, 1, 1000, true);
			medal.AddComponent<Medal>();
		}

		Generator generator = Make("Generator").AddComponent<Generator>();
		generator.count = 100;
		// The segment order here follows Segments' table.
		generator.objects = Segments();
		Make("LandForFlip").AddComponent<LandForFlip>();

		// These are the RightButton and LeftButton that Player.Awake looks up. They share the
		// Clicker's click clip.
		foreach (UITouch button in new[] { Touchable("RightButton", 0.9f, 0.15f), Touchable("LeftButton", 0.1f, 0.15f) })
		{
			button.gameObject.AddComponent<UI_Size>();
			button.gameObject.AddComponent<FontSize>();
			button.sounded = true;
			button.click = clicker.click;
		}
		// Off until Player.Death switches them on: the element comes up and takes a touch only after
		// the run.
		UITouch toContinue = Touchable("Touch to continue", 0.5f, 0.3f, false);
		toContinue.enabled = false;
		LoadChangeUpgrade load = toContinue.gameObject.AddComponent<LoadChangeUpgrade>();
		load.time = 1;
		load.enabled = false;
		toContinue.gameObject.AddComponent<Animation>();
		GameObject loadingText = Make("LoadingText");
		GUIText loading = loadingText.AddComponent<GUIText>();
		loading.text = "Loading";
		loading.enabled = false;
		loadingText.AddComponent<Animation>();
		Make("Loading").AddComponent<GUITexture>().enabled = false;

		// The scenery sits 40 units below the track. Each rock material carries its own Texture2D
		// main texture. A material without one makes TextureCombineUtility.combine return null.
		GameObject scenery = Make("Scenery", null, 0, -40);
		Shader diffuse = Shader.Find("Diffuse");
		for (int i = 0; i < 2; i++)
		{
			GameObject rock = Make("Rock" + i, scenery, 10 * i, 0);
			rock.AddComponent<MeshFilter>().mesh = Quad();
			rock.AddComponent<MeshRenderer>().material = new Material(diffuse) { name = "Rock" + i, mainTexture = new Texture2D(64, 64) { name = "Rock" + i } };
		}
		// New TextureAtlasInfo defaults are padding 1 and an atlas no wider than 4096.
		scenery.AddComponent<GARRITIX.Old.OptimizedCombineChildren>().textureAtlasProperties = new GARRITIX.TextureAtlasInfo();
	}

	static Mesh Quad()
	{
		// A unit square from (0,0) to (1,1) in two triangles, 0-2-1 and 2-3-1. Show reports it as
		// 4 vertices.
		Mesh quad = new Mesh { name = "Quad" };
		quad.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
		quad.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
		quad.triangles = new[] { 0, 2, 1, 2, 3, 1 };
		return quad;
	}
}
