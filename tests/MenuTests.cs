/*
 * Covers the menu scripts: the play button, the main menu's ad, exit dialog and buttons, the level
 * selection, and the two vehicle pickers with their prices and locks. Clicks land on boxes placed
 * on screen. Scene requests are read from Host.levelAsked, while ads appear only as logged lines
 * and the exit dialog as recorded Java calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainButtonsPlayAsksForTheFirstGameplayScene()
	{
		new GameObject("buttons").AddComponent<MainButtons>().Btn_Play();
		Assert.Equal(2, Host.levelAsked);
	}

	[Fact]
	public void MainMenuShowsAnAdOpensTheExitDialogAndEachButtonAsksForItsPart()
	{
		Camera cam = MainCamera();
		// Starting the menu logs an interstitial and creates the Java-side exit dialog, which is
		// shown only after exit is clicked.
		string log = Logged(delegate
		{
			Add<mainmenu>(new GameObject("menu"));
			Host.Step(0.05f);
		});
		Assert.Contains("ads: show interstitial default", log);
		Assert.Contains("com.unity.exitdialog.MainActivity.CreateExitDialog", Host.javaCalls);

		// The unit boxes sit 2 units apart, so each click falls on exactly one button; play asks
		// for scene 2.
		Click(cam, Box("play", -4, 0));
		Assert.Equal(2, Host.levelAsked);
		Assert.Contains("ads: more apps link", Logged(() => Click(cam, Box("moreapps", -2, 0))));
		Assert.Contains("ads: feedback mail", Logged(() => Click(cam, Box("feedback", 0, 0))));
		Assert.DoesNotContain("com.unity.exitdialog.MainActivity.ShowExitDialog", Host.javaCalls);
		Click(cam, Box("exit", 2, 0));
		Assert.Contains("com.unity.exitdialog.MainActivity.ShowExitDialog", Host.javaCalls);
	}

	[Fact]
	public void LevelSelectionOpensTheStoredLevelsAndAClickLoadsTheLevelOfThatName()
	{
		PlayerPrefs.SetInt("LevelOpen", 16);
		// levelOpen is one below the stored LevelOpen: 16 stored reads as 15.
		Assert.Equal(15, Add<LevelSelection>(new GameObject("selection")).levelOpen);

		Host.Reset();
		Camera cam = MainCamera();
		Host.loadedLevel = 3;
		GameObject[] levels = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			levels[i] = Box("level" + (i + 1), i * 2, 0);
			levels[i].collider.enabled = false;
			levels[i].AddComponent<SpriteRenderer>();
		}
		GameObject selection = new GameObject("selection");
		selection.AddComponent<AudioSource>();
		LevelSelection s = Add<LevelSelection>(selection);
		s.levels = levels;
		s.backBtn = Box("back", -5, -3);
		s.loading.SetActive(false);
		Assert.Equal(1, s.levelOpen);
		Host.Step(0.05f);
		// Only level 1 is open: its collider turns on and its sprite hides, while level 2 keeps
		// its sprite and stays without a collider.
		Assert.True(levels[0].collider.enabled);
		Assert.False(levels[0].GetComponent<SpriteRenderer>().enabled);
		Assert.False(levels[1].collider.enabled);
		Assert.True(levels[1].GetComponent<SpriteRenderer>().enabled);

		// A click on locked level 2 asks for nothing, while level 1 loads by its name with the
		// loading dialog shown.
		Click(cam, levels[1]);
		Assert.Null(Host.levelAsked);
		Click(cam, levels[0]);
		Assert.True(s.loading.activeSelf);
		Assert.Equal("level1", Host.levelAsked);
		Click(cam, s.backBtn);
		Assert.Equal(1, Host.levelAsked);
	}

	[Fact]
	public void BusPickerStepsWithinItsEntriesAndSelectsOnlyWhatTheCashOpens()
	{
		Camera cam = MainCamera();
		Host.loadedLevel = 2;
		playerselectionscript pick = Add<playerselectionscript>(new GameObject("picker"));
		pick.left = Box("left", -5, 0);
		pick.right = Box("right", 5, 0);
		GameObject select = Box("select", 0, -3);
		Host.Step(0.05f);
		// With no cash stored, the total reads 2000 $ and the first, yellow entry is shown.
		Assert.Equal("2000 $", pick.totalSCore.text);
		Assert.True(pick.yellow.activeSelf && pick.bar1.activeSelf);

		// 400 is short of the second entry's 500 price, so it shows as locked and select asks for
		// nothing.
		PlayerPrefs.SetInt("myCash", 400);
		Click(cam, pick.left);
		Assert.True(pick.red.activeSelf && pick.bar2.activeSelf);
		Assert.False(pick.yellow.activeSelf || pick.bar1.activeSelf);
		Assert.True(pick.textLocked.activeSelf && pick.prizeObj.activeSelf);
		Assert.Equal("500 $", pick.prices.text);
		Click(cam, select);
		Assert.Null(Host.levelAsked);

		Click(cam, pick.left);
		Assert.True(pick.three.activeSelf && pick.bar3.activeSelf);
		// From the third entry, two more lefts stop at the fourth, the last, and bus reads 4.
		// Three rights then step back to the first.
		for (int i = 0; i < 2; i++) Click(cam, pick.left);
		Assert.True(pick.four.activeSelf && pick.bar4.activeSelf);
		Assert.False(pick.three.activeSelf || pick.bar3.activeSelf);
		Assert.Equal(4, playerselectionscript.bus);
		for (int i = 0; i < 3; i++) Click(cam, pick.right);
		Assert.True(pick.yellow.activeSelf);

		// At exactly 500 the second entry unlocks, and select asks for scene 3.
		PlayerPrefs.SetInt("myCash", 500);
		Click(cam, pick.left);
		Assert.False(pick.textLocked.activeSelf);
		Click(cam, select);
		Assert.Equal(3, Host.levelAsked);

		// A later visit shows the saved cash.
		playerselectionscript again = Add<playerselectionscript>(new GameObject("picker again"));
		Host.Step(0.05f);
		Assert.Equal("500 $", again.totalSCore.text);
		Assert.Equal(500, PlayerPrefs.GetInt("myCash"));
	}

	[Fact]
	public void ExcavatorPickerLocksTheSecondEntryBelow2500AndSelectsTheFirst()
	{
		Camera cam = MainCamera();
		Host.loadedLevel = 2;
		excavatorselectionscript pick = Add<excavatorselectionscript>(new GameObject("picker"));
		pick.left = Box("left", -5, 0);
		pick.right = Box("right", 5, 0);
		GameObject select = Box("select", 0, -3);
		Host.Step(0.05f);
		Assert.True(pick.yellow.activeSelf);

		// Two lefts reach the red entry and stop there; its 2500 price keeps it locked, so select
		// asks for nothing.
		Click(cam, pick.left);
		Click(cam, pick.left);
		Assert.True(pick.red.activeSelf);
		Assert.False(pick.yellow.activeSelf);
		Assert.True(pick.textLocked.activeSelf);
		Assert.Equal("Price: 2500 $", pick.prices.text);
		Click(cam, select);
		Assert.Null(Host.levelAsked);

		Click(cam, pick.right);
		Click(cam, pick.right);
		Assert.True(pick.yellow.activeSelf);
		Assert.False(pick.textLocked.activeSelf);
		Click(cam, select);
		Assert.Equal(3, Host.levelAsked);
	}
}
