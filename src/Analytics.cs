/*
 * Translates AnalKeys values into GameAnalytics design event names through a dictionary filled in
 * Awake. SendEvent sends one of three event forms depending on the value and key: name only, the
 * value joined to the name, or the name with the value as a number. Keys not in the dictionary are
 * dropped. The two team methods join a team name to the matching event name.
 */
using UnityEngine;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class Analytics : MonoBehaviour {
	
	public static Analytics instance { get; private set; } 
	/// <summary>
	/// Filled once in Awake. Dictionary.Add throws on a duplicate key, so adding a key twice would
	/// stop Awake partway and leave the later keys missing.
	/// </summary>
	Dictionary<AnalKeys, string> analList = new Dictionary<AnalKeys,string>();
	
	void Awake()
	{
		// Set before the dictionary is filled, so a caller that reaches instance during Awake may
		// find some keys missing.
		instance = this;
		analList.Add(AnalKeys.TutorialStarted, "Tutorial Started");
		analList.Add(AnalKeys.TutorialEnded, "Tutorial Ended");
		analList.Add(AnalKeys.FirstGameStarted, "First Game Started");
		analList.Add(AnalKeys.FirstGameWon, "First Game Won");
		analList.Add(AnalKeys.FirstGameLost, "First Game Lost");
		analList.Add(AnalKeys.LostGame, "Lost Game");
		analList.Add(AnalKeys.WonMatch, "Won Match");
		analList.Add(AnalKeys.MatchStarted, "Match Started");
		analList.Add(AnalKeys.GameStarted, "Game Started");
		analList.Add(AnalKeys.MatchStartedAfterWinning, "Match Started After Win");
		analList.Add(AnalKeys.VideoAdViewStarted, "Viewed Video Ad");
		analList.Add(AnalKeys.ManOfTheMatch, "Reward Collected");
		analList.Add(AnalKeys.CoinTossed, "Coin Tossed");
		analList.Add(AnalKeys.SelectedTeam, "Selected Team");
		analList.Add(AnalKeys.TeamsUnlocked, "Unlocked Teams");
		analList.Add(AnalKeys.Feedback, "Feedback");
		analList.Add(AnalKeys.Difference, "Difference");
		analList.Add(AnalKeys.RunsGenerated, "Runs Generated");
		analList.Add(AnalKeys.RunsScored, "Runs Scored");
		analList.Add(AnalKeys.DiveCollected, "Dive Collected");
		analList.Add(AnalKeys.DiveGifted, "Dives Gifted");
		analList.Add(AnalKeys.DiveSpent, "Dive Spent");
		analList.Add(AnalKeys.HighScore, "HighScore");
		analList.Add(AnalKeys.GotOutOn, "Got Out On");
		analList.Add(AnalKeys.PerfectRun, "Took Perfect Run");
		analList.Add(AnalKeys.NormalRun, "Took Normal Run");
		
		// Level keys 1 to 20 become "On Level N" events.
		analList.Add(AnalKeys.ObjectiveLevel_1, "On Level 1");
		analList.Add(AnalKeys.ObjectiveLevel_2, "On Level 2");
		analList.Add(AnalKeys.ObjectiveLevel_3, "On Level 3");
		analList.Add(AnalKeys.ObjectiveLevel_4, "On Level 4");
		analList.Add(AnalKeys.ObjectiveLevel_5, "On Level 5");
		analList.Add(AnalKeys.ObjectiveLevel_6, "On Level 6");
		analList.Add(AnalKeys.ObjectiveLevel_7, "On Level 7");
		analList.Add(AnalKeys.ObjectiveLevel_8, "On Level 8");
		analList.Add(AnalKeys.ObjectiveLevel_9, "On Level 9");
		analList.Add(AnalKeys.ObjectiveLevel_10, "On Level 10");
		
		analList.Add(AnalKeys.ObjectiveLevel_11, "On Level 11");
		analList.Add(AnalKeys.ObjectiveLevel_12, "On Level 12");
		analList.Add(AnalKeys.ObjectiveLevel_13, "On Level 13");
		analList.Add(AnalKeys.ObjectiveLevel_14, "On Level 14");
		analList.Add(AnalKeys.ObjectiveLevel_15, "On Level 15");
		analList.Add(AnalKeys.ObjectiveLevel_16, "On Level 16");
		analList.Add(AnalKeys.ObjectiveLevel_17, "On Level 17");
		analList.Add(AnalKeys.ObjectiveLevel_18, "On Level 18");
		analList.Add(AnalKeys.ObjectiveLevel_19, "On Level 19");
		analList.Add(AnalKeys.ObjectiveLevel_20, "On Level 20");

	}
	
	
	
	/// <summary>
	/// n defaults to -10 as a "no value" marker; any n below -9 counts as no value, so real values
	/// of -10 or less cannot be sent.
	/// </summary>
	public void SendEvent(AnalKeys a, float n = -10)
	{
		//Check if key is valid
		if(!analList.ContainsKey(a))
			return;
		
		// Example: SendEvent(PerfectRun) keeps n = -10 and sends the plain "Took Perfect Run"
		// event.
		if(n < -9)
		{
			//No Value associated, Just give event
			GA.API.Design.NewEvent(analList[a]);
			return;
		}
		else
		{
			// For these eight keys the number becomes part of the event name, giving a separate
			// event per distinct value. For example, RunsScored with n = 5 sends "Runs Scored:5".
			// Any other key, such as PerfectRun with n = 3, sends "Took Perfect Run" with 3 as its
			// value.
			if(  a == AnalKeys.Difference || a == AnalKeys.LostGame || a == AnalKeys.MatchStarted ||
				 a == AnalKeys.WonMatch || a == AnalKeys.RunsGenerated || a == AnalKeys.RunsScored || 
				 a == AnalKeys.HighScore || a == AnalKeys.GotOutOn)
			{
				//Has number Associated, Get event as name+":"+n
				GA.API.Design.NewEvent(analList[a] + ":" + n);
				return;
			}
			else
			{
				//Post the event with n as its value
				GA.API.Design.NewEvent(analList[a], n);
				return;
			}
				
		}
	}
	
	/// <summary>
	/// Reads the dictionary without a ContainsKey check, which relies on Awake having added
	/// TeamsUnlocked and SelectedTeam.
	/// </summary>
	public void SendTeamUnlockedEvent(string teamName)
	{
		GA.API.Design.NewEvent(analList[AnalKeys.TeamsUnlocked]+":"+teamName);
	}
	public void SendTeamEvent(string teamName)
	{
		GA.API.Design.NewEvent(analList[AnalKeys.SelectedTeam]+":"+teamName);
	}
}
