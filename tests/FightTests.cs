/*
 * Checks the fight scripts: blows that take police lives after a delay, police rays that punch
 * back, chains of scripts handing the fight on, attacks from each side, and the paid destination.
 * Many scripts are picked by name through Game and have their public fields set through Set, so
 * one Theory covers a family of near-identical classes. Side scripts that are not under test are
 * added disabled so they cannot attack.
 */
using System;
using UnityEngine;
using Xunit;

public class FightTests : Play
{
	[Fact]
	public void PunchWithinReachTakesAPoliceLifeAfterItsDelayAndTheLastOpensSuccess()
	{
		Fight f = Fight.Build();
		// At z -9.2 the gangster is too far away, so his punch takes no police life.
		f.gangster.transform.position = new Vector3(0, 0, -9.2f);
		Host.Step(0.05f);
		f.gangster.SendMessage("Jumpp");
		Frames(3);
		Assert.Equal(5, Fight.Shown(f.policeLife));

		f.gangster.transform.position = Vector3.zero;
		Host.Step(0.05f);
		f.gangster.SendMessage("Jumpp");
		// The life goes between 1.9 and 2.1 seconds after the blow.
		Frames(1.9f);
		Assert.Equal(5, Fight.Shown(f.policeLife));
		Frames(0.2f);
		Assert.Equal(4, Fight.Shown(f.policeLife));

		// At most 60 punches half a second apart; the loop ends as soon as success shows.
		for (int i = 0; i < 60 && !f.success.activeSelf; i++)
		{
			f.gangster.SendMessage("Jumpp");
			Frames(0.5f);
		}
		Assert.Equal(0, Fight.Shown(f.policeLife));
		Assert.True(f.success.activeSelf);
		Assert.False(f.failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PolicePunchesOnlyWhenItsRaySeesSomethingAndTheLastPunchOpensFailed()
	{
		Fight f = Fight.Build();
		f.police.transform.LookAt(f.gangster.transform);
		// The police faces the gangster, but Physics.Raycast skips disabled boxes, so its ray sees
		// nothing and no life goes.
		f.gangster.GetComponent<BoxCollider>().enabled = false;
		Frames(5);
		Assert.Equal(5, Fight.Shown(f.gangsterLife));

		f.gangster.GetComponent<BoxCollider>().enabled = true;
		Frames(2.6f);
		// Once the collider is back on, a punch lands within 2.6 seconds and the gangster plays
		// "hit".
		Assert.Equal(4, Fight.Shown(f.gangsterLife));
		Assert.Equal("hit", f.gangster.animation.lastPlayed);
		Frames(22);
		Assert.Equal(0, Fight.Shown(f.gangsterLife));
		Assert.True(f.failed.activeSelf);
		Assert.False(f.success.activeSelf);
	}

	[Fact]
	public void WhileTheGangstersBlowLowersTheGateThePoliceNeitherPunchesNorWalks()
	{
		Fight f = Fight.Build();
		f.police.transform.LookAt(f.gangster.transform);
		Host.Step(0.05f);
		// The police's punch is under way when the gangster's lands and lowers the gate for 1 s.
		f.gangster.SendMessage("Jumpp");
		Frames(2.95f);
		Assert.Equal(4, Fight.Shown(f.policeLife));
		Assert.Equal(5, Fight.Shown(f.gangsterLife));

		f.gangster.SendMessage("Jumpp");
		Frames(1.2f);
		Assert.False(Front.b);
		Vector3 stand = f.police.transform.position;
		// The gangster moves within reach, yet the police stays where it stood while the gate is
		// down.
		f.gangster.transform.position = new Vector3(0, 0, -2);
		Frames(0.6f);
		Assert.Equal(stand, f.police.transform.position);
		Frames(0.6f);
		Assert.True(Front.b);
		// Once Front.b is true again the police walks toward the gangster, still without taking a
		// life.
		Assert.NotEqual(stand, f.police.transform.position);
		Assert.Equal("walk", f.police.animation.lastPlayed);
		Assert.Equal(5, Fight.Shown(f.gangsterLife));
	}

	[Fact]
	public void DefeatHandsTheFightToTheNextScriptOfTheChain()
	{
		GameObject gangster = Body("gangster", 0);
		GameObject police1 = Body("police1", 0.8f);
		// The Front1 to Right1 scripts are added disabled so that police1 does not attack back.
		foreach (string side in new[] { "Front1", "Back1", "Left1", "Right1" }) ((Behaviour)AddComponent(police1, Game(side))).enabled = false;
		Add<TargetPod>(Obj("arrow"));
		Police1 first = Add<Police1>(gangster);
		first.gangster = gangster;
		first.police1 = police1;
		first.police2 = Hidden("police2");
		// One life, so a single blow defeats police1.
		first.playerLife = Icons(1);
		first.lifeCount = 1;
		Police2 next = Add<Police2>(gangster);
		next.enabled = false;
		Host.Step(0.05f);

		gangster.SendMessage("Jumpp");
		Frames(2.2f);
		// After 2.2 seconds police2 is shown, TargetPod.arrowTar is 2, the n field is 1 and
		// police1's collider is off; two seconds later the next script takes over.
		Assert.True(first.police2.activeSelf);
		Assert.Equal(2, TargetPod.arrowTar);
		Assert.Equal(1, first.n);
		Assert.False(police1.GetComponent<BoxCollider>().enabled);
		Frames(2);
		Assert.True(next.enabled);
		Assert.False(first.enabled);
	}

	[Fact]
	public void CollisionDetection1HandsPolice2ToCollisionDetection22AndItsDefeatOpensSuccess()
	{
		GameDialogs dialogs = Dialogs(MainCamera().gameObject);
		GameObject gangster = Body("gangster", 0);
		GameObject police1 = Body("police1", 0.8f);
		foreach (string side in new[] { "Front1", "Back1", "Left1", "Right1" }) ((Behaviour)AddComponent(police1, Game(side))).enabled = false;
		GameObject police2 = Body("police2", 2);
		police2.SetActive(false);
		CollisionDetection1 first = Add<CollisionDetection1>(gangster);
		first.gangster = gangster;
		first.police1 = police1;
		first.police2 = police2;
		first.playerLife = Icons(1);
		first.lifeCount = 1;
		CollisionDetection22 next = Add<CollisionDetection22>(gangster);
		next.gangster = gangster;
		next.police = police2;
		next.playerLife = Icons(2);
		next.lifeCount = 2;
		// CollisionDetection22 waits, disabled, until CollisionDetection1 enables it about 4.2
		// seconds after the blow.
		next.enabled = false;
		Host.Step(0.05f);

		gangster.SendMessage("Jumpp");
		Frames(4.2f);
		Assert.True(police2.activeSelf);
		Assert.True(next.enabled);
		Assert.False(first.enabled);
		// Police2 has two lives; punches half a second apart continue until success shows, at most
		// 20 of them.
		for (int i = 0; i < 20 && !dialogs.success.activeSelf; i++)
		{
			gangster.SendMessage("Jumpp");
			Frames(0.5f);
		}
		Assert.Equal(0, Fight.Shown(next.playerLife));
		Assert.True(dialogs.success.activeSelf);
	}

	[Theory]
	[InlineData("Police4", "Jumpp", "4", "Police6", 5, 4)]
	[InlineData("Police4", "Jumpp2", "4", "Police6", 5, 4)]
	[InlineData("Police4", "Jumpp3", "4", "Police6", 5, 4)]
	[InlineData("Kill_6", "Jumpp", "3", "Kill_7", 4, 3)]
	[InlineData("Kill_6", "Jumpp2", "3", "Kill_7", 4, 3)]
	[InlineData("Kill_6", "Jumpp3", "3", "Kill_7", 4, 3)]
	public void DefeatByPunchStickOrKickMovesTheArrowAndCountAlike(string fight, string blow, string sides, string next, int arrow, int beaten)
	{
		GameObject gangster = Body("gangster", 0);
		GameObject police1 = Body("police1", 0.8f);
		// The police carries the side scripts numbered by sides, for example Front4 to Right4 for
		// Police4.
		foreach (string side in new[] { "Front", "Back", "Left", "Right" }) ((Behaviour)AddComponent(police1, Game(side + sides))).enabled = false;
		Component c = Add(gangster, Game(fight));
		Set(c, "gangster", gangster);
		Set(c, "police1", police1);
		Set(c, "playerLife", Icons(1));
		Set(c, "lifeCount", 1);
		((Behaviour)Add(gangster, Game(next))).enabled = false;
		Host.Step(0.05f);

		gangster.SendMessage(blow);
		Frames(2.5f);
		Assert.Equal("death", police1.animation.lastPlayed);
		Assert.Equal(arrow, TargetPod.arrowTar);
		// n is a public field, so it can be read through reflection.
		Assert.Equal(beaten, (int)c.GetType().GetField("n").GetValue(c));
	}

	[Theory]
	[InlineData("Back")]
	[InlineData("Back1")]
	[InlineData("Back2")]
	[InlineData("Back3")]
	[InlineData("Back4")]
	[InlineData("Back5")]
	[InlineData("Back6")]
	[InlineData("Left")]
	[InlineData("Left1")]
	[InlineData("Left2")]
	[InlineData("Left3")]
	[InlineData("Left4")]
	[InlineData("Left5")]
	[InlineData("Left6")]
	[InlineData("Right")]
	[InlineData("Right1")]
	[InlineData("Right2")]
	[InlineData("Right3")]
	[InlineData("Right4")]
	[InlineData("Right5")]
	[InlineData("Right6")]
	public void EachSideOfThePoliceAttacksAgainAfterAPunch(string side)
	{
		GameObject gangster = Body("gangster", 0.5f);
		GameObject police = Body("police", 0);
		// Something within reach of each side's ray.
		Box("left wall", -2);
		Box("right wall", 2);
		Box("back wall", 0, 0, -2);
		GameObject[] lives = Icons(5);
		Component c = Add(police, Game(side));
		Set(c, "gangster", gangster);
		Set(c, "police", police);
		Set(c, "playerLife", lives);
		Set(c, "lifeCount", 5);
		Frames(6.5f);
		// In 6.5 seconds the side attacks twice, so 5 icons drop to 3.
		Assert.Equal(3, Fight.Shown(lives));
	}

	[Theory]
	[InlineData("CollisionDetect")]
	[InlineData("CollisionDetection1")]
	[InlineData("CollisionDetection22")]
	[InlineData("Kill_2")]
	[InlineData("Kill_3")]
	[InlineData("Kill_4")]
	[InlineData("Kill_5")]
	[InlineData("Kill_6")]
	[InlineData("Kill_7")]
	[InlineData("Police1")]
	[InlineData("Police2")]
	[InlineData("Police3")]
	[InlineData("Police4")]
	[InlineData("Police5")]
	[InlineData("Police6")]
	[InlineData("Police7")]
	[InlineData("Police8")]
	[InlineData("Police9")]
	[InlineData("Police10")]
	[InlineData("Police11")]
	[InlineData("Police12")]
	[InlineData("Police13")]
	public void ReachingTheDestinationPaysTheSuccessOnce(string fight)
	{
		GameDialogs dialogs = Dialogs(MainCamera().gameObject);
		GameObject gangster = Body("gangster", 0);
		Component c = Add(gangster, Game(fight));
		Host.Step(0.05f);
		// The destination box lies at z 5; the hit is sent twice but pays 100 only once, and
		// tmCash shows "100".
		ControllerColliderHit goal = new ControllerColliderHit(Box("destination", 0, 0, 5).collider);
		gangster.SendMessage("OnControllerColliderHit", goal);
		gangster.SendMessage("OnControllerColliderHit", goal);
		Assert.True(dialogs.success.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
		Assert.Equal("100", ((TextMesh)c.GetType().GetField("tmCash").GetValue(c)).text);
	}

	static GameObject Body(string name, float z)
	{
		GameObject g = Box(name, 0, 0, z);
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		return g;
	}

	static Type Game(string name)
	{
		// Looks the type up by full name in the assembly that holds Front; Assembly.GetType
		// returns null if no type has that name.
		return typeof(Front).Assembly.GetType(name);
	}

	static void Set(object c, string field, object value)
	{
		// GetField with only a name finds public fields only; with any other name it returns null
		// and SetValue throws.
		c.GetType().GetField(field).SetValue(c, value);
	}
}
