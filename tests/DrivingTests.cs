/*
 * Drives CarController with the mouse on the editor and with touches on Android, then checks the
 * gate on pause and time-over, and steering by wheel drag and by tilt. Drive sets the platform
 * before the car is built; Release lifts the mouse and all fingers and waits a short while so the
 * scripts see the release.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	Camera cam;
	CarController car;

	void Drive(RuntimePlatform platform)
	{
		// Set before Car and the first step, since CarController reads the platform.
		Host.platform = platform;
		cam = MainCamera();
		car = Car(cam);
		Host.Step(0.05f);
	}

	void Release()
	{
		// The button goes up at the position it was pressed, so only the held state changes.
		Host.Mouse(Input.mousePosition.x, Input.mousePosition.y, false);
		Host.Fingers();
		Frames(0.1f);
	}

	[Fact]
	public void OnTheEditorTheMouseWorksHornGasBrakeGearAndTheInsideCamera()
	{
		Drive(RuntimePlatform.WindowsEditor);
		car.hornButton = Box("horn", 3, -3);
		Click(cam, car.hornButton);
		Assert.Equal(new[] { car.hornSound }, car.audio.oneShots);
		Press(cam, car.GasPad);
		Frames(0.1f);
		// In two-wheel drive only the rear wheels, 2 and 3, get the 600 torque; front wheel 0
		// stays at 0.
		Assert.Equal(600, Wheel(car, 2).motorTorque);
		Assert.Equal(600, Wheel(car, 3).motorTorque);
		Assert.Equal(0, Wheel(car, 0).motorTorque);
		Release();
		Assert.Equal(0, Wheel(car, 2).motorTorque);

		Press(cam, car.BreakPad);
		Host.Step(0.05f);
		// Braking sets 500 on all four wheels and removes the drive torque.
		for (int i = 0; i < 4; i++) Assert.Equal(500, Wheel(car, i).brakeTorque);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		Release();
		Assert.Equal(0, Wheel(car, 0).brakeTorque);

		Click(cam, car.GearPad);
		Assert.Same(car.gearReverse, car.GearPad.GetComponent<SpriteRenderer>().sprite);
		Press(cam, car.GasPad);
		Frames(0.1f);
		// In reverse gear the same gas gives -600.
		Assert.Equal(-600, Wheel(car, 2).motorTorque);
		Release();

		Click(cam, car.cameraS);
		Assert.True(car.inerCam.activeSelf);
		Click(cam, car.cameraS);
		Assert.False(car.inerCam.activeSelf);
	}

	[Fact]
	public void OnAndroidTouchesWorkTheSameAndFourWheelDriveDrivesTheFrontToo()
	{
		// Four-wheel drive is set in PlayerPrefs before the car is built.
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Drive(RuntimePlatform.Android);
		car.hornButton = Box("horn", 3, -3);
		Touch(cam, car.hornButton);
		Frames(0.1f);
		Release();
		Assert.Equal(new[] { car.hornSound }, car.audio.oneShots);
		Touch(cam, car.GasPad);
		Frames(0.1f);
		// With four-wheel drive all four wheels, fronts included, get 600.
		for (int i = 0; i < 4; i++) Assert.Equal(600, Wheel(car, i).motorTorque);
		// Once the engine has revved up, a second finger on brake brakes all four wheels and drives none.
		Frames(2.1f);
		Touch(cam, car.GasPad, car.BreakPad);
		Host.Step(0.05f);
		for (int i = 0; i < 4; i++) Assert.Equal(500, Wheel(car, i).brakeTorque);
		for (int i = 0; i < 4; i++) Assert.Equal(0, Wheel(car, i).motorTorque);
		Release();
		Assert.Equal(0, Wheel(car, 2).motorTorque);

		Touch(cam, car.BreakPad);
		Host.Step(0.05f);
		Assert.Equal(500, Wheel(car, 3).brakeTorque);
		Release();

		Touch(cam, car.GearPad);
		Host.Step(0.05f);
		Release();
		Assert.Same(car.gearReverse, car.GearPad.GetComponent<SpriteRenderer>().sprite);
		Touch(cam, car.GasPad);
		Frames(0.1f);
		// Reverse with four-wheel drive drives front wheel 0 at -600 too.
		Assert.Equal(-600, Wheel(car, 0).motorTorque);
		Release();

		Touch(cam, car.cameraS);
		Host.Step(0.05f);
		Assert.True(car.inerCam.activeSelf);
	}

	[Fact]
	public void NoInputIsReadWhilePausedOrOutOfTimeAndPauseHoldsTheCar()
	{
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Drive(RuntimePlatform.WindowsEditor);
		Press(cam, car.GasPad);
		// The gas stays pressed throughout; each static flag on its own keeps the torque at 0, and
		// 600 returns once both are false.
		TimeController.isGamePaused = true;
		Frames(0.1f);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		TimeController.isGamePaused = false;
		TimeController.isTimeOver = true;
		Frames(0.1f);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		TimeController.isTimeOver = false;
		Frames(0.1f);
		Assert.Equal(600, Wheel(car, 2).motorTorque);

		// Pause gives every wheel 0 torque and a brake of 900, higher than the pad's 500.
		car.Pause(true);
		Frames(0.1f);
		for (int i = 0; i < 4; i++) Assert.Equal(0, Wheel(car, i).motorTorque);
		for (int i = 0; i < 4; i++) Assert.Equal(900, Wheel(car, i).brakeTorque);
	}

	[Fact]
	public void DraggingTheWheelAQuarterTurnClockwiseSteersRightAndLettingGoCentresIt()
	{
		Drive(RuntimePlatform.Android);
		Vector3 centre = OnScreen(cam, car.GetComponent<Rotation>().wheel);
		// A finger 40 pixels above the wheel's centre, then 40 to its right, is a quarter turn
		// clockwise: both front wheels steer 90 / divider, a positive value.
		Host.Fingers(new Vector2(centre.x, centre.y + 40));
		Host.Step(0.05f);
		Host.Fingers(new Vector2(centre.x + 40, centre.y));
		Frames(0.1f);
		Assert.Equal(90f / car.divider, Wheel(car, 0).steerAngle, 3);
		Assert.Equal(90f / car.divider, Wheel(car, 1).steerAngle, 3);
		Assert.True(Wheel(car, 0).steerAngle > 0);
		Release();
		Assert.Equal(0, Wheel(car, 0).steerAngle);
	}

	[Fact]
	public void ADragOffTheWheelDoesNothingTiltSteersInTiltModeAndDisabledItStops()
	{
		Drive(RuntimePlatform.Android);
		Rotation rotation = car.GetComponent<Rotation>();
		Vector3 centre = OnScreen(cam, rotation.wheel);
		// The same quarter turn made 100 pixels from the centre, which the test name calls a drag
		// off the wheel, leaves the steering at 0.
		Host.Mouse(centre.x, centre.y + 100, true);
		Host.Step(0.05f);
		Host.Mouse(centre.x + 100, centre.y, true);
		Frames(0.1f);
		Assert.Equal(0, Wheel(car, 0).steerAngle);
		Release();

		// Steering mode 1 is tilt: acceleration x of 0.5 steers 0.5 * maxSteer.
		PlayerPrefs.SetInt("steering", 1);
		Host.acceleration = new Vector3(0.5f, 0, 0);
		Frames(0.1f);
		Assert.Equal(0.5f * car.maxSteer, Wheel(car, 0).steerAngle, 3);

		// With Rotation disabled, a tilt of -0.5 leaves the angle at the previous 0.5 * maxSteer.
		rotation.enabled = false;
		Host.acceleration = new Vector3(-0.5f, 0, 0);
		Frames(0.1f);
		Assert.Equal(0.5f * car.maxSteer, Wheel(car, 0).steerAngle, 3);
	}
}
