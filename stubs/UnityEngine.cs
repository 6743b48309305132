// Stand-in for the Unity engine: only the members the game script uses. No physics, rendering or sound;
// MonoBehaviour's Begin, Tick and Collide play the engine's part in simulated time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		/// <summary>
		/// Any string can be set as the tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string name, tag = "Untagged";
		public List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	}

	public class Component {
		public GameObject gameObject;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
	}

	public class MonoBehaviour : Component {
		float now;
		List<(string method, float due, float rate)> repeats = new List<(string, float, float)>();
		void Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		public void InvokeRepeating(string method, float time, float repeatRate) => repeats.Add((method, now + time, repeatRate));
		public void Begin() => Call("Start");
		// Runs quarter-second frames: the invokes that fall due, then Update.
		public void Tick(float seconds) {
			for (float end = now + seconds; now < end;) {
				now += 0.25f;
				for (int i = 0; i < repeats.Count; i++)
					for (var r = repeats[i]; r.due <= now; r.due += r.rate, repeats[i] = r) Call(r.method);
				Call("Update");
			}
		}
		public void Collide(Collider collider) => Call("OnCollisionEnter", new Collision { collider = collider });
	}

	public class Collider : Component { }
	public class AudioSource : Component { }
	public class AudioClip { }
	public static class AudioListener { public static float volume = 1; }
	/// <summary>
	/// Light is no Component here and starts enabled, while in Unity it is a Behaviour on a
	/// GameObject.
	/// </summary>
	public class Light { public bool enabled = true; }
	public struct Vector3 { }
	public struct Color { public static Color white; }
	public struct ContactPoint { public Vector3 point, normal; }
	/// <summary>
	/// Contacts are always empty here, whereas Unity fills in the contact points of a real
	/// collision.
	/// </summary>
	public class Collision { public Collider collider; public ContactPoint[] contacts = new ContactPoint[0]; }

	public static class Input {
		/// <summary>
		/// These always give false and 0 here, while Unity reads the player's actual buttons and
		/// axes.
		/// </summary>
		public static bool GetButton(string buttonName) => false;
		public static float GetAxis(string axisName) => 0;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}
}

namespace UnityEngine.UI {
	public class Text { public string text; }
	public class Button { public ButtonClickedEvent onClick = new ButtonClickedEvent(); }
	public class ButtonClickedEvent {
		Action listeners;
		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}
