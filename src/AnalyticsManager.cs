/*
 * Reports gameplay events to Google Analytics through a GoogleAnalyticsV3 component on the same
 * GameObject. Start opens the session and marks the manager ready, and SendLogEvent forwards a
 * category, action, label and value only after that point. GetEventName turns an AnalKeys value
 * into the readable text used as an event name. Other code reaches the manager through the static
 * instance field.
 */
using UnityEngine;

/// <summary>
/// Values are set explicitly from 1, so default(AnalKeys), which is 0, matches no member, and
/// GetEventName maps it to "noEvent".
/// </summary>
public enum AnalKeys
{
    TutorialStarted = 1,
    TutorialEnded = 2,
    FirstGameStarted = 3,
    FirstGameWon = 4,
    FirstGameLost = 5,
    LostGame = 6,
    WonMatch = 7,
    MatchStarted = 8,
    GameStarted = 9,
    MatchStartedAfterWinning = 10,
    VideoAdViewStarted = 11,
    ManOfTheMatch = 12,
    CoinTossed = 13,
    SelectedTeam = 14,
    TeamsUnlocked = 15,
    Feedback = 16,
    Difference = 17,

    RunsGenerated = 18,
    RunsScored = 19,

    DiveCollected = 20,
    DiveGifted = 21,
    DiveSpent = 22,

    MoneyInventoryState = 23,
    DIVEInventoryState = 24,

    HighScore = 25,
    GotOutOn = 26,

    PerfectRun = 27,
    NormalRun = 28,

    /// <summary>
    /// Only ObjectiveLevel_1 has an explicit value and the rest count up from it, so
    /// ObjectiveLevel_2 is 30 and ObjectiveLevel_20 is 48.
    /// </summary>
    ObjectiveLevel_1 = 29, ObjectiveLevel_2, ObjectiveLevel_3, ObjectiveLevel_4, ObjectiveLevel_5,
    ObjectiveLevel_6, ObjectiveLevel_7, ObjectiveLevel_8, ObjectiveLevel_9, ObjectiveLevel_10,
    ObjectiveLevel_11, ObjectiveLevel_12, ObjectiveLevel_13, ObjectiveLevel_14, ObjectiveLevel_15,
    ObjectiveLevel_16, ObjectiveLevel_17, ObjectiveLevel_18, ObjectiveLevel_19, ObjectiveLevel_20
    
}

public class AnalyticsManager : MonoBehaviour {

    private GoogleAnalyticsV3 googleAnalytics;

    /// <summary>
    /// Stays false until Start has opened the session. SendLogEvent checks it so that events sent
    /// earlier are dropped instead of reaching a null tracker.
    /// </summary>
    private bool isInitialized;

    /// <summary>
    /// Set by the first AnalyticsManager to run Start. Later ones leave it pointing at the first,
    /// but each still opens its own session.
    /// </summary>
    public static AnalyticsManager instance = null;

	void Start(){
		
		if (instance == null) {
			instance = this;
		}

		// A GoogleAnalyticsV3 must sit on this same GameObject; without one, the StartSession call
		// below throws and isInitialized stays false.
		googleAnalytics = GetComponent<GoogleAnalyticsV3> ();

		googleAnalytics.StartSession ();
		
		isInitialized = true;
    }//start()
	
	/// <summary>
	/// Keys with no case here fall to the default and come back as "noEvent": the two
	/// inventory-state keys and every ObjectiveLevel key. Some texts differ from their key names;
	/// for example, ManOfTheMatch gives "Reward Collected".
	/// </summary>
	public string GetEventName(AnalKeys key){
        switch (key)
        {
            case AnalKeys.TutorialStarted:
                return "Tutorial Started";
            case AnalKeys.TutorialEnded:
                return "Tutorial Ended";
            case AnalKeys.FirstGameStarted:
                return "First Game Started";
            case AnalKeys.FirstGameWon:
                return "First Game Won";
            case AnalKeys.FirstGameLost:
                return "First Game Lost";
            case AnalKeys.LostGame:
                return "Lost Game";
            case AnalKeys.WonMatch:
                return "Won Match";
            case AnalKeys.MatchStarted:
                return "Match Started";
            case AnalKeys.GameStarted:
                return "Game Started";
            case AnalKeys.MatchStartedAfterWinning:
                return "Match Started After Win";
            case AnalKeys.VideoAdViewStarted:
                return "Viewed Video Ad";
            case AnalKeys.ManOfTheMatch:
                return "Reward Collected";
            case AnalKeys.CoinTossed:
                return "Coin Tossed";
            case AnalKeys.SelectedTeam:
                return "Selected Team";
            case AnalKeys.TeamsUnlocked:
                return "Unlocked Teams";
            case AnalKeys.Feedback:
                return "Feedback";
            case AnalKeys.Difference:
                return "Difference";
            case AnalKeys.RunsGenerated:
                return "Runs Generated";
            case AnalKeys.RunsScored:
                return "Runs Scored";
            case AnalKeys.DiveCollected:
                return "Dive Collected";
            case AnalKeys.DiveGifted:
                return "Dives Gifted";
            case AnalKeys.DiveSpent:
                return "Dive Spent";
            case AnalKeys.HighScore:
                return "HighScore";
            case AnalKeys.GotOutOn:
                return "Got Out On";
            case AnalKeys.PerfectRun:
                return "Took Perfect Run";
            case AnalKeys.NormalRun:
                return "Took Normal Run";
            default:
                return "noEvent";
        }//switch
    }//getevemtname

    /// <summary>
    /// Returns without logging anything when called before Start has finished. Otherwise the four
    /// arguments go unchanged to LogEvent.
    /// </summary>
    public void SendLogEvent(string category,string action,string label,int value){

        if (!isInitialized)
            return;

        googleAnalytics.LogEvent(category, action, label, value);

    }//SendLogEvent
    
}//AnalyticsManager
