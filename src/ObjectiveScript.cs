/*
 * Picks three objectives for each objective level, keeps them and their progress in PlayerPrefs,
 * and pays out the level's reward. Awake copies UI text into every difficulty mode and, on first
 * launch, writes one string of '0' marks per mode, with one character per detail value.
 * CurrentObjectives advances or re-draws the level. For each of the three slots it finds the mode
 * named by Level, draws an objective and a detail through checkIfCurrentObjectiveExist and
 * SaveDetails, sorts the three by text length and stores them as Objective1 to Objective3.
 * CompleteFirstObjective later marks them done, and ObjectiveReward pays the reward of the level
 * still stored.
 */
using UnityEngine;

/// <summary>
/// One entry per objective level: the mode each of the three slots draws from, the reward type, and
/// its amount, which is stored for overthrow and sixes rewards.
/// </summary>
[System.Serializable]
public class LevelObjective
{
    public string levelName;
    public Modes Objective1;
    public Modes Objective2;
    public Modes Objective3;
    public Rewards Reward;
    public int RewardData;
    
}
/// <summary>
/// With ExecuteInEditMode, Awake also runs in the editor, so AssignObjectiveText can write
/// PlayerPrefs there too.
/// </summary>
[ExecuteInEditMode]
public class ObjectiveScript : MonoBehaviour 
{
    public GameObject canvas_teamGift;
    private FreeTeamGift teamGift;
    public GameObject canvas_sixGift;
    private ObjectiveSixes sixGift;
    public GameObject canvas_overthrowGift;
    private ObjectiveOverthrow overthrowGift;


    private ObjectiveTimer _objectiveTimer;
    private SaveObjectiveData _objectiveData;
    /// <summary>
    /// _hasObjectiveData records the objective indices taken during one CurrentObjectives call, and
    /// _hasObjectiveNumber is its next free slot; both are reset at the start of every call.
    /// </summary>
    private int[] _hasObjectiveData;
    private int _hasObjectiveNumber;

    public static ObjectiveScript instance { get; set; }

    void Awake()
    {
        instance = this;
        // The three canvas fields must be assigned in the inspector, because their gift components
        // are fetched here and used later by ObjectiveReward.
        _objectiveData = GetComponent<SaveObjectiveData>();
        teamGift = canvas_teamGift.GetComponent<FreeTeamGift>();
        sixGift = canvas_sixGift.GetComponent<ObjectiveSixes>();
        overthrowGift = canvas_overthrowGift.GetComponent<ObjectiveOverthrow>();
        _objectiveTimer = GetComponent<ObjectiveTimer>();
        
        // Done in Awake so the copied text and detail places exist before any Start-time call to
        // CurrentObjectives.
        AssignObjectiveText();
    }


    /// <summary>
    /// Level number used by the last CurrentObjectives call, 1-based like the
    /// Objective_currentLevel pref.
    /// </summary>
    public int currentLevelObjective;


    [Tooltip("size : total number of objective\n\nDisplay Text : Now enter objective text i.e. text to be displayed on the objective screen\n\nDetail Place : count for 1st alpha to the last alpha after which detail is to be shown")]
    public UIObjectivesDetail[] UIObjectiveTextDetails = new UIObjectivesDetail[0];


    [Tooltip("size : total number of different mode i.e. easy,medium,hard\n\nObjective : Total number of obectives\n\nHere you have to take care of following data only :\n\nLimit : After which level this objective will appear\n\nDetails : Enter details for this objective i.e. for score details just enter the size(3) and fill the details(30,40,50)")]

    public Objectives[] DifficultiesMode = new Objectives[0];

    public void StartTimer_Objective()
    {
        _objectiveTimer.StartObjectiveTimer();
    }

	/// <summary>
	/// Indexed by level minus 1: Objective_currentLevel starts at 1, so Level[0] is the first
	/// level, and the array length caps how far the level can advance.
	/// </summary>
	public LevelObjective[] Level = new LevelObjective[0];

    /// <summary>
    /// Working slots for the three drawn objectives, each holding text, objective index and detail
    /// value, before they are sorted and saved.
    /// </summary>
    private SortData[] obj = new SortData[3]; 

    bool testTest = true;



    /// <summary>
    /// Every mode's objectives array must be at least as long as UIObjectiveTextDetails, because
    /// slot j of each mode takes entry j's text and detail place.
    /// </summary>
    private void AssignObjectiveText()
    {
        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            Objectives t = DifficultiesMode[i];

            // blank keeps growing over the whole mode and is rewritten after each objective, so
            // the final saved string has one '0' per detail across all objectives: detail counts
            // 3, 2 and 0 give "00000".
            string blank = string.Empty;

            for (int j = 0; j < UIObjectiveTextDetails.Length; j++)
            {
                t.objectives[j].displayText = UIObjectiveTextDetails[j].displayText;
                t.objectives[j].detailPlace = UIObjectiveTextDetails[j].detailPlace;


                // Only on first launch; once AssignedDetails is 1, the saved mark strings are kept
                // across restarts.
                if (PlayerPrefs.GetInt("AssignedDetails", 0) == 0)
                {
                    if (t.objectives[j].details.Length > 0)
                    {
                        for (int k = 0; k < t.objectives[j].details.Length; k++)
                        {
                            blank += "0";
                        }
                    }
                    PlayerPrefs.SetString(t.modeName + "ObjectiveDetails", blank);
                }
            }
        }

        // Set after every mode has been written, so all modes get their string in the same pass.
        if (PlayerPrefs.GetInt("AssignedDetails", 0) == 0)
            PlayerPrefs.SetInt("AssignedDetails", 1);
    }



    /// <summary>
    /// Draws the three objectives for the current level and writes them to PlayerPrefs. When the
    /// level did not advance, it first rolls back the marks left by the previous draw.
    /// </summary>
    public void CurrentObjectives()
    {


        // Cleared on each call so duplicate checks only compare against objectives taken in this
        // call; there are four slots for three draws.
        _hasObjectiveData = new int[4] { 90, 90, 90, 90 };
        _hasObjectiveNumber = 0;


        // Objective_currentLevel is 1-based and defaults to 1, so a fresh install starts on
        // Level[0].
        int currentLevel = PlayerPrefs.GetInt("Objective_currentLevel", 1);


        // All three objectives done means the level advances; analytics is re-armed so the new
        // level is reported once. Past the last level nothing new is drawn.
        if(PlayerPrefs.GetInt("Objective1_Complete",0) == 1 && PlayerPrefs.GetInt("Objective2_Complete",0) == 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 1)
        {
            if (currentLevel >= Level.Length)
                return;
            currentLevel++;
            PlayerPrefs.SetInt("Objective_currentLevel", currentLevel);
            PlayerPrefs.SetInt("Objective_SendAnalytics", 0);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("tempObjectiveDone",0) == 1)
        {
            // The previous draw was not fully completed. Each mode used by this level gets back
            // the mark string saved in its temp key by the last SaveDetails call, which undoes
            // that draw's marks before a new draw.
            for (int i = 0; i < DifficultiesMode.Length; i++)
            {
                if (Level[currentLevel - 1].Objective1 == DifficultiesMode[i].mode)
                {
                    string data = PlayerPrefs.GetString("temp" + DifficultiesMode[i].modeName + "ObjectiveDetails", string.Empty);
                    PlayerPrefs.SetString(DifficultiesMode[i].modeName + "ObjectiveDetails", data);
                }

                if (Level[currentLevel - 1].Objective2 == DifficultiesMode[i].mode)
                {
                    string data = PlayerPrefs.GetString("temp" + DifficultiesMode[i].modeName + "ObjectiveDetails", string.Empty);
                    PlayerPrefs.SetString(DifficultiesMode[i].modeName + "ObjectiveDetails", data);
                }

                if (Level[currentLevel - 1].Objective3 == DifficultiesMode[i].mode)
                {
                    string data = PlayerPrefs.GetString("temp" + DifficultiesMode[i].modeName + "ObjectiveDetails", string.Empty);
                    PlayerPrefs.SetString(DifficultiesMode[i].modeName + "ObjectiveDetails", data);
                }
            }
        }

        // Analytics for a level is sent once; the flag is cleared only when the level advances.
        if (PlayerPrefs.GetInt("Objective_SendAnalytics", 0) == 0)
        {
            SendAnalytics(currentLevel);
            PlayerPrefs.SetInt("Objective_SendAnalytics", 1);
        }


        // Read again because the branch above may have raised the level.
        int _currLevel = PlayerPrefs.GetInt("Objective_currentLevel", 1);

        currentLevelObjective = _currLevel;

        int[] len = new int[3];

        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            // Slot 1 uses the first mode matching Level's Objective1 and stops at the break. If no
            // mode matches, obj[0] keeps its old contents and len[0] stays 0.
            if (Level[_currLevel - 1].Objective1 == DifficultiesMode[i].mode)
            {
                ObjectivesData tempObject;

               
                // check and firstCheck use 1 for "not yet" and 2 for "done". check == 2 means the
                // objective passed checkIfCurrentObjectiveExist, and firstCheck == 2 means the
                // detail search has ended.
                int check = 1;
                int firstCheck = 1;
                int retries = 0;
                // These are random fallback picks. Integer Random.Range excludes the upper bound,
                // so the indices run from 0 to Length - 1.
                int objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                tempObject = DifficultiesMode[i].objectives[objectiveNum];
                int _detail = UnityEngine.Random.Range(0, tempObject.details.Length);


                // The first preference is an objective whose limit equals this level, so an
                // objective that unlocks at this level is tried before any random one.
                for (int j = 0; j < DifficultiesMode[i].objectives.Length; j++)
                {
                    if (DifficultiesMode[i].objectives[j].limit == _currLevel)
                    {
                        check = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[j], _currLevel, j);
                        objectiveNum = j;
                        tempObject = DifficultiesMode[i].objectives[j];
                        _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                        // SaveDetails returns 1 when the picked detail is rejected, and a new
                        // random detail is then tried.
                        if (check == 2)
                        {
                            while (firstCheck == 1)
                            {
                                firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);

                                if (firstCheck == 1)
                                {
                                    retries = 1;
                                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                    // retries is always 1 here, so this gives up only when
                                    // the objective has a single detail.
                                    if (retries >= tempObject.details.Length)
                                    {
                                        check = 1;
                                        firstCheck = 2;
                                    }
                                }
                                else
                                {
                                    firstCheck = 2;
                                }


                            }
                        }
                        // Stops at the first objective that both passed the check and had its
                        // detail marked.
                        if (check == 2)
                            break;
                    }
                }


                // Fallback that keeps drawing random objectives until one passes. An index taken
                // once stays in _hasObjectiveData, so checking it again returns 1 and forces a new
                // draw. Once firstCheck is 2, a passing objective is accepted without another
                // SaveDetails call.
                while (check == 1)
                {
                    check = checkIfCurrentObjectiveExist(tempObject, _currLevel, objectiveNum);
                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                    if (check == 2)
                    {
                        while (firstCheck == 1)
                        {
                            firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);

                            if (firstCheck == 1)
                            {
                                retries = 1;
                                _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                if (retries >= tempObject.details.Length)
                                {
                                    check = 1;
                                    firstCheck = 2;
                                }
                            }
                            else
                            {
                                firstCheck = 2;
                            }


                        }
                    }

                    if (check == 1)
                    {
                        objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                        tempObject = DifficultiesMode[i].objectives[objectiveNum];
                    }
                }

                // The default target is the saved high score; it is replaced by the drawn detail
                // value when the objective has details.
                int detail = PlayerPrefs.GetInt("highscore", 0);

                if (tempObject.details.Length != 0)
                {
                    detail = tempObject.details[_detail];
                }

                // detailPlace is a character index into displayText: "Score runs" with place 6 and
                // detail 40 becomes "Score 40 runs". A place of 0 leaves the text unchanged and
                // sets the slot's target to the high score.
                if (tempObject.detailPlace != 0)
                {
                    obj[0].tempString = tempObject.displayText.Insert(tempObject.detailPlace, (detail + " "));
                }
                else
                {
                    obj[0].tempString = tempObject.displayText;
                    detail = PlayerPrefs.GetInt("highscore", 0);
                }


                // The text length is kept for the sort below.
                len[0] = obj[0].tempString.Length;
                obj[0].tempObjectiveNum = objectiveNum;
                obj[0].tempDetail = detail;
             

                break;
            }
        }


        // Slot 2 repeats slot 1's steps using Level's Objective2 and obj[1]. The shared
        // _hasObjectiveData stops it from reusing an index taken for slot 1.
        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            if (Level[_currLevel - 1].Objective2 == DifficultiesMode[i].mode)
            {

                ObjectivesData tempObject;


                int check = 1;
                int firstCheck = 1;
                int retries = 0;
                int objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                tempObject = DifficultiesMode[i].objectives[objectiveNum];
                int _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                // As in slot 1, an objective that unlocks exactly at this level is tried first.
                for (int j = 0; j < DifficultiesMode[i].objectives.Length; j++)
                {
                    if (DifficultiesMode[i].objectives[j].limit == _currLevel)
                    {
                        check = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[j], _currLevel, j);
                        objectiveNum = j;
                        tempObject = DifficultiesMode[i].objectives[j];
                        _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                        if (check == 2)
                        {
                            while (firstCheck == 1)
                            {
                                firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);

                                if (firstCheck == 1)
                                {
                                    retries = 1;
                                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                    if (retries >= tempObject.details.Length)
                                    {
                                        check = 1;
                                        firstCheck = 2;
                                    }
                                }
                                else
                                {
                                    firstCheck = 2;
                                }


                            }
                        }

                        if (check == 2)
                            break;
                    }
                }


                // Same random fallback as slot 1, drawn from this slot's mode.
                while (check == 1)
                {
                    check = checkIfCurrentObjectiveExist(tempObject, _currLevel, objectiveNum);
                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                    if (check == 2)
                    {
                        while (firstCheck == 1)
                        {
                            firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);

                            if (firstCheck == 1)
                            {
                                retries = 1;
                                _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                if (retries >= tempObject.details.Length)
                                {
                                    check = 1;
                                    firstCheck = 2;
                                }
                            }
                            else
                            {
                                firstCheck = 2;
                            }


                        }
                    }

                    if (check == 1)
                    {
                        objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                        tempObject = DifficultiesMode[i].objectives[objectiveNum];
                    }
                }

                int detail = PlayerPrefs.GetInt("highscore", 0);

                if (tempObject.details.Length != 0)
                {
                    detail = tempObject.details[_detail];
                }

                // The detail is inserted at detailPlace exactly as in slot 1.
                if (tempObject.detailPlace != 0)
                {
                    obj[1].tempString = tempObject.displayText.Insert(tempObject.detailPlace, (detail + " "));
                }
                else
                {
                    obj[1].tempString = tempObject.displayText;
                    detail = PlayerPrefs.GetInt("highscore", 0);
                }


                len[1] = obj[1].tempString.Length;
                obj[1].tempObjectiveNum = objectiveNum;
                obj[1].tempDetail = detail;


                break;
            }
        }


        // Slot 3 repeats the same steps using Objective3 and obj[2]; the duplicate check now
        // excludes the indices taken for slots 1 and 2.
        for (int i = 0; i < DifficultiesMode.Length; i++)
        {
            if (Level[_currLevel - 1].Objective3 == DifficultiesMode[i].mode)
            {
                int check = 1;

                ObjectivesData tempObject;

                int firstCheck = 1;
                int retries = 0;
                int objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                tempObject = DifficultiesMode[i].objectives[objectiveNum];
                int _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                for (int j = 0; j < DifficultiesMode[i].objectives.Length; j++)
                {
                    if (DifficultiesMode[i].objectives[j].limit == _currLevel)
                    {
                        check = checkIfCurrentObjectiveExist(DifficultiesMode[i].objectives[j], _currLevel, j);
                        objectiveNum = j;
                        tempObject = DifficultiesMode[i].objectives[j];
                        _detail = UnityEngine.Random.Range(0, tempObject.details.Length);


                        if (check == 2)
                        {
                            while (firstCheck == 1)
                            {
                                firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);

                                if (firstCheck == 1)
                                {
                                    retries = 1;
                                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                    if (retries >= tempObject.details.Length)
                                    {
                                        check = 1;
                                        firstCheck = 2;
                                    }
                                }
                                else
                                {
                                    firstCheck = 2;
                                }


                            }
                        }
                        if (check == 2)
                            break;
                    }
                }

                while (check == 1)
                {
                    check = checkIfCurrentObjectiveExist(tempObject, _currLevel, objectiveNum);
                    _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                    if (check == 2)
                    {
                        while (firstCheck == 1)
                        {
                            firstCheck = SaveDetails(DifficultiesMode[i], objectiveNum, _detail);
                            if (firstCheck == 1)
                            {
                                retries = 1;

                                _detail = UnityEngine.Random.Range(0, tempObject.details.Length);

                                if (retries >= tempObject.details.Length)
                                {
                                    check = 1;
                                    firstCheck = 2;
                                }
                            }
                            else
                            {
                                firstCheck = 2;
                            }


                        }
                    }
                    
                    if (check == 1)
                    {
                        objectiveNum = UnityEngine.Random.Range(0, DifficultiesMode[i].objectives.Length);
                        tempObject = DifficultiesMode[i].objectives[objectiveNum];
                    }
                   
                }

                int detail = PlayerPrefs.GetInt("highscore", 0);

                if (tempObject.details.Length != 0)
                {
                    detail = tempObject.details[_detail];
                }

                if (tempObject.detailPlace != 0)
                {
                    obj[2].tempString = tempObject.displayText.Insert(tempObject.detailPlace, (detail + " "));
                }
                else
                {
                    obj[2].tempString = tempObject.displayText;
                    detail = PlayerPrefs.GetInt("highscore", 0);
                }

                len[2] = obj[2].tempString.Length;
                obj[2].tempObjectiveNum = objectiveNum;
                obj[2].tempDetail = detail;


                break;
            }
        }

        // Bubble sort of the three slots by text length, shortest first, moving obj and len
        // together. Lengths 30, 12 and 20 end as 12, 20 and 30, so Objective1 gets the shortest
        // text.
        for (int i = 0; i < len.Length; i++)
        {
            for (int j = 0; j < len.Length - 1; j++)
            {
                if (len[j] > len[(j + 1)])
                {
                    int tempLen;
                    SortData tempSort;

                    tempSort = obj[j + 1];
                    tempLen = len[j + 1];

                    obj[j + 1] = obj[j];
                    len[j + 1] = len[j];

                    obj[j] = tempSort;
                    len[j] = tempLen;
                }
            }
        }

        // Slots are saved as Objective1 to Objective3, with i running from 1 to 3 over obj[i-1].
        // Complete is reset to 0, which also clears the completion state that advanced the level.
        for (int i = 1; i < obj.Length+1; i++)
        {
            PlayerPrefs.SetString("Objective"+ i + "_String", string.Empty + obj[i-1].tempString);
            PlayerPrefs.SetInt("Objective" + i + "_Details",      obj[i - 1].tempDetail);
            PlayerPrefs.SetInt("Objective" + i + "_Number",       obj[i - 1].tempObjectiveNum);
            PlayerPrefs.SetInt("Objective" + i + "_Complete", 0);
        }

        // Label for the drawn level's reward; a reward type not listed here stores an empty
        // string.
        string reward = string.Empty;

        if (Level[_currLevel - 1].Reward == Rewards.NewTeams)
        {
            reward = "REWARD : NEW TEAM";
        }
        else if (Level[_currLevel - 1].Reward == Rewards.PerfectRunCount)
        {
            reward = "REWARD : SIX METER UPGRADE";
        }
        else if (Level[_currLevel - 1].Reward == Rewards.OverthrowsPercentage)
        {
            reward = "REWARD : INCREASE OVERTHROW CHANCES";
        }

        PlayerPrefs.SetString("Objective_GiveGiftName",reward);
        PlayerPrefs.SetInt("Objective_GiveGift", 0);

        // tempObjectiveDone tells the next call that the marks from this draw can be rolled back
        // if the level was not finished.
        PlayerPrefs.SetInt("tempObjectiveDone", 1);
        PlayerPrefs.SetInt("Objective_starts", 1);
    }

    /// <summary>
    /// Pays the reward of the level stored in Objective_currentLevel, so it must run before the
    /// next CurrentObjectives call advances that level. Reward types other than these three do
    /// nothing.
    /// </summary>
    public void ObjectiveReward()
    {
        int currentLevel = PlayerPrefs.GetInt("Objective_currentLevel", 1);

        if (Level[currentLevel - 1].Reward == Rewards.NewTeams)
        {
            teamGift.OnPressedObjectiveReward();
        }
        else if (Level[currentLevel - 1].Reward == Rewards.OverthrowsPercentage)
        {
            // The reward amount is written to PlayerPrefs before the gift screen is shown.
            PlayerPrefs.SetInt("ObjectiveRewad_Overthrow", Level[currentLevel - 1].RewardData);
            overthrowGift.OnRewarButtonPressed();
        }
        else if (Level[currentLevel - 1].Reward == Rewards.PerfectRunCount)
        {
            PlayerPrefs.SetInt("ObjectiveRewad_Sixes", Level[currentLevel - 1].RewardData);
            sixGift.OnRewarButtonPressed();
        }


    }


    /// <summary>
    /// Returns three strings, one per slot: a slot's saved text if it was newly completed on this
    /// call, otherwise empty, so each objective is reported once.
    /// </summary>
    public string[] CompleteFirstObjective()
    {
        string[] notityMessage = new string[3];

        notityMessage[0] = string.Empty;
        notityMessage[1] = string.Empty;
        notityMessage[2] = string.Empty;


        // Progress is the ratio Data / Details, with a target of 0 treated as 1. Data 35 with
        // Details 40 gives 0.875 (not done), and Data 40 gives 1.0 (done).
        float o1 = (float)PlayerPrefs.GetInt("Objective1_Data", 0) 
            / (PlayerPrefs.GetInt("Objective1_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective1_Details", 0) : 1);

        float o2 = (float)PlayerPrefs.GetInt("Objective2_Data", 0) 
            / (PlayerPrefs.GetInt("Objective2_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective2_Details", 0) : 1);

        float o3 = (float)PlayerPrefs.GetInt("Objective3_Data", 0) 
            / (PlayerPrefs.GetInt("Objective3_Details", 0) != 0 ? PlayerPrefs.GetInt("Objective3_Details", 0) : 1);

        if (o1 >= 1 && PlayerPrefs.GetInt("Objective1_Complete", 0) == 0)
        {
            notityMessage[0] = PlayerPrefs.GetString("Objective1_String", string.Empty);
            PlayerPrefs.SetInt("Objective1_Complete", 1);
        }

        if (o2 >= 1 && PlayerPrefs.GetInt("Objective2_Complete", 0) == 0)
        {
            notityMessage[1] = PlayerPrefs.GetString("Objective2_String", string.Empty);
            PlayerPrefs.SetInt("Objective2_Complete", 1);
        }

        if (o3 >= 1 && PlayerPrefs.GetInt("Objective3_Complete", 0) == 0)
        {
            notityMessage[2] = PlayerPrefs.GetString("Objective3_String", string.Empty);
            PlayerPrefs.SetInt("Objective3_Complete", 1);
        }

        // All three ratios at 1 or more set Objective_finger a single time; unlockedFirstObjective
        // stops this from firing again.
        if (o1 >= 1 && o2 >= 1 && o3 >= 1 && PlayerPrefs.GetInt("unlockedFirstObjective",0) == 0)
        {
            PlayerPrefs.SetInt("Objective_finger", 1);
            PlayerPrefs.SetInt("unlockedFirstObjective", 1);
        }

        return notityMessage;
    }

    /// <summary>
    /// Finds the character for one detail of one objective in the mode's mark string and sets it to
    /// '1'. Before any change, the current string is copied to the mode's temp key, which
    /// CurrentObjectives restores on a re-draw. Returns 1 without writing when the character at
    /// that position compares equal to 1, otherwise 2.
    /// </summary>
    int SaveDetails(Objectives currentObjective, int objectiveNum, int objectivedetailNum)
    {
        // pos counts every detail of the objectives before objectiveNum, then detail indices 0 to
        // objectivedetailNum of objectiveNum, so it is 1-based. With detail counts 3 and 2,
        // objectiveNum 1 and detail 0, pos is 4 and index 3 is marked.
        int pos = 0;

        for (int i = 0; i < currentObjective.objectives.Length; i++)
        {
            if (i <= objectiveNum)
            {
                for (int j = 0; j < currentObjective.objectives[i].details.Length; j++)
                {
                    if (i == objectiveNum && j > objectivedetailNum)
                    {
                        break;
                    }
                    pos++;
                }
            }
            else
                break;
        }


        string currData = PlayerPrefs.GetString(currentObjective.modeName + "ObjectiveDetails");

        PlayerPrefs.SetString("temp"+currentObjective.modeName + "ObjectiveDetails", currData);

        if (currData[pos - 1] == 1)
        {
             return 1;
        }

        // Replacing one character keeps the string length, so the positions of all other details
        // stay valid.
        currData = currData.Remove(pos - 1, 1);
        currData = currData.Insert(pos - 1, "1");

        PlayerPrefs.SetString(currentObjective.modeName + "ObjectiveDetails", currData);

        return 2;

    }

    /// <summary>
    /// Returns 1 when the objective is not unlocked yet (limit above the level) or its index was
    /// already taken in this draw; otherwise it records the index and returns 2. Indices are
    /// compared without the mode, so equal indices from different modes block each other.
    /// </summary>
    int checkIfCurrentObjectiveExist(ObjectivesData data, int currentLevel, int objectiveNumber)
    {
        if(data.limit > currentLevel)
            return 1;

        for (int i = 0; i < _hasObjectiveData.Length; i++)
        {
            if (objectiveNumber == _hasObjectiveData[i])
            {
                return 1;
            }
        }

        // The index is recorded here, before SaveDetails runs, so it stays taken even if its
        // detail is then rejected.
        _hasObjectiveData[_hasObjectiveNumber] = objectiveNumber;
        _hasObjectiveNumber++;

        return 2;
    }


    /// <summary>
    /// Levels 1 to 20 each send their own event key; any other level sends nothing.
    /// </summary>
    void SendAnalytics(int n)
    {
        switch(n)
        {
            case 1:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_1, -10);
                break;

            case 2:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_2, -10);
                break;

            case 3:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_3, -10);
                break;

            case 4:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_4, -10);
                break;

            case 5:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_5, -10);
                break;

            case 6:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_6, -10);
                break;

            case 7:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_7, -10);
                break;

            case 8:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_8, -10);
                break;

            case 9:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_9, -10);
                break;

            case 10:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_10, -10);
                break;

            case 11:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_11, -10);
                break;

            case 12:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_12, -10);
                break;

            case 13:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_13, -10);
                break;

            case 14:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_14, -10);
                break;

            case 15:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_15, -10);
                break;

            case 16:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_16, -10);
                break;

            case 17:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_17, -10);
                break;

            case 18:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_18, -10);
                break;

            case 19:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_19, -10);
                break;

            case 20:
                Analytics.instance.SendEvent(AnalKeys.ObjectiveLevel_20, -10);
                break;


        }
    }

    
}
