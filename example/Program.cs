// The start: a headless run of the game in which this file plays the host's part. Unity would load
// each scene's objects and call the scripts; here Host builds, for every scene that the game loads,
// the objects its scene would hold (only what the scripts touch) with the real scripts from src/,
// and Main feeds the frames and the player's taps and prints what happens. The tests build their
// screens with the same Host.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static readonly string[] Patients = { "Asthma", "Eye", "Knee", "Ribcage", "Stomach", "BloodCount", "Throat" };
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	public static void Main() {
		Start("Splash");
		Engine.Run(2.1f);
		Say("waits on the splash; the logo is shown: " + Get("Logo").activeSelf);
		// The splash animation's event asks for the interstitial.
		Get("Splash").SendMessage("callAds");
		Engine.Run(1.2f);
		Say("taps to start");
		Find<SplashManager>().ChangeScene();
		Engine.Run(3.5f);
		Say("taps Play");
		Find<MainMenuScript>().PlayClicked();
		Engine.Run(13f);
		Say("taps the stretcher");
		Get("Stretcher").SendMessage("OnMouseUp");
		Engine.Run(1f);
		Say("taps Play on the popup");
		Find<SelectionManager>().PlayClicked(0);
		Engine.Run(8.1f);
		Say("taps the character");
		Get("Character").SendMessage("OnMouseDown");
		Engine.Run(4.5f);
		Say("rubs the cotton over the dirt");
		Drag(Get("Cotton"), Get("Cotton"), Get("Dirt1"), Get("Dirt2"));
		Engine.Run(3.5f);
		Say("taps Well Done");
		Get("WellDone").SendMessage("OnMouseDown");
		Engine.Run(4f);
		Say("sees the next patient in " + Find<SelectionAnimation>().timerText.text + " s and the bar with "
			+ (Get("BarItem0").activeSelf ? "Asthma" : "nothing"));
	}

	/// <summary>A new player starts the game at that scene.</summary>
	public static void Start(string scene) {
		Engine.Reset();
		named.Clear();
		Screen.width = 1920;
		Screen.height = 1080;
		Engine.buildScenes = new[] { "Splash", "MainMenu", "SelectionScreen", "Asthma", "Eye", "Knee", "Ribcage", "Stomach", "BloodCount", "Throat" };
		Engine.sceneBuilder = Build;
		Application.LoadLevel(scene);
	}

	public static void Say(string line) { Console.WriteLine("> The player " + line); }
	public static GameObject Get(string name) { return named[name]; }
	public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, 0);
		made.SetActive(active);
		return named[name] = made;
	}

	/// <summary>Where the mouse is when it points at that world position.</summary>
	public static Vector3 ScreenPoint(Vector3 world) {
		Camera camera = Camera.main;
		float height = 2 * camera.orthographicSize, width = height * Screen.width / Screen.height;
		Vector3 centre = camera.transform.position;
		return new Vector3(((world.x - centre.x) / width + 0.5f) * Screen.width, ((world.y - centre.y) / height + 0.5f) * Screen.height, 0);
	}

	/// <summary>
	/// Picks the tool up, drags what it moves over each spot and rubs there until the spot takes no
	/// more contact (at most 20 passes), then lets go.
	/// </summary>
	public static void Drag(GameObject tool, GameObject moved, params GameObject[] spots) {
		tool.SendMessage("OnMouseDown");
		Engine.Frame(1f / 60);
		foreach (GameObject spot in spots) {
			Input.mousePosition = ScreenPoint(spot.transform.position);
			tool.SendMessage("OnMouseDrag");
			Collider2D contact = spot.GetComponent<Collider2D>();
			for (int i = 0; i < 20 && contact.enabled && moved.activeInHierarchy; i++) {
				moved.SendMessage("OnTriggerEnter2D", contact);
				Engine.Frame(1f / 60);
			}
		}
		tool.SendMessage("OnMouseUp");
	}

	static void Build(string scene) {
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		// Every scene holds the services: the first SoundController is kept and later copies destroy
		// themselves; the Fade is a UI image under the scene's canvas, so each scene has its own.
		GameObject sound = Make("SoundController");
		FieldInfo[] tracks = Array.FindAll(typeof(SoundController).GetFields(), f => f.FieldType == typeof(AudioSource));
		AudioSource[] sources = Array.ConvertAll(tracks, f => sound.AddComponent<AudioSource>());
		SoundController controller = sound.AddComponent<SoundController>();
		for (int i = 0; i < tracks.Length; i++) tracks[i].SetValue(controller, sources[i]);
		GameObject fade = Make("Fade", Make("Canvas"));
		fade.AddComponent<Image>();
		fade.AddComponent<Fade>();
		if (scene == "Splash") Splash();
		else if (scene == "MainMenu") MainMenu();
		else if (scene == "SelectionScreen") Selection();
		else Treatment(scene);
	}

	static void Splash() {
		Make("SplashManager").AddComponent<SplashManager>();
		SplashAnimationManager splash = Make("Splash").AddComponent<SplashAnimationManager>();
		splash.logo = Make("Logo", splash.gameObject, 0, 0, false);
		splash.ui = Make("UI", splash.gameObject, 0, 0, false);
	}

	static void MainMenu() {
		Menu();
		MainMenuDoorsAnimation doors = Make("Doors").AddComponent<MainMenuDoorsAnimation>();
		doors.doorLeft = Animated("DoorLeft", true, "DoorLeftAnimation", "LeftCloseAnimation");
		doors.doorRight = Animated("DoorRight", true, "DoorRightAnimation", "RightCloseAnimation");
		doors.character = Animated("MenuCharacter", false, "characterAnimation", "Character2Animation");
		doors.ambulance = Animated("MenuAmbulance", false, "Ambulance2Animation", "Ambulance3Animation");
		Make("CharacterAnimation").AddComponent<MainMenuCharacterAnimation>().character = doors.character;
		Make("AmbulanceAnimation").AddComponent<MainMenuAmbulanceAnimation>().ambulance = doors.ambulance;
	}

	static GameObject Animated(string name, bool active, params string[] clips) {
		GameObject animated = Make(name, null, 0, 0, active);
		Animation animation = animated.AddComponent<Animation>();
		foreach (string clip in clips) animation.AddClip(clip);
		return animated;
	}

	/// <summary>The menu with its settings buttons and dialogues; the selection screen holds one too.</summary>
	static MainMenuScript Menu() {
		MainMenuScript menu = Make("Menu").AddComponent<MainMenuScript>();
		GameObject play = Make("Play", menu.gameObject);
		TweenScale intro = play.AddComponent<TweenScale>();
		intro.from = Vector3.zero;
		intro.to = Vector3.one;
		intro.duration = 0.5f;
		typeof(MainMenuScript).GetField("play", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, play);
		menu.LoadingScreen = Make("LoadingScreen", null, 0, 0, false);
		menu.removeAds = Make("RemoveAds", menu.gameObject);
		menu.removeAds.AddComponent<Image>();
		menu.removeAds.AddComponent<Button>();
		menu.sound = Make("SoundIcon", menu.gameObject).AddComponent<Image>();
		menu.music = Make("MusicIcon", menu.gameObject).AddComponent<Image>();
		menu.soundImages = new[] { new Sprite { name = "sound_on" }, new Sprite { name = "sound_off" } };
		menu.musicImages = new[] { new Sprite { name = "music_on" }, new Sprite { name = "music_off" } };
		menu.settingsButtons = Make("SettingsButtons", menu.gameObject, -8, 4);
		menu.buttonsPosition = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			Make("SettingsButton" + i, menu.settingsButtons, 0, 0, false);
			menu.buttonsPosition[i] = Make("ButtonPosition" + i, null, -8, 2.5f - 1.5f * i);
		}
		menu.dialoguePositions = new[] { Make("DialogueOpen"), Make("DialogueClosed", null, 0, 12) };
		menu.exitDialogue = Dialogue("Exit");
		menu.shopDialogue = Dialogue("Shop");
		Dialogue("About");
		Dialogue("Rate");
		return menu;
	}

	static GameObject Dialogue(string name) {
		return Make(name + "Dialogue", Make(name + "Panel", null, 0, 0, false), 0, 12);
	}

	static void Selection() {
		Menu();
		SelectionAnimation selection = Make("Selection").AddComponent<SelectionAnimation>();
		GameObject ambulance = selection.ambulance = Make("Ambulance", null, -12, -1);
		ambulance.AddComponent<SpriteRenderer>();
		for (int i = 0; i < 2; i++) {
			TweenRotation wheel = Make("Wheel" + i, ambulance).AddComponent<TweenRotation>();
			wheel.to = new Vector3(0, 0, -360);
			wheel.style = UITweener.Style.Loop;
		}
		Make("AmbulanceLight", ambulance).AddComponent<SpriteRenderer>().enabled = false;
		selection.ambulance_open = Make("AmbulanceOpen", ambulance);
		selection.ambulance_open.AddComponent<SpriteRenderer>().enabled = false;
		selection.doors = Make("Doors");
		Make("DoorLeft", selection.doors, -1, 0);
		Make("DoorRight", selection.doors, 1, 0);
		GameObject stretcher = selection.strecher = Make("Stretcher", null, 0, -2);
		stretcher.transform.localScale = Vector3.zero;
		stretcher.AddComponent<BoxCollider2D>();
		stretcher.AddComponent<SelectionPopupClicked>();
		selection.textfontMaterial = new Material();
		selection.numfontMaterial = new Material();
		selection.timerText = Make("Timer", null, 0, 4).AddComponent<TextMesh>();
		selection.timerText.gameObject.AddComponent<MeshRenderer>();
		TweenPosition slide = Make("SideBar", null, 12, 0).AddComponent<TweenPosition>();
		slide.from = new Vector3(12, 0, 0);
		slide.to = new Vector3(7, 0, 0);
		slide.duration = 0.5f;
		slide.enabled = false;
		selection.sideBar = slide.gameObject;
		selection.sideBarItems = new GameObject[7];
		selection.light1 = Make("DoorLight1").AddComponent<SpriteRenderer>();
		selection.light2 = Make("DoorLight2").AddComponent<SpriteRenderer>();
		selection.light2.enabled = false;

		SelectionManager manager = Make("SelectionManager").AddComponent<SelectionManager>();
		manager.Scenes = Patients;
		manager.LoadingScreen = Make("SelectionLoading", null, 0, 0, false);
		manager.zoomPopups = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			Make("Patient" + i, stretcher, 0, 0, false);
			selection.sideBarItems[i] = Make("BarItem" + i, selection.sideBar, 0, 3 - i, false);
			selection.sideBarItems[i].AddComponent<Button>();
			manager.zoomPopups[i] = Make("Popup" + i, null, 0, 0, false);
			manager.zoomPopups[i].transform.localScale = Vector3.zero;
			Make("PopupClose" + i, manager.zoomPopups[i]);
			Make("PopupPlay" + i, manager.zoomPopups[i]);
		}
		RatePopup rate = Make("RatePopup").AddComponent<RatePopup>();
		rate.rateDialogue = Get("RateDialogue");
		rate.openPosition = Get("DialogueOpen");
	}

	/// <summary>
	/// A treatment: the character to undress, the tray, Well Done and the finish particles. Asthma
	/// brings the cotton and two dirt spots; the tests put other tools on the tray with Tool.
	/// </summary>
	static void Treatment(string scene) {
		GameObject fade = Make("FadeSP");
		fade.AddComponent<SpriteRenderer>();
		fade.AddComponent<FadeSP>();
		ToolsManager tools = Make("ToolsManager").AddComponent<ToolsManager>();
		tools.tools = new GameObject[0];
		tools.bottom_tray = Make("Tray", null, 8, -4);
		tools.bottom_tray.AddComponent<SpriteRenderer>().enabled = false;
		tools.WellDone = Make("WellDone", null, 0, 10);
		tools.WellDone.AddComponent<BoxCollider2D>();
		tools.WellDone.AddComponent<WellDone>();
		tools.FinishParticles = Make("FinishParticles").AddComponent<ParticleSystem>();
		GameObject character = Make("Character");
		character.tag = "Character";
		character.AddComponent<SpriteRenderer>();
		CharacterGetNaked undress = character.AddComponent<CharacterGetNaked>();
		undress.pixelated = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			undress.pixelated[i] = Make("Pixelated" + i, character, 0, 0, false);
			undress.pixelated[i].AddComponent<SpriteRenderer>();
		}
		undress.naked = Make("Naked", character, 0, 0, false);
		undress.naked.AddComponent<SpriteRenderer>();
		undress.hand_hint = Make("CharacterHint", character);
		if (scene == "Asthma") {
			GameObject cotton = Tool("Cotton");
			cotton.AddComponent<MoveTool>().isLastTool = true;
			cotton.GetComponent<MoveTool>().hints = new[] { Make("CottonHint", null, 0, 0, false) };
			cotton.AddComponent<Cotton>().total_collisions = 2;
			Spot("Dirt1", "CottonColliderTag", -1, 1);
			Spot("Dirt2", "CottonColliderTag", 1, 1);
		}
	}

	/// <summary>The next tool on the tray, shown when its turn comes; child 0 is the sprite that follows the finger.</summary>
	public static GameObject Tool(string name) {
		ToolsManager tools = Find<ToolsManager>();
		GameObject tool = Make(name, tools.bottom_tray, 0, 0, false);
		tool.AddComponent<SpriteRenderer>();
		tool.AddComponent<BoxCollider2D>();
		Make(name + "Moving", tool, 0, 0, false).AddComponent<SpriteRenderer>();
		Array.Resize(ref tools.tools, tools.tools.Length + 1);
		tools.tools[tools.tools.Length - 1] = tool;
		return tool;
	}

	/// <summary>A place a tool works on, with a sprite as child 0.</summary>
	public static GameObject Spot(string name, string tag, float x, float y, GameObject parent = null) {
		GameObject spot = Make(name, parent, x, y);
		spot.tag = tag;
		spot.AddComponent<SpriteRenderer>();
		spot.AddComponent<BoxCollider2D>();
		Make(name + "Sprite", spot).AddComponent<SpriteRenderer>();
		return spot;
	}
}
