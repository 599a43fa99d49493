// Stand-in for the Unity engine core (UnityEngine): objects, components, the life cycle, messages by
// name, coroutines on scaled time, prefabs and Instantiate, scene loads, time, key input, PlayerPrefs,
// Resources, the log and immediate-mode GUI text. It does the engine's work plainly; the host in
// example/ drives it through the Engine class at the bottom.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>
	/// Only None and Escape exist in this stub; Unity's KeyCode names every key and button.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Copy(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) => Engine.Root(target).kept = true;
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

		internal Object Clone() => (Object)MemberwiseClone();

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) =>
			ReferenceEquals(a, b) || ((a is null || a.destroyed) && (b is null || b.destroyed));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject() : this("GameObject") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.live.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (Engine.building || was == activeInHierarchy) return;
			if (value) Engine.Enable(this); else Engine.Disable(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!Engine.building && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return new T[0];
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>Calls the named method on every script of an active object; the value goes to a one-parameter method.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToArray())
				{
					var m = Engine.Method(c.GetType(), methodName);
					if (m == null || c.destroyed) continue;
					received = true;
					Engine.Invoke(c, m, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
	}

	/// <summary>Position is the parent's position plus the local one; rotation and scale do not compose.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			position = world;
		}
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
		public Vector3 forward => rotation * Vector3.forward;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, live, started;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (Engine.building || gameObject == null || !gameObject.activeInHierarchy) return;
				if (value) Engine.Wake(this); else Engine.Sleep(this);
			}
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { internal Engine.Routine routine; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.Method(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartRoutine(this, (IEnumerator)Engine.Invoke(this, m, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
		public static int frameCount;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Application
	{
		/// <summary>
		/// Nothing in this stub reads targetFrameRate, so setting it does not pace frames; Unity
		/// caps the frame rate by it, while here the host chooses each frame's step.
		/// </summary>
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The load happens at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Write(message + "");
		public static void LogError(object message) => Write("ERROR: " + message);
		static void Write(string line) { Engine.Log.Add(line); if (Engine.Echo) Console.WriteLine(line); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
		/// <summary>
		/// The result stays below max here, as NextDouble is under 1; Unity's float Range can also
		/// return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	/// <summary>Keys keep ints and strings; every change is written at once to the file that
	/// PLAYERPREFS_FILE names (by default PlayerPrefs.json beside the program).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static Dictionary<string, object> Prefs
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
				if (file == loadedFrom) return prefs;
				loadedFrom = file;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
						prefs[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
				return prefs;
			}
		}

		public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => Prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void Save() { var all = Prefs; File.WriteAllText(loadedFrom, JsonSerializer.Serialize(all)); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Loads Resources/&lt;path&gt;.json or .txt from beside the program as a text asset.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			foreach (var ext in new[] { ".json", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public class GUIStyle { }

	/// <summary>Each frame's labels and button captions are kept in Engine.GuiText; a button is
	/// pressed in the frame after the host clicks its caption.</summary>
	public static class GUI
	{
		public static void Label(Rect position, string text) => Engine.GuiText.Add(text);
		public static void Label(Rect position, string text, GUIStyle style) => Engine.GuiText.Add(text);
		public static bool Button(Rect position, string text)
		{
			Engine.GuiText.Add("[" + text + "]");
			return Engine.clicks.Remove(text);
		}
	}

	/// <summary>The engine's loop, driven by the host: frames, key presses, GUI clicks and scene loads.</summary>
	public static class Engine
	{
		internal class Routine
		{
			internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal float wakeAt;
			internal int resumeFrame;
			internal Routine waitFor;
			internal bool done;
		}

		internal static List<GameObject> live = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
		internal static List<string> clicks = new List<string>(), clicksNext = new List<string>();
		internal static string pendingLevel;
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builds the objects of a scene by name; set by the host.</summary>
		public static Action<string> SceneLoader;
		/// <summary>What OnGUI drew in the last frame: labels, and button captions in brackets.</summary>
		public static List<string> GuiText = new List<string>();
		/// <summary>Every Debug line, errors prefixed with "ERROR: ".</summary>
		public static List<string> Log = new List<string>();
		public static bool Echo = true;

		public static void PressKey(KeyCode key) => keysNext.Add(key);
		public static void Click(string caption) => clicksNext.Add(caption);

		/// <summary>Objects made between BeginScene and EndScene get their Awake and OnEnable at EndScene,
		/// after the host has set their fields, as a loaded scene would.</summary>
		public static void BeginScene() => building = true;
		public static void EndScene()
		{
			building = false;
			foreach (var g in live.ToArray())
				if (g.transform.parent == null && g.activeInHierarchy) Enable(g);
		}

		/// <summary>Keeps an object out of the scene: it gets no calls until Instantiate makes a live copy.</summary>
		public static GameObject MakePrefab(GameObject g) { g.prefab = true; return g; }

		/// <summary>Destroys every scene object not kept by DontDestroyOnLoad (prefabs, as assets, stay) and has the host build the scene.</summary>
		public static void Load(string level)
		{
			foreach (var g in live.ToArray())
				if (g.transform.parent == null && !g.kept && !g.prefab) DestroyNow(g);
			Application.loadedLevelName = level;
			BeginScene();
			try { SceneLoader?.Invoke(level); } finally { EndScene(); }
		}

		/// <summary>Forgets every object, routine and pending input, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (var g in live.ToArray()) g.destroyed = true;
			live.Clear(); routines.Clear(); destroys.Clear(); keysDown.Clear(); keysNext.Clear();
			clicks.Clear(); clicksNext.Clear(); GuiText.Clear(); Log.Clear();
			pendingLevel = null; building = false;
			Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
			Application.loadedLevelName = "";
		}

		public static void Run(float seconds, float dt = 1f / 30)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
		}

		public static void Step(float dt = 1f / 30)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			(keysDown, keysNext) = (keysNext, keysDown);
			keysNext.Clear();
			(clicks, clicksNext) = (clicksNext, clicks);
			clicksNext.Clear();

			StartNew();
			foreach (var b in Scripts()) if (b.started && b.live) Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (!r.done && Time.frameCount >= r.resumeFrame && Time.time >= r.wakeAt && (r.waitFor == null || r.waitFor.done)) Advance(r);
			routines.RemoveAll(r => r.done);
			GuiText.Clear();
			foreach (var b in Scripts()) if (b.started && b.live) Call(b, "OnGUI");
			clicks.Clear();

			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToArray())
			{
				destroys.Remove(d);
				if (d.Key is GameObject g) DestroyNow(g);
				else if (d.Key is Component c && !c.destroyed) { Sleep(c); c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static IEnumerable<Behaviour> Scripts() =>
			live.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToArray();

		static void StartNew()
		{
			for (var todo = Scripts().Where(b => b.live && !b.started).ToList(); todo.Count > 0; todo = Scripts().Where(b => b.live && !b.started).ToList())
				foreach (var b in todo)
				{
					if (b.started || !b.live) continue;
					b.started = true;
					var m = Method(b.GetType(), "Start");
					if (m != null && Invoke(b, m, null) is IEnumerator e) StartRoutine((MonoBehaviour)b, e);
				}
		}

		internal static GameObject Root(Object o)
		{
			var t = (o as GameObject)?.transform ?? ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		internal static void Enable(GameObject g)
		{
			foreach (var c in g.components.ToArray()) if (g.activeInHierarchy) Wake(c);
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeInHierarchy) Enable(t.gameObject);
		}

		internal static void Disable(GameObject g)
		{
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.active) Disable(t.gameObject);
			foreach (var c in g.components.ToArray()) Sleep(c);
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.live && b.gameObject.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
		}

		internal static void Sleep(Component c)
		{
			if (!(c is Behaviour b) || !b.live) return;
			b.live = false;
			if (b is MonoBehaviour m && !b.gameObject.activeInHierarchy) foreach (var r in m.routines) r.done = true;
			Call(b, "OnDisable");
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			foreach (var t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
			foreach (var c in g.components.ToArray())
			{
				Sleep(c);
				if (c is MonoBehaviour m) foreach (var r in m.routines) r.done = true;
				if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
			}
			g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			live.Remove(g);
		}

		/// <summary>Copies an object with its children and components (field values copied, arrays and
		/// collections anew, references inside the copied hierarchy pointed at the copies), then wakes the copy.</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			var copy = CopyTree(source, map);
			building = wasBuilding;
			copy.name = source.name + "(Clone)";
			// Every instance field, private ones included, keeps the original's value in the copy
			// here; Unity's Instantiate carries over only serialized fields and leaves the rest at
			// their initial values.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var type = pair.Value.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(pair.Value);
						if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(pair.Value, mapped);
						else if (v is ICollection && !(v is Array) && !f.IsInitOnly) f.SetValue(pair.Value, Activator.CreateInstance(v.GetType(), v));
						else if (v is Array a && !f.IsInitOnly)
						{
							var arr = (Array)a.Clone();
							for (int i = 0; i < arr.Length; i++)
								if (arr.GetValue(i) is Object e && map.TryGetValue(e, out var me)) arr.SetValue(me, i);
							f.SetValue(pair.Value, arr);
						}
					}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!building && copy.activeInHierarchy) Enable(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localScale = source.transform.localScale;
			g.transform.rotation = source.transform.rotation;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.Clone();
				if (cc is Behaviour b) { b.awoken = b.live = b.started = false; }
				if (cc is MonoBehaviour mb) mb.routines = new List<Routine>();
				g.Attach(cc);
				map[c] = cc;
			}
			foreach (var t in source.transform.children) CopyTree(t.gameObject, map).transform.SetParent(g.transform);
			return g;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		static void Call(Behaviour b, string name)
		{
			var m = Method(b.GetType(), name);
			if (m != null) Invoke(b, m, null);
		}

		/// <summary>Runs a script method; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static object Invoke(Component target, MethodInfo m, object value)
		{
			try
			{
				var ps = m.GetParameters();
				if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
				return m.Invoke(target, ps.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (e == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var r = new Routine();
			r.stack.Push(e);
			owner.routines.RemoveAll(x => x.done);
			owner.routines.Add(r);
			routines.Add(r);
			Advance(r);
			return new Coroutine { routine = r };
		}

		static void Advance(Routine r)
		{
			r.waitFor = null;
			while (!r.done)
			{
				bool moved;
				try { moved = r.stack.Peek().MoveNext(); }
				catch (Exception e) { Debug.LogError(e); r.done = true; return; }
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) r.done = true;
					continue;
				}
				object y = r.stack.Peek().Current;
				if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
				r.resumeFrame = Time.frameCount + 1;
				r.wakeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0;
				if (y is Coroutine c) r.waitFor = c.routine;
				return;
			}
		}
	}
}
