// Engine stand-in (not the engine): screen, input, immediate GUI, time, saved values, levels,
// resources and the log, written from how src/ calls them. The screen is what OnGUI drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input
	{
		public static Touch[] touches => Engine.Touches;
		public static int touchCount => Engine.Touches.Length;
		public static bool GetKey(string name) => Engine.Keys.Contains(name);
		public static bool GetButton(string buttonName) => Engine.Keys.Contains(buttonName);
	}

	/// <summary>Rects count from the top-left corner; a button is pressed by a touch that began inside it this frame, a slider
	/// follows one that began or moved inside it, and a touch works one control at most.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		/// <summary>What OnGUI drew in the last frame, for the host to print.</summary>
		public static readonly List<string> Drawn = new List<string>();
		internal static bool used;

		private static IEnumerable<Touch> On(Rect r, params TouchPhase[] phases) =>
			Input.touches.Where(t => phases.Contains(t.phase) && r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));

		public static void Box(Rect position, string text) => Drawn.Add("box " + skin?.name);
		public static void Label(Rect position, string text) => Drawn.Add("label " + text);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static void Label(Rect position, Texture image) => Drawn.Add("image " + image?.name);
		public static bool Button(Rect position, string text) => !used && (used = On(position, TouchPhase.Began).Any());
		public static bool Button(Rect position, Texture image) => Button(position, string.Empty);

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (!used)
				foreach (Touch t in On(position, TouchPhase.Began, TouchPhase.Moved))
				{
					value = leftValue + Math.Clamp((t.position.x - position.x) / position.width, 0, 1) * (rightValue - leftValue);
					used = true;
				}
			Drawn.Add("slider " + value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Held in memory, written to a plain text file by Save and read back at first use; the file is $PLAYERPREFS_PATH.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-shooter-prefs.txt");

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string[] l in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
							values[l[1]] = l[0] == "int" ? int.Parse(l[2], CultureInfo.InvariantCulture) : (object)float.Parse(l[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "int\t" : "float\t") + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes and the host builds the scene.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void LoadLevel(int index) => LoadLevel(Engine.Scenes[index]);
		// No browser here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() => Engine.Quit = true;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
