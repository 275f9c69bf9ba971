// The first game's tutorial and the pause, played through the start's scene, and the rules of TutorialControl's
// hooks outside the tutorial.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The first test plays a fresh install through the intro and the tutorial match, gathering each
/// hint name from the screen in order. It then reopens with the saved Data to check that the
/// tutorial is not shown again. The pause test checks that the time scale drops to zero and that a
/// tap while paused changes nothing. The last test calls every TutorialControl hook directly in a
/// returning player's game. It checks that the ref arguments come back unchanged, that no hint is
/// shown and that play is not paused.
/// </summary>
public class TutorialTests
{
	[Fact]
	public void Job21_FirstGameTeachesHintByHintAndIsNotShownAgain()
	{
		string data;
		using (var play = new Play())
		{
			string board = play.Do("wait 16", "click PickTeamButton", "wait 1", "click PlayButton", "wait 6", "screen");
			// The tutorial match is three balls long.
			Assert.Contains("ballsLeftMesh \"3 BALLS LEFT\"", board);
			play.Do("click TapButton", "wait 5");
			string hint = play.Screen();
			Assert.Contains("tutTexts [tutText1]", hint);
			Assert.Contains("tapButton [tapButton] (button)", hint);
			// Without a tap the hint waits: the screen five seconds later is identical.
			play.Do("wait 5");
			Assert.Equal(hint, play.Screen());

			var hints = new List<string>();
			// The loop is capped at 80 taps. A hint name is recorded only when it differs from the
			// last one recorded, so a hint held over several taps counts once.
			for (int step = 0; step < 80 && GST.instance.CurrentState != GST.GAME_WON; step++)
			{
				string shown = Regex.Match(play.Screen(), "tutTexts \\[(\\w+)\\]").Groups[1].Value;
				// An empty match means no hint is up, so it is skipped.
				if (shown != "" && (hints.Count == 0 || hints[hints.Count - 1] != shown)) hints.Add(shown);
				play.Do("click tapButton", "wait 0.5");
			}
			// Only the first eight hints are checked to be tutText1 to tutText8 in order. If fewer
			// than eight were recorded, GetRange throws and the test fails.
			Assert.Equal(new[] { "tutText1", "tutText2", "tutText3", "tutText4", "tutText5", "tutText6", "tutText7", "tutText8" }, hints.GetRange(0, 8));
			Assert.Contains("currentScore \"TOTAL : 3\"", play.Screen());
			Assert.Contains("[analytics] Tutorial Ended", play.Do("wait 8"));
			data = play.Data;
		}
		using (var play = new Play(data))
		{
			// On the second launch the first ball is bowled with no hint on screen.
			string bowled = play.Do("wait 8", "click PlayButton", "wait 6", "click TapButton", "wait 5", "screen");
			Assert.DoesNotContain("tutTexts", bowled);
			Assert.Equal(1, LevelGenerator.instance.currentBall);
		}
	}

	[Fact]
	public void Job22_PauseButtonFreezesPlayIgnoresTapsAndResumes()
	{
		using (var play = new Play(Play.Returning()))
		{
			play.Do("wait 8", "click PlayButton", "wait 6", "click TapButton", "wait 4");
			// The tap made after pausing must not bowl: TARGET_SCORE stays off the screen and
			// timeScale is 0.
			string paused = play.Do("click pausebutton", "tap", "wait 2", "screen");
			Assert.Contains("TogglePause [TogglePause] (button)", paused);
			Assert.DoesNotContain("TARGET_SCORE", paused);
			Assert.Equal(0, Time.timeScale);

			string resumed = play.Do("click TogglePause", "wait 2", "screen");
			// After resuming, Batsman1's body is at (0.2, 0.1, 2.0) and currentRuns is 0, so the
			// tap made while paused scored nothing.
			Assert.Matches("Batsman1\n  body \\[\\w+\\] at \\(0.2, 0.1, 2.0\\)", resumed);
			Assert.Equal(0, LevelGenerator.instance.currentRuns);
			Assert.Contains("pausebutton [pausebutton] (button)", resumed);
			Assert.True(Time.timeScale > 0);
		}
	}

	// Outside the tutorial every ref hook hands its value back unchanged and the step hooks show no hint and
	// hold nothing; a stored power-shot threshold of 0 still never reaches GST's division.
	[Fact]
	public void Rule_OutsideTheTutorialHooksLeaveTheGameAloneAndTheThresholdIsNeverZero()
	{
		// Storing 0 under ObjectiveRewad_Sixes sets up the zero-threshold case checked at the end.
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Sixes", 0))))
		{
			play.Do("wait 8", "click PlayButton", "wait 6", "click TapButton", "wait 4");
			var tutorial = TutorialControl.instance;
			// Each local gets its own value, so a hook that changed any of them would show up in
			// the tuple checks below.
			int balls = 5, extras = 2, quadrant = 3, ball = 4, screenType = 3, perfect = 2, coins = 20;
			float target = 7.5f, runs = 2, time = 2.5f, wait = 0.5f;
			bool field = false, reach = false, rule = false, clear = true, third = true, panel = true, text = true, hud = true, given = false;
			Vector3 position = new Vector3(1, 2, 3);
			IFielder fielder = null;
			tutorial.MakingOver(ref balls, ref target, ref extras);
			tutorial.PlacingFielders(ref field);
			tutorial.ThrowingBallWithRuns(ref runs, 1);
			tutorial.BallThrown(ref time);
			tutorial.ChooseFielder(ref quadrant);
			tutorial.ShotPositionChosen(ref reach);
			tutorial.FielderChosen(ref fielder, position, ref given);
			tutorial.WicketHit(ref rule);
			tutorial.GotOut(ref clear);
			tutorial.ShowThirdUmpire(ref third);
			tutorial.OverRedrawn(ref ball, 3);
			tutorial.MatchOver(ref perfect);
			tutorial.ShowingLevelData(ref screenType);
			tutorial.ShouldShowPanel(ref panel);
			tutorial.SpawningDive(ref wait, ref position);
			tutorial.ShowingUpText(ref text);
			tutorial.TogglingHud(ref hud);
			tutorial.ManOfTheMatchCoins(ref coins);
			Assert.Equal((5, 7.5f, 2, 3, 4, 3, 2, 20), (balls, target, extras, quadrant, ball, screenType, perfect, coins));
			Assert.Equal((2f, 2.5f, 0.5f, new Vector3(1, 2, 3)), (runs, time, wait, position));
			Assert.Equal((false, false, false, true, true, true, true, true, false), (field, reach, rule, clear, third, panel, text, hud, given));

			// The hooks that take no ref arguments are called too. After them no hint may appear
			// on the screen, and nothing in the output may mention Tutorial.
			tutorial.BowlerStartedRunning();
			tutorial.RunTaken(1);
			tutorial.SixGained();
			tutorial.ShowPowerShot();
			tutorial.DiveCollected();
			tutorial.WonMatch();
			string after = play.Do("wait 2", "screen");
			Assert.DoesNotContain("tutTexts", after);
			Assert.DoesNotContain("Tutorial", play.Output);
			Assert.False(tutorial.isGamePaused());
			Assert.True(Time.timeScale > 0);

			// Two perfect runs must be enough for ShouldSpawnPowerUp to return true while the
			// stored threshold is 0.
			GST.instance.IncrementPerfectRuns();
			GST.instance.IncrementPerfectRuns();
			Assert.True(GST.instance.ShouldSpawnPowerUp());
		}
	}
}
