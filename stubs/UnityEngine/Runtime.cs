// Stand-in for Unity's UnityEngine runtime services (a stand-in, not the engine): Time, Input,
// PlayerPrefs (in memory), Resources, Application, Debug, LayerMask, GUI and Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		// What the host sets for the next frame; keys clear after it. A phone has no mouse.
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Reads the same set as GetKeyDown, so a key counts as released on the frame it goes down,
		/// whereas Unity reports GetKeyUp on the frame it is let go.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Loads at the end of the frame, as Unity does.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>
		/// Only logs, so the scene keeps running; Unity ends the player here.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = "" + message;
			Engine.log.Add(line);
			if (Engine.echo) Console.WriteLine(line);
		}
	}

	public static class LayerMask
	{
		public static string LayerToName(int layer) { return Engine.layers[layer] ?? ""; }
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
