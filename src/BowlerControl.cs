/*
 * Runs one delivery cycle for the bowler. StartBowling acts only in GAME_PLAY and schedules
 * StartRunning after the HUD's ExtraTime. StartRunning walks to throwPosition and calls ThrowBall
 * on arrival, and ThrowBall arms the wide timer. The ForceBowl flag is the shared state: every
 * other action (wicket, stump, return to run-up) clears it, so Update forces the wide only if
 * nothing else happened first. DoForceBowling shows the wide and sends the bowler back, then
 * ForceFunction reports through Bowl 1.5 seconds later.
 */
using UnityEngine;

/// <summary>
/// Drives the bowler through run-up, delivery, wicket standing and stumping; a wide is forced if
/// GAME_PLAY persists five seconds after release.
/// </summary>
public class BowlerControl : MonoBehaviour, IStumper, IBowler
{
	IAnimatable animationControl;
	IBowlerMoveable movementControl;
	
	public Vector3 throwPosition;
	public Vector3 finalPosition;
	public Vector3 initialPosition;
	public Vector3 stumpPos;
	public Vector3 actualStumpPos;
	public Vector3 runUpPos;

	public float animationTime;

	IHUDControl hudControl;
	public Bowl BowlScript;
	public HUDControl HudScript;
	public GameObject WideMeshText;
	public GameObject Score;
	public UnityEngine.UI.Text ScoreText;

	/// <summary>
	/// ForceBowl arms the wide timeout, and ForceBowlTime is the Time.time after which Update fires
	/// it.
	/// </summary>
	bool ForceBowl = false;
	float ForceBowlTime;
	// Use this for initialization
	void Awake ()
	{
		animationControl = GetComponent<IAnimatable>();
		movementControl = GetComponent<IBowlerMoveable>();
		transform.position = initialPosition;
		hudControl = GameObject.FindGameObjectWithTag("HudObject").GetComponent<IHUDControl>();
	}

	void Reset()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only fires while the game state is still GAME_PLAY; any later state cancels the wide timeout.
		if(ForceBowl && GST.instance.CurrentState == GST.GAME_PLAY && Time.time > ForceBowlTime)
			DoForceBowling();
	}

	public void StartBowling()
	{
		if(GST.instance.CurrentState != GST.GAME_PLAY )
			return ;
		animationControl.SetScale(1f, 1f);
		animationControl.SetState(6);
		movementControl.MoveTo(initialPosition);
		hudControl.ShowUPText();
		hudControl.TogglePanel(false);
		ForceBowl = false;
		// Invoke looks the method up by its string name, so renaming StartRunning breaks this call
		// without a compile error.
		Invoke("StartRunning", hudControl.ExtraTime());
		return;
	}

	void StartRunning()
	{
		ForceBowl = false;
		animationControl.SetState(1);
		TutorialControl.instance.BowlerStartedRunning();
		// ThrowBall runs only when this move completes. Any later MoveTo replaces the callback, so
		// interrupting the run-up also cancels the throw.
		movementControl.MoveTo(throwPosition, ThrowBall);
		if(GST.instance.ShouldSpawnPowerUp()){
			GST.instance.SetPowerShot(true);
			hudControl.ToggleSixButton(true);
			TutorialControl.instance.ShowPowerShot();
		}
		hudControl.TogglePanel(true);
		return;
	}

	void ThrowBall()
	{
		animationControl.SetState(2);
		movementControl.MoveTo(finalPosition);
		LevelGenerator.instance.ThrowBall();
		ForceBowl = true;
		// For example, a release at Time.time 12 forces a wide after 17 unless a wicket, stump or
		// return clears ForceBowl first.
		ForceBowlTime = Time.time + 5;
		return;
	}

	public void StandNextToWicket(Vector3 pos)
	{
		ForceBowl = false;
		animationControl.SetState(3);
		// The bowler stands on the side opposite pos. With pos.x at 2, sign is -1 and the target x
		// is -stumpPos.x.
		int sign = 1;
		if(pos.x > 0)
			sign = -1;

		movementControl.MoveTo(new Vector3(stumpPos.x * sign, 0, stumpPos.z), ()=>{
			StandIdle(sign);
		});
	}
	public void GoBackToRunUp()
	{
		ForceBowl = false;
		animationControl.SetScale(1f, 1f);
		animationControl.SetState(6);
		movementControl.MoveTo(runUpPos);
		return ;
	}

	public void Celebration()
	{
		if(LevelGenerator.instance.gameWon)
			return;
		animationControl.SetState(8);
		return ;
	}
	
	void StandIdle(int sign)
	{
		animationControl.SetState(4);
		// Passes -sign as the second scale value, so standing on opposite sides gives opposite
		// values.
		animationControl.SetScale(1f, -1 * sign);
	}

	public void Stump(bool em)
	{
		ForceBowl = false;
		// With em true the call only cancels the wide timeout. With em false it mirrors
		// actualStumpPos onto the bowler's current side (x < 0 gives negative x) and plays state 5
		// on arrival.
		if(!em)
		{
			int sign = 1;
			if(transform.position.x < 0){
				sign = -1;
			}
			movementControl.MoveTo( new Vector3(actualStumpPos.x * sign, 0, actualStumpPos.z), ()=>{ animationControl.SetState(5); });
		}
	}


	public float GetAnimationTime()
	{
		return animationTime;
	}

	public void DoForceBowling()
	{
		ForceBowl = false;
		WideMeshText.SetActive(true);
		LevelGenerator.instance.WideBall();
		GoBackToRunUp();
		Invoke("ForceFunction", 1.5f);
	}

	public void ForceFunction()
	{
		BowlScript.wicketHit(transform.position);

		// CancelInvoke with no arguments cancels every pending Invoke on this component, including
		// a StartRunning scheduled by StartBowling.
		CancelInvoke();
	}
}
