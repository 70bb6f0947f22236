/*
 * Builds the bike level by hand and checks collisionBike1, CameraFollow, GameDialogs and
 * TimeController1 by sending messages, clicking and stepping time. Level fills the three fields
 * and must run first in any test that uses them; the race timer test builds its own camera and
 * leaves them unset. The scripts read the level number through Host.loadedLevel, and the tests
 * also depend on static state: PlayerPrefs, Time.timeScale and TimeController's flags.
 */
using UnityEngine;
using Xunit;

public class BikeTests : Play
{
	GameDialogs dialogs;
	CameraFollow follow;
	collisionBike1 ride;

	/// <summary>The bike level: the rider's bike and the camera tagged Camera with the dialogs and the follower.</summary>
	void Level(int level)
	{
		// The coin test passes 3, which its name calls a coin level; the crash and parking tests
		// pass 4.
		Host.loadedLevel = level;
		GameObject bike = Box("bike");
		bike.AddComponent<AudioSource>();
		bike.AddComponent<Rigidbody>();
		// The parking test watches tyres[1], the back tyre, to see whether the wheels turn.
		bike.AddComponent<tyrerotate>().tyres = new[] { new GameObject("front tyre").transform, new GameObject("back tyre").transform };
		foreach (Transform tyre in bike.GetComponent<tyrerotate>().tyres) tyre.parent = bike.transform;
		ride = Add<collisionBike1>(bike);
		ride.mycoins = Icons(5);
		ride.myArrow = Icons(5);
		// Only the first coin and arrow icons start shown; each pickup hides icon i and shows i +
		// 1.
		for (int i = 1; i < 5; i++)
		{
			ride.mycoins[i].SetActive(false);
			ride.myArrow[i].SetActive(false);
		}
		// Three icons with lifeCount 3; the crash test takes them from index 2 down to 0.
		ride.playerLife = Icons(3);
		ride.lifeCount = 3;
		GameObject cam = Obj("bike camera", 0, 0, -10);
		// The tag is Camera, not MainCamera, so Camera.main never returns this object.
		cam.tag = "Camera";
		dialogs = Dialogs(cam);
		follow = cam.AddComponent<CameraFollow>();
		follow.target = bike.transform;
		// With offset (0, 2, -5), the camera settles at the parked target plus the offset, (0, 2,
		// 45), and later at the walker plus the offset, (0, 2, 75).
		follow.target2 = Obj("parked", 0, 0, 50).transform;
		follow.target3 = Obj("walker", 0, 0, 80).transform;
		follow.offset = new Vector3(0, 2, -5);
		Host.Step(0.05f);
	}

	[Fact]
	public void CoinsPayTwentyEachShowTheNextAndTheFifthOnACoinLevelOpensSuccess()
	{
		Level(3);
		GameObject coin = Box("coin");
		coin.tag = "coin";
		for (int i = 0; i < 5; i++)
		{
			// The same coin arrives twice in one frame; the total still grows by only 20, so the
			// repeat is ignored.
			ride.SendMessage("OnTriggerEnter", coin.collider);
			ride.SendMessage("OnTriggerEnter", coin.collider);
			// After the third coin, i is 2 and the total is 20 * 3 = 60.
			Assert.Equal(20 * (i + 1), PlayerPrefs.GetInt("coins"));
			Assert.False(ride.mycoins[i].activeSelf);
			Assert.False(ride.myArrow[i].activeSelf);
			if (i < 4) Assert.True(ride.mycoins[i + 1].activeSelf && ride.myArrow[i + 1].activeSelf);
			Assert.False(dialogs.success.activeSelf);
			Frames(1.1f);
		}
		Assert.Equal("5", ride.tmCoins.text);
		Assert.True(dialogs.success.activeSelf);
		// Success also stops time and puts 100 in myCash.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(100, PlayerPrefs.GetInt("myCash"));

		// The success was asked for once: with time running again it does not come back.
		dialogs.success.SetActive(false);
		Time.timeScale = 1;
		Frames(3);
		Assert.False(dialogs.success.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
	}

	[Fact]
	public void EachCrashTakesALifeIconOnceUntilTheContactEndsAndTheLastOpensFailed()
	{
		Level(4);
		Collision wall = new Collision(Box("wall").collider);
		GameObject ground = Box("ground");
		ground.tag = "ground";
		// A touch with the tagged ground comes first and must leave every life icon shown.
		ride.SendMessage("OnCollisionEnter", new Collision(ground.collider));
		Assert.True(ride.playerLife[2].activeSelf);
		for (int i = 2; i >= 0; i--)
		{
			// Two hits from the same wall take only one icon; the OnCollisionExit at the end of
			// the loop lets the next pass take another.
			ride.SendMessage("OnCollisionEnter", wall);
			ride.SendMessage("OnCollisionEnter", wall);
			Assert.False(ride.playerLife[i].activeSelf);
			if (i > 0) Assert.True(ride.playerLife[i - 1].activeSelf);
			// The failed dialog appears only when the last icon, index 0, is gone.
			Assert.Equal(i == 0, dialogs.failed.activeSelf);
			ride.SendMessage("OnCollisionExit", wall);
		}
	}

	[Fact]
	public void Parking3SnapsTheBikeHandsTheCameraOnAndAfterTwoSecondsTheRiderWalksOffAndTheTyresStop()
	{
		Level(4);
		ride.transform.position = new Vector3(9, 1, 19);
		ride.parkingRef.transform.position = new Vector3(10, 0, 20);
		Transform tyre = ride.GetComponent<tyrerotate>().tyres[1];
		Quaternion turned = tyre.localRotation;
		Host.Step(0.05f);
		// The follower sits at the bike, (9, 1, 19), plus the offset, (0, 2, -5).
		Assert.Equal(new Vector3(9, 3, 14), follow.transform.position);
		Assert.NotEqual(turned, tyre.localRotation);
		Assert.Equal(Vector3.up, ride.transform.TransformDirection(Vector3.up));

		GameObject parking = Box("Parking3", 9, 1, 19);
		ride.SendMessage("OnTriggerEnter", parking.collider);
		Host.Step(0.05f);
		// Destroy is queued until the end of the frame, so the step above is what makes the
		// destroyed object test false through Object's bool conversion.
		Assert.False(parking);
		// x and z are taken from parkingRef at (10, 0, 20), while the bike keeps its own y of 1.
		Assert.Equal(new Vector3(10, 1, 20), ride.transform.position);
		Assert.True(ride.rigidbody.isKinematic);
		Assert.Equal(new Vector3(0, 2, 45), follow.transform.position);

		// Two seconds of play pass, after which the camera moves on to the walker and the bike is
		// no longer kinematic.
		Frames(2);
		Assert.Equal(new Vector3(0, 2, 75), follow.transform.position);
		Assert.True(ride.finalPoint.activeSelf);
		Assert.False(ride.firstperson.activeSelf);
		Assert.False(ride.rigidbody.isKinematic);
		turned = tyre.localRotation;
		Host.Step(0.05f);
		// A frame after the walk-off, the back tyre no longer turns.
		Assert.Equal(turned, tyre.localRotation);
	}

	[Fact]
	public void RaceTimerGoesOnAfterPauseAndResumeAndRunningOutOpensTheTimesUpDialogOnce()
	{
		// Left over from an earlier level's time-out.
		TimeController.isTimeOver = true;
		GameObject cam = Obj("race camera");
		cam.tag = "Camera";
		GameDialogs d = Dialogs(cam);
		TimeController1 timer = Add<TimeController1>(cam);
		timer.cam = MainCamera();
		timer.buttonPaused = Box("pause");
		// Clicking the pause button opens the paused dialog, and Btn_Resume then closes it.
		Click(timer.cam, timer.buttonPaused);
		Assert.True(d.paused.activeSelf);
		d.Btn_Resume();
		Host.Run(100, 1);
		// After the first run the timer reads "0" but the times-up dialog has not opened yet; it
		// only opens during the further run.
		Assert.Equal("0", timer.timeTM.text);
		Assert.False(d.timesup.activeSelf);
		Host.Run(2, 1);
		Assert.True(d.timesup.activeSelf);
		Assert.Equal(0, Time.timeScale);

		d.timesup.SetActive(false);
		Time.timeScale = 1;
		Host.Run(3, 1);
		Assert.False(d.timesup.activeSelf);
	}
}
