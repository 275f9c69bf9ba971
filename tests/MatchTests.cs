// Jobs 4-9 and 11 (running, winning, perfect runs and the power shot, dives, pick-ups, overthrows, wickets, the
// third umpire), played through the start's scene with each tap timed from the game's own state, and the match
// rules they rest on.
using System;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

// Plays deliveries the way a player does, timing each tap from the game's state rather than from frame counts.
public static class Match
{
	public static T Tagged<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	public static Batsman Striker => Tagged<Batsman>("Batsman1");
	public static Bowl Bowl => Tagged<Bowl>("Bowler");
	public static int Score => GST.instance.GetScore();

	// From the main menu: PLAY, then TAP on the level board.
	public static void Start(Play play) => play.Do("wait 3", "click PlayButton", "wait 4", "click TapButton");

	// Runs frame by frame (a wait without its echo) until the condition holds, for at most the given seconds.
	public static void Until(Play play, Func<bool> done, float seconds = 20)
	{
		for (int frame = 0; frame < seconds * 60 && !done(); frame++) Game.Wait(1 / 60f);
		Assert.True(done(), "waited " + seconds + " s in vain");
	}

	// Waits for the next ball to be bowled; answers when its throw will reach the stumps: the 1.5 s delivery, the
	// hit's flight to the fielder, his throw.
	public static float Bowled(Play play)
	{
		int ball = LevelGenerator.instance.currentBall;
		Until(play, () => LevelGenerator.instance.currentBall > ball);
		return Time.time + 1.5f + Bowl.finalPosTime + Bowl.throwBackTime;
	}

	// On the next ball: a tap as it comes, so the runners set off as it is hit, then a tap after each run for one
	// more while it can be made before the throw; answers the runs scored.
	public static int Runs(Play play)
	{
		float arrival = Bowled(play);
		int start = Score;
		play.Do("tap");
		for (int score = start; ; score = Score)
		{
			Until(play, () => Score > score || Time.time > arrival + 0.5f);
			if (Time.time + 2 * Mathf.Abs(Striker.GetPositionZ()) / Striker.GetSpeed() > arrival - 0.1f) return Score - start;
			play.Do("tap");
		}
	}

	// On the next ball: a tap as it comes, then one as the striker is half his perfect window from the far crease.
	public static void PerfectRun(Play play)
	{
		Bowled(play);
		play.Do("tap");
		Until(play, () => Striker.GetPositionZ() < -2 + Striker.perfectWindow / 2 * Striker.GetSpeed());
		play.Do("tap");
	}

	// Waits for the power shot to be offered as the bowler runs up and plays it with the six button; answers the
	// runs the ball then scores.
	public static int PowerShot(Play play)
	{
		Until(play, () => GST.instance.HasPowerShot());
		int score = Score;
		play.Do("click sixButton");
		Until(play, () => Score != score);
		return Score - score;
	}

	// Sets off one run timed so that the striker, running from his crease (z 2) to the far one, is at z when the
	// throw arrives: the tap's two frames and the frame the throw lands in make him start three frames late.
	public static void SetOff(Play play, float arrival, float z)
	{
		Until(play, () => Time.time >= arrival - (2 - z) / Striker.GetSpeed() - 3 / 60f);
		play.Do("tap");
	}

	// On the next ball: a run set off so late that the throw finds both runners mid-pitch; waits for the wicket.
	public static void RunOut(Play play)
	{
		int wickets = GST.instance.wicketLeft;
		SetOff(play, Bowled(play), 0);
		Until(play, () => GST.instance.wicketLeft < wickets);
	}
}

public class MatchTests
{
	[Fact]
	public void Job04_TappedRunsReachTheHudScoreAndTheTargetWinsTheLevel()
	{
		using (var play = new Play(Play.Returning()))
		{
			Match.Start(play);
			while (GST.instance.CurrentState == GST.GAME_PLAY) Match.Runs(play);
			Assert.Equal(GST.GAME_WON, GST.instance.CurrentState);
			int won = Match.Score, coins = StoreInventory.GetItemBalance("gold_coin");
			string hud = play.Screen();
			Assert.Contains("currentScore \"TOTAL : " + won + "\"", hud);
			string target = Regex.Match(hud, "TARGET_SCORE \"TRG : (\\d+)\"").Groups[1].Value;
			Assert.Contains("CURRENT_SCORE \"" + target + "/7\"", hud);

			string board = play.Do("wait 8", "screen");
			Assert.Contains("YouWon [YouWon]", board);
			Assert.Contains("WinNum \"1\"", board);
			Assert.Contains("TapButton [TapButton] (button)", board);
			Assert.Equal((won + 1, won + 1), (Match.Score, PlayerPrefs.GetInt("highscore")));
			Assert.Equal(coins + 2, StoreInventory.GetItemBalance("gold_coin"));
			Assert.Equal((GST.GAME_LEVEL, 0), (GST.instance.CurrentState, LevelGenerator.instance.currentBall));
		}
	}

	// The level climbs to its cap of 2, held there until the third match at the cap drops it back to climb (here at the
	// 1.5 slope) to the raised cap of 5, where it is held again.
	[Fact]
	public void Rule_TheLevelHeldAtItsCapDropsBackAndClimbsToTheRaisedCap()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0)), 2))
		{
			Match.Start(play);
			for (int level = 0; level < 8; level++)
			{
				while (GST.instance.CurrentState == GST.GAME_PLAY) Match.Runs(play);
				if (GST.instance.CurrentState != GST.GAME_WON) break;
				Match.Until(play, () => GameObject.Find("TapButton") != null);
				play.Do("click TapButton");
			}
			var started = Regex.Matches(play.Output, "Match Started:([\\d.]+)");
			Assert.Equal("0 1 2 2 0 1.5 3 4.5 5", string.Join(" ", System.Linq.Enumerable.Select(started, m => m.Groups[1].Value)));
		}
	}

	[Fact]
	public void Job05_APerfectRunFillsTheMeterAndThePowerShotScoresSix()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Sixes", 1))))
		{
			Match.Start(play);
			Match.PerfectRun(play);
			Match.Until(play, () => GST.instance.GetTotalPerfectRuns() == 1, 1);
			Match.Until(play, () => MeterUIscript.instance.ChangeUI.transform.localScale.y == 1, 2);
			// Held to the win board, where a shake keeps it for the next level.
			while (GST.instance.CurrentState == GST.GAME_PLAY) Match.Runs(play);
			Match.Until(play, () => GameObject.Find("TapButton") != null);
			play.Do("shake", "click TapButton");
			int printed = play.Output.Length;
			Assert.Equal(6, Match.PowerShot(play));
			Assert.False(GST.instance.HasPowerShot());
			Assert.Contains("[playgames] increment achievement ACHIEVEMENT_ID_MASTERBLASTER by 1", play.Output.Substring(printed));
		}
	}

	[Fact]
	public void Rule_ShakeTurnedOffInSettingsKeepsThePowerShotUntilTheButton()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Sixes", 1))))
		{
			play.Do("wait 8", "click SettingButton", "wait 1", "click ShakeOFF", "back", "wait 2");
			Match.Start(play);
			Match.PerfectRun(play);
			Match.Until(play, () => GST.instance.HasPowerShot());
			play.Do("shake", "wait 3");
			Assert.True(GST.instance.HasPowerShot());
		}
	}

	[Fact]
	public void Job06_ASwipeWithADiveTokenDivesToTheCreaseAndSpendsIt()
	{
		string data = Play.Returning();
		StoreInventory.GiveItem("dive_id", 1);
		using (var play = new Play(data))
		{
			Match.Start(play);
			Match.Bowled(play);
			play.Do("tap");
			Match.Until(play, () => Match.Striker.GetPositionZ() < 1.5f);
			GameObject button = Match.Tagged<HUDControl>("HudObject").diveButton;
			Assert.InRange(button.transform.position.x, 0, Screen.width);
			Assert.Contains("[analytics] Dive Spent", play.Do("swipe"));
			Assert.Equal(0, StoreInventory.GetItemBalance("dive_id"));
			// 3.5 units to go: 1.75 s running, under 0.9 s diving.
			Match.Until(play, () => Match.Score == 1, 1);
			Assert.False(button.activeSelf);
		}
	}

	// Swipe saved off: a swipe while running neither dives nor spends the token.
	[Fact]
	public void Rule_SwipeSavedOffDoesNotDive()
	{
		string data = Play.Returning(("Swipe", 0));
		StoreInventory.GiveItem("dive_id", 1);
		using (var play = new Play(data))
		{
			Match.Start(play);
			Match.Bowled(play);
			play.Do("tap");
			Match.Until(play, () => Match.Striker.GetPositionZ() < 1.5f);
			Assert.DoesNotContain("Dive", play.Do("swipe"));
			Assert.Equal(1, StoreInventory.GetItemBalance("dive_id"));
		}
	}

	[Fact]
	public void Job07_RunningOverAPickUpCollectsItAndItFadesAway()
	{
		using (var play = new Play(Play.Returning(), 5))
		{
			Match.Start(play);
			Transform spawner = Match.Tagged<CoinSpawner>("CoinSpawner").transform;
			Match.Bowled(play);
			play.Do("tap");
			Match.Until(play, () => Match.Score == 1);
			play.Do("tap");
			Match.Until(play, () => spawner.childCount == 1, 1);
			GameObject pickUp = spawner.GetChild(0).gameObject;
			string item = pickUp.GetComponent<Coin>() != null ? "gold_coin" : "dive_id";
			Match.Until(play, () => StoreInventory.GetItemBalance(item) == 1, 1);
			Assert.False(pickUp.GetComponent<BoxCollider>().enabled);
			Match.Until(play, () => pickUp == null, 1);
		}
	}

	// A pick-up still due when the throw ends the delivery (a run made just before it) never appears.
	[Fact]
	public void Rule_APickUpDueAsTheDeliveryEndsDoesNotAppear()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0))))
		{
			Match.Start(play);
			Transform spawner = Match.Tagged<CoinSpawner>("CoinSpawner").transform;
			Match.Runs(play);
			Match.Bowled(play);
			Assert.Equal(0, spawner.childCount);
		}
	}

	[Fact]
	public void Job08_AtFullOverthrowChanceTheThrowRunsOnToTheFarSideForAnotherRun()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 100))))
		{
			Match.Start(play);
			Match.Bowled(play);
			Vector3 hit = Match.Bowl.fielderPos;
			play.Do("tap");
			Match.Until(play, () => Match.Bowl.checkOverThrow());
			Assert.True(hit.x * Match.Bowl.fielderPos.x < 0);
			int score = Match.Score, printed = play.Output.Length;
			play.Do("tap");
			Match.Until(play, () => Match.Score == score + 1);
			Assert.Contains("[playgames] increment achievement ACHIEVEMENT_ID_OPPORTUNIST by 1", play.Output.Substring(printed));
			Match.Bowled(play);
			Assert.Equal((3, score + 1), (GST.instance.wicketLeft, Match.Score));
		}
	}

	// The camera that followed the overthrow stops with the dead ball, so the next power shot still reaches it.
	[Fact]
	public void Rule_AnOverthrowThenThePowerShotInTheSameLevelScoresSix()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 100), ("ObjectiveRewad_Sixes", 1))))
		{
			Match.Start(play);
			Match.PerfectRun(play);
			Match.Until(play, () => Match.Bowl.checkOverThrow());
			Assert.Equal(6, Match.PowerShot(play));
		}
	}

	[Fact]
	public void Job09_StayingOutAtTheThrowLosesAWicketTheChaseGoesOnAndNoBallsLeftLoses()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0))))
		{
			Match.Start(play);
			int balls = LevelGenerator.instance.totalBalls;
			Match.RunOut(play);
			string board = play.Do("wait 6", "screen");
			Assert.Contains("WicketLeftText \"2\"", board);
			Assert.Matches("team1ScoreMesh \"\\d+/8\"", board);
			play.Do("click TapButton");
			Match.Bowled(play);
			Assert.Equal((balls, 2), (LevelGenerator.instance.totalBalls, LevelGenerator.instance.currentBall));
			Match.Until(play, () => GameObject.Find("GameOverScreenDone") != null, 60);
			Assert.Contains("[analytics] Lost Game", play.Output);
		}
	}

	[Fact]
	public void Job11_ACloseCallOnTheLastWicketIsReplayedNotOutAndPlayGoesOn()
	{
		// Seed 4 makes a level of four balls, so the close call does not come on its last ball.
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0)), 4))
		{
			Match.Start(play);
			for (int wicket = 0; wicket < 2; wicket++)
			{
				Match.RunOut(play);
				Match.Until(play, () => GameObject.Find("TapButton") != null);
				play.Do("click TapButton");
			}
			// Just past the line (z -1.5) as the throw comes: in his ground, but close.
			Match.SetOff(play, Match.Bowled(play), -1.52f);
			Match.Until(play, () => GST.instance.CurrentState == GST.GAME_THIRD_UMPIRE_NOT_OUT);
			Match.Until(play, () => GameObject.Find("DecisionPending") != null);
			Match.Until(play, () => GameObject.Find("NotOut") != null);
			Match.Until(play, () => GST.instance.CurrentState == GST.GAME_PLAY);
			Assert.Equal(1, GST.instance.wicketLeft);
			Match.Bowled(play);
			Assert.Equal(4, LevelGenerator.instance.currentBall);
		}
	}

	// A tap before the ball is bowled, a swipe without a dive token and a tap far from the crease change nothing; one
	// crossing is one run, with no run after it untapped; the throw lands within a frame of the time Bowl gave it.
	[Fact]
	public void Rule_InputOutOfItsMomentIsIgnoredARunCountsOnceAndTheThrowLandsOnTime()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0))))
		{
			Match.Start(play);
			play.Do("tap");
			float arrival = Match.Bowled(play);
			play.Do("wait 2");
			// Hit half a second ago, and nobody ran.
			Assert.Equal(2, Match.Striker.GetPositionZ());
			play.Do("tap");
			Match.Until(play, () => Match.Striker.GetPositionZ() < 0);
			Assert.DoesNotContain("Dive", play.Do("swipe", "tap"));
			Assert.Equal(2, Match.Striker.GetSpeed());
			Match.Until(play, () => Match.Score == 1);
			play.Do("wait 0.5");
			Assert.Equal((1, 0, -2f), (Match.Score, GST.instance.GetTotalPerfectRuns(), Match.Striker.GetPositionZ()));
			var ball = Match.Tagged<BallControl>("Ball");
			Match.Until(play, () => ball.getStatus() == "idle" && ball.getPos().z == -2);
			Assert.InRange(Time.time - arrival, -1 / 60f, 1 / 60f);
		}
	}

	// A runner in his ground when the throw comes is not out, and with wickets in hand a close call is not reviewed.
	[Fact]
	public void Rule_ARunnerInHisGroundAtTheThrowIsNotOutAndWithWicketsInHandNotReviewed()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Overthrow", 0))))
		{
			Match.Start(play);
			float arrival = Match.Bowled(play);
			Match.SetOff(play, arrival, -1.52f);
			Match.Until(play, () => Time.time > arrival + 0.1f);
			Assert.Equal((GST.GAME_PLAY, 3), (GST.instance.CurrentState, GST.instance.wicketLeft));
			Match.Bowled(play);
		}
	}
}
