/*
 * Controls the camera through the string field state. Update passes the ball position to
 * MoveCamera every frame, but only "follow" moves the camera. StartZoomingToPitch tweens to the
 * pitch view, and ZoomedToPitch then starts the next delivery. StartZoomingToScore tweens to the
 * scoreboard view, swaps UI panels and sends bowler and keeper back. TempZooming rises first and
 * then switches to follow. The camera's own trigger watches the ball: entering plays the six
 * celebration and stops following, and exiting sets gameOver and notifies Bowl. Start finds the
 * ball, both bowler objects and the keeper by tag, so those tags must exist in the scene.
 */
using UnityEngine;
using DG.Tweening;

public class CameraScript : MonoBehaviour, ICamera
{
	BallControl ball;
	float dist;
	public string state = "zoomIn";
	/// <summary>
	/// maxY holds the largest ball distance from the origin since the last reset, so camera height
	/// never drops while following. Each zoom resets it to 0.
	/// </summary>
	float maxY;
	public Vector3 initialPosition;
	public float moveSpeed;
	public float sp,sp2;
	Vector3 B;
	/// <summary>
	/// Half the camera's field of view, taken in Start and used to size the view's ground
	/// footprint.
	/// </summary>
	public float angle;
	Bowl bowler;
	public bool gameOver;
	public GameObject Siddhu;
	public GameObject PauseButton;
	public GameObject sixMeter;
	public GameObject GameUI;
	public GameObject BoardUI;
	
	ICameraMoveable movementControl;
	IBowler baller;
	IWicketKeeper keeper;

	TeamHandler teamHandler;

	/// <summary>
	/// When true, follow eases toward the target with Slerp instead of snapping to it.
	/// </summary>
	bool _overthrowfollow = false;

	AchievementsDirector achievmentDirector;

	public float fieldHalfWidth = 15;
	public float fieldHalfHeight = 15;

	void Start()
	{
		ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
		bowler = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
		angle = GetComponent<Camera>().fieldOfView;
		angle = angle/2;
		movementControl = GetComponent<ICameraMoveable>();
		baller = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IBowler>();
		keeper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IWicketKeeper>();

		if(teamHandler == null)
			teamHandler = TeamHandler.instance;
	}

	public bool IsAtInitialPos()
	{
		if(transform.position == initialPosition)
			return true;
		return false;
	}

	public Vector3 GetPosition()
	{
		return transform.position;
	}

	void Update()
	{
		MoveCamera(ball.getPos());
	}

	public void StartFollowing()
	{
		state = "follow";
		// Stopping the tweens keeps them from fighting MoveCamera's per-frame position writes.
		movementControl.StopNow();
	}

	public void StartZoomingToScore(callback b)
	{
		maxY=0;
		state = "zoomToScore";
		_overthrowfollow = false;
		// Before Start has run, this call only updates state and the camera stays where it is.
		if(movementControl == null)
			return ;
		movementControl.SetSpeed(sp2);
		movementControl.MoveTo(new Vector3(0f, 6.16f, 6.85f));
		movementControl.SetRotSpeed(sp);
		movementControl.RotateTo(new Vector3(0f, 0f, 0f), b);
		keeper.GoBackToKeeping();
		baller.GoBackToRunUp();
		SwitchScores(false);
		sixMeter.SetActive(false);
		if(!TutorialControl.instance.IsTutorial()){
		// Outside the tutorial, the pause button slides off to 110% of screen width.
		PauseButton.transform.DOMoveX(Screen.width + Screen.width * 0.1f, 0.5f);
		}
	}

	public void StartZoomingToPitch()
	{
		maxY=0;
		state = "zoomToPitch";
		_overthrowfollow = false;
	
		movementControl.SetSpeed(sp2);
		movementControl.MoveTo(new Vector3(0f, 6.3f, -0.38f));
		movementControl.SetRotSpeed(sp);
		movementControl.RotateTo(new Vector3(85f, 0, 0), ZoomedToPitch);
		SoundControl.instance.VolumeUp();
		SwitchScores(true);
		sixMeter.SetActive(true);
		MeterUIscript.instance.ChangeCount();
		if(!TutorialControl.instance.IsTutorial()){
		PauseButton.SetActive(true);
		PauseButton.transform.DOMoveX(Screen.width * 0.935f, 0.5f);
		}
	}

	public void ZoomedToPitch()
	{
		_overthrowfollow = false;
		TutorialControl.instance.CameraZoomedToPitch();

		// Only starts the next delivery when the game state is GAME_PLAY.
		if(GST.instance.CurrentState != GST.GAME_PLAY)
			return;
		// After 0.1 seconds, StartBALL starts the bowler and returns the keeper.
		Invoke("StartBALL", 0.1f);
		return ;
	}

	void StartBALL()
	{
		baller.StartBowling();
		keeper.GoBackToKeeping();
	}

	public void DontFollow()
	{
		state = "dontFollow";
	}

	public void TempZooming()
	{
		maxY=0;
		_overthrowfollow = true;
		movementControl.SetSpeed(moveSpeed);
		movementControl.MoveTo(new Vector3(0f, 10f, -0.38f), StartFollowing);
	}

	public void StartZooming(callback b = null)
	{
		maxY = 0;
		// Only "dontFollow" is reset to "zoomIn". Any other state stays as it is.
		if(state == "dontFollow")
			state = "zoomIn";
		movementControl.SetSpeed(moveSpeed);
		// With no callback given, arrival runs ZoomedToPitch and so starts the next delivery.
		if(b == null)
			movementControl.MoveTo(initialPosition, ZoomedToPitch);
		else
			movementControl.MoveTo(initialPosition, b);
		movementControl.SetRotSpeed(2.0f);
		movementControl.RotateTo(new Vector3(85f, 0, 0));
	}

	public void MoveCamera(Vector3 ballPos)
	{
		
		if(state == "follow")
		{
			dist = Vector3.Distance(ballPos, Vector3.zero);
			if(maxY<dist)
				maxY = dist;
			
			// Example: ball (4,0,8) with initialPosition y 6 and z -2 gives maxY 8.94 and v = (2,
			// 15.61, 2). At a 60° field of view, offsetx = 15.61 × tan 30° ≈ 9.01. The bound is
			// tested on the current position rather than v, so a camera that steps past it stays
			// put for the rest of the follow.
			Vector3 v = new Vector3( ballPos.x/2, maxY+initialPosition.y+Mathf.Abs(ballPos.x/6), ballPos.z/2 + initialPosition.z);
			float offsetx = Mathf.Abs(v.y*Mathf.Tan(Mathf.Deg2Rad*angle));
			if(!_overthrowfollow){
				if(Mathf.Abs(transform.position.x) + offsetx < fieldHalfWidth && Mathf.Abs(transform.position.z) + offsetx < fieldHalfHeight)
					transform.position = v;
			}
			else{
				if(Mathf.Abs(transform.position.x) + offsetx < fieldHalfWidth && Mathf.Abs(transform.position.z) + offsetx < fieldHalfHeight)
					transform.position = Vector3.Slerp(transform.position, v, 3.0f * Time.deltaTime);
			}
				
		}
	}




	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Ball")
		{
			// This only fires if the camera carries a trigger collider the ball can enter.
			Six();
			DontFollow();
		}
	}




	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Ball")
		{
			gameOver = true;
			maxY = 0;
			bowler.ballHitCamera();
		}
	}



	void Six()
	{
		if(achievmentDirector == null)
			achievmentDirector = AchievementsDirector.instance;
		
		if(achievmentDirector != null)
			achievmentDirector.AchievmentManager(ACHIEVEMENTS.MASTERBLASTER);

		Siddhu.SetActive(true);
		Siddhu.transform.DOMoveY(Screen.height * 0.3f, 1.0f).SetEase(Ease.OutBounce);
		
		SoundList sc = teamHandler.GetSixSoundEffect();
		SoundControl.instance.PlayClip(sc);
		
		Sequence seq = DOTween.Sequence();

		seq.Append(Siddhu.transform.DORotate(new Vector3(0f, 0f, 1f), 0.3f));
		seq.Append(Siddhu.transform.DORotate(new Vector3(0f, 0f,-1f), 0.3f));

		// Four loops of 0.3 + 0.3 seconds give a 2.4-second wobble before Reset runs.
		seq.SetLoops(4).OnComplete(Reset);
	}

	void Reset()
	{
		Siddhu.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f);
		Siddhu.transform.DOMoveY(-Screen.height, 1.0f);
		Siddhu.SetActive(false);
		MeterUIscript.instance.ResetChange();
	}

	/// <summary>
	/// With em true, GameUI slides to local x 0 and BoardUI to 300; with em false the two swap.
	/// Both tweens last 1 second.
	/// </summary>
	void SwitchScores(bool em)
	{
		if(em)
		{
			GameUI.transform.DOLocalMoveX(0, 1f);
			BoardUI.transform.DOLocalMoveX(300, 1f);
		}
		else
		{
			BoardUI.transform.DOLocalMoveX(0, 1f);
			GameUI.transform.DOLocalMoveX(300, 1f);
		}
	}
}
