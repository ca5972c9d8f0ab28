// Stand-in for the engine's static services (input, time, scenes, screen, GUI, saved settings, log): a plain
// replacement written for this project, not the engine itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>What the "Mouse X" axis reads, until the host sets it again.</summary>
		public static float mouseX;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], pendingDown = new bool[3], pendingUp = new bool[3];
		static HashSet<string> keys = new HashSet<string>(), pendingKeys = new HashSet<string>();

		internal static void Clear()
		{
			mousePosition = Vector3.zero;
			mouseX = 0;
			foreach (var a in new[] { held, down, up, pendingDown, pendingUp }) Array.Clear(a);
			keys.Clear();
			pendingKeys.Clear();
		}

		/// <summary>The host presses or releases a button; the change shows in the next frame.</summary>
		public static void SetButton(int button, bool pressed)
		{
			held[button] = pressed;
			(pressed ? pendingDown : pendingUp)[button] = true;
		}

		/// <summary>The host presses a key; it is down in the next frame only.</summary>
		public static void PressKey(string key) => pendingKeys.Add(key);

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++)
			{
				down[i] = pendingDown[i];
				up[i] = pendingUp[i];
				pendingDown[i] = pendingUp[i] = false;
			}
			keys = pendingKeys;
			pendingKeys = new HashSet<string>();
		}

		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetKeyDown(string key) => keys.Contains(key);
		public static float GetAxis(string axis) => axis == "Mouse X" ? mouseX : 0;
	}

	/// <summary>Every frame lasts 0.02 s of game time, so runs repeat exactly.</summary>
	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static float timeScale = 1;
		public static float time => (float)(Engine.frame * 0.02);
		public static float realtimeSinceStartup => time;
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;

		/// <summary>Takes effect at the end of the frame; an unknown name logs an error and the scene stays.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.SceneIndex(name) < 0) Debug.LogError("Level '" + name + "' is not in the build");
			else Engine.RequestLoad(Engine.SceneIndex(name), null);
		}

		public static void LoadLevel(int index) => Engine.RequestLoad(index, null);

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation();
			if (Engine.SceneIndex(name) < 0) Debug.LogError("Level '" + name + "' is not in the build");
			else Engine.RequestLoad(Engine.SceneIndex(name), operation);
			return operation;
		}

		public static void Quit() => Engine.quit = true;

		/// <summary>Prints the address and opens nothing.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 540;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class GUISkin { }

	public class GUIStyle
	{
		public string name;

		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	/// <summary>Records what was drawn this frame; a button is pressed by a button-0 press inside it.</summary>
	public static class GUI
	{
		public struct Entry
		{
			public string kind, text, style;
			public Rect rect;

			public override string ToString() =>
				kind == "Button" ? "[" + style + (text == "" ? "" : " " + text) + "]"
				: kind == "DrawTexture" ? "texture " + text
				: style + (text == "" ? "" : " \"" + text + "\"");
		}

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static readonly List<Entry> drawn = new List<Entry>();

		internal static void Clear() => drawn.Clear();

		public static void Label(Rect position, string text, GUIStyle style) =>
			drawn.Add(new Entry { kind = "Label", rect = position, text = text, style = style.name });

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new Entry { kind = "Button", rect = position, text = text, style = style.name });
			float x = Input.mousePosition.x / matrix.m00, y = (Screen.height - Input.mousePosition.y) / matrix.m11;
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(x, y);
		}

		public static void DrawTexture(Rect position, Texture image) =>
			drawn.Add(new Entry { kind = "DrawTexture", rect = position, text = image?.name ?? "none" });

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			DrawTexture(position, image);
	}

	/// <summary>Saved settings, kept in a plain text file (key=number or key="text") whose path the host sets.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> data;

		public static string path
		{
			get => file;
			set { file = value; data = null; }
		}

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int eq = line.LastIndexOf('=');
						if (eq < 0) continue;
						string value = line.Substring(eq + 1);
						data[line.Substring(0, eq)] = value.StartsWith("\"") ? value.Trim('"') : (object)int.Parse(value, CultureInfo.InvariantCulture);
					}
				return data;
			}
		}

		static void Save(string key, object value)
		{
			Data[key] = value;
			File.WriteAllLines(file, data.Select(p => p.Key + "=" + (p.Value is string s ? "\"" + s + "\"" : p.Value.ToString())));
		}

		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Save(key, value);
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Save(key, value);
		public static bool HasKey(string key) => Data.ContainsKey(key);
	}

	public static class Debug
	{
		/// <summary>Where log lines go; the host sets it.</summary>
		public static TextWriter Out = Console.Out;

		public static void Log(object message) => Out.WriteLine(message);
		public static void LogError(object message) => Out.WriteLine("Error: " + message);
	}
}
