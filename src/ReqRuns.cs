/*
 * Copies the bowler's current runs into a text only when they change, and shows seconds elapsed
 * from StartHit to HitWicket in its own text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReqRuns : MonoBehaviour {


	private Text t;
	public Text tb;
	private int reqScore;
	private Bowl b;
	private float tim;
	public static ReqRuns instance{
		get;
		private set;
	}

	void Awake(){
		instance = this;
	}


	void Start () {

		b = GameObject.FindGameObjectWithTag ("Bowler").GetComponent<Bowl> ();
		t = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		int tempScore = b.GetCurrentRuns ();
		// reqScore starts at 0, so tb is not written until runs differ from 0.
		if (tempScore != reqScore) {
			reqScore = tempScore;
				tb.text = "" + reqScore;

		}
	}


	public void StartHit(){
		tim = Time.time;
	}

	public void HitWicket(){
		tim = Time.time - tim;
		t.text = "" + tim;
	}
}
