// Stand-in for the Unity engine, which can't run here: Engine drives the frames of the scenes that a
// host registers, and calls the scripts' Start, Update, OnGUI, Invoke and OnTriggerEnter as the
// engine does. The host's input (tilt, the back key, GUI clicks) reaches the scripts through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string scene;
		internal static string nextScene;
		internal static KeyCode? keyDown;
		internal static float[] click;
		internal static bool constructing;
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static KeyCode? keyPressed;
		static float[] clickNext;
		static double time;

		class Invocation {
			public MonoBehaviour script;
			public string method;
			public double due;
			public float repeatRate;
		}

		/// <summary>A scene that Application.LoadLevel finds by its index or its name; build creates its objects.</summary>
		public static void AddScene(int index, string name, Action build) {
			sceneNames[index] = name;
			scenes[name] = build;
		}

		internal static string SceneName(int index) {
			return sceneNames[index];
		}

		/// <summary>Starts anew in the named scene: every object, kept ones too, goes first.</summary>
		public static void Open(string name) {
			foreach (GameObject obj in objects.ToList()) {
				obj.Remove();
			}
			doomed.Clear();
			invocations.Clear();
			touching.Clear();
			keyPressed = null;
			clickNext = null;
			Input.acceleration = new Vector3();
			quit = false;
			Load(name);
		}

		/// <summary>The key is down in the next frame.</summary>
		public static void Press(KeyCode key) {
			keyPressed = key;
		}

		/// <summary>The GUI is clicked at this point in the next frame.</summary>
		public static void Click(float x, float y) {
			clickNext = new[] { x, y };
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			keyDown = keyPressed;
			keyPressed = null;
			click = clickNext;
			clickNext = null;
			foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(script => !script.started)) {
				script.started = true;
				script.Call("Start");
			}
			Touch();
			foreach (MonoBehaviour script in Active<MonoBehaviour>()) {
				script.Call("Update");
			}
			foreach (Invocation invocation in invocations.Where(invocation => invocation.due <= time + 1e-6).OrderBy(invocation => invocation.due).ToList()) {
				invocation.script.Call(invocation.method);
				if (invocation.repeatRate > 0) {
					invocation.due += invocation.repeatRate;
				} else {
					invocations.Remove(invocation);
				}
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Active<MonoBehaviour>()) {
				script.Call("OnGUI");
			}
			if (nextScene != null) {
				foreach (GameObject obj in objects.Where(obj => !obj.kept).ToList()) {
					obj.Remove();
				}
				Load(nextScene);
			}
			foreach (GameObject obj in doomed) {
				obj.Remove();
			}
			doomed.Clear();
			invocations.RemoveAll(invocation => !objects.Contains(invocation.script.gameObject));
		}

		internal static void Schedule(MonoBehaviour script, string method, float delay, float repeatRate) {
			invocations.Add(new Invocation { script = script, method = method, due = time + delay, repeatRate = repeatRate });
		}

		static void Load(string name) {
			nextScene = null;
			scene = name;
			Console.WriteLine("scene " + name);
			scenes[name]();
		}

		static List<T> Active<T>() {
			return objects.Where(obj => obj.active).SelectMany(obj => obj.components.OfType<T>()).ToList();
		}

		/// <summary>Sends OnTriggerEnter to both objects in the frame in which two boxes begin to overlap.</summary>
		static void Touch() {
			List<BoxCollider> boxes = Active<BoxCollider>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					Vector3 apart = a.transform.position - b.transform.position;
					Vector3 reach = (a.size + b.size) * 0.5f;
					if (Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z) {
						if (touching.Add((a, b))) {
							a.gameObject.SendMessage("OnTriggerEnter", b);
							b.gameObject.SendMessage("OnTriggerEnter", a);
						}
					} else {
						touching.Remove((a, b));
					}
				}
			}
		}
	}
}
