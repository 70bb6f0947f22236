/*
 * Checks CameraFollow's position and aim on the main camera, and CameraSwitchScript turning an
 * inside camera on and off by clicks. The second half repeats the switch with a camera that is
 * inactive before its script is added.
 */
using UnityEngine;
using Xunit;

public class CameraTests : Play
{
	[Fact]
	public void CameraFollowsItsTargetAtTheOffsetLookingAtIt()
	{
		GameObject car = Obj("car");
		CameraFollow follow = MainCamera().gameObject.AddComponent<CameraFollow>();
		follow.target = car.transform;
		follow.offset = new Vector3(0, 3, -4);
		Host.Step(0.05f);
		car.transform.position = new Vector3(5, 0, 7);
		Host.Step(0.05f);
		Assert.Equal(new Vector3(5, 3, 3), follow.transform.position);
		// The view points from the camera back to the car, along -offset = (0, -3, 4), which
		// normalised is (0, -0.6, 0.8).
		Assert.Equal(new Vector3(0, -0.6f, 0.8f), follow.transform.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void EachClickOnTheSwitchTogglesTheInsideCameraAndSwapsTheSprite()
	{
		Camera cam = MainCamera();
		cam.gameObject.AddComponent<Mybutton>();
		GameObject inside = new GameObject("inside camera");
		inside.tag = "innerCamera";
		GameObject button = Box("switch", 6, 3);
		Sprite outside = new Sprite();
		button.AddComponent<SpriteRenderer>().sprite = outside;
		button.AddComponent<AudioSource>();
		CameraSwitchScript cameraSwitch = Add<CameraSwitchScript>(button);
		// The first switch is added while the inside camera is still active; the second switch
		// below covers a camera that is inactive from the start.
		inside.SetActive(false);
		Host.Step(0.05f);

		Click(cam, button);
		Assert.True(inside.activeSelf);
		// After one click the button shows cam2, and a second click puts the original sprite back.
		Assert.Same(cameraSwitch.cam2, button.GetComponent<SpriteRenderer>().sprite);
		Click(cam, button);
		Assert.False(inside.activeSelf);
		Assert.Same(outside, button.GetComponent<SpriteRenderer>().sprite);

		// As a scene loads it: the inside camera set in the inspector and inactive from the start.
		GameObject second = Box("second switch", -6, 3);
		// Added while inactive, so InsideCamera is set before SetActive(true) wakes the script.
		second.SetActive(false);
		second.AddComponent<SpriteRenderer>();
		second.AddComponent<AudioSource>();
		Add<CameraSwitchScript>(second).InsideCamera = inside;
		second.SetActive(true);
		Host.Step(0.05f);
		Click(cam, second);
		Assert.True(inside.activeSelf);
	}
}
