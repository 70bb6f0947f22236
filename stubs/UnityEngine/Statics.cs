// Stand-in for the Unity engine: time, input, screen, player prefs, the application, logging and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Time
	{
		public static float timeScale = 1;

		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return (float)Host.time; } }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>What the host set for this frame; a down or up lasts one frame.</summary>
	public class Input
	{
		internal static bool mouseHeld, mouseWasHeld;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseWasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float v;
			return Host.axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	public class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	/// <summary>Kept in memory for the run.</summary>
	public class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>Unity's own numbers, since CarController compares them as ints.</summary>
	public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public class Application
	{
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static RuntimePlatform platform { get { return Host.platform; } }

		/// <summary>Records the scene asked for; the host loads it.</summary>
		public static void LoadLevel(int index) { Host.levelAsked = index; }
		public static void LoadLevel(string name) { Host.levelAsked = name; }
	}

	public class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Console.Error.WriteLine("ray " + start + " " + dir); }
	}

	public class Gizmos
	{
		/// <summary>Kept in Host.lines.</summary>
		public static void DrawLine(Vector3 from, Vector3 to) { Host.lines.Add(new Vector3[] { from, to }); }
	}

	public class Resources
	{
		/// <summary>Finds a file of that name under Resources/ beside the program, as src/Resources/ is copied there.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, path + ".*").Length == 0) return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}
}
