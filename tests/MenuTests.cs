// The menu-side jobs (intro, team pick, starting a chase, settings, links, back key, tips ticker) and the rules
// they rest on, played through the start's scene.
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a Play session, either fresh, seeded through Play.Returning, or fed the Data of
/// an earlier session. It drives the session with a script of waits, clicks, swipes, taps and back
/// presses through Do. It then checks the text that the "screen" step returns, along with singleton
/// state such as AndroidBackButton, GST, LevelGenerator, PlayerPrefs and the store inventory. Two
/// tests carry Data from a first session into a second to see what lasts across launches. A shared
/// helper plays a match to its end for the test that needs the game-over menu.
/// </summary>
public class MenuTests
{
	// Plays on, tapping to run on every ball and going on after each lost wicket, until the game-over menu is up.
	static void LoseTheGame(Play play)
	{
		// Seeding Unity's random generator makes the run of balls repeat on every test run, so the
		// loop below ends at the same point each time.
		UnityEngine.Random.InitState(7);
		// The loop is capped at 300 rounds, so a game that never reaches GAME_OVER ends the loop
		// instead of hanging the test. Each round clicks the tap button, waits a second and taps.
		for (int second = 0; second < 300 && AndroidBackButton.instance.CurrentState != AndroidBackButton.GAME_OVER; second++)
			play.Do("click TapButton", "wait 1", "tap");
		// The last wait lets the game-over menu settle before the caller clicks SettingButton on
		// it.
		play.Do("wait 5");
	}

	[Fact]
	public void Job01_IntroCommentaryEndsInTheTeamPickerThenGreetsTheReturningPlayer()
	{
		string data;
		// A fresh Play has no saved data, so the intro commentary runs first, and about 16 seconds
		// of waits reach the team picker.
		using (var play = new Play())
		{
			Assert.Contains("head1Text \"HI I’M ALEX\"", play.Do("wait 2", "screen"));
			string picker = play.Do("wait 14", "screen");
			Assert.Contains("head1Text \"LET'S GET STARTED! CHOOSE YOUR TEAM\"", picker);
			Assert.Contains("PickTeamButton [PickTeamButton] (button)", picker);
			play.Do("click PickTeamButton", "quit");
			// Data is read before the session is disposed and is handed to the second Play, so the
			// second launch sees what the pick saved.
			data = play.Data;
		}
		using (var play = new Play(data))
		{
			string menu = play.Do("wait 7", "screen");
			// The opponent's name is matched by pattern, since this test does not fix it.
			Assert.Matches("head2Text \"FIRST UP WE HAVE AUSTRALIA GOING AGAINST [A-Z ]+\"", menu);
			Assert.Contains("PlayButton [PlayButton] (button)", menu);
			// A returning player lands straight on the menu, with no team picker.
			Assert.DoesNotContain("TeamSelection", menu);
		}
	}

	[Fact]
	public void Job02_PickedTeamBatsNextAndTheNationalTeamsAreOwned()
	{
		using (var play = new Play())
		{
			// After the swipe the picker shows INDIA, and that is the team picked on the next
			// step.
			Assert.Contains("teamName \"INDIA\"", play.Do("wait 16", "swipe -300 0", "screen"));
			string board = play.Do("click PickTeamButton", "wait 1", "click PlayButton", "wait 6", "screen");
			// Every team from AUSTRALIA through SRILANKA in SpacialPackID order must have a
			// balance of 1, while KRI stays at 0, so this check depends on that enum order.
			for (SpacialPackID team = SpacialPackID.AUSTRALIA; team <= SpacialPackID.SRILANKA; team++)
				Assert.Equal(1, StoreInventory.GetItemBalance(STI.GetTeamID(team)));
			Assert.Equal(0, StoreInventory.GetItemBalance(STI.GetTeamID(SpacialPackID.KRI)));
			Assert.Equal(10, PlayerPrefs.GetInt("currentBattingTeam"));
			// The board labels the player's side YOU and names the picked team on
			// spacialPlayerTextMesh, with the opponent given as one of seven short codes.
			Assert.Contains("team1NameMesh \"YOU\"", board);
			Assert.Matches("team2NameMesh \"(AUS|BAN|ENG|NZ|PAK|SA|SL)\"", board);
			Assert.Contains("spacialPlayerTextMesh \"INDIA\"", board);
		}
	}

	[Fact]
	public void Job03_PlayShowsTheLevelBoardAndTapBowlsTheFirstBall()
	{
		// Play.Returning() seeds a session that skips the intro, so an 8-second wait reaches the
		// menu.
		using (var play = new Play(Play.Returning()))
		{
			string board = play.Do("wait 8", "click PlayButton", "wait 6", "screen");
			// Numbers are pulled from the board text by regex. If a pattern does not match,
			// Groups[1].Value is empty and int.Parse throws, which fails the test.
			int balls = int.Parse(Regex.Match(board, "ballsLeftMesh \"(\\d+) BALLS LEFT\"").Groups[1].Value);
			int opponents = int.Parse(Regex.Match(board, "team2ScoreMesh \"(\\d+)/\\d\"").Groups[1].Value);
			string ours = Regex.Match(board, "team1ScoreMesh \"(\\d+/7)\"").Groups[1].Value;
			Assert.Equal(LevelGenerator.instance.totalBalls, balls);
			Assert.Contains("TapButton [TapButton] (button)", board);
			Assert.DoesNotContain("TARGET_SCORE", board);

			string bowled = play.Do("click TapButton", "wait 4", "screen");
			// The target shown after the first ball is the opponents' score plus one; a board
			// showing 45 on team2ScoreMesh must give "TRG : 46".
			Assert.Contains("TARGET_SCORE \"TRG : " + (opponents + 1) + "\"", bowled);
			Assert.Contains("CURRENT_SCORE \"" + ours + "\"", bowled);
			Assert.Contains("pausebutton [pausebutton] (button)", bowled);
			Assert.Contains("Ball [Ball]", bowled);
			// One tap has bowled exactly one ball.
			Assert.Equal(1, LevelGenerator.instance.currentBall);
		}
	}

	[Fact]
	public void Job19_SettingsTogglesAreSavedAndApplied()
	{
		// LeftRight starts at 1 so that clicking ToggleON can be seen to save it as 0.
		using (var play = new Play(Play.Returning(("LeftRight", 1))))
		{
			play.Do("wait 8", "click SettingButton", "wait 1");
			// Each click swaps its button for the opposite one, so the screen then shows the four
			// opposite names.
			string settings = play.Do("click MuteON", "click ShakeOFF", "click DiveOFF", "click ToggleON", "screen");
			foreach (string shown in new[] { "MuteOFF", "ShakeON", "DiveON", "ToggleOFF" })
				Assert.Contains(shown + " [" + shown + "] (button)", settings);
			Assert.False(SoundControl.instance.source.enabled);
			Assert.False(SoundControl.instance.source2.enabled);
			// Mute and shake are saved as 1 after being switched on, while the toggle is saved as
			// 0.
			Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("MuteCheckPrefs"), PlayerPrefs.GetInt("ShakeOn"), PlayerPrefs.GetInt("LeftRight")));

			// ResetButton closes settings and clears TutorialDone, so the next click on PlayButton
			// starts the tutorial again, as the analytics line shows.
			string menu = play.Do("click ResetButton", "wait 6", "screen");
			Assert.DoesNotContain("SettingPanel", menu);
			Assert.Contains("PlayButton [PlayButton] (button)", menu);
			Assert.Equal(0, PlayerPrefs.GetInt("TutorialDone"));
			Assert.True(TutorialControl.instance.IsTutorial());
			Assert.Contains("[analytics] Tutorial Started", play.Do("click PlayButton", "wait 3"));
		}
	}

	[Fact]
	public void Job20_RateFeedbackAndCreditLinksOpenTheirUrls()
	{
		using (var play = new Play(Play.Returning()))
		{
			play.Do("wait 8", "click SettingButton", "wait 1");
			// Do returns the output of its steps, where opened links appear as [url] lines and
			// analytics events as [analytics] lines.
			Assert.Contains("[url] market://details?id=", play.Do("click RateButton"));
			string feedback = play.Do("click FeedBackButton");
			Assert.Contains("[url] mailto:", feedback);
			Assert.Contains("[analytics] Feedback = 1", feedback);
			Assert.Contains("Start_BackButton [Start_BackButton] (button)", play.Do("click CreditButton", "wait 1", "screen"));
			Assert.Contains("[url] http://twitter.com/", play.Do("click OpenTwitter"));
		}
	}

	[Fact]
	public void Job30_BackKeyLeadsWhereTheStateTableSays()
	{
		using (var play = new Play(Play.Returning()))
		{
			// Back from the store closes ScrollPanel and returns to the menu, and back again on
			// the menu asks the app to move to the background.
			string menu = play.Do("wait 8", "click StoreButton", "wait 1", "back", "wait 1", "screen");
			Assert.DoesNotContain("ScrollPanel", menu);
			Assert.Contains("SettingButton [SettingButton] (button)", menu);
			Assert.Contains("moveTaskToBack", play.Do("back"));

			// During play, back opens the pause panel and hides the pause button, and a second
			// back resumes.
			string paused = play.Do("click PlayButton", "wait 6", "click TapButton", "wait 3", "back", "screen");
			Assert.Contains("PausePanel", paused);
			Assert.DoesNotContain("pausebutton", paused);
			string resumed = play.Do("back", "screen");
			Assert.DoesNotContain("PausePanel", resumed);
			Assert.Contains("pausebutton", resumed);
		}
	}

	[Fact]
	public void Job31_TickerShowsTheBuiltInTipsWhenTheServerAnswersEmpty()
	{
		using (var play = new Play(Play.Returning()))
		{
			// Only a second after launch the ticker already shows a built-in tip, and no label is
			// left empty.
			string menu = play.Do("wait 1", "screen");
			Assert.Contains("label \"PERFECT RUNS GIVE YOU A SPEED BOOST ON THE NEXT RUN", menu);
			Assert.DoesNotContain("label \"\"", menu);
		}
	}

	// Settings and credits go back to the side they were opened from: the main menu (states 3, 16) or the
	// game-over menu (states 6, 7), by the back key and by the credits' own back button.
	[Fact]
	public void Rule_BackStatesReturnSettingsAndCreditsToWhereTheyWereOpened()
	{
		using (var play = new Play(Play.Returning()))
		{
			play.Do("wait 8", "click SettingButton", "wait 1", "click CreditButton", "wait 1");
			// Credits opened from the main menu's settings give GAME_PLAY_CREDITS, and two back
			// presses lead through settings (BackPlay) to MAIN_MENU.
			Assert.Equal(AndroidBackButton.GAME_PLAY_CREDITS, AndroidBackButton.instance.CurrentState);
			Assert.Contains("BackPlay [BackPlay] (button)", play.Do("back", "wait 1", "screen"));
			string menu = play.Do("back", "wait 1", "screen");
			Assert.DoesNotContain("SettingPanel", menu);
			Assert.DoesNotContain("Panel [Panel]", menu);
			Assert.Contains("PlayButton [PlayButton] (button)", menu);
			Assert.Equal(AndroidBackButton.MAIN_MENU, AndroidBackButton.instance.CurrentState);

			// After the loss, settings and credits opened from the game-over menu use CREDITS and
			// SETTING_OVER, and Over_BackButton leads back the same way the back key does.
			play.Do("click PlayButton", "wait 6");
			LoseTheGame(play);
			play.Do("click SettingButton", "wait 1", "click CreditButton", "wait 1");
			Assert.Equal(AndroidBackButton.CREDITS, AndroidBackButton.instance.CurrentState);
			Assert.Contains("BackOver [BackOver] (button)", play.Do("click Over_BackButton", "wait 1", "screen"));
			Assert.Equal(AndroidBackButton.SETTING_OVER, AndroidBackButton.instance.CurrentState);
			string over = play.Do("back", "wait 5", "screen");
			Assert.DoesNotContain("SettingPanel", over);
			Assert.Contains("GameOverScreenDone [GameOverScreenDone] (button)", over);
			Assert.Equal(AndroidBackButton.GAME_OVER, AndroidBackButton.instance.CurrentState);
			// Back from the game-over menu reaches the main menu and puts GST back at GAME_START.
			Assert.Contains("PlayButton [PlayButton] (button)", play.Do("back", "wait 1", "screen"));
			Assert.Equal((GST.GAME_START, AndroidBackButton.MAIN_MENU), (GST.instance.CurrentState, AndroidBackButton.instance.CurrentState));
		}
	}

	[Fact]
	public void Rule_SettingsSavedInPrefsAreAppliedAtLaunch()
	{
		// A stored DiveButtonActive of 0 shows DiveON, the same state Job19 reaches by clicking
		// DiveOFF.
		using (var play = new Play(Play.Returning(("MuteCheckPrefs", 1), ("LeftRight", 1), ("ShakeOn", 1), ("DiveButtonActive", 0))))
		{
			string settings = play.Do("wait 8", "click SettingButton", "wait 1", "screen");
			foreach (string shown in new[] { "MuteOFF", "ShakeON", "DiveON", "ToggleON" })
				Assert.Contains(shown + " [" + shown + "] (button)", settings);
			Assert.False(SoundControl.instance.source.enabled);
			Assert.False(SoundControl.instance.source2.enabled);

			play.Do("click BackPlay", "wait 1", "click PlayButton", "wait 6", "click TapButton", "wait 1");
			var hud = GameObject.FindGameObjectWithTag("HudObject").GetComponent<HUDControl>();
			// With LeftRight at 1, the six button's x must equal Scene.Width * 1.1 when both are
			// rounded to one decimal place, which is what xUnit's precision argument of 1 does.
			Assert.Equal(Scene.Width * 1.1f, hud.sixButton.transform.position.x, 1);
		}
	}
}
