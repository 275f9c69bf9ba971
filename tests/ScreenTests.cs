// Jobs 10, 12, 14, 23 and 27 (game over and its prompts, the review, the prize toss, missions, sharing a score),
// played through the start's scene, and the screen rules they rest on.
using System;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
	static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

	static bool Shown(string name) => GameObject.Find(name) != null;

	static (string, string, string) Missions() => (TextOf("MissionText1"), TextOf("MissionText2"), TextOf("MissionText3"));

	// Copies of the special team of that name held.
	static int Owned(string name)
	{
		foreach (SpacialPackID team in Enum.GetValues(typeof(SpacialPackID)))
			if (TeamHandler.instance.GetTeamName(team) == name) return StoreInventory.GetItemBalance(STI.GetTeamID(team, false));
		return 0;
	}

	// Plays the level out, runs on every ball, until it is won and its board offers TAP again.
	static void Win(Play play)
	{
		while (GST.instance.CurrentState == GST.GAME_PLAY) Match.Runs(play);
		Assert.Equal(GST.GAME_WON, GST.instance.CurrentState);
		Match.Until(play, () => Shown("TapButton"));
	}

	// From the menu: two levels won, two wickets lost, then the third run out with balls left: with the streak above
	// one, DrsCount 1 and 100 coins or a video ready the out is offered for review (seed 5: that level has over three
	// balls). Waits for the offer.
	static void ToReview(Play play)
	{
		Match.Start(play);
		for (int level = 0; level < 2; level++)
		{
			Win(play);
			play.Do("click TapButton");
		}
		for (int wicket = 0; wicket < 2; wicket++)
		{
			Match.RunOut(play);
			Match.Until(play, () => Shown("TapButton"));
			play.Do("click TapButton");
		}
		Match.SetOff(play, Match.Bowled(play), 0);
		Match.Until(play, () => Shown("ShowIncentivisedVideoAdd"));
	}

	[Fact]
	public void Job10_GameOverShowsTheScoresAndOneRatePromptWhoseYesOpensTheStorePage()
	{
		using (var play = new Play(Play.Returning(("ratekro", 4), ("highscore", 30))))
		{
			Match.Start(play);
			int runs = Match.Runs(play);
			Match.Until(play, () => Shown("FeedBackYes"), 60);
			string over = play.Screen();
			Assert.Contains("ActualScore \"" + runs + "\"", over);
			Assert.Contains("WinStreak \"0\"", over);
			Assert.Contains("TopScore \"TOP 30\"", over);
			Assert.DoesNotContain("ShareScreen", over);
			Assert.DoesNotContain("[ad]", play.Output);
			Assert.Contains("[url] market://details?id=", play.Do("click FeedBackYes"));
			Assert.False(Shown("FeedBack"));
			Assert.Equal((AndroidBackButton.GAME_OVER, 0), (AndroidBackButton.instance.CurrentState, PlayerPrefs.GetInt("GlobalRate")));
			Match.Until(play, () => Shown("GameOverScreenDone"));
			Assert.Contains("PlayButton [PlayButton] (button)", play.Do("click GameOverScreenDone", "wait 3", "screen"));
		}
	}

	[Fact]
	public void Job12_AnOutReviewedFor100CoinsIsNotOutAndPlayGoesOn()
	{
		string data = Play.Returning(("DrsCount", 1), ("ObjectiveRewad_Overthrow", 0));
		StoreInventory.GiveItem("gold_coin", 100);
		using (var play = new Play(data, 5))
		{
			ToReview(play);
			int coins = StoreInventory.GetItemBalance("gold_coin");
			play.Do("click DRSCoinButton");
			Assert.Equal(coins - 100, StoreInventory.GetItemBalance("gold_coin"));
			Match.Until(play, () => Shown("Review"));
			Match.Until(play, () => Shown("NotOut"));
			Match.Until(play, () => GST.instance.CurrentState == GST.GAME_PLAY);
			Assert.Equal(1, GST.instance.wicketLeft);
			Match.Bowled(play);
		}
	}

	[Fact]
	public void Rule_UnderAHundredCoinsTheReviewIsOfferedOnlyForTheVideo()
	{
		string data = Play.Returning(("DrsCount", 1), ("ObjectiveRewad_Overthrow", 0));
		StoreInventory.GiveItem("gold_coin", 17);
		using (var play = new Play(data, 5))
		{
			ToReview(play);
			int coins = StoreInventory.GetItemBalance("gold_coin");
			Assert.False(Shown("DRSCoinButton"));
			play.Do("click ShowIncentivisedVideoAdd");
			Match.Until(play, () => Shown("NotOut"));
			Assert.Equal(coins, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	[Fact]
	public void Job14_TheCoinTossSpendsItsPriceAndGivesTheTeamItNames()
	{
		string data = Play.Returning();
		StoreInventory.GiveItem("gold_coin", 100);
		using (var play = new Play(data, 3))
		{
			Chase.ToGameOver(play);
			play.Do("click TeamButton", "wait 1", "click CoinButton", "wait 1");
			Assert.Equal("TOSS FOR 100 COINS", TextOf("PriceText"));
			Assert.Equal(AndroidBackButton.COIN_TOSS, AndroidBackButton.instance.CurrentState);
			play.Do("click TossButton", "wait 3");
			Assert.Equal(0, StoreInventory.GetItemBalance("gold_coin"));
			Assert.Equal("YOU WON\nQUEEN", TextOf("ResultText"));
			Assert.Equal(1, Owned("QUEEN"));
			play.Do("click WinPrizeBackButton");
			Assert.False(Shown("ResultText"));
			Match.Until(play, () => Shown("GameOverScreenDone"), 5);
		}
	}

	[Fact]
	public void Job23_PlayMovesTheMissionsAndThreeMetGiveTheirReward()
	{
		using (var play = new Play(Play.Returning(("ObjectiveRewad_Sixes", 1)), 5))
		{
			play.Do("wait 3", "click PlayButton", "wait 4");
			Assert.Equal(("HIT 1 SIXES  0/1", "WIN 1 MATCHES  0/1", "SCORE 10 RUNS IN A GAME  0/10"), Missions());
			Assert.Equal("REWARD : NEW TEAM", TextOf("RewardText"));
			play.Do("click TapButton");
			Match.PerfectRun(play);
			Match.PowerShot(play);
			Win(play);
			Assert.Equal(("HIT 1 SIXES  1/1", "WIN 1 MATCHES  1/1", "SCORE 10 RUNS IN A GAME  9/10"), Missions());
			play.Do("click ClaimReward", "click TapButton");
			Assert.False(Shown("ResultText"));
			Win(play);
			Assert.Equal("SCORE 10 RUNS IN A GAME  10/10", TextOf("MissionText3"));
			play.Do("click ClaimReward", "wait 1");
			Assert.Equal("YOU WON\nQUEEN", TextOf("ResultText"));
			Assert.Equal(1, Owned("QUEEN"));
			Assert.Equal(("HIT 2 SIXES  0/2", "WIN 2 MATCHES  0/2", "SCORE 20 RUNS IN A GAME  0/20"), Missions());
			Assert.Equal("REWARD : SIX METER UPGRADE", TextOf("RewardText"));
			play.Do("click ObjectiveBackButton", "wait 6");
			Assert.Equal((false, true, false), (Shown("ResultText"), Shown("TapButton"), Shown("GameOverScreenDone")));
		}
	}

	[Fact]
	public void Job27_TheSharePromptSharesTheScore()
	{
		using (var play = new Play(Play.Returning(("highscore", 60), ("ObjectiveRewad_Overthrow", 0))))
		{
			Match.Start(play);
			int runs = Match.Runs(play);
			Match.Until(play, () => Shown("ShareButton"), 60);
			Assert.Equal(("TOP SCORE", runs + " RUNS!"), (TextOf("UpText"), TextOf("DownText")));
			Assert.False(Shown("FeedBack"));
			Assert.Contains("I just scored " + runs + " in ", play.Do("click ShareButton", "wait 0.1"));
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.Data, "Image0.png")));
		}
	}

	// A toss with too few coins shows the coins still to get and takes nothing.
	[Fact]
	public void Rule_ATossWithTooFewCoinsShowsTheCoinsToGoAndTakesNothing()
	{
		string data = Play.Returning();
		StoreInventory.GiveItem("gold_coin", 63);
		using (var play = new Play(data))
		{
			Chase.ToGameOver(play);
			play.Do("click TeamButton", "wait 1", "click CoinButton", "wait 1");
			Assert.Equal("37 COINS TO GO", TextOf("PriceText"));
			play.Do("click TossButton", "wait 3");
			Assert.Equal(63, StoreInventory.GetItemBalance("gold_coin"));
			Assert.False(Shown("ResultText"));
		}
	}

	// The back key on the review offer accepts the out: game over, no coins taken.
	[Fact]
	public void Rule_TheBackKeyOnTheReviewOfferAcceptsTheOut()
	{
		string data = Play.Returning(("DrsCount", 1), ("ObjectiveRewad_Overthrow", 0));
		StoreInventory.GiveItem("gold_coin", 100);
		using (var play = new Play(data, 5))
		{
			ToReview(play);
			int coins = StoreInventory.GetItemBalance("gold_coin");
			play.Do("back");
			Assert.False(Shown("DRSCoinButton"));
			Match.Until(play, () => Shown("GameOverScreenDone"), 30);
			Assert.Equal(coins, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	// The back key on the rate prompt, over the game-over menu, answers no: no store page, and the prompt may come again.
	[Fact]
	public void Rule_TheBackKeyOnTheRatePromptAnswersNoAndKeepsAsking()
	{
		using (var play = new Play(Play.Returning(("ratekro", 4))))
		{
			Match.Start(play);
			Match.Until(play, () => Shown("FeedBackNo"), 60);
			Match.Until(play, () => Shown("GameOverScreenDone"));
			Assert.DoesNotContain("[url]", play.Do("back"));
			Assert.False(Shown("FeedBack"));
			Assert.Equal((AndroidBackButton.GAME_OVER, 1), (AndroidBackButton.instance.CurrentState, PlayerPrefs.GetInt("GlobalRate")));
		}
	}
}
