// Stand-in for Unity's player loop and services (UnityEngine): the frame loop, coroutines, Time,
// Screen, Input, GUI, Application, Debug, PlayerPrefs, Random and WWW. Unity is not on this machine.
// The host (the example or a test) plays the engine's part through Engine, and through Input's
// Set calls, which give the input for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		// What the scene holds now, for the host to look at.
		public static IEnumerable<GameObject> scene => objects.Where(o => o.inScene).ToList();

		// One frame: Start, FixedUpdate, Update, the coroutines, OnGUI, then the destroys that fall due.
		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Send("FixedUpdate");
			Send("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frameCount && (!(r.body.Current is WaitForSeconds wait) || Time.time >= wait.until))
					Step(r);
			}
			GUI.drawn.Clear();
			Send("OnGUI");
			foreach (var d in doomed.Where(d => d.due <= Time.time).ToList())
			{
				doomed.Remove(d);
				Remove(d.obj);
			}
			Input.EndFrame();
			Time.time += Time.deltaTime;
		}

		// Clears the scene and every stand-in's state, for a test of its own.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList())
				Remove(o);
			routines.Clear();
			doomed.Clear();
			frameCount = 0;
			Time.time = 0;
			Screen.SetResolution(1280, 720, true);
			Input.Reset();
			GUI.drawn.Clear();
			GUI.depth = 0;
			Application.Reset();
			Debug.logged.Clear();
			AudioSource.played.Clear();
			PlayerPrefs.values.Clear();
			GA.events.Clear();
			Heyzap.HeyzapAds.Reset();
		}

		// A prefab: an object outside the scene, which only its clones bring in.
		public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Alive(MonoBehaviour b) => b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Alive(b))
					Call(b, message);
		}

		// Calls the method of that name that the most derived class declares, public or private.
		internal static object Call(Component c, string name, object value = null)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[(type, name)] = m;
			}
			object[] args = m == null || m.GetParameters().Length == 0 ? null : new[] { value };
			return m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs the routine to its first yield now, as Unity does, and on from there in later frames.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
		}

		static void Step(Routine r)
		{
			r.frame = frameCount;
			if (!r.body.MoveNext())
				routines.Remove(r);
		}

		internal static void Destroy(Object obj, float due) => doomed.Add((obj, due));

		static void Remove(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform)
					Remove(child.gameObject);
				g.transform.parent = null;
				foreach (Component c in g.components)
					c.destroyed = true;
				objects.Remove(g);
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}

		// Clones the object with its children and components; references inside it point to the clone's own.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(pair.Key);
						f.SetValue(pair.Value, v is Object o && map.TryGetValue(o, out Object mapped) ? mapped : v);
					}
				if (pair.Value is MonoBehaviour b)
					b.started = false;
			}
			foreach (Component c in map.Values.OfType<Component>().ToList())
				Call(c, "Awake");
			return copy;
		}

		static GameObject CloneTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, active = from.active };
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
				map[c] = to.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in from.transform)
				CloneTree(child.gameObject, to.transform, map);
			return to;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float until;

		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Vector3? tap;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		// The host's calls. An axis and a button hold until set again; a key up and a tap last one frame.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static void SetButton(string buttonName, bool down)
		{
			if (down)
				buttons.Add(buttonName);
			else
				buttons.Remove(buttonName);
		}

		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }

		// In GUI coordinates: from the screen's top left corner.
		public static void SetTap(float x, float y) { tap = new Vector3(x, y, 0); }

		internal static void EndFrame()
		{
			keysUp.Clear();
			tap = null;
		}

		internal static void Reset()
		{
			axes.Clear();
			buttons.Clear();
			EndFrame();
		}
	}

	public static class GUI
	{
		public static int depth;
		// What this frame's OnGUI calls drew, and where.
		public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();

		public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }

		// True for the first button of the frame that holds the host's tap, which it uses up.
		public static bool Button(Rect position, string text)
		{
			if (Input.tap is Vector3 t && position.Contains(t))
			{
				Input.tap = null;
				return true;
			}
			return false;
		}
	}

	public static class Application
	{
		public static readonly List<string> calls = new List<string>();
		public static bool isEditor => false;
		public static int loadedLevel { get; private set; }

		public static void OpenURL(string url) { Record("OpenURL " + url); }
		public static void Quit() { Record("Quit"); }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Record("LoadLevel " + index);
		}

		static void Record(string call)
		{
			calls.Add(call);
			Console.WriteLine("Application." + call);
		}

		internal static void Reset()
		{
			calls.Clear();
			loadedLevel = 0;
		}
	}

	public static class Debug
	{
		public static readonly List<string> logged = new List<string>();

		public static void Log(object message)
		{
			logged.Add(message.ToString());
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			logged.Add(message.ToString());
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	// A real HTTP GET. It completes before the constructor returns, so a coroutine that yields on it
	// goes on in the next frame.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		readonly byte[] bytes = new byte[0];
		public string error { get; }

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using HttpResponseMessage response = client.GetAsync(url).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string text => Encoding.UTF8.GetString(bytes);

		// Width and height from the PNG header: big-endian, at bytes 16 and 20.
		public Texture2D texture => new Texture2D(BigEndian(16), BigEndian(20)) { name = new Uri(url).Segments.Last() };

		int BigEndian(int at) => System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(at));
	}
}
