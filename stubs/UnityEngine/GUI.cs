// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle) and the GUITexture/GUIText
// elements. Nothing is drawn: each control of a frame is recorded as text, and the host clicks buttons,
// toggles and toolbar items by their text (or by their style as "[Style]") and types into text fields and
// sliders by their index.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public GUIStyle() { name = string.Empty; }
		public GUIStyle(string name) { this.name = name; }
		public static implicit operator GUIStyle(string name) { return new GUIStyle(name); }
	}

	public class GUISkin : Object { }

	public class GUILayoutOption { }

	public class GUIControl
	{
		public string kind, text, style;
		public float alpha;
		public bool enabled;
		public override string ToString()
		{
			string s = kind + " \"" + text + "\"";
			if (!string.IsNullOrEmpty(style)) s += " [" + style + "]";
			if (kind == "Box" && alpha < 1f) s += " alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture);
			if (!enabled) s += " (disabled)";
			return s;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static bool enabled = true, changed;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static List<GUIControl> controls = new List<GUIControl>(), lastFrame = new List<GUIControl>();
		class PendingClick { public string name; public int nth, seen; }
		static List<PendingClick> clicks = new List<PendingClick>();
		static Dictionary<int, string> typed = new Dictionary<int, string>();
		static Dictionary<int, float> slid = new Dictionary<int, float>();
		static int textFields, sliders;

		internal static void Reset() { controls.Clear(); lastFrame.Clear(); clicks.Clear(); typed.Clear(); slid.Clear(); }

		// The host's side, answered in the next OnGUI pass, once each.
		public static void Click(string name, int nth = 0) { clicks.Add(new PendingClick { name = name, nth = nth }); }
		public static void Type(int index, string text) { typed[index] = text; }
		public static void Slide(int index, float value) { slid[index] = value; }

		internal static void BeginFrame() { controls = new List<GUIControl>(); textFields = sliders = 0; clicks.ForEach(c => c.seen = 0); }
		internal static void BeginCall() { skin = null; color = Color.white; enabled = true; changed = false; matrix = Matrix4x4.identity; }
		internal static void EndFrame() { lastFrame = controls; clicks.Clear(); typed.Clear(); slid.Clear(); }

		internal static void Record(string kind, string text, GUIStyle style)
		{
			controls.Add(new GUIControl { kind = kind, text = text ?? string.Empty, style = style?.name, alpha = color.a, enabled = enabled });
		}
		static string Name(Texture t) { return t == null ? string.Empty : t.name; }
		internal static bool Clicked(string kind, string text, GUIStyle style)
		{
			Record(kind, text, style);
			if (!enabled) return false;
			foreach (PendingClick c in clicks)
				if ((text == c.name || "[" + style?.name + "]" == c.name) && c.seen++ == c.nth) { clicks.Remove(c); changed = true; return true; }
			return false;
		}
		internal static string TextField(string text, GUIStyle style)
		{
			string value;
			if (typed.TryGetValue(textFields++, out value) && enabled) { text = value; changed = true; }
			Record("TextField", text, style);
			return text;
		}
		internal static float Slider(float value, float min, float max)
		{
			float v;
			if (slid.TryGetValue(sliders++, out v) && enabled) { value = Mathf.Clamp(v, min, max); changed = true; }
			Record("Slider", value.ToString("0.00", CultureInfo.InvariantCulture), null);
			return value;
		}
		internal static bool Toggle(bool value, string text, GUIStyle style) { return Clicked("Toggle", text + (value ? " [x]" : " [ ]"), style, text) ? !value : value; }
		static bool Clicked(string kind, string shown, GUIStyle style, string text)
		{
			bool hit = Clicked(kind, text, style);
			controls[controls.Count - 1].text = shown;
			return hit;
		}
		internal static int Toolbar(int selected, string[] texts)
		{
			int result = selected;
			for (int i = 0; i < texts.Length; i++)
				if (Clicked("Toolbar", texts[i] + (i == selected ? " [x]" : " [ ]"), null, texts[i])) result = i;
			return result;
		}

		public static void Label(Rect r, string text) { Record("Label", text, null); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", text, style); }
		public static void Label(Rect r, Texture image) { Record("Label", Name(image), null); }
		public static void Box(Rect r, string text) { Record("Box", text, null); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", text, style); }
		public static void Box(Rect r, Texture image) { Record("Box", Name(image), null); }
		public static bool Button(Rect r, string text) { return Clicked("Button", text, null); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked("Button", text, style); }
		public static bool Button(Rect r, Texture image) { return Clicked("Button", Name(image), null); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", Name(image), null); }
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight(float h) { return new GUILayoutOption(); }
		public static void Label(string text, params GUILayoutOption[] o) { GUI.Record("Label", text, null); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] o) { GUI.Record("Label", text, style); }
		public static void Label(Texture image, params GUILayoutOption[] o) { GUI.Record("Label", image == null ? string.Empty : image.name, null); }
		public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Clicked("Button", text, null); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.Clicked("Button", text, style); }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.Toggle(value, text, style); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] o) { return GUI.Toggle(value, text, null); }
		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] o) { return GUI.Toolbar(selected, texts); }
		public static string TextField(string text, params GUILayoutOption[] o) { return GUI.TextField(text, null); }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.TextField(text, style); }
		public static float HorizontalSlider(float value, float min, float max, params GUILayoutOption[] o) { return GUI.Slider(value, min, max); }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginHorizontal(params GUILayoutOption[] o) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] o) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] o) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] o) { }
		public static void EndVertical() { }
		public static void BeginArea(Rect r) { }
		public static void BeginArea(Rect r, string text, GUIStyle style) { if (!string.IsNullOrEmpty(text)) GUI.Record("Area", text, style); }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] o) { return position; }
		public static void EndScrollView() { }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public Material material;
	}

	public static class Screenshot
	{
		// What the host's `screen` command prints: the level, the frame's GUI controls, the active GUI elements
		// and the sounds that play.
		public static string Text()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("level " + Application.loadedLevelName);
			foreach (GUIControl c in GUI.lastFrame) sb.AppendLine("  " + c);
			foreach (GameObject go in Engine.objects)
			{
				if (!go.active) continue;
				GUITexture t = go.guiTexture;
				if (t != null && t.enabled)
					sb.AppendLine("  GUITexture " + go.name + ": " + (t.texture == null ? "-" : t.texture.name) + " " + t.color);
				GUIText g = go.guiText;
				if (g != null && g.enabled) sb.AppendLine("  GUIText " + go.name + ": \"" + g.text + "\"");
				AudioSource a = go.audio;
				if (a != null && a.isPlaying) sb.AppendLine("  AudioSource " + go.name + ": " + a.clip.name);
			}
			return sb.ToString();
		}
	}
}
