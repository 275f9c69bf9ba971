/*
 * Looks up a Skill record for a pack identifier in an inspector-filled array. It can also save
 * that record's overthrow, six-streak and running-speed values to PlayerPrefs and then ask the
 * level generator to reset its batsmen.
 */
using UnityEngine;

public class TeamDataManager : MonoBehaviour
{
    public Skill[] data;

    /// <summary>
    /// The three values are written and flushed with PlayerPrefs.Save before ResetBatsmen runs.
    /// </summary>
    public void SetTeamData(SpacialPackID currentTeam)
    {
        Skill tempSkillData = GetSkillData(currentTeam);
        int overthroughPercentage = tempSkillData.overthroughPercentage;
        int sixStreakValue = tempSkillData.sixStreakValue;
        float runningSpeed = tempSkillData.runningSpeed;
        PlayerPrefs.SetInt("ObjectiveRewad_Overthrow", overthroughPercentage);
        PlayerPrefs.SetInt("ObjectiveRewad_Sixes", sixStreakValue);
        PlayerPrefs.SetFloat("ObjectiveRewad_PlayerSpeed", runningSpeed);
        PlayerPrefs.Save();
        LevelGenerator.instance.ResetBatsmen();
    }

    /// <summary>
    /// Several identifiers share entries: the eight country IDs alternate between data[5] and
    /// data[6], so ENGLAND gives data[5] and INDIA gives data[6]. Any other value falls back to
    /// data[0]. DIVE5 reads index 14, so the array needs at least 15 entries or that case throws.
    /// </summary>
    public Skill GetSkillData(SpacialPackID currentTeam)
    {
        switch (currentTeam)
        {
            case SpacialPackID.GHA: return data[0];
            case SpacialPackID.DRE: return data[1];
            case SpacialPackID.GAB: return data[2];
            case SpacialPackID.DAB: return data[3];
            case SpacialPackID.KRI: return data[4];

            case SpacialPackID.AUSTRALIA: return data[5];
            case SpacialPackID.BANGLADESH: return data[6];
            case SpacialPackID.ENGLAND: return data[5];
            case SpacialPackID.INDIA: return data[6];
            case SpacialPackID.NEWZEALAND: return data[5];
            case SpacialPackID.PAKISTAN: return data[6];
            case SpacialPackID.SOUTHAFRICA: return data[5];
            case SpacialPackID.SRILANKA: return data[6];

            case SpacialPackID.COIN2: return data[7];
            case SpacialPackID.COIN3: return data[8];
            case SpacialPackID.COIN4: return data[9];
            case SpacialPackID.COIN5: return data[10];
            case SpacialPackID.RemoveAds: return data[11];

            case SpacialPackID.DIVE2: return data[12];
            case SpacialPackID.DIVE3: return data[13];
            case SpacialPackID.DIVE5: return data[14];

            default: return data[0];
        }
    }
}
