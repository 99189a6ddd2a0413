// Stand-in for Unity's services and plain components: Input, PlayerPrefs (kept in a file), Resources, Application,
// Camera, audio, colliders and Physics.Raycast, GUI.Button, Handheld, and the Android box's activity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> queued = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		internal static void Press(string key) { queued.Add(key.ToLowerInvariant()); }
		internal static void Clear() { queued.Clear(); down.Clear(); up.Clear(); }
		internal static void NextFrame()
		{
			up.Clear(); up.UnionWith(down);
			down.Clear(); down.UnionWith(queued);
			queued.Clear();
		}

		internal static bool GetKey(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyUp(string name) { return up.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
	}

	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Store store;

		/// <summary>Read again from Engine.PrefsFile at the next call.</summary>
		internal static void Reload() { store = null; }
		static Store Data
		{
			get
			{
				if (store == null)
				{
					string text = Engine.PrefsFile != null && File.Exists(Engine.PrefsFile) ? File.ReadAllText(Engine.PrefsFile) : "";
					store = text.Trim().Length > 0 ? JsonSerializer.Deserialize<Store>(text) : new Store();
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Every set rewrites the whole store to Engine.PrefsFile at once, whereas Unity keeps
		/// changes in memory until Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "") { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value; Save(); }
		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.ints.Remove(key); Data.strings.Remove(key); Save(); }
		public static void DeleteAll() { store = new Store(); Save(); }
		public static void Save() { if (Engine.PrefsFile != null) File.WriteAllText(Engine.PrefsFile, JsonSerializer.Serialize(Data)); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Load(path); }
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub, unlike Unity, which gives true when running inside the
		/// Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Debug.Log("[quit]"); Engine.Quitted = true; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.CompareTag("MainCamera") && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>Orthographic, 100 pixels a unit, centred on the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * 100 + Screen.width / 2, (p.y - c.y) * 100 + Screen.height / 2, p.z - c.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		bool playing;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// Only sets a flag and plays no sound, so isPlaying stays true until Stop or Pause, unlike
		/// Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class Animation : Behaviour { }
	public class CharacterController : Component { }
	public class Rigidbody : Component { public float mass = 1, drag; public bool useGravity = true, freezeRotation; }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void Box(out Vector3 centre, out Vector3 size) { centre = transform.position; size = Vector3.zero; }
		internal bool Overlaps(Collider o)
		{
			Vector3 c1, s1, c2, s2;
			Box(out c1, out s1);
			o.Box(out c2, out s2);
			return Math.Abs(c1.x - c2.x) < (s1.x + s2.x) / 2 && Math.Abs(c1.y - c2.y) < (s1.y + s2.y) / 2;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override void Box(out Vector3 centre, out Vector3 extent)
		{
			Vector3 s = transform.lossyScale;
			centre = transform.position + Vector3.Scale(s, center);
			extent = Vector3.Scale(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), size);
		}
	}

	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Along +z or -z: the nearest enabled collider ahead whose x-y box holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Engine.Raycast(origin, direction, out hitInfo); }
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and is true only when Engine.clicks holds this exact label, whereas
		/// Unity's button reacts to a click inside the given Rect.
		/// </summary>
		public static bool Button(Rect position, string text) { return Engine.clicks.Contains(text); }
	}

	public enum FullScreenMovieControlMode { Hidden }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("[movie] " + path);
			// Returns at once without playing, where Unity blocks until the movie ends.
			return true;
		}
	}

	/// <summary>The Android box's activity: the number of gamepads and the exit dialog.</summary>
	public class AndroidJavaObject
	{
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName == "playerNum") return (T)(object)Engine.Gamepads;
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("[android] " + methodName);
			if (methodName == "showExit") Application.Quit();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		/// <summary>
		/// Gives a new T whatever the field name, unlike Unity, which reads the named Java static
		/// field.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : new() { return new T(); }
	}
}
