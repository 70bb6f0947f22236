/*
 * Runs each prop behaviour through the Host test loop, advancing time with Host.Step, Host.Run or
 * Frames, then checks the resulting transforms, camera rect and drawn lines. TargetPod.arrowTar
 * and tyrerotate2.tyreR are static, so a value one test sets stays set for later tests in the same
 * process.
 */
using UnityEngine;
using Xunit;

public class PropTests : Play
{
	[Fact]
	public void TargetPodFacesTheTargetArrowTarNamesAndMapPointFollowsTheCarOnTheGround()
	{
		TargetPod pod = Add<TargetPod>(new GameObject("pod"));
		pod.arrowTarget.transform.position = new Vector3(0, 0, 5);
		pod.arrowTarget4.transform.position = new Vector3(-5, 0, 0);
		Host.Step(0.05f);
		Assert.Equal(Vector3.forward, pod.transform.TransformDirection(Vector3.forward));
		// With arrowTar at 3 the pod turns toward arrowTarget4 at (-5,0,0), so its forward becomes
		// Vector3.left.
		TargetPod.arrowTar = 3;
		Host.Step(0.05f);
		Assert.Equal(Vector3.left, pod.transform.TransformDirection(Vector3.forward));
		// An index of 9 leaves the pod still facing left, the facing it had before.
		TargetPod.arrowTar = 9;
		Host.Step(0.05f);
		Assert.Equal(Vector3.left, pod.transform.TransformDirection(Vector3.forward));

		MapPoint map = Add<MapPoint>(new GameObject("map"));
		map.point.transform.position = new Vector3(0, 10, 0);
		map.usercar.transform.position = new Vector3(3, 7, 4);
		Host.Step(0.05f);
		// The point keeps its own height of 10 and takes the car's x and z.
		Assert.Equal(new Vector3(3, 10, 4), map.point.transform.position);
	}

	[Fact]
	public void BulletFliesForwardAndGoesAfterTwoRealSecondsEvenWhilePaused()
	{
		GameObject bullet = new GameObject("bullet");
		bullet.transform.rotation = Quaternion.Euler(0, 90, 0);
		bullet.AddComponent<Bullet>();
		Frames(1);
		// A yaw of 90 degrees points the bullet's forward along +x.
		Assert.Equal(new Vector3(0.8f, 0, 0), bullet.transform.position);
		Time.timeScale = 0;
		Frames(0.9f);
		Assert.True(bullet);
		Assert.Equal(new Vector3(0.8f, 0, 0), bullet.transform.position);
		// The 1 + 0.9 elapsed so far stays under two seconds and the extra 0.2 crosses it, even
		// though timeScale was 0.
		Frames(0.2f);
		Assert.False(bullet);
	}

	[Fact]
	public void DelItSelfRisesEachFrameAndEnemClosesOnItsTargetAtOneUnitASecond()
	{
		GameObject riser = Obj("cash", 1, 2, 3);
		riser.AddComponent<DelItSelf>();
		enem chaser = new GameObject("enemy").AddComponent<enem>();
		chaser.Target = Obj("target", 0, 0, 10).transform;
		Host.Run(2, 0.1f);
		// The riser's y goes from 2 to 4, and the chaser covers 2 of the 10 units toward its
		// target.
		Assert.Equal(new Vector3(1, 4, 3), riser.transform.position);
		Assert.Equal(new Vector3(0, 0, 2), chaser.transform.position);
	}

	[Fact]
	public void RaceTyresTurnOnlyOnceTheRaceStartsBikeTyresFromTheStart()
	{
		GameObject race = new GameObject("race tyre"), bike = new GameObject("bike tyre");
		race.AddComponent<tyrerotate2>();
		bike.AddComponent<tyrerotate3>();
		Host.Step(0.05f);
		// Before tyreR is set the race tyre keeps its starting facing, while the bike tyre has
		// already turned.
		Assert.Equal(Vector3.forward, race.transform.TransformDirection(Vector3.forward));
		Assert.NotEqual(Vector3.forward, bike.transform.TransformDirection(Vector3.forward));
		tyrerotate2.tyreR = true;
		Host.Step(0.05f);
		Assert.NotEqual(Vector3.forward, race.transform.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void PathShowDrawsALineBetweenEachPairOfChildren()
	{
		GameObject path = Obj("path", 9, 9, 9);
		path.AddComponent<PathShow>();
		Vector3[] points = { new Vector3(0, 0, 1), new Vector3(0, 0, 2), new Vector3(3, 0, 2) };
		foreach (Vector3 p in points) Obj("point", p.x, p.y, p.z).transform.parent = path.transform;
		path.SendMessage("OnDrawGizmos");
		Assert.Equal(2, Host.lines.Count);
		// Lines join the children's world positions in child order, and the parent at (9,9,9) is
		// not part of any line.
		Assert.Equal(new[] { points[0], points[1] }, Host.lines[0]);
		Assert.Equal(new[] { points[1], points[2] }, Host.lines[1]);
	}

	[Fact]
	public void ViewportRectComesFromItsMarkersAndUtilsScalesTheLayoutToTheScreen()
	{
		Host.screenWidth = 800;
		Host.screenHeight = 600;
		Camera source = MainCamera();
		GameObject view = new GameObject("viewport camera");
		Camera cam = view.AddComponent<Camera>();
		UIViewport viewport = view.AddComponent<UIViewport>();
		viewport.topLeft = Obj("top left").transform;
		viewport.topLeft.position = source.ScreenToWorldPoint(new Vector3(100, 500, 10));
		viewport.bottomRight = Obj("bottom right").transform;
		viewport.bottomRight.position = source.ScreenToWorldPoint(new Vector3(300, 200, 10));
		Host.Step(0.05f);
		// x is 100/800 = 0.125, y is the lower marker's 200/600 = 0.333, width is 200/800 = 0.25
		// and height is (500-200)/600 = 0.5.
		Assert.Equal(0.125f, cam.rect.x, 3);
		Assert.Equal(0.333f, cam.rect.y, 3);
		Assert.Equal(0.25f, cam.rect.width, 3);
		Assert.Equal(0.5f, cam.rect.height, 3);
		Assert.Equal(0.5f, cam.orthographicSize, 3);

		Host.screenWidth = 1280;
		Host.screenHeight = 720;
		// At 1280 by 720, getX scales 400 by 1.6 and getY scales 240 by 1.5, so each axis has its
		// own scale.
		Assert.Equal(640, Utils.getX(400), 3);
		Assert.Equal(360, Utils.getY(240), 3);
	}
}
