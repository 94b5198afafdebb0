// Stand-in for the Unity engine (UnityEngine), which cannot run here: the player loop that runs
// frames at 60 a second, scenes, time, input, physics queries, saved preferences and the log.
// AndroidJavaClass/AndroidJavaObject stand in for the Android exit-dialog plugin: they log each call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own player loop, driven by the host: scenes are registered as code that builds
	/// them, and each Frame() does what one engine frame does for the scripts.
	/// </summary>
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 60f;
		/// <summary>Every line that Debug.Log, print and the stand-ins wrote, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int? pendingLoad;
		internal static double now;
		internal static int loadedLevel;
		/// <summary>How many scene loads there have been.</summary>
		public static int Loads { get; private set; }

		public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));
		public static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);
		public static string SceneName(int index) => scenes[index].Key;

		/// <summary>A new start of the player: no scene, time at zero, nothing saved.</summary>
		public static void Reset()
		{
			Clear();
			now = 0;
			pendingLoad = null;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.DeleteAll();
			Log.Clear();
		}

		/// <summary>Replaces the scene now with the registered scene's objects.</summary>
		public static void Load(int index)
		{
			Clear();
			Loads++;
			loadedLevel = index;
			scenes[index].Value();
		}

		static void Clear()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			doomed.Clear();
			touching.Clear();
		}

		internal static void RequestLoad(int index)
		{
			if (index >= 0 && index < scenes.Count)
				pendingLoad = index;
			else
				Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
		}

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
		public static GameObject MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
			return prefab;
		}

		internal static List<GameObject> Live() => objects.FindAll(o => o.activeInHierarchy);

		/// <summary>Finds an object by name or by a path of names such as controllers/pause.</summary>
		public static GameObject Find(string path, bool activeOnly)
		{
			string[] parts = path.Split('/');
			return objects.Find(o => (!activeOnly || o.activeInHierarchy) && Matches(o.transform, parts, parts.Length - 1));
		}

		static bool Matches(Transform t, string[] parts, int i) =>
			t != null && t.name == parts[i] && (i == 0 || Matches(t.parent, parts, i - 1));

		/// <summary>Puts the mouse at a screen point and presses it for one frame.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
			Frame();
		}

		/// <summary>Releases a key during one frame.</summary>
		public static void KeyUp(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		/// <summary>One frame: Awake, trigger contacts, mouse, Start, Update, coroutines, LateUpdate, then destruction and a requested scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			List<GameObject> live = Live();
			List<MonoBehaviour> scripts = live.SelectMany(o => o.Scripts()).ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.awoken))
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			if (Time.timeScale > 0f)
				Triggers();
			if (Input.mouseDown && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				foreach (MonoBehaviour s in hit.collider.gameObject.Scripts().Where(s => s.enabled))
					Call(s, "OnMouseDown");
			foreach (MonoBehaviour s in scripts.Where(s => Runs(s) && !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (MonoBehaviour s in scripts.Where(s => Runs(s) && s.started))
				Call(s, "Update");
			foreach (MonoBehaviour s in scripts)
				foreach (MonoBehaviour.Routine r in s.routines.ToArray())
					if (r.wakeAt <= now)
						Step(s, r);
			foreach (MonoBehaviour s in scripts.Where(s => Runs(s) && s.started))
				Call(s, "LateUpdate");
			foreach (var d in doomed.FindAll(d => d.Value <= now))
			{
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			Input.mouseDown = false;
			Input.keyUp = null;
			if (pendingLoad is int next)
			{
				pendingLoad = null;
				Load(next);
			}
		}

		static bool Runs(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;

		/// <summary>OnTriggerEnter on both objects when two colliders, one a trigger, begin to overlap.</summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = Colliders().ToList();
			var overlapping = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
					{
						overlapping.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j])))
							entered.Add((boxes[i], boxes[j]));
					}
			touching = overlapping;
			foreach ((Collider a, Collider b) in entered)
			{
				foreach (MonoBehaviour s in a.gameObject.Scripts())
					Call(s, "OnTriggerEnter", new object[] { b });
				foreach (MonoBehaviour s in b.gameObject.Scripts())
					Call(s, "OnTriggerEnter", new object[] { a });
			}
		}

		internal static IEnumerable<BoxCollider> Colliders() =>
			Live().SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled && !b.destroyed);

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		/// <summary>Calls a script's method by name, as the engine sends its messages; false where it has none.</summary>
		internal static bool Call(MonoBehaviour s, string name, object[] args = null)
		{
			MethodInfo m = Method(s.GetType(), name, args?.Length ?? 0);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			for (int i = 0; i < ps.Length; i++)
				if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i]))
					args[i] = Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
			try
			{
				m.Invoke(s, args);
			}
			catch (TargetInvocationException e)
			{
				Report(s, name, e.InnerException);
			}
			return true;
		}

		static void Report(MonoBehaviour s, string name, Exception e) =>
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + s.GetType().Name + "." + name + ")");

		/// <summary>Runs a coroutine up to its next yield; a coroutine stops with its object.</summary>
		internal static void Step(MonoBehaviour s, MonoBehaviour.Routine r)
		{
			if (s.destroyed || !s.gameObject.activeInHierarchy)
			{
				s.routines.Clear();
				return;
			}
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(s, "coroutine", e);
				more = false;
			}
			if (!more)
				s.routines.Remove(r);
			else
				r.wakeAt = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj)
				doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
					DestroyNow(child.gameObject);
				g.transform.parent = null;
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
			else if (obj is Component c)
				c.go.components.Remove(c);
		}

		/// <summary>Copies an object's whole tree; references inside the tree are pointed at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
								f.SetValue(pair.Value, Remap(f.GetValue(c), map));
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
				return copy;
			if (value is Object[] array)
			{
				var mapped = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					mapped[i] = (Object)Remap(array[i], map);
				return mapped;
			}
			return value;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(original.name) { tag = original.tag };
			g.SetActive(original.activeSelf);
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localRotation = original.transform.localRotation;
			map[original] = g;
			map[original.transform] = g.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, g.transform, map);
			return g;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode? keyUp;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel => EngineLoop.loadedLevel;

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) => EngineLoop.RequestLoad(index);

		public static void LoadLevel(string name)
		{
			int index = EngineLoop.SceneIndex(name);
			if (index < 0)
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			else
				EngineLoop.RequestLoad(index);
		}
	}

	/// <summary>Saved preferences, kept in memory for the life of the player.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => EngineLoop.Log.Add(message?.ToString() ?? "Null");
		public static void LogError(object message) => EngineLoop.Log.Add("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray, float.PositiveInfinity, out hitInfo);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
			Cast(new Ray(origin, direction), maxDistance, out hitInfo);

		/// <summary>The nearest collider the ray meets; one that holds the ray's origin is not met.</summary>
		static bool Cast(Ray ray, float maxDistance, out RaycastHit hitInfo)
		{
			hitInfo = default;
			foreach (BoxCollider box in EngineLoop.Colliders())
			{
				float d = box.Contains(ray.origin) ? -1f : box.Intersect(ray);
				if (d >= 0f && d <= maxDistance && (hitInfo.collider is null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = d };
			}
			return !(hitInfo.collider is null);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) => this.className = className;
		public void Call(string methodName, params object[] args) => Debug.Log("Android: " + className + "." + methodName + "()");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) => Debug.Log("Android: class " + className);

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "()");
			return (T)(object)new AndroidJavaObject(className);
		}
	}
}
