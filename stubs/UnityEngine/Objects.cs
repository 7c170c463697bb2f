// Stand-in for the Unity engine's objects and components, written for this game's scripts: game
// objects hold components, and the engine calls their scripts' messages by name, as in Unity.
// Transforms have no parents.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(GameObject obj) {
			Engine.doomed.Add(obj);
		}

		public static void DestroyObject(GameObject obj) {
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(GameObject obj) {
			obj.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>A script added here is woken at once: Awake, then OnEnable while the object is active.</summary>
		public T AddComponent<T>() where T : Component, new() {
			Engine.constructing = true;
			T component;
			try {
				component = new T();
			} finally {
				Engine.constructing = false;
			}
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) {
				script.Call("Awake");
				if (active) {
					script.Call("OnEnable");
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			if (active != value) {
				active = value;
				SendMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Calls the method of that name, private too, on each script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				script.Call(methodName, value);
			}
		}

		internal void Remove() {
			if (Engine.objects.Remove(this) && active) {
				SendMessage("OnDisable");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		/// <summary>Turns about the object's own axes, by Euler angles in degrees.</summary>
		public void Rotate(Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		internal void Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	public class Collider : Component {
	}

	/// <summary>A box of this size around its object's position, not turned with it.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Component {
	}

	public class TextMesh : Component {
		public string text;
	}

	/// <summary>Prints its object's name when played: this stand-in has no sound.</summary>
	public class AudioSource : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			System.Console.WriteLine("sound " + gameObject.name);
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class HideInInspector : System.Attribute {
	}
}
