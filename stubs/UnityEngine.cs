// A plain stand-in for the Unity engine: what the scripts call, and a frame step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static Vector3 operator -(Vector3 v) { return new Vector3(-v.x, -v.y, -v.z); }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	}
	public struct Color { public float a; }
	public struct RaycastHit { public Collider collider; }
	public static class Mathf { public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Max(0, Math.Min(1, t)); } }
	public static class Time { public static float deltaTime, time; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}
	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Transform parent;
		public Transform GetChild(int i) { return GameObject.all.FindAll(g => g.transform.parent == this)[i].transform; }
	}
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { } // a unit box
	public class MonoBehaviour : Component {
		internal bool started;
		internal Dictionary<string, float> invokes = new Dictionary<string, float>();
		/// <summary>
		/// A second Invoke of the same name replaces the pending call in this stub, unlike Unity,
		/// which keeps both calls scheduled.
		/// </summary>
		public void Invoke(string name, float time) { invokes[name] = Time.time + time; }
		public void CancelInvoke(string name) { invokes.Remove(name); }
		internal void Call(string name)
		{
			MethodInfo m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, null);
		}
	}
	public class GameObject {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string name, tag;
		public Transform transform;
		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This stub never calls OnDisable when an object is deactivated, unlike Unity, which calls
		/// it on the object's active scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = active;
			active = value;
			if (!was)
				components.ForEach(Enable);
		}
		void Enable(Component c)
		{
			if (c is MonoBehaviour && activeInHierarchy)
				(c as MonoBehaviour).Call("OnEnable");
		}
		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Enable(c);
			return c;
		}
		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
	}
	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			foreach (Collider c in GameObject.all.FindAll(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())) {
				float near = float.MinValue, far = maxDistance;
				for (int k = 0; k < 3; k++) {
					float a = (c.transform.position[k] - 0.5f - origin[k]) / direction[k], b = (c.transform.position[k] + 0.5f - origin[k]) / direction[k];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near >= 0 && near <= far) {
					maxDistance = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel(int index) { loadedLevel = index; GameObject.all.Clear(); }
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()))
				if (b.gameObject.activeInHierarchy) {
					if (!b.started)
						b.Call("Start");
					b.started = true;
					b.Call("Update");
					foreach (string name in b.invokes.Keys.Where(n => b.invokes[n] <= Time.time).ToArray())
						if (b.invokes.Remove(name))
							b.Call(name);
				}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Color color; }
}
