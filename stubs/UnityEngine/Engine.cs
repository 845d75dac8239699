// Stand-in for the Unity engine's player loop and its static services (UnityEngine.dll): the small
// frame loop that plays Unity's part for the host (example/), game time, input, scenes, PlayerPrefs,
// Resources and the log. Only the members that src/, example/ and tests/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's side of the engine: it builds the scenes, feeds input and runs the frames.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> BuildScene;
		public static bool quit;
		internal static int frames;
		internal static int? levelToLoad;
		internal static KeyCode? key;
		internal static bool click;
		internal static Vector3 mouse;
		static List<Routine> routines = new List<Routine>();

		internal static double time { get { return frames / 60.0; } }

		// Empties the scene and the engine's state, and keeps PlayerPrefs in that file.
		public static void Reset(string prefsFile)
		{
			Unload();
			frames = 0;
			levelToLoad = null;
			quit = false;
			Social.Active = new Social.Local();
			Resources.assets.Clear();
			PlayerPrefs.Open(prefsFile);
		}

		public static void Press(KeyCode k) { key = k; }
		public static void Touch(Vector3 screenPosition) { click = true; mouse = screenPosition; }

		// One frame: Start, Update, the coroutines that are due, the end of the frame, then a pending
		// level load.
		public static void Frame()
		{
			frames++;
			foreach (var m in Behaviours())
				if (m.live && !m.started) { m.started = true; Send(m, "Start"); }
			foreach (var m in Behaviours())
				if (m.live && m.started) Send(m, "Update");
			Resume(false);
			Resume(true);
			key = null;
			click = false;
			if (levelToLoad != null)
			{
				int level = levelToLoad.Value;
				Unload();
				levelToLoad = null;
				Application.loadedLevel = level;
				BuildScene(level);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Unload()
		{
			foreach (var o in objects.Where(o => (object)o.transform.parent == null).ToList())
				Object.Destroy(o);
			objects.Clear();
			routines.Clear();
		}

		// Calls a message by name, private ones too, as Unity does; a missing one is skipped.
		internal static object Send(Component c, string message)
		{
			var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs a change, then sends OnEnable or OnDisable to each behaviour below root that it
		// switched on or off.
		internal static void Change(GameObject root, Action change)
		{
			var before = root.Tree().SelectMany(o => o.components.OfType<Behaviour>()).ToDictionary(b => b, b => b.live);
			change();
			foreach (var b in root.Tree().SelectMany(o => o.components.OfType<Behaviour>()).Concat(before.Keys).Distinct().ToList())
			{
				bool was;
				before.TryGetValue(b, out was);
				if (was != b.live) Send(b, b.live ? "OnEnable" : "OnDisable");
			}
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public double at;
			public bool endOfFrame;
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.it.MoveNext()) return;
			var wait = r.it.Current as WaitForSeconds;
			r.endOfFrame = r.it.Current is WaitForEndOfFrame;
			r.at = time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		// A coroutine ends with its object.
		static void Resume(bool endOfFrame)
		{
			foreach (var r in routines.ToList())
			{
				if (r.owner.gameObject.destroyed) routines.Remove(r);
				else if (r.endOfFrame == endOfFrame && time >= r.at - 1e-4) Step(r);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.click; }
		public static Vector3 mousePosition { get { return Engine.mouse; } }
	}

	// A phone's screen.
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate;
		// Loads the scene at the end of the frame.
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	// Kept in the file that the host names, so that the values outlive a run.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		internal static void Open(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) ? int.Parse(values[key]) : defaultValue; }
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? values[key] : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetString(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	// What the host put under a path, in the order it put it; an asset is not in the scene.
	public static class Resources
	{
		internal static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		public static void Add(string path, GameObject asset)
		{
			Engine.objects.Remove(asset);
			if (!assets.ContainsKey(path)) assets[path] = new List<Object>();
			assets[path].Add(asset);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return assets.ContainsKey(path) ? assets[path].OfType<T>().ToArray() : new T[0];
		}
	}
}
