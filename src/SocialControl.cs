/*
 * Wraps the Google Play Games plugin: signs in when needed, posts scores, and fetches the top 30
 * all-time global entries of one leaderboard into ldb. From that list CheckRankNow picks a "next
 * target", the entry just above the player or a given score, and caches it in nextTarget for
 * GetNextTarget and GetTargetScore. The name "none" and score "-1" mean there is no target. Awake
 * sets the static instance and subscribes to the plugin events that OnDestroy removes, and Start
 * waits 3 s before GetRank.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class SocialControl : MonoBehaviour {

	List<GooglePlayServicesListener.LeaderboardData> ldb = new List<GooglePlayServicesListener.LeaderboardData> ();
	List<IUserProfile> users = new List<IUserProfile> ();
	NameScore nextTarget;
	/// <summary>
	/// Starts at -1. A value of 0 means no one is above, and it blocks the score-beats-target
	/// branch of CheckRankNow until the zero-score branch sets it again.
	/// </summary>
	long currentRank = -1;
	
	public static SocialControl instance{get; private set;}

	/// <summary>
	/// True from the data request until ReceiveLeaderboardDataSuccess runs, and while it is true
	/// CheckRankNow reports no target.
	/// </summary>
	bool loadingScores;

	string scoreId = "YOUR_SCORE_LEADERBOARD_ID";
	string streakId = "YOUR_STREAK_LEADERBOARD_ID";

	string scoreId_ios = "YOUR_IOS_SCORE_LEADERBOARD_ID";
	string streakId_ios = "YOUR_IOS_STREAK_LEADERBOARD_ID";

	ILeaderboard scoreList;

	ILeaderboard streakList;

	void Awake()
	{
		instance = this;
		loadingScores = false;
		// GetTargetScore parses score with Convert.ToInt32, so it must stay a numeric string.
		nextTarget.playerName = PlayerPrefs.GetString("NextTargetPlayerName","none");
		nextTarget.score = PlayerPrefs.GetString("NextTargetPlayerScore","-1");
		GooglePlayServicesListener.receiveLeaderboardRankForIdEvent += RecievedRank;
		GooglePlayServicesListener.onReceiveLeaderboardDataSuccessEvent += ReceiveLeaderboardDataSuccess;
	}

	void OnDestroy()
	{
		GooglePlayServicesListener.receiveLeaderboardRankForIdEvent -= RecievedRank;
		GooglePlayServicesListener.onReceiveLeaderboardDataSuccessEvent -= ReceiveLeaderboardDataSuccess;
	}

	void Start()
	{

		Invoke("GetRank",3);
	}

	void GetLeaders()
	{
		GooglePlayServicesBinding.getLeaderboardData(scoreId,(int)LeaderboardTimeSpan.Alltime,(int)LeaderboardCollection.Global,30);
		loadingScores = true;
	}

	void GetRank()
	{

		// When signed out, the handler subscribed here removes itself on success, so each sign-in
		// triggers one load.
		if(GooglePlayServicesBinding.isSignedIn())
		{
			Invoke("GetLeaders",1f);
		}
		else
		{

			GooglePlayServicesListener.onSignInSucceededEvent += SignedInSuccessFully;
			GooglePlayServicesBinding.signIn();
		}

	}

	void SignedInSuccessFully()
	{
		GooglePlayServicesListener.onSignInSucceededEvent -= SignedInSuccessFully;
		LoadScoreList(true);
	}

	public void LoadScoreList(bool success)
	{
		
		if(success && GooglePlayServicesBinding.isSignedIn() )
		{
			GetLeaders();
		}
	}

	public void PostScore(int score)
	{

		// Scores below 1 are dropped, and nothing is sent while signed out.
		if(score<1)
		{
			return;
		}
		if(GooglePlayServicesBinding.isSignedIn())
		{
			GooglePlayServicesBinding.submitScore(scoreId,score);
		}
	}

	public void PostWinStreak(int streak)
	{

		if(streak < 1)
		{
			return;
		}
		if(GooglePlayServicesBinding.isSignedIn())
		{
		}

	}

	public void ShowLeaderBoard(bool success)
	{
		if(GooglePlayServicesBinding.isSignedIn())
		{
			GooglePlayServicesBinding.displayAllLeaderborads();
		}
		else
		{

			// After sign-in, ShowLeaderBoardAfterSignIn posts the saved "highscore", shows the
			// leaderboards 3 s later, and then refreshes ldb 1 s after that.
			GooglePlayServicesListener.onSignInSucceededEvent += ShowLeaderBoardAfterSignIn;
			GooglePlayServicesBinding.signIn();
		}
	}

	public bool IsSignedIn()
	{
		return GooglePlayServicesBinding.isSignedIn();
	}

	public void DoSignIn()
	{
		if(!GooglePlayServicesBinding.isSignedIn())
		{
			GooglePlayServicesBinding.signIn();
		}
	}

	public void ShowLeaderBoardAfterSignIn()
	{
		
		GooglePlayServicesListener.onSignInSucceededEvent -= ShowLeaderBoardAfterSignIn;
		PostScore(PlayerPrefs.GetInt("highscore", 0));
		Invoke("ShowLeaderBoardReally",3);
	}

	void ShowLeaderBoardReally()
	{
		GooglePlayServicesBinding.displayAllLeaderborads();
		Invoke("GetLeaders",1f);
	}
	
	void ReceiveLeaderboardDataSuccess(GooglePlayServicesListener.LeaderboardData[] list)
	{
		ldb.Clear();
		loadingScores = false;
		// An empty result clears the target and leaves ldb empty; otherwise ldb is replaced with
		// the new list.
		if(list.Length == 0)
		{
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
			return;
		}
		ldb.AddRange(list);
	}
	
	/// <summary>
	/// Returns -1 when there is no target.
	/// </summary>
	public int GetTargetScore()
	{
		return Convert.ToInt32(nextTarget.score);
	}

	public void CheckRankNow(int score)
	{
		bool SignedIn = false;
		if(GooglePlayServicesBinding.isSignedIn())
			SignedIn = true;

		if(loadingScores || !SignedIn)
		{
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
			return;
		}
		// A score of 0 counts from the bottom of the list. For example, with 5 entries where the
		// last is this player, currentRank goes from 5 to 4 and the target is ldb[3], the entry
		// just above. If the last entry is someone else, the target is ldb[4].
		if(score == 0)
		{

			currentRank = ldb.Count;

				
			if(ldb.Count <= 1)
			{

				currentRank = 0;
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}

				
			if(ldb[(int)currentRank-1].playerId == GooglePlayServicesBinding.getPlayerId())
				currentRank--;


			if(currentRank <1)
			{
				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}	
				
			nextTarget.playerName = ldb[(int)currentRank-1].playerName;
			nextTarget.score = ldb[(int)currentRank-1].score;
			
		}
		else if(score >  Convert.ToInt32(nextTarget.score) && currentRank != 0 && ldb.Count>0)
		{
			currentRank = ldb.Count;
			for(int i = 0;i<ldb.Count;i++)
			{
				if(score>Convert.ToInt32(ldb[i].score))
				{
					currentRank = i;
					break;
				}
			}
			
			if(currentRank < 1)
			{
				

				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}	

			if(ldb.Count == 1)
			{
				currentRank = 0;

				nextTarget.playerName = "none";
				nextTarget.score = "-1";
				return;
			}
			
			if(ldb[(int)currentRank-1].playerId == GooglePlayServicesBinding.getPlayerId())
			{
				currentRank--;
				

				if(currentRank == 0)
				{
					nextTarget.playerName = "none";
					nextTarget.score = "-1";
					return;	
				}
				else
				{
					nextTarget.playerName = ldb[(int)currentRank-1].playerName;
					nextTarget.score = ldb[(int)currentRank-1].score;
				}
			}
			else
			{
				nextTarget.playerName = ldb[(int)currentRank-1].playerName;
				nextTarget.score = ldb[(int)currentRank-1].score;
			}
			
		}
	}
	

	public NameScore GetNextTarget()
	{
		return nextTarget;
	}
	

	/// <summary>
	/// Rank 1 means the player is at the top, so no target remains; any other rank refreshes ldb
	/// after 2 s. The id argument is ignored.
	/// </summary>
	void RecievedRank(long rank,string id)
	{
		if(rank == 1)
		{
			nextTarget.playerName = "none";
			nextTarget.score = "-1";
		}
		else 
		{
			Invoke("GetLeaders",2f);
		}

	}




}
