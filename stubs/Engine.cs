// Stand-in for the game engine, not the engine: the frame loop that drives the scripts, with input,
// time, screen, application, log, resources and saved prefs, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own driver: holds the live scene, runs frames and presses the mouse or a key.
	/// </summary>
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly HashSet<Renderer> seen = new HashSet<Renderer>();

		/// <summary>
		/// Live scene objects, in the order that they entered the scene.
		/// </summary>
		public static List<GameObject> Objects { get { return scene.ToList(); } }
		public static bool HasQuit { get; internal set; }

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			started.Clear();
			seen.Clear();
			Resources.prefabs.Clear();
			HasQuit = false;
		}

		internal static void Enter(GameObject gameObject)
		{
			scene.Add(gameObject);
		}

		/// <summary>
		/// Takes the object and its children out of the scene as a template for Instantiate.
		/// </summary>
		public static Transform Prefab(GameObject root)
		{
			scene.RemoveAll(Tree(root).Contains);
			return root.transform;
		}

		static List<GameObject> Tree(GameObject root)
		{
			var tree = new List<GameObject> { root };
			foreach (var child in root.transform.children)
				tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		internal static void Destroy(GameObject gameObject)
		{
			if (!doomed.Contains(gameObject))
				doomed.Add(gameObject);
		}

		public static void Tap(Vector2 point)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(point);
			Input.mouseDown = true;
			Frame();
		}

		public static void Press(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		/// <summary>
		/// Start for new scripts, Update for enabled ones, the visibility messages, then the destroys.
		/// </summary>
		public static void Frame()
		{
			var scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts)
				if (started.Add(script))
					GameObject.Call(script, "Start", null);
			foreach (var script in scripts)
				if (script.enabled)
					GameObject.Call(script, "Update", null);
			foreach (var renderer in scene.Select(o => o.GetComponent<Renderer>()).Where(r => r != null).ToList())
			{
				bool visible = renderer.enabled && InView(renderer.gameObject);
				if (visible == seen.Contains(renderer))
					continue;
				if (visible)
					seen.Add(renderer);
				else
					seen.Remove(renderer);
				renderer.gameObject.Receive(visible ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
			foreach (var gameObject in doomed.SelectMany(Tree).ToList())
			{
				gameObject.destroyed = true;
				gameObject.transform.parent = null;
				scene.Remove(gameObject);
			}
			doomed.Clear();
			Input.mouseDown = false;
			Input.key = KeyCode.None;
		}

		/// <summary>
		/// Whether a one-unit sprite at the object's position lies in the main camera's view.
		/// </summary>
		public static bool InView(GameObject gameObject)
		{
			var camera = Camera.main;
			float height = camera.orthographicSize + 0.5f, width = camera.HalfWidth + 0.5f;
			var offset = gameObject.transform.position - camera.transform.position;
			return Mathf.Abs(offset.x) < width && Mathf.Abs(offset.y) < height;
		}
	}

	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == Input.key;
		}
	}

	public static class Time
	{
		public static float smoothDeltaTime { get { return 1f / 60; } }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			Engine.HasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static void Register(string name, Object prefab)
		{
			prefabs[name] = prefab;
		}

		public static Object Load(string path)
		{
			return prefabs.TryGetValue(path, out var prefab) ? prefab : null;
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key=value a line; path is where, the working folder unless set.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('=')))
							values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
