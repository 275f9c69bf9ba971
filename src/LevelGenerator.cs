/*
 * Builds and runs one run-chase level. generateLevel places the batsmen, fielders and bowler, then
 * plans a list of runs per ball, each from 1 to 4, that sums to the target plus extras. ThrowBall
 * bowls the next planned value and opens a zero entry in runsTaken. incrementScore adds runs to
 * the total and to that entry, and ends the level as won once the target is reached. redrawOver
 * runs after each ball: it ends the level as lost when the planned balls run out, and may re-plan
 * the remaining balls when the player falls short of a planned ball.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



/// <summary>
/// This class generates the parameters for the level
/// </summary>
public class LevelGenerator : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so any caller must run after this component has woken.
    /// </summary>
    public static LevelGenerator instance{get;private set;}

    void Awake(){
        instance = this;

        // FindGameObjectWithTag returns null when no object has the tag, so each tagged object
        // must exist in the scene or Awake throws.
        b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
        b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>();
        hudControl = GameObject.FindGameObjectWithTag ("HudObject").GetComponent<IHUDControl> ();
    }

    private PlaceFielders fieldList;
    private IBatsman b1,b2;
    private Bowl bowler;

    //this variable stores the target string reference for change of fielding position if any
    public string fieldControlName;
    public float fieldLength;
    /// <summary>
    /// Planned runs per ball. After ThrowBall has advanced currentBall, the ball just bowled is at
    /// index currentBall - 1.
    /// </summary>
    private List<float> runs = new List<float>();
    /// <summary>
    /// Runs actually taken on each bowled ball. ThrowBall adds one zero entry per accepted
    /// delivery, and incrementScore adds to the latest entry.
    /// </summary>
    private List<int> runsTaken = new List<int>();
    public float batsmanSpeed;
    private bool _isDotBall = true;
    private float timeForOneRun;
    public int currentBall;
    public int totalBalls;
    private int totalRunsRequired;
    public int sco;
    public float animationDelay;
    public int currentRuns;
    /// <summary>
    /// Compared in redrawOver with the average runs still needed per ball. Re-planning happens only
    /// below it.
    /// </summary>
    private float giveUpThreshold;
    /// <summary>
    /// Extra runs added on top of the target when planning. redrawOver lowers it by one per check
    /// until it reaches zero.
    /// </summary>
    private int extras;

    public bool gameWon;
    public bool triggerBowler;

    public string creaseKeepingTrack;
    private bool gmOver;

    public IHUDControl hudControl;
    private ILevelGUIControl levelControl;

    private int _countNormalRuns_Objectives;
    private int _tempPerfectRuns;

    public string targetScoreData;
    public string currentScoreData;

    /*The target and current score are calculated here*/
    int _randomScore, _currentScore;//store concrete random score
    int _randomWicket;//store wicket
    AchievementsDirector achievmentDirector;

    // Use this for initialization
    void Start () {
        // fieldList is found here in Start, so generateLevel must not run before Start.
        fieldList = GameObject.FindGameObjectWithTag ("FieldList").GetComponent<PlaceFielders> ();
    }

    public void ShowData()
    {
        Debug.Log(totalBalls + "  " + totalRunsRequired);
    }

    /// <summary>
    /// SR is runs per ball and b is the ball count. For example, b = 6, SR = 1.5 and extraRuns = 2
    /// give a target of 9, and randomList(6, 11) might return {2,1,3,1,2,2}.
    /// </summary>
    public void generateLevel(float SR,int b,int extraRuns, float giveUp,int stars) {
        _countNormalRuns_Objectives = 0;
        // r lies in 0..99, so values above 49 pick each bat direction half the time.
        int r = Random.Range(0, 100);
        b1.SetBatXScale(r>49?1:-1);
        b1.SetShadowPosition();
        r = Random.Range(0, 100);
        b2.SetBatXScale(r > 49 ? 1 : -1);
        b2.SetShadowPosition();

        bool tutorialField = false;
        // The tutorial can switch to its own field layout through the ref flag.
        TutorialControl.instance.PlacingFielders(ref tutorialField);

        if(tutorialField)
            fieldList.setFieldConfig(1, 1, 0, 0, 1, 0);
        else
            fieldList.setFieldConfig(1, 1,1, 1, 2, stars);

        fieldList.place();

        bowler = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
        bowler.resetBatsmen(false);
        
        batsmanSpeed = b1.GetSpeed();

        runs.Clear();
        runsTaken.Clear();

        extras = extraRuns;

        int balls = b;
        float targetScore = balls*SR;

        // The tutorial may override the balls, target and extras before planning.
        TutorialControl.instance.MakingOver(ref balls, ref targetScore, ref extras);

        // randomList returns {-1} when no plan exists. For example, 6 balls cannot make 25 runs
        // (the most is 24) or 5 runs (the least is 6).
        int[] plannedRuns = randomList(balls,(int)targetScore+extras);

        // The stored target excludes extras, so the plan sums to more than is needed by exactly
        // the extras.
        totalRunsRequired = (int)targetScore;
        for (int i = 0; i < plannedRuns.Length; i++)
        {
            runs.Add(plannedRuns[i]);
        }

        currentBall = 0;
        totalBalls = balls;
        currentRuns = 0;

        //the target and current score for player
        SetScoreData();

        hudControl.SetHUDVariables (totalRunsRequired, 0, balls,0,_randomScore,_randomScore-totalRunsRequired);
        giveUpThreshold = giveUp;
        b1.Reset(false);
        b2.Reset(false);

        gameWon = false;
    }

    private void SetScoreData()
    {
        //it should be random for each level
        _randomScore = Random.Range(100, 251);
        // The integer Random.Range excludes its upper bound, so the base lies in 100..250 and the
        // wickets in 1..9.
        _randomWicket = Random.Range(1, 10);
        _currentScore = _randomScore - totalRunsRequired;
        // The shown target is one below the base. With a base of 180 and 9 needed, the card starts
        // at 171 against 179, and scoring all 9 reaches 180, one past the shown target.
        targetScoreData = (_randomScore - 1).ToString() + "/" + _randomWicket;
        // Wickets fallen are shown as 10 minus the wickets left.
        currentScoreData = (_randomScore - totalRunsRequired).ToString() + "/" + (10 - GST.instance.wicketLeft).ToString();

        TeamHandler.instance.levelGUI.SetScoreField(currentScoreData, targetScoreData, (totalBalls - currentBall).ToString() + " BALLS LEFT");
    }

    /// <summary>
    /// This function updates the score card after each run.
    /// </summary>
    public void UpdateScoreCard()
    {
        targetScoreData = (_randomScore - 1).ToString() + "/" + _randomWicket;
        // The displayed total is the starting point plus runs scored so far, so it climbs toward
        // _randomScore as currentRuns approaches the target.
        currentScoreData = (_currentScore + currentRuns).ToString() + "/" + (10 - GST.instance.wicketLeft).ToString();
        TeamHandler.instance.levelGUI.SetScoreField(currentScoreData, targetScoreData, (totalBalls - currentBall).ToString() + " BALLS LEFT");
        hudControl.Update_Score();
    }


    /// <summary>
    /// Picks a random way of scoring the given runs in the given number of balls,
    /// with 1 to 4 runs per ball, and shuffles it.
    /// Returns {-1} when no such way exists.
    /// </summary>
    /// <param name="balls">number of balls</param>
    /// <param name="runs">runs to be scored</param>
    /// <returns></returns>
    private int[] randomList(int balls,int runs){

        // GetSumWays lists every multiset of 1–4 that sums to runs. Only those with exactly balls
        // entries are kept, so each distinct multiset is equally likely to be picked, whatever its
        // number of orderings.
        List<int[]> ways = new List<int[]>();

        var allWays = GetSumWays(new int[]{1,2,3,4}, runs);
        foreach (var way in allWays)
        {
            if(way.Count()==balls)
                ways.Add(way);
        }
        
        if(ways.Count<1)
            return new int[]{-1};

        int[] final = ways[Random.Range(0,ways.Count)];

        //this is a shuffler
        for(int t=0;t<final.Length;t++){
            var tmp = final[t];
            // r runs from t to Length - 1 because the upper bound is exclusive, which gives a
            // Fisher–Yates shuffle of the chosen multiset.
            int r = Random.Range(t, final.Length);
            final[t] = final[r];
            final[r] = tmp;
        }
        
        return final;
    }

    /// <summary>
    /// Place the fielders in the field before the bowler throws
    /// </summary>
    public void PlaceFielderStore()
    {
        fieldList.place();
    }

    /// <summary>
    /// After every run this is called. Checks overs and decides whether game should end
    /// </summary>
    public void redrawOver(ref bool showThird){
        // The tutorial may change which ball index is checked against the plan length.
        int ballToCheck = currentBall;

        TutorialControl.instance.OverRedrawn(ref ballToCheck, runs.Count);
        // When all planned balls are used and the game is not won, the level is lost and the
        // caller is told not to show the third umpire.
        if (ballToCheck >= runs.Count && !gameWon)
        {
            showThird = false;
            lostGame(false);
            return;
        }
        // Only after at least one ball and while the target is still open.
        if (currentBall >= 1 && currentRuns < totalRunsRequired)
        {
            if (extras > 0)
                extras--;

            Analytics.instance.SendEvent(AnalKeys.RunsScored, runsTaken[currentBall - 1]);
            Analytics.instance.SendEvent(AnalKeys.RunsGenerated, runs[currentBall - 1]);
            Analytics.instance.SendEvent(AnalKeys.Difference, runs[currentBall - 1] - runsTaken[currentBall - 1]);
            
            /*Last Shot*/
            if (totalBalls - currentBall < 2)
            {
                runs[totalBalls - 1] = (totalRunsRequired - currentRuns);
                return;
            }
            /**********/
            float newAveRunsNeeded = (float)(totalRunsRequired - currentRuns) / (totalBalls - currentBall);
            int runByPlayer = runsTaken[currentBall - 1];
            float runGeneratedPrev = runs[currentBall - 1];
            /*If this is not giveup ball, or if willow tapper tapped early..
             * then don't mess around no further*/
            if (newAveRunsNeeded >= giveUpThreshold
                ||
                runGeneratedPrev <= runByPlayer
                )
                return;

            int nBalls = totalBalls - currentBall;
            int runStillNeeded = (totalRunsRequired - currentRuns);
            int[] plannedRuns = randomList(nBalls, runStillNeeded + extras);
            // When no split exists, the current plan stays unchanged.
            if (plannedRuns[0] < 0)
                return;

            // Overwrites the entries from currentBall to totalBalls - 1, which expects runs to
            // hold exactly totalBalls entries.
            for (int i = 0; i < nBalls; i++)
            {
                runs[currentBall+i] = plannedRuns[i];
            }

            GST.instance.redrawnOver(totalBalls);
        }
    }

    public bool hasBallsLeft()
    {
        if (totalBalls - currentBall <= 0)
            return false;
        return true;
    }

    /// <summary>
    /// Adds n to the level total and to sco, and reports it to GST before the win check.
    /// </summary>
    public void incrementScore(int n = 1)
    {
        _isDotBall = false;
        currentRuns += n;
        sco += n;
        GST.instance.UpdateScore(n);
        //Achievement
        if (GetOverThrowStatus())
        {
            // The achievement director is fetched lazily and cached.
            if (achievmentDirector == null)
            {
                achievmentDirector = AchievementsDirector.instance;
            }
            if (achievmentDirector != null)
            {
                achievmentDirector.AchievmentManager(ACHIEVEMENTS.OPPORTUNIST);
            }
        }
        if (instance.GetBatsmenSide())
            { }

        // Counts this run toward the current ball's count, which is capped at 4.
        checkForFourRun(false, currentBall);
        TutorialControl.instance.RunTaken(currentRuns);
        hudControl.UpdateScore (GST.instance.GetScore(), currentRuns);

        //this isn't final check for checking game win, a check is supposed to happen at the last ball to check game win
        if (currentRuns >= totalRunsRequired && !gameWon){
            gameWon = true;
            wonGame();
            GST.instance.UpdateStreak(1);
        }else if(currentBall >= 1)
            runsTaken[currentBall - 1]+=n;
    }
    private bool isFourRunsTaken;
    private int savedBallNum;
    private int tempRunCount;
    private void checkForFourRun(bool em,int ballNum)
    {

        // ThrowBall passes true to reset the count for the new ball number. Later calls with the
        // same ball number add one, up to 4, and set isFourRunsTaken on reaching 4.
        if (em)
        {
            savedBallNum = ballNum;
            tempRunCount = 0;
            isFourRunsTaken = false;
        }
        else if (!em && savedBallNum == ballNum)
        {
            if(tempRunCount<4)
                tempRunCount++;
        }
        if (!isFourRunsTaken)
        {
            if (!em && savedBallNum == ballNum)
            {
                if (tempRunCount >= 4)
                {
                    isFourRunsTaken = true;
                }
            }
        }
    }

    public int getScore(){
        return currentRuns;
    }

    /// <summary>
    /// Throws ball with the randomly generated runs for the current delivery
    /// </summary>
    public void ThrowBall(){

        // Bowls only during GAME_PLAY and while planned balls remain.
        if (GST.instance.CurrentState == GST.GAME_PLAY && currentBall < runs.Count)
        {
            
            float thrw = runs[currentBall];
            // The tutorial may replace the planned runs for this delivery.
            TutorialControl.instance.ThrowingBallWithRuns(ref thrw,currentBall);

            bool status = bowler.bowl(thrw,2f);
            // The ball counter and runsTaken advance only when the bowler accepts the delivery, so
            // a refused delivery reuses the same planned value on the next call.
            if(status){
                runsTaken.Add(0);
                currentBall++;
                hudControl.UpdateBalls (currentBall);
                checkForFourRun(true, currentBall);
            }
        }
    }

    public void LastBallEnd()
    {
        _tempPerfectRuns = 0;
        _isDotBall = true;
    }

    public void lostGame(bool outHoGaya=false)
    {
        // Clears two stored flags, then sets the game-over state.
        PlayerPrefs.SetInt("drsOneTime", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("drsDecision", 0);
        PlayerPrefs.Save();
        GST.instance.CurrentState = GST.GAME_OVER;

        if (outHoGaya){
            // On a dismissal, reports the planned runs of the ball just bowled.
            Analytics.instance.SendEvent(AnalKeys.GotOutOn, runs[currentBall-1]);
        }

    }

    public void WideBall()
    {
        // Stepping the counter back makes the next ThrowBall reuse this ball's planned runs. The
        // extra run is then credited through incrementScore against the ball before, or none when
        // the counter is back at zero.
        currentBall--;
        hudControl.UpdateBalls(currentBall);
        incrementScore(1);
    }

    public void ThirdUmpireOut()
    {
        GST.instance.GoToThirdUmpire(true);
    }

    public void ThirdUmpireNotOut()
    {
        GST.instance.GoToThirdUmpire(false);
    }

    public void TookPerfectRun()
    {
        _tempPerfectRuns++;
        // Reports only when the player has taken fewer runs than planned on the current ball.
        if (runsTaken[currentBall - 1] < runs[currentBall - 1])
        {
            Analytics.instance.SendEvent(AnalKeys.PerfectRun, -10f);
        }

    }
    public void TookNormalRun()
    {
        _countNormalRuns_Objectives++;
        if (runsTaken[currentBall - 1] < runs[currentBall - 1])
        {
            Analytics.instance.SendEvent(AnalKeys.NormalRun, -10f);
        }
    }

    public void wonGame(){

        // Stops both batsmen and switches the game state to GAME_WON.
        b1.SetAnimState(19);
        b2.SetAnimState(19);
        b1.StopRunning();
        b2.StopRunning();
        GST.instance.CurrentState = GST.GAME_WON;
    }

    /// <summary>
    /// It takes an array of integers and the count k
    /// and calculates all the possible ways the sum of
    /// integers can be k
    /// </summary>
    /// <param name="array"></param>
    /// <param name="k"></param>
    /// <returns></returns>
    int[][] GetSumWays(int[] array, int k)
    {
        // ways[i] holds every nondecreasing list of values from array that sums to i. Each list is
        // built as its smallest first value followed by a list for i - val that starts no lower.
        // For k = 3 this gives {1,1,1}, {1,2} and {3}.
        var ways = new int[k + 1][][];
        // One empty list for a sum of 0 is the base case every longer list ends in.
        ways[0] = new[] { new int[0] };
        for (var i = 1; i <= k; i++)
        {
            ways[i] = array.Where(val => i - val >= 0)
                    .SelectMany(val => ways[i - val], (val, subway) => new { val, subway })
                    .Where(a => a.subway.Length == 0 || a.subway[0] >= a.val)
                    .Select(a => Enumerable.Repeat(a.val, 1).Concat(a.subway).ToArray())
                    .ToArray();
        }
        return ways[k];
    }

    /// <summary>
    /// Returns the striker's side, or false when neither batsman is the striker.
    /// </summary>
    public bool GetBatsmenSide(){
        bool status = false;
        if (b1.IsStriker ())
            status = b1.GetSide ();
        else if (b2.IsStriker ())
            status = b2.GetSide ();
        return status;
    }
    public bool GetOverThrowStatus()
    {
        // Relies on bowler, which is assigned only in generateLevel.
        return bowler.checkOverThrow();
    }

    public void ResetBatsmen(){
        b1.Reset (false);
        b2.Reset (false);
    }
}
