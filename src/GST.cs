/*
 * A singleton drives the game through numbered states. Every write to CurrentState, even of the
 * same value, runs that state's handler: menu reset, level setup, play, wicket loss, match win, or
 * a third-umpire review. GameStart waits for the splash and start animation, then enters
 * GAME_LEVEL. That state picks a difficulty from redraw ratios and the win streak and generates a
 * level. A lost wicket continues the match while wickets and balls remain; otherwise the game
 * ends, and a win leads back to GAME_LEVEL. Many follow-up steps run after camera zoom callbacks
 * or fixed Invoke delays, and several counters are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System;
using DG.Tweening;
using Soomla.Store;

public delegate void callback();

public class GST : MonoBehaviour {

	#region Controls Other Scripts / Facebook
	public GUIControl gui;
	private ICamera cam;
	int currentState;
	/// <summary>
	/// A float index into stressTable. The value -1 means no level yet, so the first CalculateLevel
	/// adds the slope to -1, e.g. -1 + 1.0 gives level 0.
	/// </summary>
	float currentLevel;
	/// <summary>
	/// Win streak. GameLevel turns it into the generation factor.
	/// </summary>
	int NumOfWins;

	public StressData[] stressTable;
	/// <summary>
	/// Accumulated redraw ratio. Each RedrawnOver call adds 1/balls, and CalculateLevel compares
	/// the total with the thresholds and then clears it.
	/// </summary>
	public float redraws;
	/// <summary>
	/// These are separate indexes into slopeList and qrList, and resetLevels sets them.
	/// </summary>
	public int currentSlopeNo, currentQRNo;  // for level generation and slope adjustment
	/// <summary>
	/// happyness is the net count of easy levels minus hard levels since the last reset. qrCount
	/// counts the levels reached at the current cap.
	/// </summary>
	int happyness, qrCount;
	public int currentMaxNo;   //Max Level for Current Difficulty Setting
	/// <summary>
	/// Index into dropsTo, which gives the level that resetLevels returns to.
	/// </summary>
	int currentDropTo;   //Max Level/Min Level for Current Difficulty

	//Perk
	public int powerShotThreshold = 1;
	/// <summary>
	/// Counts perfect runs up to the power-shot threshold, then holds there until reset.
	/// </summary>
	int currentPerfectRuns;

	bool firstTime;

	int matchNumber;
	bool wonLastMatch;
	int firstEverPlayed, firstEverWon, firstEverLost;

	#endregion

	#region Score
	int totalScore;
	#endregion

	#region Level Generation
	public float thresholdBadLevel = 0.4f;   // Min Redraw% to recede to lower level
	public float thresholdMediumLevel = 0.2f;   // Min Redraw % to recede by half level
	public float thresholdGoodLevel = 0.1f;   // Percent to slow progression
	/// <summary>
	/// maxLevelList is indexed by currentMaxNo, slopeList by currentSlopeNo and qrList by
	/// currentQRNo, each one independently.
	/// </summary>
	int[] maxLevelList = { 2, 5, 7 };
	float[] slopeList = { 1.0f, 0.5f, 1.5f };
	float[] qrList = { 3, 2, 5 };
	float[] dropsTo = { 0, 0, 0 };    //   beginner, average, master

	bool showSixButton;
	#endregion Level Generation

	#region Instance

	/// <summary>
	/// Set in Awake, so other scripts can read it only after this object has awoken.
	/// </summary>
	public static GST instance {
		get;
		private set;
	}

	void Awake() {
		instance = this;
		// Needs an object tagged MainCamera that carries an ICamera component; otherwise cam is
		// null.
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();
	}

	#endregion
	#region State Machine
	/// <summary>
	/// _firstGame and _gameWon decide whether GameLevel's zoom callback shows level data. gameLost
	/// makes GameStart skip the zoom to the scoreboard.
	/// </summary>
	bool gameLost, _gameWon, _firstGame;
	#endregion

	public bool checkForDive;

	public int CurrentState {
		get {
			return currentState;
		} set {
			currentState = value;
			SwitchState(currentState);
		}
	}

	#region Game Flow + Game State
	public void SetState(int n) {
		CurrentState = n;
	}

	void Start() {
		firstTime = true;
		wonLastMatch = false;
		CurrentState = GST.GAME_START;
		
		SoomlaStore.Initialize(new Store());
		
		// Writing back the stored value (or the inspector default) makes later reads of this key
		// agree.
		powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes",powerShotThreshold);
		PlayerPrefs.SetInt ("ObjectiveRewad_Sixes", powerShotThreshold);

		firstEverPlayed = PlayerPrefs.GetInt("FirstEverMatch", 0);
		firstEverWon = PlayerPrefs.GetInt("FirstEverWon", 0);
		firstEverLost = PlayerPrefs.GetInt("FirstEverLost", 0);

		int shakeOn = PlayerPrefs.GetInt("ShakeOn", 0);
		// Here 0, the default, turns shake on. For Swipe below, 1 turns it on and is also the
		// default.
		if (shakeOn == 0)
			BatsmanInput.ToggleGlobalShake(true);
		else
			BatsmanInput.ToggleGlobalShake(false);
		
		
		int _swipe = PlayerPrefs.GetInt("Swipe", 1);
		if (_swipe == 1)
			BatsmanInput.ToggleGlobalSwipe(true);
		else
			BatsmanInput.ToggleGlobalSwipe(false);
	}

	public const int GAME_START = 1,
		GAME_LEVEL = 2,
		GAME_PLAY = 3,
		GAME_PAUSE = 4,
		GAME_OVER = 5,
		GAME_WON = 6,
		GAME_THIRD_UMPIRE_NOT_OUT = 7,
		GAME_THIRD_UMPIRE_OUT = 8;

	/// <summary>
	/// The third-umpire states run as coroutines. Values not listed do nothing.
	/// </summary>
	void SwitchState(int curr) {
		switch (curr) {
			case GAME_START:
				Main_Menu();
				break;
			case GAME_LEVEL:
				GameLevel();
				break;
			case GAME_PLAY:
				GamePlay();
				break;
			case GAME_PAUSE:
				GamePause();
				break;
			case GAME_OVER:
				GameOver();
				break;
			case GAME_WON:
				GameWon();
				break;
			case GAME_THIRD_UMPIRE_NOT_OUT:
				StartCoroutine(ThirdUmpireNotOut());
				break;
			case GAME_THIRD_UMPIRE_OUT:
				StartCoroutine(ThirdUmpireOut());
				break;
		}
	}

	/// <summary>
	/// Resets per-run values: three wickets, no score, no streak, and currentLevel -1 so the next
	/// level starts from the bottom.
	/// </summary>
	void Main_Menu() {

		AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;

		_firstGame = true;
		_gameWon = false;
		_firstTimeSkip = false;

		wicketLeft = 3;
		redraws = 0;
		NumOfWins = 0;
		totalScore = 0;
		currentLevel = -1;

        MeterUIscript.instance.ResetChange();

		gui.mainMenuDirector.activeGameObject();
	}

	public void GameStart() {
		float delay = 0.0f;
		// hideMenu is set to false below before any check, so the splash branch is skipped and
		// StartAnim waits 0 seconds.
		bool hideMenu = true;

		float splashTime = 0;

		#region Show Splash

		#region For Level Ups
		// if it is new level up then don't show the splash screen and wait for the men to go away
		hideMenu = false;
		#endregion
		
		#region For Game Over
		// if it if after loose then directly go for game generation
		if (gameLost) {
			delay = 0.0f;
			hideMenu = false;
		}else{
			// Unless the game was just lost, the camera zooms to the scoreboard and the volume
			// drops once the zoom ends.
			cam.StartZoomingToScore(delegate {SoundControl.instance.VolumeDown();});
		}
		#endregion

		#region For Other Game Start
		if (hideMenu) {
			splashTime = 2.0f;
			gui.ShowSplash(splashTime);
		}
		#endregion

		#endregion

		StartCoroutine(StartAnim(delay, splashTime));

		totalScore = 0;
	}

	/// <summary>
	/// t is the start-animation length and wt the splash wait. After both waits the level state
	/// begins and the tutorial is notified.
	/// </summary>
	IEnumerator StartAnim(float t, float wt) {
		yield return new WaitForSeconds(wt);
		gui.ShowStartAnimation(t);
		yield return new WaitForSeconds(t);
		StartGameLevel();
		TutorialControl.instance.ShowingLevelScreen();
	}

	public void SetPowerShot(bool em) {
		showSixButton = em;
	}

	public bool HasPowerShot() {
		return showSixButton;
	}

	private void StartGameLevel() {
		CurrentState = GAME_LEVEL;
	}

	bool _firstTimeSkip;
	private void GameLevel() {
		// Maps the streak to a factor, e.g. 0–2 wins give 0, 6 wins give 2 and 15 or more give 4.
		int factor = 0;
		if (NumOfWins > 14)
			factor = 4;
		else if (NumOfWins > 8)
			factor = 3;
		else if (NumOfWins > 5)
			factor = 2;
		else if (NumOfWins > 2)
			factor = 1;

		cam.StartZoomingToScore(delegate {
			// Level data shows only on the first game after the menu or after a win. Clearing both
			// flags keeps a later wicket-continue zoom from showing it again.
			if (_firstGame || _gameWon) {
				_firstGame = false;

				_gameWon = false;
				ShowLevelData();
				SoundControl.instance.VolumeDown();
			}
		});

		CalculateLevel();

		// Any out-of-range index, including -1, falls back to entry 0.
		if (currentLevel >= stressTable.Length || currentLevel < 0) {
			currentLevel = 0;
		}
		StressData data = stressTable[(int)currentLevel];
		
		// The first level after the menu keeps the current fielding team, and each later level
		// picks a random one.
		if (_firstTimeSkip) {
			TeamHandler.instance.RandomFieldingTeam();
		}
		_firstTimeSkip = true;
		
		TeamHandler.instance.LoadBatsmen();
		// Unlike _firstTimeSkip, firstTimeInGame is not reset by Main_Menu, so saved team data
		// loads once per run of the app.
		if (firstTimeInGame) {
			firstTimeInGame = false;
			TeamHandler.instance.LoadSavedData();
		}
		
		// Strike rate, balls and extras are each drawn from their min/max pair in the chosen
		// stress entry.
		LevelGenerator.instance.generateLevel(UnityEngine.Random.Range(data.minSR, data.maxSR),
		                                      UnityEngine.Random.Range(data.minBalls, data.maxBalls),
		                                      UnityEngine.Random.Range(data.minExtra, data.maxExtra),
		                                      5f, 
		                                      factor);
		
		TeamHandler.instance.ClearMemory();
		// Clearing inMatch lets the next GamePlay count a new match start.
		inMatch = false;
	}

	bool firstTimeInGame = true;
	public void BoolFirstTime() {
		firstTime = true;
	}

	private void ShowLevelData_GameContinue() {
		// Screen type 5 is used when the match resumes after a wicket; the tutorial may still
		// change it.
		int screenType = 5;
		int score = instance.GetScore();
		
		TutorialControl.instance.ShowingLevelData(ref screenType);
		gui.ToggleLevel(true, screenType, score, TeamHandler.instance.GetCurrentTeamNames(), 0.0f);

	}

	private void ShowLevelData(bool em = false) {
		int screenType = 0;
		int score;
		// screenType is 1 for the first level, with score -1, 2 for a normal level,
		// and 3 after a win. TutorialControl may change it before use.
		if (firstTime) {
			screenType = 1;
			score = -1;
			firstTime = false;
		} else if (!em) {
			screenType = 2;
			score = instance.GetScore();
		} else {
			screenType = 3;
			score = instance.GetScore();
		}
		
		TutorialControl.instance.ShowingLevelData(ref screenType);
		gui.ToggleLevel(true, screenType, score, TeamHandler.instance.GetCurrentTeamNames(), 0.0f);

		AdControl.instance.RequestVideo();
		
	}
	
	private void GamePlay() {
		// Dive checks are off during the tutorial.
		gui.DeactivateStoreObject();
		if(!TutorialControl.instance.IsTutorial()){
	        checkForDive = true;
		}else{
			checkForDive = false;
		}
			
		Time.timeScale = TimeControl.instance.NewTimeScale();

		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY;

		AdControl.instance.RequestInterstitial();
		TutorialControl.instance.PlayState();
		// The inMatch and inGame flags make each analytics event fire once per match or per game,
		// not on every return to play.
		if (!inMatch) {
			matchNumber++;
			Analytics.instance.SendEvent(AnalKeys.MatchStarted, currentLevel);
			inMatch = true;
			if (wonLastMatch) {
				Analytics.instance.SendEvent(AnalKeys.MatchStartedAfterWinning, matchNumber);
				wonLastMatch = false;
			}
		}
	
		//while inGame and then this game is over, 
		if (!inGame) {
			Analytics.instance.SendEvent(AnalKeys.GameStarted, -10);
			inGame = true;
		}
		
		// The first-ever-match flag is saved, so FirstGameStarted is sent only once per install.
		if (firstEverPlayed == 0) {
			firstEverPlayed = 1;
			PlayerPrefs.SetInt("FirstEverMatch", firstEverPlayed);
			PlayerPrefs.Save();
			Analytics.instance.SendEvent(AnalKeys.FirstGameStarted, -10);
		}

		gui.ToggleHUD(true);
		MeterUIscript.instance.MeterON();

		float slowMotionTime = 0;
		// A DOTween sequence calls the zoom to the pitch; raising slowMotionTime delays it.
		Sequence sequence = DOTween.Sequence();
		sequence.AppendInterval(slowMotionTime);
		sequence.AppendCallback(cam.StartZoomingToPitch);
	}

	private void GamePause() {

	}

	public int wicketLeft = 3;

	/// <summary>
	/// Both flags start true, so the first GamePlay sends no MatchStarted or GameStarted event.
	/// </summary>
	bool inGame = true, inMatch = true;
	private void GameOver() {
		// Each call costs one wicket. The match continues only while wickets remain and the
		// generator still has balls; otherwise the whole game ends.
		wicketLeft -= 1;
		
		LevelGenerator.instance.hudControl.Update_Score();

		if (wicketLeft > 0 && LevelGenerator.instance.hasBallsLeft()) {
			StartCoroutine(GameContinue());
		} else {
			if(achievmentDirector == null)
				achievmentDirector = AchievementsDirector.instance;
			if (achievmentDirector != null)
				achievmentDirector.AchievmentManager(ACHIEVEMENTS.MASTERBLASTER);

			Time.timeScale = TimeControl.instance.NewTimeScale();
			
			AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;

			PlayerPrefs.SetInt("DrsCount", 1);
			PlayerPrefs.SetInt("SeenAVideo", 0);

			int firstMatchs = PlayerPrefs.GetInt("currentFirstMatchs",0);
			PlayerPrefs.SetInt("currentFirstMatchs",++firstMatchs);
			PlayerPrefs.Save();
			
			PlayerPrefs.SetInt("FirstOver", 1);
			PlayerPrefs.Save();

			// While ViewAd is 1, each game end raises AdCount, and ViewAd is cleared once the
			// count exceeds 2. For example, counts 1 and 2 keep it and 3 clears it.
			if (PlayerPrefs.GetInt ("ViewAd") == 1) {
				int value = PlayerPrefs.GetInt("AdCount",0);
				PlayerPrefs.SetInt("AdCount", ++value);
				PlayerPrefs.Save();
				if (PlayerPrefs.GetInt("AdCount") > 2) {
					PlayerPrefs.SetInt("ViewAd", 0);
					PlayerPrefs.Save();
				}
			}

			PlayerPrefs.SetInt ("Back", 0);
			PlayerPrefs.Save ();

			PlayerPrefs.SetInt("fst", 0);
			PlayerPrefs.Save();

			PlayerPrefs.SetInt("sec", 0);
			PlayerPrefs.Save();

			PlayerPrefs.SetInt("thd", 0);
			PlayerPrefs.Save();

			// Traced over successive game ends, num goes 1, 2, 1, 2, 3, 2, 1, 2, 3, 2 and so on.
			// numCheck decides whether a 2 drops to 1 or rises to 3.
			if (PlayerPrefs.GetInt("numHai", 0) == 0) {
				PlayerPrefs.SetInt ("numHai",1);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt ("num",1);
				PlayerPrefs.Save ();
				
			}
			else if (PlayerPrefs.GetInt("num") == 1) {
				PlayerPrefs.SetInt ("num",2);
				PlayerPrefs.Save ();
			}
			else if (PlayerPrefs.GetInt("num") == 2 && PlayerPrefs.GetInt("numCheck",0) == 0) {
				PlayerPrefs.SetInt ("num",1);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt ("numCheck",1);
				PlayerPrefs.Save ();
			}
			else if(PlayerPrefs.GetInt("num") == 2 && PlayerPrefs.GetInt("numCheck",0) == 1) {
				PlayerPrefs.SetInt("numCheck", 0);
				PlayerPrefs.Save();
				
				PlayerPrefs.SetInt ("num",3);
				PlayerPrefs.Save ();
			}
			else if (PlayerPrefs.GetInt("num") == 3) {
				PlayerPrefs.SetInt ("num",2);
				PlayerPrefs.Save ();
			}
				
			Analytics.instance.SendEvent(AnalKeys.LostGame, currentLevel);
			// Reset before MatchOver receives it by reference, so the tutorial sees 0 and may
			// change it.
			currentPerfectRuns = 0;
           MeterUIscript.instance.MeterOFF();
            TutorialControl.instance.MatchOver(ref currentPerfectRuns);
			
			inGame = false;
				inMatch = false;

				wonLastMatch = false;
			// matchNumber is already 0 here, so FirstGameLost below is sent with 0.
			matchNumber = 0;
			
			Invoke("GameOverAfterZoomingIn", 2f);
			if (firstEverLost == 0) {
				firstEverLost = 1;
				PlayerPrefs.SetInt("FirstEverLost", 1);
				PlayerPrefs.Save();
				Analytics.instance.SendEvent(AnalKeys.FirstGameLost, matchNumber);
			}

		}
	}

	void GameOverAfterZoomingIn() {

		// The tutorial may turn off the panel. StartAfterZoomingToScore reads this field later, so
		// it must be set before the zoom finishes.
		showPanel = true;
		TutorialControl.instance.ShouldShowPanel(ref showPanel);
		float panelDelay = 5.0f;
		cam.StartZoomingToScore(StartAfterZoomingToScore);
				
		LeaderboardDirector.instance.CheckRankNow(0);
		LeaderboardDirector.instance.PostScore(totalScore);
  		LeaderboardDirector.instance.GetFriendsScores();

		if(showPanel)
			Invoke("ShowPanel", panelDelay);
		// Resets the level state so the next game starts from the bottom, and gameLost makes
		// GameStart skip its zoom.
		currentLevel = -1;
		redraws = 0;
		firstTime = true;
		gameLost = true;
		SetPowerShot(false);

	}

	void StartAfterZoomingToScore() {
		gui.ToggleGameOver(showPanel, instance.GetScore());
		TutorialControl.instance.GameOverScreen(showPanel);
		SoundControl.instance.VolumeDown();
	}
	
	public void GoToThirdUmpire(bool isOut) {
		if (isOut) {
			CurrentState = GAME_THIRD_UMPIRE_OUT;
		} else {
			CurrentState = GAME_THIRD_UMPIRE_NOT_OUT;
		}
	}
	
	IEnumerator ThirdUmpireOut() {
		// Waits 2 s, then zooms. StopAllCoroutines ends every coroutine on this component,
		// including a running GameContinue or StartAnim.
		yield return new WaitForSeconds(2.0f);
		cam.StartZooming(ZoomToThirdUmpireOut);
		StopAllCoroutines();
	}
	
	void ZoomToThirdUmpireOut() {
		cam.StartZoomingToScore(ShowOut);
	}

	public void GameOverScreenDone() {
		PlayerPrefs.SetInt("FirstGameOverEver", 0);
		PlayerPrefs.Save();
	}

	void ShowOut() {
		SoundControl.instance.VolumeDown();
		gui.ToggleThirdUmpire(true);
	}

	public void GoToGameOver() {
		LevelGenerator.instance.lostGame(false);
	}

	IEnumerator ThirdUmpireNotOut() {
		yield return new WaitForSeconds(2.0f);
		cam.StartZooming(ZoomInThirdUmpireNotOut);
		StopAllCoroutines();
	}

	void ZoomInThirdUmpireNotOut() {
		cam.StartZoomingToScore(ShowNotOut);
	}

	void ShowNotOut() {
		SoundControl.instance.VolumeDown();
		gui.ToggleThirdUmpire(false);
		// After a not-out decision, play resumes 5 s after the result is shown.
		Invoke("GoBackToGame", 5.0f);
	}

	public void DRS() {
		gui.Active_DRS_ThirdUmpire();
	}

	public void GoBackToGame() {
		CurrentState = GAME_PLAY;
	}

	bool showPanel = true;

	AchievementsDirector achievmentsDirector;

	int GameWonCount = 0 ;
	private void GameWon() {
		_gameWon = true;
		// The count is not reset in this class, so every win from the tenth onward calls
		// GiveAchievment again.
		GameWonCount += 1;
		if (GameWonCount >= 10) {
			if (achievmentDirector == null)
				achievmentDirector = AchievementsDirector.instance;
			if (achievmentDirector != null)
				achievmentDirector.GiveAchievment(ACHIEVEMENTS.HOT_STREAK);
		}

		inMatch = false;
				wonLastMatch = true;

		Analytics.instance.SendEvent(AnalKeys.WonMatch, currentLevel);
        TutorialControl.instance.MatchOver(ref currentPerfectRuns);
		TutorialControl.instance.WonMatch();
		cam.DontFollow();
		cam.StartZooming(null);
		LeaderboardDirector.instance.CheckRankNow(totalScore);
		// After 3 s: zoom to the score, then StartNewGame shows the win screen (type 3), then the
		// next level starts 0.5 s later.
		Invoke("CameraZoomAfterWinning", 3f);
		if (firstEverWon == 0) {
			firstEverWon = 1;
			PlayerPrefs.SetInt("FirstEverWon", 1);
			PlayerPrefs.Save();
			Analytics.instance.SendEvent(AnalKeys.FirstGameWon, -10);
			TutorialControl.instance.ZoomedInToVictory();
		}
	}

	/// <summary>
	/// achievmentsDirector is a separate cache, used by IncrementPerfectRuns.
	/// </summary>
	AchievementsDirector achievmentDirector;

	/// <summary>
	/// Runs after a lost wicket when the match goes on. It waits 3 s after the zoom starts, then
	/// shows the score screen.
	/// </summary>
	IEnumerator GameContinue() {
		inMatch = false;
		LeaderboardDirector.instance.CheckRankNow(totalScore);
		cam.DontFollow();
		cam.StartZooming(null);
		yield return new WaitForSeconds(3);
		cam.StartZoomingToScore(GameContinue_1);
	}

	private void GameContinue_1() {
		SoundControl.instance.VolumeDown();
		ShowLevelData_GameContinue();
		// Only the batsmen reset; the level is not generated again.
		LevelGenerator.instance.ResetBatsmen();
	}
	
	void CameraZoomAfterWinning() {
		cam.StartZoomingToScore(StartNewGame);
		LeaderboardDirector.instance.PostScore(totalScore);
	}
	
	void StartNewGame() {
		SoundControl.instance.VolumeDown();
		ShowLevelData(true);
		
		Invoke("StartNewLevel", 0.5f);
	}
	
	void StartNewLevel() {
		CurrentState = GAME_LEVEL;
	}

	public void ShowPanel() {
		ReallyShowPanel (true);
	}
	
	public void ReallyShowPanel(bool em) {
		gui.TogglePanel (em);
	}

	public void RedrawnOver(float balls) {
		 // With 6 balls each redraw adds about 0.167, so three redraws give 0.5, which passes the
		 // 0.4 bad-level threshold. Zero balls gives infinity, which also counts as bad.
		 redraws += 1f / balls;

	}

	void CalculateLevel() {

		if (TutorialControl.instance.IsTutorial()) {
				currentLevel = 0;
				return;
		}
			
		// Above 0.4 counts as a hard level and 0.2–0.4 changes nothing. Anything lower counts as
		// easy, unless the generator's currentBall is 1.
		if (redraws > thresholdBadLevel) {
			happyness--;
		}
		else if (redraws > thresholdMediumLevel) {

		} else if (LevelGenerator.instance.currentBall != 1) {
			happyness++;
		}

		// Example: level 1 with slope 1.5 becomes 2.5, and the (int) cast makes it 2, which meets
		// the first cap of 2. On reaching the cap the level is clamped to it until qrCount reaches
		// qrList[currentQRNo]; then the cap rises and the level drops back to climb again.
		currentLevel += slopeList[currentSlopeNo];
		if ((int)currentLevel >= maxLevelList[currentMaxNo]) {
			
			qrCount++;
			if (qrCount >= qrList[currentQRNo]) {
				
				// currentMaxNo is clamped to the last entry, so after the final cap the level
				// keeps climbing back to 7.
				currentMaxNo++;
				if (currentMaxNo >= maxLevelList.Length) {
					currentMaxNo = maxLevelList.Length - 1;
				} 
				
				resetLevels();
			} else
				currentLevel = maxLevelList[currentMaxNo];

		}

		redraws = 0;

	}

	/// <summary>
	/// A positive happyness picks slope 1.5, a negative one 0.5 and zero picks 1.0. The QR index is
	/// always 0, so the next cap holds for 3 levels, e.g. slope 1.5 from 0 reaches cap 5 in four
	/// steps.
	/// </summary>
	void resetLevels() {
		if (happyness > 0) {
			currentSlopeNo = 2;
			currentQRNo = 0;
		} else if (happyness < 0) {
			currentSlopeNo = 1;
			currentQRNo = 0;
		} else {
			currentSlopeNo = 0;
			currentQRNo = 0;
		}
		
		happyness = 0;
		qrCount = 0;
		currentLevel = dropsTo[currentDropTo];
	}
#endregion
	public int GetTotalPerfectRuns() {
		return currentPerfectRuns;
	}

	public void IncrementPerfectRuns() {
	    powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes",powerShotThreshold);
		int thresh = powerShotThreshold;
		TutorialControl.instance.PowerShotThreshold(ref thresh);

		if(achievmentsDirector == null)
			achievmentsDirector = AchievementsDirector.instance;
		// The achievement and TookPerfectRun run on every call, even when the count is already at
		// its cap.
		if (achievmentsDirector != null)
			achievmentsDirector.AchievmentManager(ACHIEVEMENTS.OPPORTUNIST);

		LevelGenerator.instance.TookPerfectRun();

		// do not increment more than threshold
		if (currentPerfectRuns % thresh == 0 && currentPerfectRuns > 0 ) {
			return;
		}
			
		currentPerfectRuns++;
		if (currentPerfectRuns % thresh == 0) {
			TutorialControl.instance.SixGained();
		}

	}

	public void UpdateScore(int n) {
		totalScore += n;
	}

	public int GetScore() {
		return totalScore;
	}

	public void UpdateStreak(int n) {
		NumOfWins += n; 
	}

	public int GetStreak() {
		return NumOfWins;
	}

	public void StreakToZero() {
		NumOfWins = 0; 
	}

	public void ResetPerfectRuns() {
		currentPerfectRuns = 0;
	}

	public bool ShouldSpawnPowerUp() {
		powerShotThreshold = PlayerPrefs.GetInt("ObjectiveRewad_Sixes",powerShotThreshold);
		int thresh = powerShotThreshold;
		TutorialControl.instance.PowerShotThreshold(ref thresh);
		// True exactly while the count sits at its cap, the same state in which
		// IncrementPerfectRuns stops counting.
		if (currentPerfectRuns > 0 && currentPerfectRuns % thresh == 0)
			return true;
		return false;
	}

	#region GAME OVER FUNTIONS
	public void redrawnOver(float balls) {
		// Adds 1/balls just as RedrawnOver does.
		redraws += 1f / balls;
	}
	#endregion

}
