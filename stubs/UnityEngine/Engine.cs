// The engine stand-in's host side (not Unity API): the frame loop, script messages, Invoke, Destroy, Instantiate,
// trigger messages, scene loading and prefabs. The start program and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public Object target; public string method; public float due;
			public Pending(Object target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly HashSet<string> clicks = new HashSet<string>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<GameObject> toAwaken = new HashSet<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int deferAwake;
		internal static string pendingLevel;

		public const float FrameTime = 1f / 60f;
		public static Action<string> SceneBuilder;
		public static string CurrentScene;
		public static int Gamepads = 2;
		public static string PrefsFile;
		public static bool Quitted;
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); clicks.Clear(); destroys.Clear(); prefabs.Clear(); toAwaken.Clear(); touching.Clear();
			deferAwake = 0; pendingLevel = null; CurrentScene = null; Quitted = false; Gamepads = 2;
			Time.time = 0; Time.timeScale = 1;
			Input.Clear();
			PlayerPrefs.Reload();
		}

		public static void Frame()
		{
			// Every frame advances a fixed 1/60 s times timeScale, unlike Unity, where deltaTime
			// is the measured time of the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			Each("Update");
			Triggers();
			Each("LateUpdate");
			// OnGUI is called once per frame here, while Unity calls it once per GUI event,
			// usually several times a frame.
			Each("OnGUI");
			clicks.Clear();
			foreach (Pending p in invokes.FindAll(p => p.due <= Time.time))
				if (invokes.Remove(p) && p.target != null) Call((MonoBehaviour)p.target, p.method);
			foreach (Pending p in destroys.FindAll(p => p.due <= Time.time))
				if (destroys.Remove(p)) DestroyNow(p.target);
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !Quitted; t += FrameTime) Frame();
		}

		/// <summary>Builds objects with Awake held back until the build is done (a scene, the prefabs).</summary>
		public static void Build(Action build)
		{
			deferAwake++;
			try { build(); }
			finally { deferAwake--; }
			if (deferAwake == 0)
			{
				GameObject[] waiting = new GameObject[toAwaken.Count];
				toAwaken.CopyTo(waiting);
				toAwaken.Clear();
				foreach (GameObject go in waiting) Awaken(go);
			}
		}

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			invokes.Clear(); destroys.Clear(); touching.Clear();
			CurrentScene = name;
			Debug.Log("[scene] " + name);
			Build(() => SceneBuilder(name));
		}

		public static void RegisterPrefab(string path, Object prefab)
		{
			GameObject go = prefab as GameObject;
			if (go != null)
			{
				go.prefab = true;
				foreach (GameObject part in Tree(go)) objects.Remove(part);
			}
			prefabs[path] = prefab;
		}

		internal static Object Load(string path)
		{
			Object o;
			return prefabs.TryGetValue(path, out o) ? o : null;
		}

		public static void PressKey(string key) { Input.Press(key); }

		public static void Click(string name)
		{
			clicks.Add(name);
			GameObject go = GameObject.Find(name);
			if (go != null) go.SendMessage("OnClick");
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.owner != null && mb.owner.activeInHierarchy; }

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && Runs(mb)) Call(mb, message);
		}

		internal static void Awaken(GameObject go)
		{
			if (deferAwake > 0) { toAwaken.Add(go); return; }
			foreach (GameObject part in Tree(go))
				if (part.activeInHierarchy)
					foreach (Component c in part.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && !mb.awoken && !mb.destroyed) { mb.awoken = true; Call(mb, "Awake"); }
					}
		}

		static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			foreach (Transform child in go.transform.children.ToArray()) list.AddRange(Tree(child.gameObject));
			return list;
		}

		/// <summary>Calls a script's message by name, private included, as Unity does; an exception is logged and play goes on.</summary>
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			string key = mb.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (c.Name == name && c.GetParameters().Length <= 1 && (m == null || (arg != null) == (c.GetParameters().Length == 1))) m = c;
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal static void Destroy(Object obj, float t)
		{
			destroys.Add(new Pending(obj, null, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject part in Tree(go))
				{
					part.destroyed = true;
					foreach (Component c in part.components) c.destroyed = true;
					objects.Remove(part);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (!(obj is Transform))
			{
				Component c = (Component)obj;
				c.destroyed = true;
				if (c.owner != null) c.owner.components.Remove(c);
			}
			invokes.RemoveAll(p => p.target == null);
		}

		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(src, map, null);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				toAwaken.Add(copy);
			});
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.self = src.self;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, map, go.transform);
			return go;
		}

		/// <summary>Copies what Unity serialises: public fields of values, strings, objects (remapped into the clone) and their arrays and lists.</summary>
		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			// Only public fields are copied, unlike Unity's Instantiate, which also copies private
			// fields marked SerializeField; in a clone those keep whatever the new instance's
			// constructor gave them.
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(src);
					Type ft = f.FieldType;
					if (v == null || ft.IsValueType || ft == typeof(string)) f.SetValue(dst, v);
					else if (v is Object) f.SetValue(dst, Remap((Object)v, map));
					else if (v is IList && (ft.IsArray || ft.IsGenericType))
					{
						IList list = (IList)v, copy = ft.IsArray ? Array.CreateInstance(ft.GetElementType(), list.Count) : (IList)Activator.CreateInstance(ft);
						for (int i = 0; i < list.Count; i++)
						{
							object e = list[i] is Object ? Remap((Object)list[i], map) : list[i];
							if (ft.IsArray) copy[i] = e; else copy.Add(e);
						}
						f.SetValue(dst, copy);
					}
				}
		}

		static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			Object c;
			return map.TryGetValue(o, out c) ? c : o;
		}

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
					{
						Collider col = c as Collider;
						if (col != null && col.enabled && !col.destroyed) yield return col;
					}
		}

		/// <summary>Overlapping pairs (x-y boxes) where one side is a trigger get OnTriggerEnter, then Stay, then Exit.</summary>
		static void Triggers()
		{
			List<Collider> all = new List<Collider>(Colliders());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				if (!a.isTrigger) continue;
				foreach (Collider b in all)
					if (b.owner != a.owner && (!b.isTrigger || a.GetHashCode() < b.GetHashCode()) && a.Overlaps(b))
						now.Add((a, b));
			}
			foreach ((Collider a, Collider b) in now)
				Both(a, b, touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && !now.Contains((b, a)) && a.enabled && b.enabled && a.owner.activeInHierarchy && b.owner.activeInHierarchy)
					Both(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Both(Collider a, Collider b, string message)
		{
			if (a.owner.activeInHierarchy) a.owner.SendMessage(message, b);
			if (b.owner.activeInHierarchy) b.owner.SendMessage(message, a);
		}

		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 centre, size;
				c.Box(out centre, out size);
				if (Math.Abs(origin.x - centre.x) > size.x / 2 || Math.Abs(origin.y - centre.y) > size.y / 2) continue;
				float near = centre.z - size.z / 2, far = centre.z + size.z / 2;
				if (origin.z >= near && origin.z <= far) continue;
				// Only the sign of direction.z is used, so the ray runs straight along z from
				// origin, unlike Physics.Raycast, which follows the full direction vector.
				float distance = direction.z > 0 ? near - origin.z : origin.z - far;
				if (distance > 0 && distance < best) { best = distance; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}
}
