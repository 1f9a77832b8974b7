// Stand-in of the Unity engine: objects, components and behaviours, with only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			var root = GameObjectOf(original);
			var copy = Clone(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (var c in map.Values) {
				if (c is Component comp) Remap(comp, map);
			}
			if (copy.activeInHierarchy) Player.Wake(copy);
			return original is Component ? map[original] : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = Instantiate(original);
			GameObjectOf(copy).transform.position = position;
			return copy;
		}

		public static void Destroy(Object obj) {
			var go = GameObjectOf(obj);
			if (go) Player.doomed.Add(go);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObjectOf(target).kept = true;
		}

		static GameObject GameObjectOf(Object o) {
			return o is Component c ? c.gameObject : o as GameObject;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent);
			go.transform.position = src.transform.position;
			go.transform.localScale = src.transform.localScale;
			go.transform.euler = src.transform.euler;
			foreach (var c in src.components) {
				if (c is Transform) continue;
				var copy = (Component)c.MemberwiseClone();
				copy.Attach(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in src.transform.children) Clone(child.gameObject, go.transform, map);
			return go;
		}

		// References to objects inside the cloned hierarchy point at their copies, as in the engine.
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (var t = c.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
				}
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool inScene = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (!inScene) return;
			if (value) {
				if (activeInHierarchy) Player.Wake(this);
			} else {
				Player.EndRoutines(this);
			}
		}

		public T GetComponent<T>() {
			foreach (var c in components) {
				if (c is T t) return t;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.Attach(this);
			components.Add(c);
			if (inScene && activeInHierarchy && c is MonoBehaviour b) Player.Awaken(b);
			return c;
		}

		public static GameObject Find(string name) {
			foreach (var go in Player.Live()) {
				if (go.name == name) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			var found = new List<GameObject>();
			foreach (var go in Player.Live()) {
				if (go.tag == tag) found.Add(go);
			}
			return found.ToArray();
		}
	}

	public class Component : Object {
		GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		internal virtual void Attach(GameObject go) { owner = go; }
	}

	public class Transform : Component {
		Vector3 local;
		internal Vector3 euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Transform parent { get { return parentTransform; } }

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return euler; } }

		internal override void Attach(GameObject go) {
			base.Attach(go);
			children.Clear();
			parentTransform = null;
		}

		/// <summary>Keeps the world position, as the engine does. A child of a prefab is part of the prefab.</summary>
		public void SetParent(Transform p) {
			var world = position;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p.children.Add(this);
			position = world;
			if (!p.gameObject.inScene) Player.TakeOut(gameObject);
		}

		public Transform Find(string name) {
			foreach (var c in children) {
				if (c.gameObject.name == name && !c.gameObject.destroyed) return c;
			}
			return null;
		}

		public void Rotate(float x, float y, float z) {
			euler = new Vector3(Wrap(euler.x + x), Wrap(euler.y + y), Wrap(euler.z + z));
		}

		static float Wrap(float a) {
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Player.Run(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			var m = Player.Method(GetType(), methodName);
			return Player.Run(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) {
			foreach (var r in Player.routines) {
				if (r.owner == this && r.name == methodName) r.done = true;
			}
		}

		public static void print(object message) { Debug.Log(message); }

		internal override void Attach(GameObject go) {
			base.Attach(go);
			awake = started = false;
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal double wakeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
