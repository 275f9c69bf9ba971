/*
 * Runs the end-of-innings screen sequence and then picks at most one follow-up: a feedback prompt,
 * a score share screen or an interstitial ad. SetState(1) restarts the FirstState coroutine. That
 * coroutine counts losses, shows YouLose for youLoseTime, then reveals Over1, the scores, Over2
 * and the streak at waitTime intervals. Awake and FirstState share PlayerPrefs counters. "ratekro"
 * counts awakes up to 5, "Session" is cleared on each awake so the Session-gated share screens
 * appear at most once per awake, and "plus30" is set once and never cleared here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

public class GameOverGUIControl : MonoBehaviour  , IOverGUIControl , ILevelGUIControl  {
	
	public GameObject Over1;
	public GameObject Over2;
	public GameObject Streak;
	public GameObject Score;
	public GameObject TopScore;
	public GameObject YouLose;
	public GameObject ActualScore;
	public Text UpText;
	public Text DownText;
	public GameObject ShareScreen;
	public GameObject StorePushScreen;
	public FeedBackControl Feedback;

	public TextMesh vs;
	public float waitTime=0.2f;
	public float ScaleTime=0.1f;
	public float youLoseTime;
	public TextMesh WinStreak;
	public int checkit;
	public int RateState;
	int loadCount;

	public void KillAllTap(){

	}
	
	public void StreakUpdate(){
		
	}
	
	public void SetWaitTime(float wt){
		
	}

	/// <summary>
	/// ratekro increases only while it is at most 4, so it stops at 5. For example, 4 becomes 5,
	/// and 5 then stays 5.
	/// </summary>
	void Awake(){
		loadCount = PlayerPrefs.GetInt("ratekro", 0);
			if(loadCount<=4){
			PlayerPrefs.SetInt("ratekro", loadCount+1);
			PlayerPrefs.Save();	
		}
		PlayerPrefs.SetInt ("JustStarted", 1);
		PlayerPrefs.SetInt("Session",0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// GlobalRate defaults to 4 when the key is absent, so the first call stores 1. Any other
	/// stored value is left as it is.
	/// </summary>
	void FeedbackEnable()
	{
		if(PlayerPrefs.GetInt("GlobalRate", 4)==4)
		{
			PlayerPrefs.SetInt("GlobalRate", 1);
			PlayerPrefs.Save();
		}
	}
	
	
	/// <summary>
	/// The object is activated before StartCoroutine, which Unity refuses on inactive objects.
	/// StopAllCoroutines cancels a sequence already running, and ToggleActive(false) blanks the
	/// children. State -1 hides the whole object, and any other code leaves it active with its
	/// children hidden.
	/// </summary>
	public void SetState(int n){
		gameObject.SetActive(true);
		StopAllCoroutines();
		ToggleActive(false);
		switch(n){
		case 1:
			
			StartCoroutine(FirstState(true));
			break;
		case -1:
			
			gameObject.SetActive(false);
			break;
		default:
			break;
		}
		
	}
	
	
	public void SetFieldName(string st , SpacialPackID id){
		vs.text=st;
	}
	
	
	public void SetScore(int n){
		ActualScore.GetComponent<TextMesh>().text = string.Empty + n ;
	}
	
	void ToggleActive(bool em){
		Over1.SetActive(em);
		Over2.SetActive(em);
		Score.SetActive(em);
		TopScore.SetActive(em);
		Streak.SetActive(em);
		YouLose.SetActive(em);
		StorePushScreen.SetActive(em);
	}
	
	IEnumerator FirstState(bool em){

		int lost = PlayerPrefs.GetInt("LoseCount", 0) + 1;
		PlayerPrefs.SetInt ("LoseCount",lost);
		PlayerPrefs.Save();

		// Owning the remove-ads item sets IsRemoveAds, which later blocks the interstitial branch.
		if(StoreInventory.GetItemBalance(STI.GetTeamID(SpacialPackID.RemoveAds)) > 0){
			if(PlayerPrefs.GetInt("IsRemoveAds",0) == 0){
				PlayerPrefs.SetInt("IsRemoveAds",1);
				PlayerPrefs.Save();
			}
		}
		
		FeedbackEnable();
		WinStreak.text = string.Empty + GST.instance.GetStreak();
		YouLose.SetActive(em);
		SoundControl.instance.PlayClip(SoundList.Out);
		
		yield return new WaitForSeconds(youLoseTime);
		
		int rateCount = PlayerPrefs.GetInt("ratekro",0);
		int globalRate = PlayerPrefs.GetInt("GlobalRate", 0);
		
		DownText.text = string.Empty + PlayerPrefs.GetInt("GetScore") + " RUNS!";
		YouLose.SetActive(!em);
		Over1.SetActive(em);
		// From() animates the x scale up from 0 to the current scale over ScaleTime.
		Over1.transform.DOScaleX(0,ScaleTime).From();
		yield return new WaitForSeconds(waitTime);
		Score.SetActive(em);
		TopScore.GetComponent<TextMesh>().text = "TOP " + PlayerPrefs.GetInt("highscore");
		TopScore.SetActive(em);
		
		yield return new WaitForSeconds(waitTime);
		Over2.SetActive(em);
		Over2.transform.DOScaleX(0,ScaleTime).From();
		
		yield return new WaitForSeconds(waitTime);
		Streak.SetActive(em);
		yield return new WaitForSeconds(0.6f);
			// Only the first matching branch runs. The feedback prompt needs ratekro ≥ 4 and
			// GlobalRate 1. Resetting ratekro to 0 means four more awakes must pass before it can
			// show again.
			if(rateCount>=4 && globalRate==1)
			{			
				AndroidBackButton.instance.CurrentState = AndroidBackButton.FEEDBACK;
				Feedback.SetState(1);
				PlayerPrefs.SetInt("ratekro",0);
				PlayerPrefs.Save();
			}
			else
			if(GST.instance.GetScore()>50 && PlayerPrefs.GetInt("plus30", 0)==0)
			{
				AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
				DownText.text = PlayerPrefs.GetInt("GetScore")+" RUNS!";
				UpText.text="TOP SCORE" ;
				ShareScreen.SetActive(true);
				PlayerPrefs.SetInt("plus30", 1);
				PlayerPrefs.Save();
			}
			else 
				if(PlayerPrefs.GetInt("highscore")>=150 && GST.instance.GetScore()>PlayerPrefs.GetInt("oldScore")-20 && GST.instance.GetScore()<=PlayerPrefs.GetInt("oldScore") && PlayerPrefs.GetInt("Session",0)==0)
				{
					AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
					UpText.text="GREAT SCORE" ;
					ShareScreen.SetActive(true);
					PlayerPrefs.SetInt("Session", 1);
					PlayerPrefs.Save();
				}
				else 
					if(PlayerPrefs.GetInt("highscore")>50 && GST.instance.GetScore()>PlayerPrefs.GetInt("oldScore") && PlayerPrefs.GetInt("Session",0)==0)
					{  
						AndroidBackButton.instance.CurrentState = AndroidBackButton.SHARE_SCORE;
						UpText.text="TOP SCORE" ;
						DownText.text = GST.instance.GetScore()+" RUNS!";
						ShareScreen.SetActive(true);
						PlayerPrefs.SetInt("Session", 1);
						PlayerPrefs.Save();
					}
					else 
				if(PlayerPrefs.GetInt("SessionCount") > 1 && PlayerPrefs.GetInt("IsRemoveAds",0) == 0){
					AdControl.instance.showInterStitial();
				}
		
	}
	
}
