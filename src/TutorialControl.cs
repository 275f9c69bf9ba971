using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The first game's tutorial and the game's pause. A new player's first match (and the first one after
/// the settings' reset) is a set over of three easy balls that cannot be lost; the hooks the game calls
/// set it up and move TutGUI through its hints. A hint that waits for TutGUI's tap button (NextStep)
/// holds the game at time scale 0. Outside the tutorial every ref hook leaves its argument alone.
/// </summary>
public class TutorialControl : MonoBehaviour {

	public static TutorialControl instance { get; private set; }

	public TutGUI tutGUI;

	// Set to 1 once the tutorial match is won; the settings' reset sets it back to 0.
	const string DoneKey = "TutorialDone";

	// The hints shown as the bowler starts running in to each tutorial ball.
	static readonly int[][] ballHints = { new int[] { 1, 2 }, new int[] { 4, 5 }, new int[] { 6, 7, 8 } };

	bool tutorial, paused, waiting;
	int ball, step;
	List<int> steps = new List<int>();
	IBatsman[] batsmen;

	void Awake()
	{
		instance = this;
		tutorial = PlayerPrefs.GetInt(DoneKey, 0) == 0;
	}

	void Start()
	{
		batsmen = new IBatsman[] { GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>(), GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>() };
	}

	public bool IsTutorial()
	{
		return tutorial;
	}

	/// <summary>
	/// True while paused or while a hint waits for its button: BatsmanInput then ignores touches.
	/// </summary>
	public bool isGamePaused()
	{
		return paused || waiting;
	}

	public void TogglePause()
	{
		paused = !paused;
		tutGUI.TogglePause(paused);
		SetTimeScale();
	}

	void SetTimeScale()
	{
		Time.timeScale = paused || waiting ? 0 : TimeControl.instance.NewTimeScale();
	}

	#region Hints
	/// <summary>
	/// Queues hints that wait for the tap button (and SWIPE, which shows its icon as the game goes on).
	/// </summary>
	void Show(params int[] states)
	{
		steps.AddRange(states);
		if (!waiting)
			ShowNext();
	}

	void ShowNext()
	{
		waiting = false;
		if (steps.Count == 0)
		{
			tutGUI.SetState(0);
		}
		else
		{
			step = steps[0];
			steps.RemoveAt(0);
			tutGUI.SetState(step);
			waiting = step != (int)TutorialStates.SWIPE;
		}
		SetTimeScale();
	}

	/// <summary>
	/// TutGUI's tap button: the next hint, or back to the game. On the TAP hint it is the tap that sets
	/// the runners off.
	/// </summary>
	public void NextStep()
	{
		if (step == (int)TutorialStates.TAP)
		{
			foreach (IBatsman batsman in batsmen)
				StartCoroutine(batsman.OnTap());
		}
		ShowNext();
	}

	void AskTap()
	{
		Show((int)TutorialStates.TAP);
	}

	void End()
	{
		tutorial = false;
		PlayerPrefs.SetInt(DoneKey, 1);
		PlayerPrefs.Save();
		Analytics.instance.SendEvent(AnalKeys.TutorialEnded);
	}

	/// <summary>
	/// Settings' reset: the next game starts with the tutorial again.
	/// </summary>
	public void IsReseting()
	{
		PlayerPrefs.SetInt(DoneKey, 0);
		PlayerPrefs.Save();
		tutorial = true;
		GST.instance.BoolFirstTime();
		tutGUI.SetState(11);
	}
	#endregion

	#region Step hooks
	public void ShowingLevelScreen()
	{
		if (!tutorial)
			return;
		ball = 0;
		Analytics.instance.SendEvent(AnalKeys.TutorialStarted);
		tutGUI.ToggleWelcomeText(true);
	}

	public void PlayState()
	{
		if (tutorial)
			tutGUI.ToggleWelcomeText(false);
	}

	public void CameraZoomedToPitch()
	{
	}

	public void BowlerStartedRunning()
	{
		if (!tutorial)
			return;
		if (ball < ballHints.Length)
			Show(ballHints[ball]);
		// The last ball brings a dive token onto the runners' path.
		if (ball == ballHints.Length - 1)
			GameObject.FindGameObjectWithTag("CoinSpawner").GetComponent<CoinSpawner>().SpawnCoin(-1);
		ball++;
	}

	public void RunTaken(int currentRuns)
	{
		if (tutorial && currentRuns == 1)
			Show(3);
	}

	public void SixGained()
	{
		if (tutorial)
			Show(9);
	}

	public void ShowPowerShot()
	{
		if (tutorial)
			Show(10);
	}

	public void DiveCollected()
	{
		if (tutorial)
			Show(14, (int)TutorialStates.SWIPE);
	}

	/// <summary>
	/// The winning run may come with hints still queued (a perfect run's SixGained): they are dropped.
	/// </summary>
	public void WonMatch()
	{
		if (!tutorial)
			return;
		steps.Clear();
		waiting = false;
		SetTimeScale();
		tutGUI.SetState(18);
	}

	public void ZoomedInToVictory()
	{
	}

	public void GameOverScreen(bool showPanel)
	{
	}
	#endregion

	#region The tutorial's over
	public void MakingOver(ref int balls, ref float targetScore, ref int extras)
	{
		if (!tutorial)
			return;
		balls = 3;
		targetScore = 3;
		extras = 0;
	}

	public void PlacingFielders(ref bool tutorialField)
	{
		if (tutorial)
			tutorialField = true;
	}

	public void ThrowingBallWithRuns(ref float runs, int currentBall)
	{
		if (tutorial)
			runs = 1;
	}

	/// <summary>
	/// A four-second window; once the ball reaches the bat the game waits for the TAP hint.
	/// </summary>
	public void BallThrown(ref float time)
	{
		if (!tutorial)
			return;
		time = 4f;
		Invoke("AskTap", 1.5f);
	}

	public void ChooseFielder(ref int quadrant)
	{
		if (tutorial)
			quadrant = 1;
	}

	public void ShotPositionChosen(ref bool reachPos)
	{
		if (tutorial)
			reachPos = true;
	}

	public void FielderChosen(ref IFielder p, Vector3 point, ref bool flag)
	{
	}

	// The tutorial's runners are never out, and its over never runs out of balls.
	public void WicketHit(ref bool rule)
	{
		if (tutorial)
			rule = true;
	}

	public void GotOut(ref bool clearFields)
	{
		if (tutorial)
			clearFields = false;
	}

	public void ShowThirdUmpire(ref bool thirdUmp)
	{
		if (tutorial)
			thirdUmp = false;
	}

	public void OverRedrawn(ref int currentBall, int plannedBalls)
	{
		if (tutorial)
			currentBall = Mathf.Min(currentBall, plannedBalls - 1);
	}

	/// <summary>
	/// One perfect run earns the tutorial's power shot; the threshold is never 0 (GST divides by it).
	/// </summary>
	public void PowerShotThreshold(ref int thresh)
	{
		if (tutorial || thresh < 1)
			thresh = 1;
	}

	public void MatchOver(ref int perfectRuns)
	{
		if (tutorial)
			perfectRuns = 0;
	}

	/// <summary>
	/// The board after the tutorial's win ends the tutorial.
	/// </summary>
	public void ShowingLevelData(ref int screenType)
	{
		if (!tutorial || screenType != 3)
			return;
		End();
		tutGUI.SetState(19);
	}

	public void ShouldShowPanel(ref bool showPanel)
	{
	}

	public void SpawningDive(ref float waitTime, ref Vector3 pos)
	{
		if (tutorial)
			waitTime = 0;
	}

	public void ShowingUpText(ref bool show)
	{
		if (tutorial)
			show = false;
	}

	public void TogglingHud(ref bool show)
	{
		if (tutorial)
			show = false;
	}

	public void ManOfTheMatchCoins(ref int coins)
	{
	}
	#endregion
}
