using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds each test's scene in code, as a level's scene would, on a fresh host: the stand-in
/// holds one scene, so the tests run one at a time.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Host.Reset();
		// Statics outlive a scene, as in Unity; a new game starts with them clear.
		TimeController.isGamePaused = false;
		TimeController.isTimeOver = false;
	}

	protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>An object with a unit box collider, as the on-screen buttons and bodies have.</summary>
	protected static GameObject Box(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Obj(name, x, y, z);
		g.AddComponent<BoxCollider>();
		return g;
	}

	protected static GameObject Hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	protected static GameObject[] Icons(int count)
	{
		GameObject[] icons = new GameObject[count];
		for (int i = 0; i < count; i++) icons[i] = new GameObject("life " + i);
		return icons;
	}

	/// <summary>The camera tagged MainCamera, 10 units in front of the scene.</summary>
	protected static Camera MainCamera(string tag = "MainCamera")
	{
		GameObject g = Obj(tag, 0, 0, -10);
		g.tag = tag;
		return g.AddComponent<Camera>();
	}

	/// <summary>
	/// Adds the script and gives each of its public object fields that nothing set an object of its
	/// own, named after the field, as the scene's inspector would; the test sets what it looks at.
	/// </summary>
	protected static T Add<T>(GameObject on) where T : MonoBehaviour
	{
		return (T)Add(on, typeof(T));
	}

	protected static Component Add(GameObject on, Type type)
	{
		Component c = AddComponent(on, type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t)) f.SetValue(c, AddComponent(new GameObject(f.Name), t));
			else if (t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Texture)) f.SetValue(c, Activator.CreateInstance(t));
		}
		return c;
	}

	protected static Component AddComponent(GameObject on, Type type)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(on, null);
	}

	/// <summary>
	/// A drivable vehicle as the levels wire it: CarController beside Rotation, four wheels, the gas,
	/// brake and gear pads, the camera button and the steering wheel on the controls' camera.
	/// </summary>
	protected static CarController Car(Camera controls, string name = "car")
	{
		GameObject car = new GameObject(name);
		car.tag = "Player";
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<AudioSource>();
		controls.gameObject.AddComponent<Mybutton>();
		CarController c = Add<CarController>(car);
		c.enginePower = 1000;
		c.hcamera = controls;
		c.wheels = new Transform[4];
		for (int i = 0; i < 4; i++) c.wheels[i] = AddComponent(new GameObject("wheel " + i), typeof(WheelCollider)).transform;
		c.frdisks = new[] { new GameObject("disk 0").transform, new GameObject("disk 1").transform };
		c.tyre = new Transform[0];
		c.GasPad = Box("gas", 0, -3);
		c.BreakPad = Box("brake", 0, -3);
		c.GearPad = Box("gear", 0, -1);
		c.GearPad.AddComponent<SpriteRenderer>();
		c.cameraS = Box("camera button", 6, 3);
		c.inerCam = Hidden("inside camera");
		Rotation r = Add<Rotation>(car);
		r.hcamera = controls;
		r.wheel = Box("steering wheel", -5, -2);
		r.wheel.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		return c;
	}

	protected static WheelCollider Wheel(CarController car, int n)
	{
		return car.wheels[n].GetComponent<WheelCollider>();
	}

	/// <summary>GameDialogs with its dialogs hidden until they open.</summary>
	protected static GameDialogs Dialogs(GameObject on)
	{
		GameDialogs d = Add<GameDialogs>(on);
		foreach (GameObject g in new[] { d.success, d.failed, d.timesup, d.gameover, d.paused, d.allBG, d.loading }) g.SetActive(false);
		return d;
	}

	protected static Vector3 OnScreen(Camera cam, GameObject g)
	{
		return cam.WorldToScreenPoint(g.transform.position);
	}

	/// <summary>Holds the mouse button down over the object from the next frame on.</summary>
	protected static void Press(Camera cam, GameObject g)
	{
		Vector3 p = OnScreen(cam, g);
		Host.Mouse(p.x, p.y, true);
	}

	/// <summary>A frame with the button down over the object, then a frame with it released.</summary>
	protected static void Click(Camera cam, GameObject g)
	{
		Press(cam, g);
		Host.Step(0.05f);
		Vector3 p = OnScreen(cam, g);
		Host.Mouse(p.x, p.y, false);
		Host.Step(0.05f);
	}

	protected static void Frames(float seconds)
	{
		Host.Run(seconds, 0.05f);
	}

	protected static void Touch(Camera cam, params GameObject[] on)
	{
		Host.Fingers(Array.ConvertAll(on, g => (Vector2)OnScreen(cam, g)));
	}

	/// <summary>What the scripts and stand-ins log while the action runs.</summary>
	protected static string Logged(Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter error = Console.Error;
		Console.SetError(log);
		try { action(); }
		finally { Console.SetError(error); }
		return log.ToString();
	}
}
