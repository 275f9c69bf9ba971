/*
 * Drives a delivery from bowl to outcome. bowl draws a total play time from the range for the run
 * count, picks a fielder and a point for it, and splits the time into the ball's flight to that
 * point and the fielder's throw back before starting the batsmen and ball. OverThrow sends the
 * ball on to a fielder near the point mirrored from the last one. wicketHit settles a struck
 * wicket as not out, a third-umpire path or a lost game, then resets. willBowl blocks a new bowl
 * until resetBatsmen or wicketHit runs, and TutorialControl can override choices through ref
 * parameters.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening.Plugins.Options;
using DG.Tweening;
using Soomla.Store;

public class Bowl : MonoBehaviour
{

    #region variables
    /// <summary>
    /// Found by tag in Start; a missing tag or component leaves a null that later calls trip over.
    /// </summary>
    BallControl ball;

    ICamera cam;
    IBatsman b1, b2;
    PlaceFielders fieldList;
    UmpireAnim Umpire;
    ICoinSpawner coinSp;

    [SerializeField]
    public Vector3 finalPosition;
    public Vector3 fielderPos;

    public float fielderReaction = 1f;

    /// <summary>
    /// Seconds the ball takes to reach the fielder's point, kept between minTime and maxTime;
    /// throwBackTime is the fielder's return.
    /// </summary>
    public float finalPosTime;
    public float throwBackTime;
    public float reactionTime;

    public float extraRunningTime = 1f;

    public float maxTime = 3f;
    public float minTime = 1f;

    public float minGoToFielderTime = 1.5f;
    public float minThrowBackTime = 0.5f;

    public Vector3 batsmanPos, bowlerPos;

    public int overThrowPercentage;

    public bool doBat;

    int currentBallRuns = 0;

    IFielder p;

    private bool willBowl = true;

    /// <summary>
    /// Each holds a (min, max) range in seconds for the whole play, sampled with Random.Range.
    /// </summary>
    public Vector2 oneRunBall, twoRunBall, threeRunBall, fourRunBall, overThrowBall;

    public bool goingToThirdUmpire = false;

    bool didthorow=false;
    #endregion
    void Start()
    {
        ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();
        b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
        b2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IBatsman>();
        fieldList = GameObject.FindGameObjectWithTag("FieldList").GetComponent<PlaceFielders>();
        Umpire = GameObject.FindGameObjectWithTag("Umpire").GetComponent<UmpireAnim>();
        doBat = true;
        ball.ShowBall(false);
        coinSp = GameObject.FindGameObjectWithTag("CoinSpawner").GetComponent<ICoinSpawner>();

        // Falls back to the inspector value and writes it back, so the key exists afterwards.
        overThrowPercentage = PlayerPrefs.GetInt("ObjectiveRewad_Overthrow", overThrowPercentage);
        PlayerPrefs.SetInt("ObjectiveRewad_Overthrow", overThrowPercentage);
    }

    public bool canBat()
    {
        return doBat;
    }

    public void willBat(Vector3 pos = new Vector3(), float t = 0)
    {
        b1.ToggleBatting(true, pos, t);
        b2.ToggleBatting(true, pos, t);
    }

    void Update()
    {
        // While the ball is idle, fielderPos follows it.
        if(ball.getStatus() == "idle")
            fielderPos = ball.getPos();
    }

    public bool checkOverThrow()
    {
        return isOverThrow;
    }

    public void OverThrow()
    {
        isOverThrow = true;
        cam.TempZooming();

        float overThrowTime = 0;

        overThrowTime = Random.Range(overThrowBall.x, overThrowBall.y);

        List<IFielder> allFielder = new List<IFielder>();

        // The count fields bound each loop, so only that many leading fielders of each group are
        // candidates.
        for (int i = 0; i < fieldList.centerFielders; i++)
        {
            allFielder.Add(fieldList.centerFielderList[i]);
        }

        for (int i = 0; i < fieldList.bottomRightFielders; i++)
        {
            allFielder.Add(fieldList.bottomRightFielderList[i]);
        }

        for (int i = 0; i < fieldList.bottomLeftFielders; i++)
        {
            allFielder.Add(fieldList.bottomLeftFielderList[i]);
        }

        for (int i = 0; i < fieldList.upperRightFielders; i++)
        {
            allFielder.Add(fieldList.upperRightFielderList[i]);
        }

        for (int i = 0; i < fieldList.upperLeftFielders; i++)
        {
            allFielder.Add(fieldList.upperLeftFielderList[i]);
        }

        float dist = 100;

        Vector3 chosenOne = Vector3.zero;

        Vector3 chosenOneTo = Vector3.zero;

        // Each fielder offers a random point; the one nearest the mirrored last point wins. dist
        // starts at 100, so if every point is farther, p keeps the previous delivery's fielder.
        for (int i = 0; i < allFielder.Count; i++)
        {
            chosenOneTo = allFielder[i].getRandomPointAround(false, false);

            float distanceBetweenThemSelves = Vector3.Distance(-lastPlayerPosition, chosenOneTo);

            if (distanceBetweenThemSelves < dist)
            {
                p = allFielder[i];
                dist = distanceBetweenThemSelves;
                chosenOne = chosenOneTo;
            }
        }

        int unitAway = 4;

        chosenOneTo = -lastPlayerPosition;

        // Far points are halved: (8,0,4) becomes (4,0,2) with unitAway 2. The field itself is
        // overwritten, so a later overthrow mirrors the halved point.
        if(Mathf.Abs(lastPlayerPosition.x) > 6 || Mathf.Abs(lastPlayerPosition.z) > 6)
        {
            lastPlayerPosition = new Vector3(lastPlayerPosition.x / 2, lastPlayerPosition.y, lastPlayerPosition.z / 2);
            unitAway = 2;
        }

        // Each branch pulls the mirrored z toward the middle: (3,0,5) mirrors to (-3,0,-5) and
        // becomes (-3,0,-1). With x or z exactly 0 no branch matches and the unhalved mirror from
        // above stays.
        if (lastPlayerPosition.z > 0 && lastPlayerPosition.x > 0)
        {
            // UPPER RIGHT
            chosenOneTo = -lastPlayerPosition + new Vector3(0, 0, unitAway);
        }
        else if (lastPlayerPosition.z < 0 && lastPlayerPosition.x > 0)
        {
            // Bottom RIGHT
            chosenOneTo = -lastPlayerPosition - new Vector3(0, 0, unitAway);
        }
        else if (lastPlayerPosition.z < 0 && lastPlayerPosition.x < 0)
        {
            chosenOneTo = -lastPlayerPosition - new Vector3(0, 0, unitAway);
        }
        else if (lastPlayerPosition.z > 0 && lastPlayerPosition.x < 0)
        {
            //UPPER LEFT
            chosenOneTo = -lastPlayerPosition + new Vector3(0, 0, unitAway);
        }

        int xChange = 0;
        int zChange = 3;

        // The offset points outward on both axes, e.g. (2,0,-3) for a target with x>0 and z<0.
        if(chosenOneTo.x > 0)
        {
            xChange = 2;
        }
        else
        {
            xChange = -2;
        }

        if(chosenOneTo.z > 0)
        {
            zChange = 3;
        }
        else
        {
            zChange = -3;
        }

        // The fielder is placed beside the target only when its nearest random point was over 2
        // units away.
        if (dist > 2)
        {
            p.SetPosition(chosenOneTo + new Vector3(xChange, 0, zChange));
        }

        bool reaction = true;

        TutorialControl.instance.FielderChosen(ref p, chosenOneTo, ref reaction);

        p.ChaseBall(chosenOneTo, fielderReaction, reaction);

        throwBackTime = p.GetReturnTime(chosenOneTo);

        // Flight time is what remains after the return. An overthrow time of 2.5 with a 2-second
        // return gives 0.5, below minTime, so both become minGoToFielderTime (1.5) and
        // minThrowBackTime (0.5).
        finalPosTime = overThrowTime - throwBackTime;

        if (finalPosTime > maxTime)
            finalPosTime = maxTime;
        if (finalPosTime < minTime)
        {
            throwBackTime = minThrowBackTime;
            finalPosTime = minGoToFielderTime;
        }

        fielderPos = chosenOneTo;

        // Integer Random.Range excludes its maximum: ran is 1 to 3, the last argument ran to 3,
        // the third 30 to 79.
        int ran = Random.Range(1, 4);
        ball.MoveToPos(chosenOneTo,finalPosTime, Random.Range(30, 80), ran, Random.Range(ran, 4));
    }

    private bool isOverThrow = false;

    public bool bowl(float runs, float leeway)
    {
        // A call before the batsmen are reset returns false and changes nothing.
        if(!willBowl)
        {
            return false;
        }

        isOverThrow = false;
        

        float time = 0;

        // Compared as a float: 2.5 runs draws from twoRunBall, anything below 2 from oneRunBall.
        if (runs >= 4)
        {
            time = Random.Range(fourRunBall.x, fourRunBall.y);
        }
        else if (runs >= 3)
        {
            time = Random.Range(threeRunBall.x, threeRunBall.y);
        }
        else if (runs >= 2)
        {
            time = Random.Range(twoRunBall.x, twoRunBall.y);
        }
        else
            time = Random.Range(oneRunBall.x, oneRunBall.y);

        TutorialControl.instance.BallThrown(ref time);

        ball.setPos(bowlerPos);
        ball.SetDirectHit(false);

        willBowl = false;

        b1.ToggleBatting(true);
        b2.ToggleBatting(true);

        List<IFielder> list;

        // Plays under 3 seconds go to the centre group; longer ones to one of four outfield
        // groups, which the tutorial may override.
        if (time < 3)
        {
            list = fieldList.centerFielderList;
        }
        else
        {
            int ran = Random.Range(1, 5);

            TutorialControl.instance.ChooseFielder(ref ran);

            switch (ran)
            {
                case 1:
                    list = fieldList.upperLeftFielderList;
                    break;
                case 2:
                    list = fieldList.upperRightFielderList;
                    break;
                case 3:
                    list = fieldList.bottomLeftFielderList;
                    break;
                case 4:
                    list = fieldList.bottomRightFielderList;
                    break;
                default:
                    list = fieldList.upperLeftFielderList;
                    break;
            }            
        }

        // Random.Range(0, 0) returns 0, so an empty group falls back to the first upper-left
        // fielder.
        int fielderIndex = Random.Range(0, list.Count);

        if (list.Count == 0)
        {
            list = fieldList.upperLeftFielderList;
        }

        p = list[fielderIndex];

        bool shortLength = false;

        // Plays of 5 seconds or more ask for a short-length point.
        if(time>=5)
            shortLength = true;

        bool given = true,reachPos = false;

        TutorialControl.instance.ShotPositionChosen(ref reachPos);

        Vector3 randomPointAround = p.getRandomPointAround(shortLength,reachPos);

        TutorialControl.instance.FielderChosen(ref p, randomPointAround, ref given);

        // Kept so OverThrow can mirror it.
        lastPlayerPosition = randomPointAround;

        p.ChaseBall(randomPointAround, fielderReaction, given);

        throwBackTime = p.GetReturnTime(randomPointAround);

        // With a 4-second play and a 1.5-second return the ball flies 2.5 seconds; anything over
        // maxTime is cut to it.
        finalPosTime = time - throwBackTime;

        if (finalPosTime > maxTime)
            finalPosTime = maxTime;

        if (finalPosTime < minTime)
        {
            throwBackTime = minThrowBackTime;
            finalPosTime = minGoToFielderTime;
        }

        fielderPos = randomPointAround;

        willBat(randomPointAround,finalPosTime);

        // The ball first travels from the bowler to batsmanPos in 1.5 seconds.
        ball.MoveToPos(batsmanPos, 1.5f, 20, 2, 2);

        ball.ShowBall(true);



        // Truncated: 2.9 runs is stored as 2.
        currentBallRuns = (int)runs;

        return true;
    }

    public int GetCurrentRuns()
    {
        return currentBallRuns;
    }

    public void gotHitForSix()
    {
    }

    public bool GetCreaseStatus()
    {
        return b1.GetCreaseStatus() && b2.GetCreaseStatus();
    }

    /// <summary>
    /// Hides the ball, clears batting, reopens bowl through willBowl and resets coins.
    /// </summary>
    public void resetBatsmen(bool r = false)
    {
        b1.Reset(r);
        b2.Reset(r);


        ball.ShowBall(false);

        willBat(default(Vector3), 0);

        willBowl = true;

        coinSp.ResetCoins();
    }

    void ResetField()
    {
    }

    public void incrementScore()
    {
        LevelGenerator.instance.incrementScore();
    }

    public void StopTakingInput()
    {

        b1.AcceptInput(true, false, true);
        b2.AcceptInput(true, false, true);
    }

    public void wicketHit(Vector3 pos)
    {
        bool rule = false;
        TutorialControl.instance.WicketHit(ref rule);

        ball.ShowBall(false);

        goingToThirdUmpire = false;

        willBat(default(Vector3), 0);

        willBowl = true;

        // Only the path where GotOut allows clearing passes true to resetBatsmen.
        bool restartDisplay = false;

        if (!LevelGenerator.instance.gameWon)
        {
            float posZ = b1.GetPositionZ();
            float posZ2 = b2.GetPositionZ();

            // With b1 striking this is b2's z, otherwise b1's.
            float near = (b1.IsStriker()) ? posZ2 : posZ;

            bool thirdUmp = true;
            TutorialControl.instance.ShowThirdUmpire(ref thirdUmp);
            // Both home is not out; a third-umpire replay follows if near is past -1.6, both
            // started running, the tutorial allows it and at most one wicket remains.
            if (b1.GetCreaseStatus() && b2.GetCreaseStatus())
            {
                LevelGenerator.instance.redrawOver(ref thirdUmp);
                if (near > -1.6f && b1.DidStartRunning() && b2.DidStartRunning() && thirdUmp && GST.instance.wicketLeft <= 1)
                {
                    goingToThirdUmpire = true;
                    LevelGenerator.instance.ThirdUmpireNotOut();
                }
            }
            else
            {
                if(!rule)
                {
                    bool clearFields = true;
                    TutorialControl.instance.GotOut(ref clearFields);

                    if (clearFields)
                    {
                        restartDisplay = true;

                        int streakCount = 1;

                        // An out review is offered once: with one wicket and a ball left, a
                        // DrsCount of 1, a streak above 1 and no earlier decision, when the player
                        // has 100 coins or a video ad is available. drsDecision then blocks it
                        // from being offered again.
                        if (GST.instance.wicketLeft <= 1 && LevelGenerator.instance.hasBallsLeft() && PlayerPrefs.GetInt("DrsCount", 0) == 1 && GST.instance.GetStreak() > streakCount && PlayerPrefs.GetInt("drsDecision", 0) == 0 && StoreInventory.GetItemBalance("gold_coin") >= 100 ||
                            GST.instance.wicketLeft <= 1 && LevelGenerator.instance.hasBallsLeft() && PlayerPrefs.GetInt("DrsCount", 0) == 1 && GST.instance.GetStreak() > streakCount && PlayerPrefs.GetInt("drsDecision", 0) == 0 && AdControl.instance.CanShowVideoAd())
                        {
                            PlayerPrefs.SetInt("drsDecision", 1);
                            goingToThirdUmpire = true;
                            Invoke("DoThis", 2);
                            LevelGenerator.instance.ThirdUmpireOut();
                        }
                        else if ((posZ < -1.4f && posZ > -1.6f && thirdUmp && GST.instance.wicketLeft <= 1) || (posZ2 < -1.4f && posZ2 > -1.6f && thirdUmp && GST.instance.wicketLeft <= 1))
                        {
                            goingToThirdUmpire = true;
                            Invoke("DoThis", 2);
                            LevelGenerator.instance.ThirdUmpireOut();
                        }
                        else
                        {
                            // A plain out: the umpire signals and the game is lost.
                            Umpire.SetState(true);

                            LevelGenerator.instance.lostGame();
                        }
                    }
                    else
                    {
                        LevelGenerator.instance.redrawOver(ref thirdUmp);
                    }
                }
                else 
                {
                    LevelGenerator.instance.redrawOver(ref thirdUmp);
                }
            }
            resetBatsmen(restartDisplay);
        }

        // Skipped on a third-umpire path; ZoomInToCamera's CancelInvoke drops every pending Invoke
        // on this component.
        if (!goingToThirdUmpire && !LevelGenerator.instance.gameWon)
            Invoke("ZoomInToCamera", 0.5f);
        coinSp.ResetCoins();
    }

    public bool BatsmenInRed()
    {
        float posZ = b1.GetPositionZ();
        float posZ2 = b2.GetPositionZ();

        float near = (b1.IsStriker()) ? posZ2 : posZ;

        if (b1.GetCreaseStatus() && near > -1.6f && b1.DidStartRunning() && b2.DidStartRunning())
        {
            return true;
        }

        // && binds before ||, so b1 in the -1.6 to -1.4 band counts alone, while b2 there also
        // needs both batsmen running.
        if (posZ < -1.4f && posZ > -1.6f || posZ2 < -1.4f && posZ2 > -1.6f && b1.DidStartRunning() && b2.DidStartRunning())
            return true;

        return false;
    }

    /// <summary>
    /// A ball into the camera scores six at once; HitCamra zooms and resets a second later.
    /// </summary>
    public void ballHitCamera()
    {
        ball.ShowBall(false);

        ball.setPos(bowlerPos);

        LevelGenerator.instance.incrementScore(6);

        bool rule = false;

        LevelGenerator.instance.redrawOver(ref rule);

        Invoke("HitCamra", 1);
    }

    public int GetScore()
    {
        return LevelGenerator.instance.getScore();
    }

    void HitCamra()
    {
        cam.StartZooming();

        resetBatsmen();
    }

    void ZoomInToCamera()
    {
        cam.StartZooming();

        CancelInvoke();
    }

    public Vector3 getFielderPos()
    {
        return fielderPos;
    }

    Vector3 lastPlayerPosition;

    string _lastPlayerData;

    /// <summary>
    /// Target of wicketHit's 2-second Invoke; it also cancels any other pending Invoke.
    /// </summary>
    void DoThis()
    {
        resetBatsmen();
        CancelInvoke();
    }
}
