// Jobs 15, 24, 25, 26, 28 and 29 (video coins, reminders, achievements, leaderboard, interstitials, analytics), played
// through the start's scene, and the ad rule they rest on.
using System;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Plays a chase from the main menu without tapping until the game-over menu is up; answers what was printed.
public static class Chase
{
	public static string ToGameOver(Play play)
	{
		string printed = play.Do("wait 3", "click PlayButton", "wait 4", "click TapButton");
		for (int second = 0; second < 120 && GameObject.Find("GameOverScreenDone") == null; second++)
			printed += play.Do("wait 1");
		Assert.NotNull(GameObject.Find("GameOverScreenDone"));
		return printed;
	}
}

public class ServiceTests
{
	[Fact]
	public void Job15_TheVideoPays20CoinsOnce()
	{
		using (var play = new Play(Play.Returning()))
		{
			Chase.ToGameOver(play);
			Assert.Contains("[ad] showing VMAX_VIDEO_ADSPOT_ID", play.Do("click VideoButton", "wait 2"));
			Assert.Equal(20, StoreInventory.GetItemBalance("gold_coin"));
			Assert.NotNull(GameObject.Find("AdNumCoin"));
			// The panel comes back at about 4 s, and the coin particles are switched off at 6 s.
			int particles = Regex.Matches(play.Do("wait 3", "screen"), @"CoinParticale\(Clone\)").Count;
			Assert.True(Regex.Matches(play.Do("wait 3", "screen"), @"CoinParticale\(Clone\)").Count < particles);
			play.Do("wait 4", "click VideoButton", "wait 0.5");
			Assert.Equal("PLEASE TRY AGAIN LATER", GameObject.Find("UpDownText").GetComponent<Text>().text);
			play.Do("wait 3");
			Assert.Equal(20, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	[Fact]
	public void Job24_PauseSchedulesTheRemindersAndResumeCancelsThem()
	{
		string data = Play.Returning();
		PlayerPrefs.SetString("saveTime", DateTime.Now.AddMinutes(10).ToString());
		PlayerPrefs.Save();
		using (var play = new Play(data))
		{
			Assert.Contains("objectiveTimerText \"NEW MISSIONS IN : ", play.Do("wait 3", "click PlayButton", "wait 4", "screen"));
			string paused = play.Do("pause");
			Assert.Contains("[notify] schedule #1 in 5", paused);
			Assert.Contains("[notify] schedule #2 in ", paused);
			string resumed = play.Do("resume");
			Assert.Contains("[notify] cancel #1", resumed);
			Assert.Contains("[notify] cancel #2", resumed);
			Assert.Equal(1, PlayerPrefs.GetInt("SessionCount"));
		}
	}

	// The missions timer counts whole days in its hours: 29 h 30 min to the deadline shows 29:30.
	[Fact]
	public void Rule_TheMissionsTimerCountsTheDaysInItsHours()
	{
		string data = Play.Returning();
		PlayerPrefs.SetString("nextDayInString", DateTime.Now.AddHours(29).AddMinutes(30.5).ToString());
		PlayerPrefs.Save();
		using (var play = new Play(data))
			Assert.Contains("objectiveTimerText \"NEW MISSIONS IN : 29:30\"", play.Do("wait 3", "click PlayButton", "wait 4", "screen"));
	}

	[Fact]
	public void Job25_TheHundredthGameOverUnlocksMasterblaster()
	{
		using (var play = new Play(Play.Returning(("storage_progress_ACHIEVEMENT_ID_MASTERBLASTER", 99))))
		{
			string printed = Chase.ToGameOver(play);
			Assert.Contains("[playgames] unlock achievement ACHIEVEMENT_ID_MASTERBLASTER", printed);
			Assert.Equal(100, PlayerPrefs.GetInt("storage_progress_ACHIEVEMENT_ID_MASTERBLASTER"));
			Assert.Equal(1, PlayerPrefs.GetInt("Achievment_achieved_ACHIEVEMENT_ID_MASTERBLASTER"));
		}
	}

	[Fact]
	public void Job26_AGameOverSubmitsTheScoreAndTheLeaderboardButtonShowsIt()
	{
		using (var play = new Play(Play.Returning(("currentFirstMatchs", 2))))
		{
			Assert.Contains("[playgames] submit score " + GST.instance.GetScore() + " to LEADERBOARD_ID_PLACEHOLDER", Chase.ToGameOver(play));
			Assert.Contains("[playgames] show leaderboard LEADERBOARD_ID_PLACEHOLDER", play.Do("click LeaderButton"));
			// Signed in, the level board after the counted game overs shows no sign-in prompt.
			play.Do("click GameOverScreenDone", "wait 7", "click PlayButton", "wait 4");
			Assert.NotNull(GameObject.Find("TapButton"));
			Assert.Null(GameObject.Find("SignIn"));
		}
	}

	// Signed out (the sign-in declined at launch), the third counted game over brings the prompt to the level board;
	// its sign-in button signs in, and the prompt goes.
	[Fact]
	public void Job26_SignedOutTheLevelBoardPromptsASignInThatSignsIn()
	{
		using (var play = new Play(Play.Returning(("currentFirstMatchs", 2)), signedOut: true))
		{
			Assert.DoesNotContain("submit score", Chase.ToGameOver(play));
			play.Do("click GameOverScreenDone", "wait 7", "click PlayButton", "wait 4");
			Assert.NotNull(GameObject.Find("SignIn"));
			Assert.Contains("[playgames] sign in", play.Do("click SignInHere", "wait 1"));
			Assert.True(LeaderboardDirector.instance.isSignedIn());
			Assert.Null(GameObject.Find("SignIn"));
		}
	}

	[Fact]
	public void Job28_TheGameOverInterstitialPausesTheGameUntilDismissed()
	{
		using (var play = new Play(Play.Returning(("SessionCount", 2))))
		{
			Assert.DoesNotContain("[ad]", Chase.ToGameOver(play));
			play.Do("click GameOverScreenDone", "wait 1");
			string printed = play.Do("wait 3", "click PlayButton", "wait 4", "click TapButton");
			for (int frames = 0; frames < 1200 && !printed.Contains("[ad] showing VMAX_INTERSTITIAL_ADSPOT_ID"); frames++)
				printed += play.Do("wait 0.1");
			Assert.Contains("[ad] showing VMAX_INTERSTITIAL_ADSPOT_ID", printed);
			Assert.Equal(0, Time.timeScale);
			Assert.NotNull(GameObject.Find("PausePanel"));
			play.Do("wait 2");
			Assert.NotEqual(0, Time.timeScale);
			Assert.Null(GameObject.Find("PausePanel"));
			Assert.Equal(0, StoreInventory.GetItemBalance("gold_coin"));
		}
	}

	[Fact]
	public void Job29_StartingTheFirstMatchSendsItsEvents()
	{
		using (var play = new Play(Play.Returning()))
		{
			string printed = play.Do("wait 3", "click PlayButton", "wait 4", "click TapButton");
			Assert.Contains("[analytics] Match Started:0", printed);
			Assert.Contains("[analytics] First Game Started", printed);
			Assert.Equal(1, PlayerPrefs.GetInt("FirstEverMatch"));
		}
	}

	// With remove-ads owned, no game over shows an interstitial (the second one would).
	[Fact]
	public void Rule_RemoveAdsOwnedMeansNoInterstitialAtGameOver()
	{
		string data = Play.Returning(("SessionCount", 2));
		StoreInventory.GiveItem("removeads", 1);
		using (var play = new Play(data))
		{
			string printed = Chase.ToGameOver(play) + play.Do("click GameOverScreenDone", "wait 1") + Chase.ToGameOver(play);
			Assert.DoesNotContain("[ad] showing VMAX_INTERSTITIAL_ADSPOT_ID", printed);
			Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAds"));
		}
	}
}
