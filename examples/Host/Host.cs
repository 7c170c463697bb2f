// Does the Unity engine's part for this game on a console: builds each scene from the game's own
// components, filling their fields as the engine's scene files would (there is no art), runs the
// stand-in engine's frames, and takes the player's touches, clicks and tilt as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// One frame advances time by this many seconds, so wait 1 runs 50 frames.
	/// </summary>
	const float frameTime = 0.02f;

	public static void Main(string[] args) {
		Register();
		// Opens the scene named by the first argument, or menu when there is none; Open first
		// clears every object.
		Engine.Open(args.Length > 0 ? args[0] : "menu");
		string line;
		// Stops at the end of input or once Engine.quit is set, as the quit command does.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>
	/// The indices are what Application.LoadLevel(int) resolves, so 1 is drive and 2 is gameover;
	/// the three sample scenes share one builder, and calling this again only overwrites the same
	/// entries.
	/// </summary>
	public static void Register() {
		Engine.AddScene(0, "menu", Menu);
		Engine.AddScene(1, "drive", Drive);
		Engine.AddScene(2, "gameover", GameOver);
		Engine.AddScene(3, "shop", Shop);
		Engine.AddScene(4, "SampleScene", AdTest);
		Engine.AddScene(5, "SampleSceneNext1", AdTest);
		Engine.AddScene(6, "SampleSceneNext2", AdTest);
	}

	/// <summary>wait SECONDS, tap NAME, click X Y, tilt X, escape, screen or quit.</summary>
	public static void Command(string line) {
		// Runs of spaces collapse, and a blank line does nothing.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		switch (word[0]) {
		case "wait":
			// Seconds become a whole count of frames, wait 1.1 giving 55 frames of 0.02 s; the
			// loop stops early once quit is set.
			for (int frame = (int)Math.Round(Number(word[1]) / frameTime); frame > 0 && !Engine.quit; frame--) {
				Engine.Frame(frameTime);
			}
			break;
		case "tap":
			// Names contain spaces, such as car model 0, so every word after tap is joined back
			// with single spaces and must match exactly.
			string name = string.Join(" ", word.Skip(1));
			GameObject target = Tappable().FirstOrDefault(obj => obj.name == name);
			if (target == null) {
				Console.WriteLine("nothing to tap: " + name);
			} else {
				// Calls OnMouseDown at once, between frames, on each script of the object.
				target.SendMessage("OnMouseDown");
			}
			break;
		case "click":
			// The click counts only in the next frame's OnGUI, in GUI coordinates.
			Engine.Click(Number(word[1]), Number(word[2]));
			break;
		case "tilt":
			// Only the sideways axis is set; it holds for later frames until another tilt or
			// Engine.Open.
			Input.acceleration = new Vector3(Number(word[1]), 0, 0);
			break;
		case "escape":
			Engine.Press(KeyCode.Escape);
			break;
		case "screen":
			// One line per control drawn by the last frame's OnGUI, with newlines flattened.
			foreach (string drawn in GUI.drawn) {
				Console.WriteLine(drawn.Replace('\n', ' '));
			}
			foreach (TextMesh mesh in Engine.objects.Select(obj => obj.GetComponent<TextMesh>()).Where(mesh => mesh != null)) {
				Console.WriteLine("text " + mesh.text);
			}
			foreach (GameObject obj in Tappable()) {
				Console.WriteLine("tap " + obj.name + " at " + obj.transform.position);
			}
			break;
		case "quit":
			Engine.quit = true;
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Number(string text) {
		// Invariant culture, so 0.02 parses alike under any locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>Objects with a touch handler that the camera sees: the scripts hide them at x 500, y -10 or z 500.</summary>
	static IEnumerable<GameObject> Tappable() {
		// The bounds fall between shown and hidden places: the shop's play button at z 47 counts,
		// at z 500 it doesn't.
		return Engine.objects.Where(obj => (obj.GetComponent<linkclick>() != null || obj.GetComponent<prevnextcarscript>() != null)
			&& obj.activeSelf && obj.transform.position.x < 100 && obj.transform.position.y > -5 && obj.transform.position.z < 100);
	}

	static GameObject Thing(string name, float x, float y, float z) {
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	static AudioSource Sound(string name) {
		return new GameObject(name).AddComponent<AudioSource>();
	}

	/// <summary>
	/// tipe picks what the touched button does; only 2 and 3, the shop's purchase and play, get a
	/// runcar sound.
	/// </summary>
	static GameObject Button(string name, int tipe, float x, float y, float z) {
		linkclick button = Thing(name, x, y, z).AddComponent<linkclick>();
		button.tipe = tipe;
		if (tipe == 2 || tipe == 3) {
			button.runcar = Sound("runcar");
		}
		return button.gameObject;
	}

	static List<GameObject> Hearts() {
		return Enumerable.Range(1, 4).Select(i => Thing("heart " + i, 0, 0, 0)).ToList();
	}

	static void Menu() {
		// A listener is built on each visit to the menu; the tests expect a single copy to remain
		// however often it opens.
		new GameObject("menu").AddComponent<awalgame>();
		new GameObject("ad listener").AddComponent<ChartboostAdListener>();
		Button("play", 0, 0, 0, 50);
		Button("rate", 6, -6, 0, 50);
		Button("moregames", 7, 6, 0, 50);
	}

	static void Shop() {
		// Model i is car i; all start hidden at x 500, and the tests find the chosen one moved to
		// x 0.
		List<GameObject> models = Enumerable.Range(0, 7).Select(i => Thing("model " + i, 500, 0, 50)).ToList();
		selectcarscript shop = new GameObject("shop").AddComponent<selectcarscript>();
		shop.instruction = Thing("instruction", 100, 0, 30);
		shop.purchase_btn = Button("purchase", 2, 0, -3, 57);
		shop.play_btn = Button("play", 3, 0, -3, 47);
		shop.car_name = new List<string> { "CITY CAR", "HATCHBACK", "SEDAN", "PICKUP", "SPORTS CAR", "SUPERCAR", "RACE CAR" };
		shop.heart = Hearts();
		shop.cashtext = new GameObject("cash").AddComponent<TextMesh>();
		foreach (bool next in new[] { true, false }) {
			// Both arrows share the model list; the tests find one moved to y -10 at the first or
			// last car.
			prevnextcarscript arrow = Thing(next ? "next" : "prev", next ? 6 : -6, 10, 50).AddComponent<prevnextcarscript>();
			arrow.next = next;
			arrow.carmodel = models;
		}
		Button("back", 1, -8, 8, 50);
	}

	static void Drive() {
		GameObject car = Thing("car", 0, 0, 0);
		// The box matches each oncoming car's 2 by 2 by 4, and an overlap reaches both objects as
		// OnTriggerEnter in the next frame.
		car.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		mobiljalan drive = car.AddComponent<mobiljalan>();
		drive.maincam = Thing("camera", 0, 5, -10).AddComponent<Camera>();
		drive.goldsound = Sound("gold sound");
		drive.driftsound = Sound("drift sound");
		drive.yellsound = Enumerable.Range(1, 4).Select(i => Sound("yell " + i)).ToList();
		// Gold waits at x 100, beyond reach of the car's box at the origin.
		drive.gold = Enumerable.Range(1, 5).Select(i => Thing("gold " + i, 100, 0, 0)).ToList();
		foreach (GameObject gold in drive.gold) {
			gold.tag = "gold";
			gold.AddComponent<BoxCollider>();
		}
		drive.segment = Enumerable.Range(1, 4).Select(i => Thing("road " + i, 0, 0, -100)).ToList();
		drive.enemy = Enumerable.Range(1, 15).Select(i => Thing("oncoming " + i, 100, 0, 0)).ToList();
		foreach (GameObject enemy in drive.enemy) {
			enemy.AddComponent<musuh>().seri = car;
			enemy.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		}
		drive.heart = Hearts();
		drive.speed = 20;
		// One object per car number; the tests find only the chosen car's object still holding a
		// carassign.
		for (int i = 0; i < 7; i++) {
			Thing("car model " + i, 0, 0, 0).AddComponent<carassign>().carnum = i;
		}
		Thing("wheels", 0, 0, 0).AddComponent<rodarotation>();
	}

	static void GameOver() {
		new GameObject("game over").AddComponent<gameoverscript>().holyshit = Sound("game over voice");
		Button("menu", 1, -6, 0, 50);
		Button("retry", 0, 6, 0, 50);
	}

	static void AdTest() {
		new GameObject("ad test").AddComponent<ChartboostAdTest>();
		new GameObject("ad listener").AddComponent<ChartboostAdListener>();
	}
}
