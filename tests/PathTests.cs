/*
 * Tests path walking with CharterScript and two scripts that start or stop walkers: the race
 * countdown in Mission and the timed cut scene in MainEffect. Path builds a path from child point
 * objects. Walker gives a walker speed 10 and an Animation for the clips the scripts play.
 */
using UnityEngine;
using Xunit;

public class PathTests : Play
{
	static PathShow Path(params Vector3[] points)
	{
		PathShow path = new GameObject("path").AddComponent<PathShow>();
		foreach (Vector3 p in points) Obj("point", p.x, p.y, p.z).transform.parent = path.transform;
		return path;
	}

	static CharterScript Walker(string name, PathShow path, bool enabled)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Animation>();
		CharterScript c = g.AddComponent<CharterScript>();
		c.path = path;
		c.speed = 10;
		c.enabled = enabled;
		return c;
	}

	[Fact]
	public void CharterScriptPassesThePointsInOrderComesBackToTheFirstAndStopsWhenDisabled()
	{
		// At speed 10 with 0.1 s frames, a walker covers one unit a frame: 5 frames from the
		// origin to a, 5 more to b and 5 to c. The 7.07 units back to a are done by the eighth
		// frame.
		Vector3 a = new Vector3(0, 0, 5), b = new Vector3(5, 0, 5), c = new Vector3(5, 0, 0);
		CharterScript walker = Walker("walker", Path(a, b, c), true);
		Host.Run(0.5f, 0.1f);
		Assert.Equal(a, walker.transform.position);
		Host.Run(0.2f, 0.1f);
		// Heading from a to b, the walker faces +x.
		Assert.Equal(new Vector3(1, 0, 0), walker.transform.TransformDirection(Vector3.forward));
		Host.Run(0.3f, 0.1f);
		Assert.Equal(b, walker.transform.position);
		Host.Run(0.5f, 0.1f);
		Assert.Equal(c, walker.transform.position);
		Host.Run(0.8f, 0.1f);
		Assert.Equal(a, walker.transform.position);

		// Once disabled, the walker stays at a.
		walker.enabled = false;
		Host.Run(1, 0.1f);
		Assert.Equal(a, walker.transform.position);
	}

	[Fact]
	public void MissionBriefingThenCountdownStartsTheTimerTheRivalsAndTheTyresAndFreesTheCar()
	{
		Camera cam = MainCamera();
		GameObject raceCamera = new GameObject("race camera");
		raceCamera.tag = "Camera";
		TimeController1 timer = Add<TimeController1>(raceCamera);
		timer.enabled = false;
		GameObject tyre = new GameObject("tyre");
		tyre.AddComponent<tyrerotate2>();
		Mission m = Add<Mission>(new GameObject("mission"));
		m.cam = cam;
		m.jumpbutton = Box("go", 0, -2);
		m.usercar.AddComponent<Rigidbody>();
		m.pousecollider.AddComponent<BoxCollider>().enabled = false;
		foreach (GameObject digit in new[] { m.three, m.two, m.one, m.zeero, m.race }) digit.SetActive(false);
		PathShow track = Path(new Vector3(0, 0, 100));
		CharterScript[] rivals = { Walker("c1", track, false), Walker("c2", track, false), Walker("c3", track, false), Walker("c4", track, false) };
		m.c1 = rivals[0].gameObject;
		m.c2 = rivals[1].gameObject;
		m.c3 = rivals[2].gameObject;
		m.c4 = rivals[3].gameObject;
		Host.Step(0.05f);
		Assert.True(m.missiondialogue.activeSelf);
		Assert.True(m.usercar.rigidbody.isKinematic);

		// After the briefing closes, one digit shows each second, with the car frozen and the
		// timer off through all four.
		Click(cam, m.jumpbutton);
		Assert.False(m.missiondialogue.activeSelf);
		Assert.True(m.race.activeSelf);
		foreach (GameObject digit in new[] { m.three, m.two, m.one, m.zeero })
		{
			Frames(1);
			Assert.True(digit.activeSelf);
			Assert.True(m.usercar.rigidbody.isKinematic);
			Assert.False(timer.enabled);
		}
		// 0.7 s after the last digit the race begins: zero hides, the timer, pause collider, tyres
		// and rivals start, and the car is freed. Half a second later each rival has left the
		// origin.
		Frames(0.7f);
		Assert.False(m.zeero.activeSelf);
		Assert.True(timer.enabled);
		Assert.True(m.pousecollider.GetComponent<BoxCollider>().enabled);
		Assert.True(tyrerotate2.tyreR);
		Assert.All(rivals, r => Assert.True(r.enabled));
		Assert.False(m.usercar.rigidbody.isKinematic);
		Frames(0.5f);
		Assert.All(rivals, r => Assert.NotEqual(Vector3.zero, r.transform.position));
	}

	[Fact]
	public void CutSceneAfterSixteenSecondsTheDogJumpsTheGangsterDiesAndBothStop()
	{
		// The far point keeps both walkers moving until the effect stops them.
		PathShow path = Path(new Vector3(0, 0, 1000));
		CharterScript dog = Walker("dog", path, true), gangster = Walker("gangster", path, true);
		MainEffect effect = new GameObject("effect").AddComponent<MainEffect>();
		effect.dog = dog.gameObject;
		effect.gangster = gangster.gameObject;
		// Nothing plays before 16 seconds. By 16.1 the dog has jumped and the gangster stopped
		// walking; 0.2 s later the dog stops and the gangster plays death.
		Frames(15.9f);
		Assert.Null(dog.animation.lastPlayed);
		Frames(0.2f);
		Assert.Equal("jump", dog.animation.lastPlayed);
		Assert.False(gangster.enabled);
		Frames(0.2f);
		Assert.False(dog.enabled);
		Assert.Equal("death", gangster.animation.lastPlayed);
		Vector3 stop = dog.transform.position;
		Frames(1);
		Assert.Equal(stop, dog.transform.position);
	}
}
