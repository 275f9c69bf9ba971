/*
 * Maps each ACHIEVEMENTS value to a Play Games achievement ID and a target count, and keeps each
 * achievement's progress and a completed flag in PlayerPrefs under keys built from a prefix plus
 * that ID. AchievmentManager is the counting path: each call adds one to stored progress, sends an
 * increment of one to the service, and unlocks and marks complete once the target is reached.
 * GiveAchievment unlocks immediately instead. Both do nothing once the completed flag is nonzero.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class AchievementsDirector : MonoBehaviour
{	
	public static AchievementsDirector instance { get; set; }
	
	#region Achievement Strings
	/// <summary>
	/// The returned ID is used both in service calls and as the suffix of PlayerPrefs keys. Any
	/// value outside the five listed cases falls to the default branch.
	/// </summary>
	public string GetAchievmentID(ACHIEVEMENTS currentID)
	{
		switch(currentID)
		{
			case ACHIEVEMENTS.MASTERBLASTER:
			{
				//Master
				return "ACHIEVEMENT_ID_MASTERBLASTER";
			}
			
			case ACHIEVEMENTS.VETERAN:
			{
				//Veteran
				return "ACHIEVEMENT_ID_VETERAN";
			}

			case ACHIEVEMENTS.SPRINT_KING:
			{
				//Sprint King
				return "ACHIEVEMENT_ID_SPRINT_KING";
			}
			
			case ACHIEVEMENTS.OPPORTUNIST:
			{
				//Opportunist
				return "ACHIEVEMENT_ID_OPPORTUNIST";
			}
			
			case ACHIEVEMENTS.HOT_STREAK:
			{
				//Hot Streak
				return "ACHIEVEMENT_ID_HOT_STREAK";
			}
			
			//Dummy Case, dont give this out
			default:
			{
				return "ACHIEVEMENT_ID_HOT_STREAK";
			}
		}
	}
	
	/// <summary>
	/// Targets are read by AchievmentManager, which compares them with stored progress. Values
	/// outside the listed cases get 1000.
	/// </summary>
	public int GetAchievmentMaxCount(ACHIEVEMENTS currentID)
	{
		switch(currentID)
		{
			case ACHIEVEMENTS.MASTERBLASTER:
			{
				//100 sixes
				return 100;
			}
			
			case ACHIEVEMENTS.VETERAN:
			{
				//100 boundaries
				return 100;
			}
			
			case ACHIEVEMENTS.SPRINT_KING:
			{
				//500 Runs
				return 500;
			}
			
			case ACHIEVEMENTS.OPPORTUNIST:
			{
				//100 Wicket Balls
				return 100;
			}
			
			case ACHIEVEMENTS.HOT_STREAK:
			{
				//10 Wins in A row
				return 10;
			}
			
			//Dummy Case, dont give this out
			default:
			{
				return 1000;
			}
		}
	}
	#endregion
	
	

	// Use this for initialization
	void Start ()
	{
		instance = this;	
	}
	
	/// <summary>
	/// Each achievement uses two keys: the completed flag under this prefix and a counter under the
	/// progress prefix.
	/// </summary>
	const string achievementsPrefix = "Achievment_achieved_";
	const string achievementsProgressPrefix = "storage_progress_";
	
	public void SetCompleteAchievement(ACHIEVEMENTS a, int achieved = 0)
	{ PlayerPrefs.SetInt(achievementsPrefix + GetAchievmentID(a), achieved);  }
	
	/// <summary>
	/// Returns 0 when the key has never been written, so a fresh install counts as not completed.
	/// </summary>
	public int GetCompleteAchievement(ACHIEVEMENTS a, int achieved = 0)
	{ return PlayerPrefs.GetInt(achievementsPrefix + GetAchievmentID(a), 0);  }
	
	public void SetAchievementProgress(ACHIEVEMENTS a, int currentProgress)
	{ PlayerPrefs.SetInt(achievementsProgressPrefix + GetAchievmentID(a), currentProgress);  }
	
	public int GetAchievementProgress(ACHIEVEMENTS a)
	{ return PlayerPrefs.GetInt(achievementsProgressPrefix + GetAchievmentID(a), 0);  }

	/// <summary>
	/// Example for HOT_STREAK with a target of 10: if stored progress is 9, then 9 &gt;= 9, so
	/// progress becomes 10, the achievement unlocks and is flagged complete. If stored progress is
	/// 8, it only becomes 9 and is incremented.
	/// </summary>
	public void AchievmentManager(ACHIEVEMENTS currentAchievment)
	{
		int maxVal = GetAchievmentMaxCount(currentAchievment);
		int val = GetAchievementProgress(currentAchievment);
		string s = GetAchievmentID(currentAchievment);

		// Once the flag is 1, further calls change neither local progress nor the service.
		if(GetCompleteAchievement(currentAchievment, 0) == 0)
		{
			if(val >= maxVal - 1)
			{
				val++;
				SetAchievementProgress(currentAchievment,val);
				Prime31.PlayGameServices.incrementAchievement(s,1);
				Prime31.PlayGameServices.unlockAchievement(s, true);
				SetCompleteAchievement(currentAchievment, 1);
				
				return;
			}
			else
			{
				val++;
				SetAchievementProgress(currentAchievment,val);
				Prime31.PlayGameServices.incrementAchievement(s,1);
			}
		}
	}
	
	/// <summary>
	/// Sets the local flag before unlocking, so a repeat call does nothing even if this unlock call
	/// does not reach the service.
	/// </summary>
	public void GiveAchievment(ACHIEVEMENTS currentAchievment)
	{
		string s = GetAchievmentID(currentAchievment);
		if(GetCompleteAchievement(currentAchievment, 0) == 0)
		{
			SetCompleteAchievement(currentAchievment, 1);
			Prime31.PlayGameServices.unlockAchievement(s, true);
		}
	}
}
