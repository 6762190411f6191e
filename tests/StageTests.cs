/*
 * Drives whole stages through Program.BuildStage and Program.Command and checks the start menu,
 * clock, pause, reset points, crash, finish records and steering layout. Checks read what OnGUI
 * drew, the static time and sound flags, and PlayerPrefs. Begin sets the screen and option
 * statics, builds a stage and runs one zero-length frame so each script's Start runs and the start
 * menu is drawn; Play then clicks play. Engine, DATA, PlayerPrefs and MainControl's flags are
 * static and shared, so tests run one at a time, each builds a fresh stage, and PlayerPrefs
 * carries over from test to test.
 */
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StageTests
{
	/// <summary>
	/// Sets the same statics Program.Main sets from its arguments, then builds the stage and runs
	/// its first frame.
	/// </summary>
	static void Begin(string level, string type = "race", int width = 1024, int height = 768, int steerPos = 1, int controlType = 0)
	{
		Screen.width = width;
		Screen.height = height;
		DATA.optSteerPos = steerPos;
		DATA.optControlType = controlType;
		Program.BuildStage(level, type);
		Engine.Frame(0);
	}
	static void Play(string level, string type = "race")
	{
		Begin(level, type);
		Program.Command("click play");
	}

	[Theory]
	[InlineData("level3", "race", "box Complete the obstacle course as quick as you can")]
	[InlineData("level3", "soccer", "box Push the ball through the obstacle course to finish")]
	[InlineData("freeroam2", "race", "box Have fun")]
	public void StartMenuFreezesTheWorldUntilPlay(string level, string type, string message)
	{
		Begin(level, type);
		// The world stands still under the start menu; the three resetPoint triggers give rpCount
		// 3.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(message, Engine.drawn);
		Assert.Equal(3, Program.main.rpCount);

		Program.Command("click play");
		Assert.Equal(0.8f, Time.timeScale);
		Assert.DoesNotContain(message, Engine.drawn);
		// The play click starts a coroutine that waits one frame; the command's second frame runs
		// it, so the sound is on by now.
		Assert.True(Program.car.audio.isPlaying);
	}

	[Fact]
	public void StartMenuCloseLoadsTheMenu()
	{
		Begin("level3");
		Program.Command("click close");
		Assert.Equal("levelload", Engine.loading);
		Assert.Equal("menu", DATA.levelToLoad);
	}

	[Fact]
	public void ClockShowsMinutesSecondsAndTenths()
	{
		Play("level3");
		// Game time gains 0.8 * 1.2 = 0.96 s a second.
		Engine.Frame(62.5f);
		Assert.Contains("label 1:00.0", Engine.drawn);
		// Game time reaches 62.5 s * 0.96 = 60 s, shown as 1:00.0; adding 5.5625 s * 0.96 = 5.34 s
		// makes 65.34 s, shown as 1:05.3.
		Engine.Frame(5.5625f);
		Assert.Contains("label 1:05.3", Engine.drawn);
	}

	[Fact]
	public void ClockStandsStillUnderAMenuAndIsNotDrawnOnFreeStages()
	{
		Begin("level3");
		Time.timeScale = 1;
		// Even with timeScale forced to 1, five seconds under the start menu leave the clock at
		// 0:00.0.
		Engine.Frame(5);
		Assert.Contains("label 0:00.0", Engine.drawn);

		Play("freeroam2");
		Program.Command("wait 1");
		// On a free stage neither the clock label nor its board is drawn.
		Assert.DoesNotContain(Engine.drawn, item => item.StartsWith("label") || item == "box timeBoard");
	}

	[Fact]
	public void EscapePausesOnlyDuringPlayUntilPlay()
	{
		Begin("level3");
		// Escape under the start menu is ignored; the play click then starts the stage unpaused.
		Program.Command("key escape");
		Program.Command("click play");
		Assert.False(MainControl.PAUSE);
		Assert.DoesNotContain("box Game paused", Engine.drawn);

		Program.Command("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Contains("box Game paused", Engine.drawn);

		Program.Command("click play");
		Assert.Equal(0.8f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.DoesNotContain("box Game paused", Engine.drawn);
	}

	[Fact]
	public void LosingFocusPausesOnlyDuringPlay()
	{
		Begin("level3");
		// Losing focus under the start menu changes neither pause flag.
		Program.Command("blur");
		Assert.False(MainControl.PAUSE);
		Assert.False(AudioListener.pause);

		Program.Command("click play");
		Program.Command("blur");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Contains("box Game paused", Engine.drawn);
	}

	[Fact]
	public void ResetBringsTheCarBackOnlyDuringPlay()
	{
		Begin("level3");
		Program.Command("move 5 0 40");
		Program.Command("click reset");
		// Reset under the start menu leaves the car where it was moved.
		Assert.Equal(new Vector3(5, 0, 40), Program.car.transform.position);

		Program.Command("click play");
		Program.car.rigidbody.velocity = new Vector3(0, 0, 9);
		Program.Command("click reset");
		// Back to the start at the origin, with the velocity zeroed too.
		Assert.Equal(Vector3.zero, Program.car.transform.position);
		Assert.Equal(Vector3.zero, Program.car.rigidbody.velocity);
	}

	[Fact]
	public void ResetBringsTheCarToTheLastPassedResetPointUntilItCrashes()
	{
		Play("level3");
		Program.Command("enter rp1");
		Program.Command("enter rp2");
		Program.Command("move 3 0 250");
		Program.Command("click reset");
		// rp2 at z 200 was the last reset point passed.
		Assert.Equal(new Vector3(0, 0, 200), Program.car.transform.position);

		// 20 is over crashSpeed 15, so the car crashes and later resets are ignored.
		Program.Command("hit 20");
		Program.Command("move 3 0 250");
		Program.Command("click reset");
		Assert.Equal(new Vector3(3, 0, 250), Program.car.transform.position);
	}

	static string Finish(float seconds)
	{
		// Each call builds level7 afresh; only PlayerPrefs carries the record from one call to the
		// next.
		Play("level7");
		Engine.Frame(seconds);
		Program.Command("enter finish");
		// A hit after the finish no longer crashes the car.
		Program.Command("hit 20");
		Assert.DoesNotContain("box You have crashed", Engine.drawn);
		// The first box other than the time board, which here is the end message.
		return Engine.drawn.Find(item => item.StartsWith("box ") && item != "box timeBoard");
	}

	[Fact]
	public void FinishKeepsTheFastestTimeAsTheStageRecord()
	{
		// After finishing level 7, lastLvl goes from 6 to 7.
		PlayerPrefs.SetInt("lastLvl", 6);
		// 10 s real time is 9.6 s of game time.
		Assert.Equal("box New stage record", Finish(10));
		Assert.Equal(7, PlayerPrefs.GetInt("lastLvl"));
		Assert.Equal(9.6f, PlayerPrefs.GetFloat("lvlTime7"), 3);
		Assert.Equal(9.6f, PlayerPrefs.GetFloat("timeL7"), 3);

		// 12 s gives 11.52 s, slower than 9.6, so both stored times stay at 9.6 and the message
		// differs.
		Assert.Equal("box Stage complete, good job", Finish(12));
		Assert.Equal(9.6f, PlayerPrefs.GetFloat("timeL7"), 3);
		Assert.Equal(9.6f, PlayerPrefs.GetFloat("lvlTime7"), 3);

		// 5 s gives 4.8 s, a new best, so both stored times drop to 4.8.
		Assert.Equal("box New stage record", Finish(5));
		Assert.Equal(4.8f, PlayerPrefs.GetFloat("timeL7"), 3);
		Assert.Equal(4.8f, PlayerPrefs.GetFloat("lvlTime7"), 3);
	}

	[Theory]
	[InlineData("level3", "replay", "level3")]
	[InlineData("level3", "next", "level4")]
	[InlineData("level3", "close", "menu")]
	[InlineData("level15", "next", null)]
	public void EndMenuLoadsTheNextScene(string level, string button, string scene)
	{
		// Cleared first because DATA is static and keeps the value from earlier tests.
		DATA.levelToLoad = null;
		Play(level);
		Program.Command("enter finish");
		Program.Command("click " + button);
		Assert.Equal(scene, DATA.levelToLoad);
		// When no scene is chosen, as for next on level15, nothing is loaded.
		Assert.Equal(scene == null ? null : "levelload", Engine.loading);
	}

	[Theory]
	[InlineData("level4", "level4")]
	[InlineData("freeroam2", "freeroam2")]
	public void CrashShowsOnlyOverCrashSpeedAndReplaysTheStage(string level, string scene)
	{
		Play(level);
		// 10 is under crashSpeed 15, so no crash.
		Program.Command("hit 10");
		Assert.DoesNotContain("box You have crashed", Engine.drawn);
		Program.Command("hit 20");
		Assert.Contains("box You have crashed", Engine.drawn);
		Assert.True(Program.car.isCrashed);
		// Once crashed, reaching the finish no longer ends the stage.
		Program.Command("enter finish");
		Assert.False(MainControl.END);

		Program.Command("click replay");
		Assert.Equal(scene, DATA.levelToLoad);
	}

	/// <summary>
	/// Each row gives steerPos, width and height, then the x, y of up, down, left and right: layout
	/// 1 at 1024x768 puts up at (12, 140) and right at (884, 12).
	/// </summary>
	[Theory]
	[InlineData(1, 1024, 768, 12, 140, 12, 12, 744, 12, 884, 12)]
	[InlineData(1, 480, 320, 10, 110, 10, 10, 260, 10, 370, 10)]
	[InlineData(2, 1024, 768, 374, -236, 374, -374, -502, -374, -374, -374)]
	[InlineData(2, 480, 320, 130, -50, 130, -150, -230, -150, -130, -150)]
	public void SteeringButtonsFollowLayoutAndScreen(int steerPos, int width, int height, params int[] xy)
	{
		Begin("level3", "race", width, height, steerPos);
		string[] names = { "up", "down", "left", "right" };
		for (int i = 0; i < 4; i++) {
			Rect inset = Engine.scene.Find(go => go.name == names[i]).guiTexture.pixelInset;
			Assert.Equal((xy[2 * i], xy[2 * i + 1]), ((int)inset.x, (int)inset.y));
			// Buttons are 128 wide on screens wider than 500 pixels, otherwise 100.
			Assert.Equal(width > 500 ? 128 : 100, inset.width);
		}
	}

	[Fact]
	public void TiltControlHidesLeftAndRight()
	{
		// Control type 1 is tilt, so only left and right are hidden.
		Begin("level3", "race", 1024, 768, 1, 1);
		Assert.False(Engine.scene.Find(go => go.name == "left").guiTexture.enabled);
		Assert.False(Engine.scene.Find(go => go.name == "right").guiTexture.enabled);
		Assert.True(Engine.scene.Find(go => go.name == "up").guiTexture.enabled);
	}
}
