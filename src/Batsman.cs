using UnityEngine;
using System.Collections;
using Soomla.Store;

/// <summary>
/// One of the two runners. The one marked striker (Batsman1) leads the pair: he plays the shot, takes
/// the taps, swipes and shakes, which BatsmanInput sends to both, and moves both runners, so each
/// gesture acts once. A run goes from one crease to the other; the far end mirrors the batsman's own
/// place in z.
/// </summary>
public class Batsman : MonoBehaviour, IBatsman
{
	public bool striker;
	public Transform shadow;
	public float shadowOffset = 0.05f;
	// A tap this many seconds or less before the runner makes his ground is a perfect run.
	public float perfectWindow = 0.3f;
	// Launch angles (BallControl.MoveToPos height) of the shot, and the power shot's flight time.
	public float shotHeight = 20f;
	public float sixTime = 1f;

	// Static, for ShowDiveButton, which PowerUpScript calls on the class.
	static HUDControl hud;

	BatsmanMovement movement;
	BatsmanInput input;
	IAnimatable animationControl;
	Batsman partner;
	BallControl ball;
	Bowl bowl;
	CoinSpawner coinSpawner;

	Vector3 homePos, awayPos, runTarget;
	// True while at, or running to, the striker's end.
	bool side;
	bool inCrease = true, startedRunning, running;
	bool bowled, inPlay, runOnHit, perfectTap, diving, powerShot;
	int runs, batXScale = 1;
	Vector3 fielderPoint;
	float flightTime;

	void Awake()
	{
		movement = GetComponent<BatsmanMovement>();
		input = GetComponent<BatsmanInput>();
		animationControl = GetComponent<IAnimatable>();
		hud = GameObject.FindGameObjectWithTag("HudObject").GetComponent<HUDControl>();
		homePos = transform.position;
		awayPos = new Vector3(homePos.x, homePos.y, -homePos.z);
		side = striker;
	}

	void Start()
	{
		partner = GameObject.FindGameObjectWithTag(tag == "Batsman1" ? "Batsman2" : "Batsman1").GetComponent<Batsman>();
		ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
		bowl = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
		coinSpawner = GameObject.FindGameObjectWithTag("CoinSpawner").GetComponent<CoinSpawner>();
	}

	public static void ShowDiveButton()
	{
		hud.ToggleDiveButton(true);
	}

	/// <summary>
	/// A tap while the ball comes sets both runners off as it is hit; after that a tap starts a run,
	/// and one just before they make their ground makes the run perfect and starts the next one.
	/// </summary>
	public IEnumerator OnTap()
	{
		if (!striker || !bowled)
			yield break;
		if (!inPlay)
			runOnHit = true;
		else if (!running)
			StartRuns();
		else if (Vector3.Distance(transform.position, runTarget) <= movement.GetSpeed() * perfectWindow)
			perfectTap = true;
	}

	/// <summary>
	/// A dive: both runners cover the rest of the run at top speed. Outside the tutorial it needs,
	/// and spends, a dive token.
	/// </summary>
	public void OnSwipe()
	{
		if (!striker || !running || diving)
			return;
		if (GST.instance.checkForDive)
		{
			if (StoreInventory.GetItemBalance("dive_id") <= 0)
				return;
			StoreInventory.TakeItem("dive_id", 1);
			hud.ToggleDiveButton(StoreInventory.GetItemBalance("dive_id") > 0);
			Analytics.instance.SendEvent(AnalKeys.DiveSpent);
		}
		SoundControl.instance.PlayClip(SoundList.UseDive);
		diving = true;
		movement.SetSpeed(movement.maxSpeed);
		Dive(RunDone);
		partner.Dive(null);
	}

	/// <summary>
	/// The power shot, held before the ball is bowled: that ball goes into the camera for six.
	/// </summary>
	public void OnShake()
	{
		if (!striker || bowled || GST.instance.CurrentState != GST.GAME_PLAY || !GST.instance.HasPowerShot())
			return;
		powerShot = true;
		GST.instance.SetPowerShot(false);
		GST.instance.ResetPerfectRuns();
		hud.ToggleSixButton(false);
	}

	/// <summary>
	/// A flight time t means the ball is bowled: the striker hits it to pos, for t seconds, when it
	/// reaches him. Without one the ball is over.
	/// </summary>
	public void ToggleBatting(bool em, Vector3 pos = new Vector3(), float t = 0)
	{
		StopAllCoroutines();
		bowled = em && t > 0;
		inPlay = runOnHit = false;
		fielderPoint = pos;
		flightTime = t;
		if (bowled && striker)
			StartCoroutine(Hit());
	}

	IEnumerator Hit()
	{
		hud.ToggleDiveButton(StoreInventory.GetItemBalance("dive_id") > 0);
		yield return null;
		while (ball.getStatus() != "idle")
			yield return null;
		animationControl.SetState(2);
		if (powerShot)
		{
			powerShot = false;
			SoundControl.instance.PlayClip(SoundList.ShotHitSix);
			// Straight through the camera's trigger and out beyond it.
			Vector3 cam = Camera.main.transform.position;
			ball.MoveToPos(cam + cam - ball.getPos(), sixTime, 0, 1, 1);
			yield break;
		}
		SoundControl.instance.PlayClip(SoundList.ShotHit1);
		ball.MoveToPos(fielderPoint, flightTime, shotHeight, 1, 1);
		inPlay = true;
		runs = 0;
		if (runOnHit)
			StartRuns();
	}

	void StartRuns()
	{
		Run(RunDone);
		partner.Run(null);
	}

	void Run(BatsmanMovement.callback done)
	{
		running = startedRunning = true;
		side = !side;
		runTarget = side == striker ? homePos : awayPos;
		animationControl.SetState(1);
		movement.MoveTo(runTarget, done);
	}

	void Dive(BatsmanMovement.callback done)
	{
		animationControl.SetState(3);
		movement.MoveTo(runTarget, done);
	}

	/// <summary>
	/// Both runners are home: the run counts and may drop a pick-up on the pitch.
	/// </summary>
	void RunDone()
	{
		partner.Arrive();
		Arrive();
		bool perfect = perfectTap;
		perfectTap = diving = false;
		if (perfect)
		{
			GST.instance.IncrementPerfectRuns();
			hud.UIperfectToggle();
			SoundControl.instance.PlayClip(SoundList.PerfectRun);
			movement.SetSpeed(movement.GetSpeed() + movement.boostInc);
		}
		else
		{
			LevelGenerator.instance.TookNormalRun();
			movement.ResetSpeed();
		}
		coinSpawner.SpawnCoin(runs++);
		bowl.incrementScore();
		// Next frame: BatsmanMovement clears its callback after calling it.
		if (perfect && !LevelGenerator.instance.gameWon)
			Invoke("NextRun", 0f);
	}

	void NextRun()
	{
		if (inPlay && !running)
			StartRuns();
	}

	void Arrive()
	{
		movement.StopNow();
		transform.position = runTarget;
		running = false;
		animationControl.SetState(0);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<CreaseScript>() != null)
			inCrease = true;
	}

	public void AcceptInput(bool touch, bool tap, bool swipe)
	{
		input.ToggleTouch(touch, tap, swipe);
	}

	public bool GetCreaseStatus()
	{
		return inCrease;
	}

	public void SetCreaseStatus(bool em)
	{
		inCrease = em;
	}

	public bool DidStartRunning()
	{
		return startedRunning;
	}

	public float GetPositionZ()
	{
		return transform.position.z;
	}

	public bool IsStriker()
	{
		return side;
	}

	public bool GetSide()
	{
		return side;
	}

	public float GetSpeed()
	{
		return movement.GetSpeed();
	}

	/// <summary>
	/// Back to the batsman's own crease for the next ball.
	/// </summary>
	public void Reset(bool em)
	{
		StopAllCoroutines();
		CancelInvoke();
		side = striker;
		inCrease = true;
		startedRunning = running = bowled = inPlay = runOnHit = perfectTap = diving = powerShot = false;
		movement.MoveToDefault();
		animationControl.SetState(0);
	}

	public void SetAnimState(int st)
	{
		animationControl.SetState(st);
	}

	public void StopRunning()
	{
		movement.StopNow();
		running = false;
	}

	public void SetBatXScale(int x)
	{
		batXScale = x;
		animationControl.SetScale(1f, x);
	}

	public void SetShadowPosition()
	{
		shadow.localPosition = new Vector3(batXScale * shadowOffset, shadow.localPosition.y, shadow.localPosition.z);
	}
}
