// Stand-in for the Unity player's host services: Time, Application, Input, Screen, SystemInfo, PlayerPrefs
// and Debug. Input comes from the host (the example's typed commands or a test), not from a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float frame = 0.02f;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = frame;
		public static float time { get; private set; }
		public static float fixedTime { get; internal set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get { return Engine.frameCount; } }
		internal static void Reset() { timeScale = 1f; time = 0; fixedTime = 0; deltaTime = 0; realtimeSinceStartup = 0; }
		internal static void BeginFrame()
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.OSXPlayer; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void Quit() { Engine.Quit(); }
		public static void OpenURL(string url) { Engine.output.WriteLine("OpenURL " + url); }
	}

	public enum KeyCode
	{
		None, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, RightShift, LeftBracket, RightBracket,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Escape, Space, Return, Backspace, Tab, P
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static List<KeyValuePair<string, bool>> queued = new List<KeyValuePair<string, bool>>();
		static HashSet<string> pressedOnce = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);

		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); queued.Clear(); pressedOnce.Clear(); axes.Clear(); }

		public static string KeyName(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.LeftBracket: return "[";
				case KeyCode.RightBracket: return "]";
			}
			string n = key.ToString();
			if (n.StartsWith("Keypad")) return "[" + n.Substring(6) + "]";
			if (n.StartsWith("Alpha")) return n.Substring(5);
			return n.ToLowerInvariant();
		}
		static string Norm(string name) { return name.ToLowerInvariant(); }

		// The host's side: a key or button changes at the start of the next frame.
		public static void Hold(string name) { queued.Add(new KeyValuePair<string, bool>(Norm(name), true)); }
		public static void Release(string name) { queued.Add(new KeyValuePair<string, bool>(Norm(name), false)); }
		public static void Press(string name) { Hold(name); pressedOnce.Add(Norm(name)); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			foreach (string name in new List<string>(held))
				if (pressedOnce.Remove(name) && !queued.Exists(q => q.Key == name)) { held.Remove(name); up.Add(name); }
			foreach (KeyValuePair<string, bool> q in queued)
			{
				if (q.Value && held.Add(q.Key)) down.Add(q.Key);
				if (!q.Value && held.Remove(q.Key)) up.Add(q.Key);
			}
			queued.Clear();
		}

		public static bool GetKey(string name) { return held.Contains(Norm(name)); }
		public static bool GetKey(KeyCode key) { return GetKey(KeyName(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(Norm(name)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(KeyName(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(Norm(name)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(KeyName(key)); }
		public static bool anyKey { get { return held.Count > 0; } }

		public static float GetAxisRaw(string name)
		{
			float v;
			if (axes.TryGetValue(name, out v)) return v;
			if (name == "Horizontal") return (GetKey("right") ? 1f : 0f) - (GetKey("left") ? 1f : 0f);
			if (name == "Vertical") return (GetKey("up") ? 1f : 0f) - (GetKey("down") ? 1f : 0f);
			return 0f;
		}
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		static bool IsAxis(string name) { return name == "Horizontal" || name == "Vertical" || axes.ContainsKey(name); }
		public static bool GetButton(string name) { return IsAxis(name) ? GetAxisRaw(name) != 0f : GetKey(name); }
		public static bool GetButtonDown(string name) { return GetKeyDown(name); }
		public static bool GetButtonUp(string name) { return GetKeyUp(name); }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName = "Stand-in Graphics";
		public static string graphicsDeviceVendor = "Stand-in";
		public static string graphicsDeviceVersion = "OpenGL 2.1";
		public static int graphicsMemorySize = 256;
		public static bool supportsShadows = true;
		public static bool supportsRenderTextures = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.output.WriteLine(message); }
		public static void LogError(object message) { Engine.output.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept in a plain text file, one "key<TAB>type<TAB>value" a line, written on every Set.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		public static string file
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".stuntmania_prefs");
			}
		}
		static string loadedFrom;

		static Dictionary<string, object> Values()
		{
			if (values != null && loadedFrom == file) return values;
			values = new Dictionary<string, object>();
			loadedFrom = file;
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length < 3) continue;
					string v = Uri.UnescapeDataString(p[2]);
					if (p[1] == "int") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (p[1] == "float") values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
					else values[p[0]] = v;
				}
			return values;
		}
		static void Set(string key, object value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				lines.Add(kv.Key + "\t" + type + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			}
			File.WriteAllLines(file, lines);
		}
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values().TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteAll() { Values().Clear(); if (File.Exists(file)) File.Delete(file); }
	}
}
