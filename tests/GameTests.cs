/*
 * Xunit tests that play commands through Program.Command and check the space-split screen line and
 * what the stubs log. The constructor sends Console output to this test's writer and resets the
 * count pref, volume and time scale, since these static values outlive a test. Each test then
 * opens its scene with Program.Open.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game as the start plays it: its scenes, its commands, the screen line and what the game logs.
public class GameTests
{
	/// <summary>
	/// Gets only Debug.Log lines, such as ads, OpenURL and Quit, since Play returns screens instead
	/// of printing them.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		PlayerPrefs.SetInt("count", 0);
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}

	static string[] Play(params string[] lines)
	{
		string screen = null;
		foreach (string line in lines)
			screen = Program.Command(line);
		return screen.Split(' ');
	}

	[Fact]
	public void LoadingPanelGivesWayToTheMenuAfterFiveSeconds()
	{
		Program.Open(0);
		// These 49 frames of 0.1 s leave the panel up; one more reaches 5 s, when it gives way.
		Assert.Contains("loading_panal", Play("wait 4.9"));
		string[] screen = Play("wait 0.1");
		Assert.DoesNotContain("loading_panal", screen);
		Assert.Contains("main_menu_panal", screen);
	}

	[Fact]
	public void PlayShowsTheLevelSelectionAndBackTheMenu()
	{
		Program.Open(0);
		string[] screen = Play("wait 5", "play");
		Assert.Contains("level_selection", screen);
		Assert.DoesNotContain("main_menu_panal", screen);
		screen = Play("back");
		Assert.DoesNotContain("level_selection", screen);
		Assert.Contains("main_menu_panal", screen);
	}

	[Fact]
	public void SoundOffAndOnSetTheVolumeAndSwapTheIcons()
	{
		Program.Open(0);
		string[] screen = Play("soundn");
		Assert.Equal("0,", screen[3]);
		Assert.Contains("soundoff", screen);
		Assert.DoesNotContain("soundon", screen);
		screen = Play("soundf");
		Assert.Equal("1,", screen[3]);
		Assert.Contains("soundon", screen);
		Assert.DoesNotContain("soundoff", screen);
	}

	[Fact]
	public void EscapeAsksToQuit()
	{
		Program.Open(0);
		Assert.Contains("quit_panal", Play("Escape"));
		Assert.Contains("Ad: Heyzap", log.ToString());
		Assert.DoesNotContain("quit_panal", Play("no"));
		Play("yes");
		Assert.Contains("Quit", log.ToString());
	}

	[Fact]
	public void MoreOpensTheStorePage()
	{
		Program.Open(0);
		Play("more");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=1234567890123456789", log.ToString());
	}

	[Fact]
	public void LevelsDoneHideTheirLocks()
	{
		// Count 3 hides lock2 to lock4, and "wait 0" shows the screen right after Start without
		// stepping a frame.
		PlayerPrefs.SetInt("count", 3);
		Program.Open(0);
		string[] screen = Play("wait 0");
		Assert.DoesNotContain("lock2", screen);
		Assert.DoesNotContain("lock4", screen);
		Assert.Contains("lock5", screen);
		Assert.Contains("lock12", screen);
	}

	[Fact]
	public void PickingALevelLoadsItFiveSecondsLater()
	{
		Program.Open(0);
		string[] screen = Play("level3");
		Assert.Contains("loading", screen);
		Assert.DoesNotContain("level_selection", screen);
		// Removing carriage returns lets the three log lines be matched as consecutive lines on
		// any platform's newline.
		Assert.Contains("Ad: remove native large top left\nAd: remove native large top right\nAd: interstitial", log.ToString().Replace("\r", ""));
		// The pick itself stepped 0.1 s, so 4.9 s have passed with scene 0 still loaded; at 5 s
		// level 3 loads as scene 4.
		Assert.Equal("0,", Play("wait 4.8")[1]);
		Assert.Equal("4,", Play("wait 0.1")[1]);
	}

	[Fact]
	public void FinishingUnlocksTheNextLevelAndLoadsIt()
	{
		Program.Open(2);
		Assert.Contains("ImageLeft", Play("hit Player"));
		Assert.Equal(0, PlayerPrefs.GetInt("count"));

		string[] screen = Play("hit complete");
		Assert.Contains("comp_Right", screen);
		Assert.Contains("NextTimer_Left=7", screen);
		Assert.DoesNotContain("ImageLeft", screen);
		Assert.Equal("0,", screen[3]);
		Assert.Equal(1, PlayerPrefs.GetInt("count"));
		Assert.DoesNotContain("interstitial", log.ToString());
		// The next-level timer runs down from 7 during the 8 s wait, and the interstitial comes
		// only then.
		Assert.Contains("NextTimer_Right=0", Play("wait 8"));
		Assert.Contains("Ad: interstitial", log.ToString());
		Assert.Equal("2,", Play("wait 4.9")[1]);
		// Level 2, scene 3, is loaded once 13 s of waits have passed since the hit.
		Assert.Equal(new[] { "scene", "3,", "volume", "1," }, Play("wait 0.1")[..4]);

		Play("hit complete", "hit complete");
		Assert.Equal(2, PlayerPrefs.GetInt("count"));
	}

	[Fact]
	public void FailingRestartsTheLevelAndEveryThirdFailShowsAnAd()
	{
		Program.Open(5);
		string[] screen = Play("hit Finish");
		Assert.Contains("SameTimer_Right=7", screen);
		Assert.DoesNotContain("ImageRight", screen);
		Assert.Equal("0,", screen[3]);
		Assert.Contains("fail_Right", Play("wait 7.9"));
		screen = Play("wait 0.1");
		// After 8 s of waiting the fail panel closes and scene 5, level 4, starts again.
		Assert.Equal(new[] { "scene", "5,", "volume", "1," }, screen[..4]);
		Assert.DoesNotContain("fail_Left", screen);
		Assert.Contains("ImageLeft", screen);

		// stop is the second fail and shows no ad; the following hit is the third, which logs the
		// interstitial.
		Assert.Contains("fail_Left", Play("stop"));
		Assert.DoesNotContain("fail_Left", Play("wait 8"));
		Assert.DoesNotContain("interstitial", log.ToString());

		screen = Play("hit Finish", "wait 8");
		Assert.Contains("VRLoading", screen);
		Assert.Contains("Ad: interstitial", log.ToString());
		// VRLoading stays 10 s, then the level restarts with the volume back at 1.
		Assert.Contains("VRLoading", Play("wait 9.9"));
		screen = Play("wait 0.1");
		Assert.DoesNotContain("VRLoading", screen);
		Assert.Contains("ImageLeft", screen);
		Assert.Equal("1,", screen[3]);
	}

	[Fact]
	public void PauseHoldsTheGameUntilResume()
	{
		Program.Open(3);
		Play("hit complete");
		string[] screen = Play("pause");
		Assert.Contains("pause_panal_Right", screen);
		// Pause sets the time scale to 0, so the 20 s wait adds no game time.
		Assert.Equal("0:", screen[5]);
		Assert.Contains("Ad: Heyzap", log.ToString());
		Assert.Contains("NextTimer_Left=7", Play("wait 20"));
		screen = Play("resume");
		Assert.DoesNotContain("pause_panal_Left", screen);
		// Resume restores volume and time to 1, and one second later the timer reads 6.
		Assert.Equal(new[] { "1,", "time", "1:" }, screen[3..6]);
		Assert.Contains("NextTimer_Left=6", Play("wait 1"));
	}

	[Fact]
	public void RestartReloadsTheLevelAndMenuGoesToTheMenu()
	{
		Program.Open(7);
		Play("hit Finish", "pause");
		string[] screen = Play("restart");
		// Restart's load runs at the end of the same frame, with the time scale back at 1.
		Assert.Equal(new[] { "scene", "7,", "volume", "1,", "time", "1:" }, screen[..6]);
		Assert.DoesNotContain("fail_Left", screen);
		Assert.DoesNotContain("pause_panal_Left", screen);
		Play("pause");
		screen = Play("menu");
		Assert.Equal(new[] { "scene", "0,", "volume", "1,", "time", "1:" }, screen[..6]);
		Assert.Contains("loading_panal", screen);
	}

	[Fact]
	public void DemoButtonsAskForTheNativeAds()
	{
		Program.Open(1);
		Play("NativeLarge");
		Assert.Contains("Ad: native large", log.ToString());
		Play("NativeSmall");
		Assert.Contains("Ad: native small top left", log.ToString());
	}
}
