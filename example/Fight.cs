// The host's part: builds the one-opponent street fight in code, as its scene would, and plays it.
using System;
using UnityEngine;

public class Fight
{
	public GameObject gangster, police, success, failed;
	public GameObject[] policeLife, gangsterLife;

	/// <summary>The gangster with CollisionDetect, within reach of the police with Front, Back, Left and Right,
	/// the main camera with GameDialogs and its dialogs, and five life icons a side.</summary>
	public static Fight Build()
	{
		Fight f = new Fight();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameDialogs dialogs = camera.AddComponent<GameDialogs>();
		dialogs.success = f.success = Hidden("success");
		dialogs.failed = f.failed = Hidden("failed");
		dialogs.timesup = Hidden("timesup");
		dialogs.gameover = Hidden("gameover");
		dialogs.paused = Hidden("paused");
		dialogs.allBG = Hidden("allBG");
		dialogs.loading = Hidden("loading");
		dialogs.tmcash = new GameObject("cash").AddComponent<TextMesh>();

		f.gangster = Body("gangster", Vector3.zero);
		f.police = Body("police", new Vector3(0, 0, 0.8f));
		f.policeLife = Icons("police life");
		f.gangsterLife = Icons("gangster life");
		GameObject joystick = new GameObject("joystick"), hitbutton = new GameObject("hit");

		CollisionDetect punches = f.gangster.AddComponent<CollisionDetect>();
		punches.gangster = f.gangster;
		punches.police = f.police;
		punches.playerLife = f.policeLife;
		punches.lifeCount = 5;
		punches.lifebar = new GameObject("police lifebar");
		punches.policeman = new GameObject("policeman").AddComponent<TextMesh>();
		punches.controls = new GameObject("controls");

		Front front = f.police.AddComponent<Front>();
		front.stickbutton = new GameObject("stick");
		front.legbutton = new GameObject("leg");
		front.lifebar = new GameObject("gangster lifebar");
		// The four sides share these fields' names, as the scene wires each the same way.
		foreach (dynamic side in new MonoBehaviour[] { front, f.police.AddComponent<Back>(), f.police.AddComponent<Left>(), f.police.AddComponent<Right>() })
		{
			side.gangster = f.gangster;
			side.police = f.police;
			side.playerLife = f.gangsterLife;
			side.lifeCount = 5;
			side.joystick = joystick;
			side.hitbutton = hitbutton;
		}
		return f;
	}

	public static int Shown(GameObject[] icons)
	{
		return Array.FindAll(icons, i => i.activeSelf).Length;
	}

	static GameObject Hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static GameObject Body(string name, Vector3 position)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		g.AddComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject[] Icons(string name)
	{
		GameObject[] icons = new GameObject[5];
		for (int i = 0; i < icons.Length; i++) icons[i] = new GameObject(name + " " + (i + 1));
		return icons;
	}

	/// <summary>Presses punch as the on-screen button does, twice a second, steps frames of 0.05 s and
	/// prints each landed hit and the dialog that opens at the end.</summary>
	static void Main()
	{
		Fight f = Build();
		int police = 5, gangster = 5;
		for (int frame = 0; frame < 2000 && !f.success.activeSelf && !f.failed.activeSelf; frame++)
		{
			if (frame % 10 == 0) f.gangster.SendMessage("Jumpp");
			Host.Step(0.05f);
			if (Shown(f.policeLife) != police || Shown(f.gangsterLife) != gangster)
			{
				police = Shown(f.policeLife);
				gangster = Shown(f.gangsterLife);
				Console.WriteLine("hit at " + Time.timeSinceLevelLoad.ToString("0.00") + " s: police life " + police + ", gangster life " + gangster);
			}
		}
		Console.WriteLine(f.success.activeSelf ? "the success dialog opens" : f.failed.activeSelf ? "the failed dialog opens" : "no dialog opened");
	}
}
