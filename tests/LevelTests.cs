/*
 * Drives the in-level scripts through scenes built in code: the end-of-level dialogs and their
 * buttons, the level timer, the switches between driving and fighting on foot, the
 * excavator-to-dumper handover, and the bus and truck parking and collisions. Each test wires a
 * script's public fields with objects from the Play helpers, then steps the host frame by frame.
 * Input arrives as clicks and touches over on-screen boxes, or as collision and trigger messages
 * sent straight to the handlers. Host.loadedLevel and PlayerPrefs are set before the first step,
 * and the TimeController statics are cleared for each test by the Play constructor.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void EndDialogsShowRaiseTheOpenLevelAndPayForASuccess()
	{
		Host.loadedLevel = 5;
		// Success must hide this pause object, which sits under an object named controllers; it
		// starts active, so the later check shows that the dialog turned it off.
		GameObject pause = new GameObject("pause");
		pause.transform.parent = new GameObject("controllers").transform;
		GameDialogs d = Dialogs(MainCamera().gameObject);
		// Stored values before the first success: LevelOpen 2 is raised to 4, and cash 50 gains
		// 100, so the cash text reads 150.
		PlayerPrefs.SetInt("LevelOpen", 2);
		PlayerPrefs.SetInt("myCash", 50);
		Host.Step(0.05f);

		d.Dia_Success();
		Assert.True(d.success.activeSelf && d.allBG.activeSelf);
		Assert.False(pause.activeSelf);
		Assert.True(TimeController.isGamePaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal("150", d.tmcash.text);
		// A stored LevelOpen already above that, 9, is left at 9, so success only raises it; cash
		// still gains 100, going from 150 to 250.
		PlayerPrefs.SetInt("LevelOpen", 9);
		d.Dia_Success();
		Assert.Equal(9, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(250, PlayerPrefs.GetInt("myCash"));

		// The time scale is restored first, so the zero asserted below can only come from
		// Dia_Failed.
		Time.timeScale = 1;
		d.Dia_Failed();
		Assert.True(d.failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Game over and times up both show their dialogs but leave the time scale at 1.
		Time.timeScale = 1;
		d.Dia_GameOver();
		d.Dia_TimesUp();
		Assert.True(d.gameover.activeSelf && d.timesup.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseResumeAndTheDialogButtonsAskForTheirScenes()
	{
		Host.loadedLevel = 5;
		GameDialogs d = Dialogs(MainCamera().gameObject);
		Host.Step(0.05f);
		d.Dia_Paused(true);
		Assert.True(d.paused.activeSelf && d.allBG.activeSelf);
		// The test stops time and sets the paused flag itself, so Btn_Resume is seen to undo both.
		Time.timeScale = 0;
		TimeController.isGamePaused = true;
		d.Btn_Resume();
		Assert.False(d.paused.activeSelf || d.allBG.activeSelf);
		Assert.False(TimeController.isGamePaused);
		Assert.Equal(1, Time.timeScale);

		// Btn_Main asks for scene 0. Btn_Restart asks for the loaded level 5 and shows the loading
		// dialog. Btn_Next asks for 6, one past it.
		d.Btn_Main();
		Assert.Equal(0, Host.levelAsked);
		d.Btn_Restart();
		Assert.Equal(5, Host.levelAsked);
		Assert.True(d.loading.activeSelf);
		d.Btn_Next();
		Assert.Equal(6, Host.levelAsked);
	}

	[Fact]
	public void LevelTimerCountsDownOnceStartedStopsWhilePausedAndTimesUpOnce()
	{
		Host.loadedLevel = 5;
		Camera cam = MainCamera();
		GameDialogs d = Dialogs(cam.gameObject);
		// The dialogs on the same camera are what the pause button and the time-out open.
		TimeController timer = Add<TimeController>(cam.gameObject);
		timer.cam = cam;
		timer.buttonPaused = Box("pause", 6, 4);
		// Two seconds of half-second frames still leave all 120 seconds, because the countdown has
		// not been started yet.
		Host.Run(2, 0.5f);
		Assert.Equal(120, timer.timeToCompleteLevel);
		TimeController.b = true;
		Host.Run(0.5f, 0.5f);
		Assert.Equal("119", timer.timeTM.text);
		Assert.Equal("119", timer.time.text);

		// The on-screen pause button opens the paused dialog and stops time; two more seconds then
		// leave the remaining time unchanged.
		Click(cam, timer.buttonPaused);
		Assert.True(d.paused.activeSelf);
		Assert.Equal(0, Time.timeScale);
		float left = timer.timeToCompleteLevel;
		Host.Run(2, 0.5f);
		Assert.Equal(left, timer.timeToCompleteLevel);

		d.Btn_Resume();
		// After resuming, 121 seconds outrun the time left, so the times-up dialog opens and
		// isTimeOver is set.
		Host.Run(121, 0.5f);
		Assert.True(d.timesup.activeSelf);
		Assert.True(TimeController.isTimeOver);
		// With the dialog hidden and time running again, two more seconds must not reopen it: the
		// time-out fires once.
		d.timesup.SetActive(false);
		Time.timeScale = 1;
		Host.Run(2, 0.5f);
		Assert.False(d.timesup.activeSelf);
	}

	[Fact]
	public void CarButtonShowsWithinTwoUnitsAndATapSwitchesFromFightToTheTimedDrive()
	{
		Camera cam = MainCamera();
		TimeController.b = false;
		GameObject gangster = Obj("gangster");
		CollisionDetection enter = Add<CollisionDetection>(gangster);
		enter.gangster = gangster;
		enter.cam = cam;
		enter.carbutton = Box("car button", 5, -3);
		// The gangster stays at the origin, so a car 3 units away keeps the button hidden, and the
		// car moved to 1.5 units makes it show.
		enter.car.transform.position = new Vector3(3, 0, 0);
		enter.gangster2.transform.position = new Vector3(7, 0, 0);
		// These start hidden so the assertions after the tap show that the script turned them on.
		foreach (GameObject g in new[] { enter.race, enter.parking, enter.cam2, enter.arrow2, enter.time, enter.driver, enter.round }) g.SetActive(false);
		Host.Step(0.05f);
		Assert.False(enter.carbutton.activeSelf);
		enter.car.transform.position = new Vector3(1.5f, 0, 0);
		Host.Step(0.05f);
		Assert.True(enter.carbutton.activeSelf);

		// The tap hides the fight controls and moves the gangster onto gangster2 at (7, 0, 0)
		// before deactivating it. It then swaps cam1 for cam2 with the race objects, and the
		// script disables itself.
		Click(cam, enter.carbutton);
		Assert.False(enter.joystick.activeSelf || enter.hitbutton.activeSelf || enter.stickbutton.activeSelf || enter.legbutton.activeSelf);
		Assert.False(gangster.activeSelf);
		Assert.Equal(new Vector3(7, 0, 0), gangster.transform.position);
		Assert.False(enter.cam1.activeSelf || enter.carbutton.activeSelf || enter.arrow1.activeSelf);
		Assert.True(enter.cam2.activeSelf && enter.race.activeSelf && enter.parking.activeSelf && enter.arrow2.activeSelf);
		Assert.True(enter.time.activeSelf && enter.driver.activeSelf && enter.round.activeSelf);
		Assert.True(TimeController.b);
		Assert.False(enter.enabled);
	}

	[Fact]
	public void CarButtonOfTheChaseShowsOnContactAndATapStartsTheChasedCar()
	{
		Camera cam = MainCamera();
		TimeController.b = false;
		GameObject gangster = Obj("gangster");
		CollisionDetection2 enter = Add<CollisionDetection2>(gangster);
		enter.gangster = gangster;
		enter.cam = cam;
		enter.carbutton = Box("car button", 5, -3);
		enter.carbutton.SetActive(false);
		enter.car = Box("car", 1.5f, 0, 0);
		// Once enabled, the chased car walks this one-point path; it starts disabled so the tap is
		// seen to start it.
		PathShow road = new GameObject("road").AddComponent<PathShow>();
		new GameObject("bend").transform.parent = road.transform;
		CharterScript chased = enter.target.AddComponent<CharterScript>();
		chased.path = road;
		chased.enabled = false;
		enter.point.SetActive(false);
		enter.arrow3.SetActive(false);
		Host.Step(0.05f);
		Assert.False(enter.carbutton.activeSelf);
		// Contact is fed straight to the handler as a hit on the car's collider, not through
		// physics.
		gangster.SendMessage("OnControllerColliderHit", new ControllerColliderHit(enter.car.collider));
		Assert.True(enter.carbutton.activeSelf);

		Click(cam, enter.carbutton);
		Assert.True(chased.enabled);
		Assert.True(enter.point.activeSelf && enter.arrow3.activeSelf && enter.cam2.activeSelf);
		Assert.False(gangster.activeSelf);
		Assert.True(TimeController.b);
	}

	[Fact]
	public void ExcavatorSwingsOnTheJoystickAndAfterTheLastLoadTheDumperAloneTakesOver()
	{
		// Level 3 with choice 1 makes the second excavator the active one and hides the first, as
		// checked after the first step.
		Host.loadedLevel = 3;
		PlayerPrefs.SetInt("choice", 1);
		Camera cam = MainCamera();
		CarController[] exc = { Car(cam, "excavator 1"), Car(cam, "excavator 2") };
		CarController dumper = Car(cam, "dumper");
		// The dumper starts parked, with its driving scripts off and its body kinematic, until the
		// excavator finishes loading.
		dumper.enabled = false;
		dumper.GetComponent<Rotation>().enabled = false;
		dumper.rigidbody.isKinematic = true;
		// One on-screen gas pad serves whichever vehicle is driven.
		dumper.GasPad.transform.position = new Vector3(3, -3, 0);
		// Car puts the gas and brake pads both at (0, -3). Moving the gas pad to (3, -3) keeps a
		// touch on it off the brake.
		exc[1].GasPad = dumper.GasPad;
		cam.gameObject.AddComponent<AudioListener>();
		VehicleController vehicles = Add<VehicleController>(cam.gameObject);
		vehicles.exc = new[] { exc[0].gameObject, exc[1].gameObject };
		vehicles.dumper = dumper.gameObject;
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
		follow.target = exc[1].transform;
		follow.target2 = dumper.transform;
		follow.offset = new Vector3(0, 0, -10);
		// The camera is expected to end at the dumper's (20, 0, 0) plus the offset (0, 0, -10),
		// that is (20, 0, -10).
		dumper.transform.position = new Vector3(20, 0, 0);
		// The loading animation lasts 1.5 seconds, and the handover is checked after that much
		// time has run.
		exc[1].gameObject.AddComponent<Animation>()["Take 001"].length = 1.5f;
		excavatormovement arm = Add<excavatormovement>(exc[1].gameObject);
		arm.hcamera = cam;
		arm.joystick = Box("arm joystick", 4, 3);
		arm.joystick.AddComponent<SpriteRenderer>();
		arm.dumperArrow.SetActive(false);
		arm.excavatorinsand.SetActive(false);
		Host.Step(0.05f);
		Assert.False(exc[0].gameObject.activeSelf);
		Assert.True(exc[1].gameObject.activeSelf);

		// One joystick tap puts the excavator in the sand, plays Take 001, flips the joystick
		// sprite and swings the body off world forward. The dumper arrow waits for the animation
		// to finish.
		Click(cam, arm.joystick);
		Assert.True(arm.excavatorinsand.activeSelf);
		Assert.Equal("Take 001", arm.animation.lastPlayed);
		Assert.Same(arm.joyReverse, arm.joystick.GetComponent<SpriteRenderer>().sprite);
		Assert.NotEqual(Vector3.forward, arm.excavatorbody.transform.TransformDirection(Vector3.forward));
		Assert.False(arm.dumperArrow.activeSelf);

		Frames(1.5f);
		Assert.True(arm.dumperArrow.activeSelf);
		Assert.False(arm.joystick.activeSelf);
		Assert.Equal(new Vector3(20, 0, -10), follow.transform.position);
		Assert.True(dumper.enabled && dumper.GetComponent<Rotation>().enabled);
		Assert.False(dumper.rigidbody.isKinematic);
		Assert.Same(dumper.gearForward, dumper.GearPad.GetComponent<SpriteRenderer>().sprite);
		Assert.False(exc[1].enabled || exc[1].GetComponent<Rotation>().enabled);
		// Held on the shared gas pad, only the dumper's third wheel gets torque, 600; the disabled
		// excavator's wheel stays at 0.
		Touch(cam, dumper.GasPad);
		Frames(0.1f);
		Assert.Equal(600, Wheel(dumper, 2).motorTorque);
		Assert.Equal(0, Wheel(exc[1], 2).motorTorque);
	}

	[Fact]
	public void BusParkTriggerSwitchesFromDrivingToTheFightOnFoot()
	{
		MainCamera();
		GameObject bus = Box("bus");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<AudioSource>();
		collisiondetector level = Add<collisiondetector>(bus);
		level.bus = bus;
		level.prisoner2 = Hidden("prisoner");
		level.prisoner2.AddComponent<CollisionDetection>();
		Add<CollisionDetect>(level.prisoner2).enabled = false;
		// Everything the park trigger must show starts hidden.
		foreach (GameObject g in new[] { level.time2, level.time3, level.joystick, level.hitbutton, level.stickbutton, level.legbutton, level.cam2, level.round1 }) g.SetActive(false);
		// The final spot sits at (10, 0, 20), turned 90 degrees about y. Snapping there turns the
		// bus's forward from +z to +x, (1, 0, 0).
		level.parkingRef_final.transform.position = new Vector3(10, 0, 20);
		level.parkingRef_final.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Step(0.05f);
		Assert.True(bus.audio.isPlaying);

		GameObject park = Box("park");
		park.tag = "park";
		// The park-tagged trigger freezes and snaps the bus and hands control to the prisoner,
		// with CollisionDetect on and CollisionDetection off. It also shows the fight buttons and
		// timers, hides the driving objects and stops the engine sound.
		bus.SendMessage("OnTriggerEnter", park.collider);
		Assert.True(bus.rigidbody.isKinematic);
		Assert.Equal(new Vector3(10, 0, 20), bus.transform.position);
		Assert.Equal(new Vector3(1, 0, 0), bus.transform.TransformDirection(Vector3.forward));
		Assert.True(level.prisoner2.activeSelf);
		Assert.True(level.prisoner2.GetComponent<CollisionDetect>().enabled);
		Assert.False(level.prisoner2.GetComponent<CollisionDetection>().enabled);
		Assert.True(level.joystick.activeSelf && level.hitbutton.activeSelf && level.stickbutton.activeSelf && level.legbutton.activeSelf);
		Assert.True(level.time2.activeSelf && level.time3.activeSelf && level.cam2.activeSelf && level.round1.activeSelf);
		Assert.False(level.time1.activeSelf || level.race.activeSelf || level.cam1.activeSelf || level.arrow.activeSelf || level.round.activeSelf || level.parking_final.activeSelf);
		Assert.Equal(1, TargetPod.arrowTar);
		Assert.False(bus.audio.isPlaying);
	}

	[Fact]
	public void BusHittingAPedestrianKillsItCrashesCostLivesAndTheDestinationSucceeds()
	{
		GameDialogs d = Dialogs(MainCamera().gameObject);
		GameObject bus = Box("bus");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<AudioSource>();
		collisiondetector level = Add<collisiondetector>(bus);
		// Three lives, each with its own icon.
		level.playerLife = Icons(3);
		level.lifeCount = 3;
		GameObject man = Box("man", 0, 0, 5);
		man.tag = "manhit";
		man.AddComponent<Animation>();
		PathShow pavement = new GameObject("pavement").AddComponent<PathShow>();
		Obj("corner", 0, 0, 50).transform.parent = pavement.transform;
		CharterScript walk = man.AddComponent<CharterScript>();
		walk.path = pavement;
		Host.Step(0.05f);

		// Hitting a manhit-tagged walker plays death, turns off its collider and stops its walk.
		// It also holds the bus kinematic, which is released again within 1.6 seconds.
		bus.SendMessage("OnCollisionEnter", new Collision(man.collider));
		Assert.Equal("death", man.animation.lastPlayed);
		Assert.False(man.collider.enabled);
		Assert.False(walk.enabled);
		Assert.True(bus.rigidbody.isKinematic);
		Frames(1.6f);
		Assert.False(bus.rigidbody.isKinematic);
		Assert.False(man.animation.enabled);
		bus.SendMessage("OnCollisionExit", new Collision(man.collider));

		GameObject destination = Box("goal");
		destination.tag = "destination";
		// Reaching the destination opens the success dialog within 1.3 seconds.
		bus.SendMessage("OnTriggerEnter", destination.collider);
		Frames(1.3f);
		Assert.True(d.success.activeSelf);

		// Crashes count lives down from 3. The first hides icon 1 with no failure. The second, a
		// fresh contact after the exit, hides icon 0 and opens the failed dialog.
		Collision wall = new Collision(Box("wall").collider);
		bus.SendMessage("OnCollisionEnter", wall);
		Assert.False(level.playerLife[1].activeSelf);
		Assert.False(d.failed.activeSelf);
		bus.SendMessage("OnCollisionExit", wall);
		bus.SendMessage("OnCollisionEnter", wall);
		Assert.False(level.playerLife[0].activeSelf);
		Assert.True(d.failed.activeSelf);
	}

	[Fact]
	public void TruckRaySnapsItIntoTheParkingSpotUnderIt()
	{
		// The truck hangs 5 units up; the Parking box at (3, 0, 4) is only detected once the truck
		// is above it.
		GameObject truck = Obj("truck", 0, 5, 0);
		truck.AddComponent<Rigidbody>();
		Detection park = Add<Detection>(truck);
		park.parkingRef.transform.position = new Vector3(10, 0, 20);
		park.parkingRef.transform.rotation = Quaternion.Euler(0, 90, 0);
		park.parking.SetActive(false);
		Box("Parking", 3, 0, 4);
		Host.Step(0.05f);
		Assert.False(park.parking.activeSelf);

		// Over the spot, the truck shows parking, freezes, and moves to the reference's x and z
		// while keeping its own height, giving (10, 5, 20). The 90 degree turn makes it face +x.
		truck.transform.position = new Vector3(3, 5, 4);
		Host.Step(0.05f);
		Assert.True(park.parking.activeSelf);
		Assert.True(truck.rigidbody.isKinematic);
		Assert.Equal(new Vector3(10, 5, 20), truck.transform.position);
		Assert.Equal(new Vector3(1, 0, 0), truck.transform.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void TruckParkingSpotsHandOverToTheWalkerSnapTheTruckAndTheDestinationSucceeds()
	{
		Camera cam = MainCamera();
		GameDialogs d = Dialogs(cam.gameObject);
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
		new GameObject("pause").tag = "pause";
		CarController truck = Car(cam, "truck");
		follow.target = truck.transform;
		// The camera is expected to land exactly on this walker's (0, 0, 30) when the walker takes
		// over.
		follow.target3 = Obj("walker", 0, 0, 30).transform;
		truck.gameObject.AddComponent<AudioSource>();
		Detection2 level = Add<Detection2>(truck.gameObject);
		level.playerAnimal.AddComponent<Animation>().enabled = false;
		foreach (GameObject g in new[] { level.parking33, level.arrow3, level.truckbackpart, level.moveControl, level.parking44 }) g.SetActive(false);
		level.parkingRef4.transform.position = new Vector3(10, 0, 20);
		Host.Step(0.05f);

		GameObject parking2 = Box("Parking2");
		// Parking2 ends the drive: the truck's scripts stop, the camera jumps to the walker,
		// pizzaboy is set and the animal animates. Parking2 hides, and the next spot appears with
		// its arrow, the truck's back part and the move controls.
		truck.SendMessage("OnTriggerEnter", parking2.collider);
		Host.Step(0.05f);
		Assert.False(truck.enabled || truck.GetComponent<Rotation>().enabled);
		Assert.Equal(new Vector3(0, 0, 30), follow.transform.position);
		Assert.True(Detection2.pizzaboy);
		Assert.True(level.playerAnimal.animation.enabled);
		Assert.False(level.gamecontrol.activeSelf || level.arrow2.activeSelf || parking2.activeSelf);
		Assert.True(level.parking33.activeSelf && level.arrow3.activeSelf && level.truckbackpart.activeSelf && level.moveControl.activeSelf);

		GameObject parking4 = Box("Parking4");
		// Parking4 snaps the truck onto parkingRef4 at (10, 0, 20), shows parking44 and hides the
		// arrow.
		truck.SendMessage("OnTriggerEnter", parking4.collider);
		Assert.Equal(new Vector3(10, 0, 20), truck.transform.position);
		Assert.True(level.parking44.activeSelf);
		Assert.False(level.arrow3.activeSelf || parking4.activeSelf);

		// The destination opens success within 0.6 seconds, hides the move joystick and stops
		// time.
		truck.SendMessage("OnTriggerEnter", Box("destination").collider);
		Frames(0.6f);
		Assert.True(d.success.activeSelf);
		Assert.False(level.moveJoyStick.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}
}
