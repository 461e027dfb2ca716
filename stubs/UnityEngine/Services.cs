// Stand-in for the engine's services (UnityEngine): Time, Input, Screen, Application,
// QualitySettings, RenderSettings, SystemInfo, PlayerPrefs, Debug, Resources,
// StaticBatchingUtility. Plain values that the host and the scripts read and write.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Space, Return }

	/// <summary>What the host holds down: keys by name ("w", "up", "space"), mouse buttons
	/// ("mouse0"), axes ("Horizontal"). Nothing is pressed by default.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();

		public static void Set(string name, float value) { held[name.ToLowerInvariant()] = value; }
		internal static void Reset() { held.Clear(); now.Clear(); before.Clear(); }
		internal static void BeginFrame()
		{
			before = now;
			now = new HashSet<string>(held.Where(k => k.Value != 0).Select(k => k.Key));
		}
		static string Name(KeyCode k)
		{
			switch (k)
			{
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				default: return k.ToString().ToLowerInvariant();
			}
		}
		/// <summary>
		/// An unknown axis or key name reads as 0 or false here, and axes are not smoothed. Unity
		/// throws an ArgumentException for a name it does not know.
		/// </summary>
		public static float GetAxis(string name) { float v; return held.TryGetValue(name.ToLowerInvariant(), out v) ? v : 0; }
		public static bool GetKey(string name) { return now.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { name = name.ToLowerInvariant(); return now.Contains(name) && !before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { name = name.ToLowerInvariant(); return !now.Contains(name) && before.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButton(int button) { return GetKey("mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse" + button); }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen, showCursor = true;
		public static int sleepTimeout;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public static class Application
	{
		public static ThreadPriority backgroundLoadingPriority;
		public static int targetFrameRate;
		/// <summary>Set by Quit(): the host ends.</summary>
		public static bool quit;
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueLoad(name); }
		public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name); }
		/// <summary>
		/// Only writes the address to the output; Unity opens it in the system's browser or
		/// handler.
		/// </summary>
		public static void OpenURL(string url) { Engine.Output("open URL: " + url); }
		public static void Quit() { quit = true; Engine.Output("quit"); }
	}

	public static class QualitySettings
	{
		public static int level;
		/// <summary>
		/// applyExpensiveChanges is ignored and only the number is stored; in Unity the level's
		/// settings take effect.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogEndDistance;
		public static Material skybox;
	}

	public static class SystemInfo
	{
		public static bool supportsGyroscope;
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing and comes back already done; in Unity this is an asynchronous unload of
		/// unreferenced assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class StaticBatchingUtility
	{
		/// <summary>Marks the object and everything under it static.</summary>
		public static void Combine(GameObject root)
		{
			root.isStatic = true;
			foreach (Transform t in root.transform) Combine(t.gameObject);
		}
	}

	public static class Debug
	{
		/// <summary>Every exception logged since the host or a test last cleared it.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly List<string> Errors = new List<string>();
		public static void Log(object message) { Engine.Output("log: " + message); }
		public static void LogError(object message) { Errors.Add("" + message); Engine.Output("error: " + message); }
		public static void LogException(Exception e)
		{
			Exceptions.Add(e);
			string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Engine.Output("exception: " + e.GetType().Name + ": " + e.Message + " " + where);
		}
	}

	/// <summary>Kept in memory; Save() writes "key=type:value" lines to File, read back by Load().</summary>
	public static class PlayerPrefs
	{
		public static string File;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void Load()
		{
			values.Clear();
			if (File == null || !System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				int eq = line.IndexOf('='), colon = line.IndexOf(':', eq + 1);
				if (eq < 0 || colon < 0) continue;
				string key = line.Substring(0, eq), type = line.Substring(eq + 1, colon - eq - 1), v = line.Substring(colon + 1);
				values[key] = type == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
					: type == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : Uri.UnescapeDataString(v);
			}
		}
		/// <summary>
		/// Nothing reaches the file until Save() is called. Unity also writes preferences on its
		/// own when the application quits.
		/// </summary>
		public static void Save()
		{
			if (File == null) return;
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" +
				(p.Value is int ? "int:" + ((int)p.Value).ToString(CultureInfo.InvariantCulture)
				: p.Value is float ? "float:" + ((float)p.Value).ToString("R", CultureInfo.InvariantCulture)
				: "string:" + Uri.EscapeDataString((string)p.Value))));
		}
		public static void DeleteAll() { values.Clear(); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int fallback) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : fallback; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float fallback) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : fallback; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string fallback) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : fallback; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}
}
