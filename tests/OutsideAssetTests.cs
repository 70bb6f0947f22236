/*
 * Checks the scripts built on the touch and joystick libraries: a monster that swaps a touched
 * object for an enemy, an exit button that acts on release, and keyboard axes fed to a joystick on
 * Windows. Touches go through Host.Fingers, which is called empty between touches so each touch
 * starts fresh.
 */
using UnityEngine;
using Xunit;

public class OutsideAssetTests : Play
{
	[Fact]
	public void MonsterReplacesTheTouchedObjectWithOneEnemyAtTheTopEdge()
	{
		Camera cam = MainCamera();
		new GameObject("input").AddComponent<EasyTouch>();
		Monster monster = new GameObject("monster").AddComponent<Monster>();
		monster.enemy = Obj("enemy", 0, 0, 50);
		GameObject target = Box("target", 2, 1);
		GameObject nothing = Obj("nothing", -3, 1);
		Host.Step(0.05f);

		// A touch on an object with no collider changes nothing.
		Touch(cam, nothing);
		Frames(0.1f);
		Assert.True(target);
		Assert.Null(GameObject.Find("enemy(Clone)"));

		Host.Fingers();
		Frames(0.1f);
		Touch(cam, target);
		Frames(0.1f);
		// The destroyed target tests false. Exactly one clone appears at the screen's top edge,
		// two near-clip distances in front of the camera at z -10.
		Assert.False(target);
		GameObject spawned = GameObject.Find("enemy(Clone)");
		Assert.NotNull(spawned);
		Assert.Equal(Screen.height, cam.WorldToScreenPoint(spawned.transform.position).y, 3);
		Assert.Equal(-10 + cam.nearClipPlane * 2, spawned.transform.position.z, 3);
		Object.Destroy(spawned);
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("enemy(Clone)"));

		// Disabled, the monster lets touches be; enabled again, one touch still makes one enemy.
		Host.Fingers();
		Frames(0.1f);
		monster.enabled = false;
		GameObject other = Box("other", 2, 1);
		Touch(cam, other);
		Frames(0.1f);
		Assert.True(other);
		Host.Fingers();
		Frames(0.1f);
		monster.enabled = true;
		Touch(cam, other);
		Frames(0.1f);
		Assert.False(other);
		Object.Destroy(GameObject.Find("enemy(Clone)"));
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("enemy(Clone)"));
	}

	[Fact]
	public void ExitButtonAsksForStartMenuOnAButtonUpUntilItIsDisabled()
	{
		Camera cam = MainCamera();
		GameObject button = Box("exit", 1, 1);
		button.AddComponent<EasyButton>();
		ExitButton exit = new GameObject("menu").AddComponent<ExitButton>();
		Click(cam, button);
		Assert.Equal("StartMenu", Host.levelAsked);

		Host.levelAsked = null;
		exit.enabled = false;
		Click(cam, button);
		Assert.Null(Host.levelAsked);
	}

	[Fact]
	public void ManualControlFeedsTheAxesToAHiddenJoystickOnWindowsOnly()
	{
		ManualControl control = new GameObject("control").AddComponent<ManualControl>();
		control.Joystick = new GameObject("joystick").AddComponent<EasyJoystick>();
		Host.axes["Horizontal"] = 0.5f;
		Host.axes["Vertical"] = -1;
		Host.Step(0.05f);
		Assert.True(control.Joystick.visible);
		// Off Windows, the joystick stays visible and ignores the axes.
		Assert.Equal(0, control.Joystick.axis.x);

		Host.platform = RuntimePlatform.WindowsPlayer;
		Host.Step(0.05f);
		Assert.False(control.Joystick.visible);
		Assert.Equal(0.5f, control.Joystick.axis.x);
		Assert.Equal(-1, control.Joystick.axis.y);
	}
}
