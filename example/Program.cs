// The host's part, which Unity plays on a phone: builds the two levels as their scene files hold
// them, loads the menu and turns typed lines into input. Blank placeholders stand in for the art
// and sounds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each line is echoed before it runs, so the transcript shows a command ahead of what its
	/// frames print; the loop ends when ReadLine returns null at the end of input.
	/// </summary>
	public static void Main ()
	{
		Register ();
		Application.LoadLevel ("menu");
		Player.Frame ();
		Player.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Command (line);
		}
	}

	public static void Register ()
	{
		// These names must match the strings given to Application.LoadLevel, which looks them up
		// with Player.levels.IndexOf.
		Player.AddLevel ("menu", Menu);
		Player.AddLevel ("scene", Scene);
	}

	// One typed line: click, drag, key, shake, send, wait or show.
	public static void Command (string line)
	{
		// Empty entries are dropped, so repeated spaces do not matter, and a blank line gives no
		// words and ends at the "Cannot read" message.
		string[] w = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		KeyCode key;
		// A case that breaks has a malformed line and falls to the message below; one that returns
		// was understood, even if its object was not on screen.
		switch (w.Length == 0 ? "" : w [0]) {
		case "click":
			if (w.Length != 2)
				break;
			Vector3? at = OnScreen (w [1]);
			// OnScreen has already printed why when it gives null. With from and to equal, Tap
			// skips the move and holds no frames: one frame pressed, one released.
			if (at != null)
				Tap (at.Value, at.Value, 0);
			return;
		case "drag":
			// Two names and an optional hold time: "drag soap pin1 0.5" presses on soap, moves
			// onto pin1 over ten frames, then holds for 30 frames before letting go.
			if (w.Length < 3 || w.Length > 4 || (w.Length == 4 && !Seconds (w [3], out seconds)))
				break;
			Vector3? from = OnScreen (w [1]), to = OnScreen (w [2]);
			if (from != null && to != null)
				Tap (from.Value, to.Value, seconds);
			return;
		case "key":
			if (w.Length != 2 || !Enum.TryParse (w [1], out key))
				break;
			// Each Press is followed by its own frame, so the press and the release are seen in
			// different frames.
			Player.Press (key, true);
			Player.Frame ();
			Player.Press (key, false);
			Player.Frame ();
			return;
		case "shake":
			Input.acceleration = new Vector3 (0, 1, 0);
			Player.Frame ();
			Input.acceleration = Vector3.zero;
			Player.Frame ();
			return;
		case "send":
			if (w.Length < 3 || w.Length > 4)
				break;
			// The match is on the exact class name, case included, taking the first behaviour
			// Player.Find yields. SendMessage then goes to each MonoBehaviour on that object and
			// does nothing if the object is inactive in the hierarchy.
			MonoBehaviour receiver = Player.Find<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == w [1]);
			if (receiver == null)
				Console.WriteLine ("No " + w [1] + " on screen");
			else
				receiver.gameObject.SendMessage (w [2], w.Length > 3 ? w [3] : null);
			return;
		case "wait":
			if (w.Length != 2 || !Seconds (w [1], out seconds))
				break;
			Wait (seconds);
			return;
		case "show":
			Player.Show ();
			return;
		}
		Console.WriteLine ("Cannot read: " + line);
	}

	// Presses at from, moves onto to over ten frames, holds there, releases.
	static void Tap (Vector3 from, Vector3 to, float seconds)
	{
		Input.mousePosition = from;
		Player.Press (KeyCode.Mouse0, true);
		Player.Frame ();
		// from != to uses the approximate Vector3 equality; when the points differ, i from 1 to 10
		// puts the pointer at 10%, 20% and on to 100% of the way, ending on to.
		for (int i = 1; from != to && i <= 10; i++) {
			Input.mousePosition = Vector3.Lerp (from, to, i / 10f);
			Player.Frame ();
		}
		Wait (seconds);
		Player.Press (KeyCode.Mouse0, false);
		Player.Frame ();
	}

	static bool Seconds (string word, out float seconds)
	{
		// Invariant culture reads "0.5" the same on any machine; NumberStyles.Float rejects "1,5",
		// and the last check rejects negatives.
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
	}

	static void Wait (float seconds)
	{
		// Seconds become frames at 60 per second, rounded: 0.5 gives 30 frames, 0.01 gives 1 (0.6
		// rounds up) and 0.005 gives none (0.3).
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Player.Frame ();
	}

	static Vector3? OnScreen (string name)
	{
		GameObject go = GameObject.Find (name);
		// A missing object, or one inactive in the hierarchy that GameObject.Find skips, gets (-1,
		// -1), which fails the bounds test. World x -3 lands at screen x 76.8 of 768.
		Vector3 p = go == null ? new Vector3 (-1, -1) : Camera.main.WorldToScreenPoint (go.transform.position);
		if (p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height)
			return p;
		Console.WriteLine (name + " is not on screen");
		return null;
	}

	/// <summary>
	/// Positions are local with z 0, so under a parent they are offsets from it; an inactive object
	/// is switched off only after it is named and parented.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3 (x, y);
		if (!active)
			go.SetActive (false);
		return go;
	}

	// A button that a tap's raycast hits: a 3D box.
	static GameObject Box (string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Make (name, x, y, parent);
		go.AddComponent<Collider> ();
		return go;
	}

	// Something on the foot or a tool: a sprite with a 2D box.
	static GameObject Piece (string name, float x, float y, GameObject parent, string tag = "Untagged")
	{
		GameObject go = Make (name, x, y, parent);
		go.tag = tag;
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		// Two pieces trigger each other when their centres are less than 0.6 apart on both axes;
		// pins 1.5 apart never do.
		go.AddComponent<Collider2D> ().size = new Vector2 (0.6f, 0.6f);
		return go;
	}

	static Camera MainCamera ()
	{
		GameObject go = Make ("Main Camera", 0, 0);
		go.tag = "MainCamera";
		// With orthographic size 5 on a 768 by 1024 screen, this camera sees x from -3.75 to 3.75
		// and y from -5 to 5.
		go.transform.localPosition = new Vector3 (0, 0, -10);
		return go.AddComponent<Camera> ();
	}

	// Both menus' ad prefab.
	static GameObject AdPlugin ()
	{
		GameObject plugin = new GameObject ("AdPlugin") { tag = "Plugin" };
		AdvertiseManager ads = plugin.AddComponent<AdvertiseManager> ();
		plugin.AddComponent<AppWarp> ();
		ads.admobObj = Make ("Admob", 0, 0, plugin, false);
		ads.admobObj.AddComponent<MyAdmob> ();
		return Player.Prefab (plugin);
	}

	static void Menu ()
	{
		Camera cam = MainCamera ();
		GameObject plugin = AdPlugin ();
		MainMenuCanvas canvas = Make ("MainMenuCanvas", 0, 0).AddComponent<MainMenuCanvas> ();
		canvas.levelSelectorPanel = Make ("LevelSelectorPanel", 0, 0);
		canvas.levelSelectorPanel2 = Make ("LevelSelectorPanel2", 0, 0);
		canvas.levelSelectorPanel3 = Make ("LevelSelectorPanel3", 0, 0);
		canvas.helpPanel = Make ("HelpPanel", 0, 0);
		canvas.mainButtonPanel = Make ("MainButtonPanel", 0, 0);
		canvas.lwPanel = Make ("LWPanel", 0, 0);
		canvas.bkImages = new [] { Make ("HelpBackground", 0, 0).AddComponent<Image> (), Make ("LevelBackground", 0, 0).AddComponent<Image> () };
		canvas.soundOnOffButton = Make ("SoundButton", 0, 0).AddComponent<Button> ();
		canvas.soundOnOffButton.image = canvas.soundOnOffButton.gameObject.AddComponent<Image> ();
		canvas.soundOnSprite = new Sprite { name = "sound-on" };
		canvas.soundOffSprite = new Sprite { name = "sound-off" };
		canvas.admobPrefab = plugin;

		GameObject menu = Make ("MainMenu", 0, 0);
		menu.AddComponent<AudioSource> ();
		MainMenu main = menu.AddComponent<MainMenu> ();
		main.uiCam = cam;
		main.soundButton = new AudioClip { name = "button" };
		main.adPrefab = plugin;
		string[] names = { "play", "Review", "MoreGames", "Exit", "LeaderBoard", "SoundOn", "SoundOff", "RemoveAds", "RestoreAds", "balloonGame", "Jolly" };
		// Three per row: i % 3 picks x -2.5, 0 or 2.5, and i / 3 picks y 3, 1, -1 or -3, so
		// RemoveAds (i 7) sits at (0, -1).
		GameObject[] buttons = names.Select ((n, i) => Box (n, -2.5f + i % 3 * 2.5f, 3 - i / 3 * 2f, menu)).ToArray ();
		main.SoundOn = buttons [5];
		main.SoundOff = buttons [6];
		main.adsRemove = buttons [7];
		main.adsRestore = buttons [8];
		// RestoreAds starts inactive, so GameObject.Find, and with it a click command, cannot
		// reach it until something turns it on.
		main.adsRestore.SetActive (false);
	}

	static void Scene ()
	{
		Camera cam = MainCamera ();
		GuiManager gui = Make ("GuiManager", 0, 0).AddComponent<GuiManager> ();
		// i < 2 leaves only FootFront and StartPanel active; FootBack and Tools stay inactive with
		// every piece parented to them, so GameObject.Find cannot reach those pieces until the
		// screens are shown.
		gui.Screens = new [] { "FootFront", "StartPanel", "FootBack", "Tools", "Result" }.Select ((n, i) => Make (n, 0, 0, null, i < 2)).ToArray ();
		gui.NextButton = Make ("Next", 3, -4.5f);
		gui.PrevButton = Make ("Prev", -3, -4.5f);
		gui.homeButton = Box ("HomeButton", -3, 4.4f);
		gui.homeButton.AddComponent<HomeButton> ().uiCam = cam;
		gui.timeDisplayObj = Make ("Timer", 0, 4.5f);
		gui.timeText = gui.timeDisplayObj.AddComponent<GUIText> ();
		gui.scoreText = Make ("Score", 2.5f, 4.5f);
		gui.healthyFootBack = Make ("HealthyFootBack", 0, 0);
		gui.healthyFootBackFront = Make ("HealthyFootFront", 0, 0, null, false);
		gui.saveButton = Box ("Save", 0, 3.5f);
		gui.ObjectsToHide = new [] { gui.saveButton, Box ("Facebook", -2, -4.6f), Box ("Twitter", 2, -4.6f) };
		Make ("Share", 0, 0).AddComponent<Face_Tweet_Share> ();

		// The balloon round: the first group carries the script, the prefab brings the next ones.
		gui.ballon = Balloons ("Balloons");
		gui.ballon.AddComponent<AudioSource> ();
		Ballon ballon = gui.ballon.AddComponent<Ballon> ();
		ballon.ballu = Player.Prefab (Balloons ("BalloonGroup"));
		ballon.uiCam = cam;
		ballon.ballonExp = new AudioClip { name = "pop" };
		ballon.ballonEffect1 = Make ("BalloonEffect", 0, 0).AddComponent<ParticleEmitter> ();
		ballon.scoreGuiText = gui.scoreText.AddComponent<GUIText> ();
		gui.ballon.SetActive (false);

		GameObject sounds = Make ("SoundManager", 0, 0);
		sounds.AddComponent<AudioSource> ();
		Soundmanager sound = sounds.AddComponent<Soundmanager> ();
		sound.injectionSound = new AudioClip { name = "injection" };
		sound.bubbleSound = new AudioClip { name = "bubble" };
		sound.rubSound = new AudioClip { name = "rub" };
		sound.pluckerSound = new AudioClip { name = "plucker" };
		sound.completionSound = new AudioClip { name = "completion" };

		// The foot: rows of cracks, pins, injection spots and cream spots, 15 tasks in all.
		GameObject foot = gui.Screens [2];
		for (int i = 0; i < 4; i++) {
			Piece ("crack" + (i + 1), -2.25f + 1.5f * i, 2.5f, foot, "crack");
			// tool must equal the name of a tool piece made below, since OnTrigger compares it
			// with the name of the touching object.
			Piece ("pin" + (i + 1), -2.25f + 1.5f * i, 1, foot).AddComponent<OnTrigger> ().tool = "pluckerParant";
		}
		for (int i = 0; i < 5; i++)
			Piece ("injection" + (i + 1), -3 + 1.5f * i, -0.5f, foot).AddComponent<OnTrigger> ().tool = "InjectionParent";
		Piece ("cream1", -1.5f, -2, foot).AddComponent<OnTrigger> ().tool = "blue-tube";
		Piece ("cream2", 1.5f, -2, foot).AddComponent<OnTrigger> ().tool = "orange-tube";
		Piece ("fungus1", -1.5f, 3.8f, foot, "fungus").AddComponent<FungusAnimation> ();
		Piece ("fungus2", 1.5f, 3.8f, foot, "fungus").AddComponent<FungusAnimation> ();

		// The nine tools at their resting spots.
		GameObject tutorials = Make ("Tutorials", 0, 0, null, false);
		tutorials.AddComponent<Tutorial> ();
		GameObject phone = Make ("Phone", 0, 2, null, false);
		Sprite[] injection = Enumerable.Range (1, 4).Select (i => new Sprite { name = "injection" + i }).ToArray ();
		var tools = new [] { ("blue-tube", -0.09f, -3.33f), ("orange-tube", 3.32f, -3.33f), ("soapfront", 1.72f, -3.91f),
			("water-spray-front", -3.18f, -3.92f), ("pluckerParant", 3.21f, -3.63f), ("InjectionParent", -0.09f, -3.37f),
			("scruber", -1.71f, -3.5f), ("soap", 1.62f, -3.74f), ("water-spray", -3.25f, -3.92f) };
		// Each tool's particles object is made inactive and unparented at the tool's resting spot.
		// blue-tube and InjectionParent rest 0.04 apart, so their 0.6 boxes overlap whenever both
		// are active.
		foreach (var (name, x, y) in tools) {
			DragObject drag = Piece (name, x, y, gui.Screens [3]).AddComponent<DragObject> ();
			drag.ParticlesObj = new [] { Make (name + "-particles", x, y, null, false) };
			drag.Tutorials = tutorials;
			drag.Phone = phone;
			drag.Sprites = injection;
			drag.PluckerSprite = new Sprite { name = "plucker-open" };
		}

		// A second camera fitted between two corners.
		GameObject ui = Make ("UICamera", 0, 0);
		ui.AddComponent<Camera> ();
		UIViewport viewport = ui.AddComponent<UIViewport> ();
		viewport.topLeft = Make ("TopLeft", -3.5f, 4.8f).transform;
		viewport.bottomRight = Make ("BottomRight", -1.5f, 3.8f).transform;
	}

	static GameObject Balloons (string name)
	{
		GameObject group = Make (name, 0, -3.5f);
		// The Rigidbody lets Physics.Step move the whole group by its velocity, and the five
		// balloons follow because their positions are offsets from the group.
		group.AddComponent<Rigidbody> ();
		for (int i = 0; i < 5; i++)
			Box ("ballon" + (i + 1), -3 + 1.5f * i, 0, group);
		return group;
	}
}
