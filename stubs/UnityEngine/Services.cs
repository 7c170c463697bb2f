// Stand-in for the Unity engine's services, written for this game's scripts: the immediate-mode
// GUI records what it draws, input and screen come from the host, PlayerPrefs keeps whole numbers
// in a text file, and logs, sounds and opened addresses are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class GUI {
		public static readonly GUISkin skin = new GUISkin();
		/// <summary>What the last frame drew: a line a control, its kind, rect and text.</summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Box(Rect position, string text) {
			drawn.Add("box " + position + " " + text);
		}

		public static void Label(Rect position, string text) {
			drawn.Add("label " + position + " " + text);
		}

		/// <summary>True in the frame in which the host's click lies in the button.</summary>
		public static bool Button(Rect position, string text) {
			drawn.Add("button " + position + " " + text);
			return Engine.click != null && position.Contains(Engine.click[0], Engine.click[1]);
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public enum TextAnchor { MiddleCenter, MiddleRight }

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Screen {
		static int screenWidth = 800;
		static int screenHeight = 480;
		public static int width { get { return Read(screenWidth); } }
		public static int height { get { return Read(screenHeight); } }
		public static int sleepTimeout;
		public static ScreenOrientation orientation;

		/// <summary>As in the engine, the screen can't be read while a component is constructed.</summary>
		static int Read(int size) {
			if (Engine.constructing) {
				throw new InvalidOperationException("The screen can't be read from a component's constructor or field initializers; read it in Awake or Start.");
			}
			return size;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.scene; } }

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			LoadLevel(Engine.SceneName(index));
		}

		public static void LoadLevel(string name) {
			Engine.nextScene = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	/// <summary>Whole numbers under string keys, read from a text file at first use and written to it by Save.</summary>
	public static class PlayerPrefs {
		static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string FilePath {
			get { return filePath; }
			set {
				filePath = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(filePath)) {
					foreach (string line in File.ReadAllLines(filePath)) {
						int equals = line.LastIndexOf('=');
						values[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
					}
				}
			}
			return values;
		}

		public static bool HasKey(string key) {
			return Values().ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(filePath, Values().Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
