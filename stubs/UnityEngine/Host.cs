// Stand-in for the Unity engine's player loop, for the host and not part of Unity's API: it steps frames of the
// one scene, takes the next frame's input and resets everything between runs.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static int frame;
		internal static double time;

		static bool nextHeld;
		static Vector3 nextMouse;
		static Vector2[] fingers = new Vector2[0], nextFingers = new Vector2[0];
		static KeyCode[] nextKeys = new KeyCode[0];

		public static int screenWidth, screenHeight;
		public static RuntimePlatform platform;
		public static int loadedLevel;
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>The scene that Application.LoadLevel asked for last: an int or a name.</summary>
		public static object levelAsked;
		/// <summary>Each line that Gizmos.DrawLine drew: from, to.</summary>
		public static readonly List<Vector3[]> lines = new List<Vector3[]>();
		/// <summary>Each Java call made through AndroidJavaObject: class name and method.</summary>
		public static readonly List<string> javaCalls = new List<string>();

		static Host() { Reset(); }

		/// <summary>Unloads the scene and sets time, input, screen, platform and PlayerPrefs back to a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (g) g.Remove();
			objects.Clear();
			pendingDestroy.Clear();
			frame = 0;
			time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.realtimeSinceStartup = 0;
			nextHeld = Input.mouseHeld = Input.mouseWasHeld = false;
			nextMouse = Input.mousePosition = Vector3.zero;
			fingers = nextFingers = new Vector2[0];
			nextKeys = new KeyCode[0];
			Input.keys.Clear();
			Input.keysBefore.Clear();
			Input.touches.Clear();
			acceleration = Vector3.zero;
			axes.Clear();
			PlayerPrefs.ints.Clear();
			screenWidth = 800;
			screenHeight = 480;
			platform = RuntimePlatform.Android;
			loadedLevel = 0;
			levelAsked = null;
			lines.Clear();
			javaCalls.Clear();
			Random.source = new System.Random(0);
		}

		/// <summary>The pointer for the next frames, held down or not.</summary>
		public static void Mouse(float x, float y, bool held)
		{
			nextMouse = new Vector3(x, y, 0);
			nextHeld = held;
		}

		/// <summary>The fingers on the screen for the next frames; a new one begins, a lifted one ends.</summary>
		public static void Fingers(params Vector2[] positions) { nextFingers = positions; }

		/// <summary>The keys held for the next frames.</summary>
		public static void Keys(params KeyCode[] held) { nextKeys = held; }

		/// <summary>One frame of the given seconds, in Unity's order: input, Start, Update, coroutines, LateUpdate, destroys.</summary>
		public static void Step(float seconds)
		{
			Input.mouseWasHeld = Input.mouseHeld;
			// As Unity does on a phone, the first finger also works the mouse.
			if (nextFingers.Length > 0) nextMouse = nextFingers[0];
			Input.mouseHeld = nextHeld || nextFingers.Length > 0;
			Input.mousePosition = nextMouse;
			Input.keysBefore = Input.keys;
			Input.keys = new HashSet<KeyCode>(nextKeys);
			Input.touches.Clear();
			for (int i = 0; i < fingers.Length || i < nextFingers.Length; i++)
			{
				Touch t = new Touch();
				t.position = i < nextFingers.Length ? nextFingers[i] : fingers[i];
				t.phase = i >= nextFingers.Length ? TouchPhase.Ended : i >= fingers.Length ? TouchPhase.Began
					: (Vector3)fingers[i] == nextFingers[i] ? TouchPhase.Stationary : TouchPhase.Moved;
				Input.touches.Add(t);
			}
			fingers = nextFingers;

			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;

			// Behaviours added during the frame join the next one, as in Unity.
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour mb in all)
				if (mb.enabled && mb.awoken && !mb.started && Live(mb))
				{
					mb.started = true;
					mb.Call("Start");
				}
			Send(all, "Update");
			foreach (MonoBehaviour mb in all) mb.StepRoutines();
			Send(all, "LateUpdate");

			foreach (Object o in pendingDestroy.ToArray())
			{
				GameObject g = o as GameObject;
				if (!o) continue;
				if (g != null) g.Remove();
				else Remove((Component)o);
			}
			pendingDestroy.Clear();
		}

		/// <summary>Steps frames of the given seconds until that much time has passed.</summary>
		public static void Run(float seconds, float frameSeconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameSeconds) Step(frameSeconds);
		}

		static void Send(List<MonoBehaviour> all, string message)
		{
			foreach (MonoBehaviour mb in all)
				if (mb.enabled && mb.started && Live(mb)) mb.Call(message);
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static void Remove(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.enabled && Live(mb)) mb.Call("OnDisable");
				if (mb.awoken) mb.Call("OnDestroy");
				mb.StopAll();
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
	}
}
