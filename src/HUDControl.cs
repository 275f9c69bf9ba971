/*
 * Drives the in-game heads-up display: score and target labels, a balls-left counter, a slide-in
 * leaderboard panel and two action buttons. The buttons slide between an off-screen and an
 * on-screen x position on the side the player picked. Start reads the saved side and parks both
 * buttons off-screen, and ToggleSixButton and ToggleDiveButton then tween them between the shared
 * outPosition and inPosition. SetHUDVariables sets the match values that UpdateScore and
 * Update_Score build on, and ShowUPText plays a timed pop-up whose length ExtraTime reports.
 * Scores and flags persist through PlayerPrefs, and the PanelActive flag set by StoreHighscore and
 * ActiveIt decides whether TogglePanel may raise the panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using DG.Tweening;

public class HUDControl : MonoBehaviour, IHUDControl
{
    public Text TARGET_SCORE, CURRENT_SCORE;
    public TextMesh TopScore1;
    public Text wicketLeftText;
    public GameObject ScoreTween;

    public GameObject PerfectUI;
    public Text currentScore, currentScore_Board;
    public Text UpRequiredScore, UpBallLeft, NextTgt;
    public Text SocialName;
    public GameObject UP2;
    public GameObject sixButton, diveButton, panel, NT, pausebutton;
    public GameObject underLine;

    int totalRunsRequired, currentRuns, totalBalls, currentBall, Score, saveHighScore, OverallScore;
    private float ExtraBowlingTime = 1;
    int posState;
    /// <summary>
    /// Button x positions in screen pixels; outPosition and inPosition hold whichever side pair is
    /// current and are read by every button tween.
    /// </summary>
    float outPosition, inPosition, defOutPosRight, defInPosRight, defOutPosLeft, defInPosLeft;

    Tweener diveTween, sixTween;

    public float outPosRight = 100, outPosLeft = -100;
    public float moveUpBy = 40;

    /// <summary>
    /// Cleared by StoreHighscore when a new top score is shown with no leaderboard entry, so
    /// TogglePanel leaves the panel down; set again by ActiveIt or when a leaderboard entry exists.
    /// </summary>
    private bool PanelActive = true;

    /// <summary>
    /// Match values from SetHUDVariables; _currentScore is the base that Update_Score adds
    /// currentRuns to.
    /// </summary>
    int _targetScore, _currentScore;

    // Use this for initialization
    void Start()
    {
        // Positions scale with screen width: at 1000 px the left pair is -100 out and 150 in, and
        // the right pair is 1100 out and 850 in.
        defOutPosLeft = -Screen.width * 0.1f;
        defInPosLeft = Screen.width * 0.15f;
        defOutPosRight = Screen.width + Screen.width * 0.1f;
        defInPosRight = Screen.width - Screen.width * 0.15f;

        // A saved 0 places the buttons on the left, and any other value places them on the right.
        posState = PlayerPrefs.GetInt("LeftRight", 0);

        if (posState == 0)
        {
            outPosition = defOutPosLeft;
            inPosition = defInPosLeft;
        }
        else
        {
            outPosition = defOutPosRight;
            inPosition = defInPosRight;
        }

        // Both buttons start off-screen, and the toggle methods slide them in.
        diveButton.transform.position = new Vector3(outPosition, diveButton.transform.position.y, diveButton.transform.position.z);
        sixButton.transform.position = new Vector3(outPosition, sixButton.transform.position.y, sixButton.transform.position.z);




        SocialName.text = "TOP SCORE " + PlayerPrefs.GetInt("highscore");
    }



    public void UIperfectToggle()
    {
        PerfectUI.SetActive(true);
    }

    /// <summary>
    /// Flips the side, moves both buttons straight to the new off-screen x and saves the choice so
    /// Start restores it next time.
    /// </summary>
    public void ToggleLeftRight()
    {
        if (posState == 0)
        {
            posState = 1;
            outPosition = defOutPosRight;
            inPosition = defInPosRight;
        }
        else
        {
            posState = 0;
            outPosition = defOutPosLeft;
            inPosition = defInPosLeft;
        }

        diveButton.transform.position = new Vector3(outPosition, diveButton.transform.position.y, diveButton.transform.position.z);
        sixButton.transform.position = new Vector3(outPosition, sixButton.transform.position.y, sixButton.transform.position.z);

        PlayerPrefs.SetInt("LeftRight", posState);
        PlayerPrefs.Save();
    }

    public void SetHUDVariables(int totalRuns, int currRuns, int totalBall, int currBalls, int targetScore, int currentSco)
    {
        totalRunsRequired = totalRuns;
        currentRuns = currRuns;
        totalBalls = totalBall;
        currentBall = currBalls;
        _targetScore = targetScore;
        _currentScore = currentSco;


        // The total shown comes from GST, not from the parameters.
        OverallScore = GST.instance.GetScore();

        UpRequiredScore.text = "" + totalRunsRequired;
        currentScore.text = "TOTAL : " + OverallScore;
        currentScore_Board.text = OverallScore.ToString();
        UpBallLeft.text = "" + (totalBalls - currentBall);


        TARGET_SCORE.text = "TRG : " + targetScore.ToString();
        // The suffix is wickets fallen: with wicketLeft 7 and currentSco 45 this shows 45/3.
        CURRENT_SCORE.text = currentSco.ToString() + "/" + (10 - GST.instance.wicketLeft);

        outPosLeft = 0;
        outPosRight = Screen.width;

        // Hides the pop-up so the new match starts without it.
        ResetUPHud();
    }

    /// <summary>
    /// totalScore feeds the TOTAL labels, while currentRuns is added to the base from
    /// SetHUDVariables; with base 40 and 6 runs CURRENT_SCORE reads 46 plus the wicket suffix.
    /// </summary>
    public void UpdateScore(int totalScore, int currentRuns)
    {
        this.currentRuns = currentRuns;
        OverallScore = totalScore;
        currentScore.text = "TOTAL : " + OverallScore;
        currentScore_Board.text = OverallScore.ToString();
        Update_Score();
    }

    public void Update_Score()
    {
        CURRENT_SCORE.text = (_currentScore + currentRuns).ToString() + "/" + (10 - GST.instance.wicketLeft);
        // Once no wickets remain, the fallen-wicket suffix is dropped and only the runs are shown.
        if (GST.instance.wicketLeft <= 0)
        {
            CURRENT_SCORE.text = (_currentScore + currentRuns).ToString();
        }
    }
    /// <summary>
    /// Stores the ball only; the balls-left label refreshes on the next ShowUPText or
    /// SetHUDVariables.
    /// </summary>
    public void UpdateBalls(int b)
    {
        currentBall = b;
    }

    public void ShowTutorial(int n)
    {

    }
    public void ShowUPText()
    {
        underLine.SetActive(false);
        bool showUpText = true;
        // The tutorial can veto the pop-up by clearing showUpText through the ref argument.
        TutorialControl.instance.ShowingUpText(ref showUpText);
        if (!showUpText)
        {

            return;

        }
        UpBallLeft.text = "" + (totalBalls - currentBall);
        float moveInTime = 1f, delayTime = 0.7f;
        Sequence seq = DOTween.Sequence();
        FriendScore fScore = LeaderboardDirector.instance.GetLeaderBoardData();
        float nextStart = 0;

        // The beat message runs only after the first over, when a leaderboard entry exists and the
        // current score is above it. It slides in to local x 0 over 1 s, starts sliding off to
        // -Screen.width at 1.35 s (moveInTime plus half of delayTime), then deactivates itself.
        // ExtraBowlingTime grows to 2.3 to leave room for it.
        if (fScore.name != "none" && GST.instance.GetScore() > fScore.score && PlayerPrefs.GetInt("FirstOver", 0) == 1)
        {
            ExtraBowlingTime = 2.3f;
            NextTgt.text = " YOU BEAT " + fScore.name.ToUpper();
            NT.transform.position = new Vector3(Screen.width * 2, NT.transform.position.y, NT.transform.position.z);
            NT.SetActive(true);
            nextStart = moveInTime + delayTime / 2;
            seq.Append(NT.transform.DOLocalMoveX(0, moveInTime).SetEase(Ease.OutQuad));
            seq.Insert(nextStart, NT.transform.DOMoveX(-Screen.width, moveInTime).SetEase(Ease.InQuad).OnComplete(NextTargetTaxt));

        }
        else
        {
            ExtraBowlingTime = 1;
        }
        LeaderboardDirector.instance.CheckRankNow(GST.instance.GetScore());

        // Without the message nextStart is 0, so the pop-up grows over 0 to 0.3 s and shrinks from
        // 1.7 s; with it, the shrink starts at 3.05 s. ResetUPHud runs at the end either way.
        UP2.transform.localScale = new Vector3(0, 0, 0);
        seq.Append(UP2.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutQuad));
        seq.Insert(nextStart + moveInTime + delayTime, UP2.transform.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InQuad));
        seq.OnComplete(ResetUPHud);


    }

    /// <summary>
    /// Returns 2.3 after a pop-up that showed the beat message and 1 otherwise, as set by the last
    /// ShowUPText; it is 1 before any call.
    /// </summary>
    public float ExtraTime()
    {
        return ExtraBowlingTime;
    }

    private void ResetUPHud()
    {
        underLine.SetActive(false);
        UP2.transform.localScale = new Vector3(0, 0, 0);

    }

    public void ToggleSixButton(bool em)
    {
        // Killing without completing drops any running slide and its OnComplete, so a hide still
        // in flight cannot deactivate the button after it is shown again.
        if (sixTween != null)
            sixTween.Kill(false);
        if (em)
        {
            sixButton.SetActive(em);
            sixButton.GetComponent<Button>().enabled = true;
            // Setting the DOTween default only around the tween creation makes this slide ignore
            // Time.timeScale, while later tweens keep the normal default.
            DOTween.defaultTimeScaleIndependent = true;
            sixTween = sixButton.transform.DOMoveX(inPosition, 0.5f);
            DOTween.defaultTimeScaleIndependent = false;

        }
        else
        {

            DOTween.defaultTimeScaleIndependent = true;
            // The button is disabled at once so it cannot be pressed while sliding out; it is
            // deactivated only when the slide ends.
            sixButton.GetComponent<Button>().enabled = false;
            sixTween = sixButton.transform.DOMoveX(outPosition, 0.5f).OnComplete(() =>
            {
                sixButton.SetActive(false);
                return;
            });


            DOTween.defaultTimeScaleIndependent = false;

        }
    }

    public void ToggleDiveButton(bool em)
    {
        // When the saved setting is 0, this method never moves or shows the dive button;
        // OnOffDiveButton flips that setting.
        if (PlayerPrefs.GetInt("DiveButtonActive", 1) == 0)
        {
            PlayerPrefs.SetInt("DiveButtonActive", 0);
            PlayerPrefs.Save();
        }
        else
        {
            if (diveTween != null)
                diveTween.Kill(false);
            if (em)
            {
                diveButton.SetActive(em);
                diveButton.GetComponent<Button>().enabled = true;
                DOTween.defaultTimeScaleIndependent = true;
                // OutBack easing makes the dive button overshoot inPosition before settling,
                // unlike the six button, which uses the default ease.
                diveTween = diveButton.transform.DOMoveX(inPosition, 0.5f).SetEase(Ease.OutBack);
                DOTween.defaultTimeScaleIndependent = false;

            }
            else
            {
                DOTween.defaultTimeScaleIndependent = true;
                diveButton.GetComponent<Button>().enabled = false;
                diveTween = diveButton.transform.DOMoveX(outPosition, 0.5f).OnComplete(() =>
                {
                    diveButton.SetActive(false);
                    return;
                });


                DOTween.defaultTimeScaleIndependent = false;
            }
        }
    }



    public void TogglePanel(bool em)
    {
        // The wicket label updates before the early return, so it stays current in the first over
        // and during the tutorial, when the panel is left alone.
        wicketLeftText.text = GST.instance.wicketLeft.ToString();
        if (PlayerPrefs.GetInt("FirstOver", 0) == 0 || TutorialControl.instance.IsTutorial())
        {
            return;
        }
        FriendScore fScore = LeaderboardDirector.instance.GetLeaderBoardData();
        bool showUpText = true;
        TutorialControl.instance.ShowingUpText(ref showUpText);

        if (fScore.name != "none")
        {

            PanelActive = true;
            SocialName.text = "NEXT: " + fScore.name.ToUpper() + "  " + fScore.score;
        }
        if (!showUpText)
        {
            // The hidden y is 8% of screen height below zero, e.g. -153.6 at 1920 px; when the
            // tutorial vetoes the pop-up, the panel is hidden whatever em is.
            panel.transform.DOMoveY(0 - Screen.height * 0.08f, 1f);


            return;
        }
        if (!em)
        {

            panel.transform.DOMoveY(0 - Screen.height * 0.08f, 1f);


        }
        else
        {
            // The panel rises to y 0 only while PanelActive is set, so after a new top score with
            // no leaderboard entry it stays down.
            if (PanelActive)
            {
                panel.transform.DOMoveY(0f, 1f);
            }
        }




    }

    public void ToggleHudOn(bool em)
    {
        // em is not used; this always hides the panel.
        TogglePanel(false);
    }
    public void ToggleHUD(bool em)
    {
        this.gameObject.SetActive(em);
        bool showUpText = true;
        TutorialControl.instance.TogglingHud(ref showUpText);
        // The pause button shows only when the HUD is turned on and the tutorial leaves showUpText
        // set.
        if (showUpText && em)
            pausebutton.SetActive(true);
        else
            pausebutton.SetActive(false);


    }

    public void StoreHighscore(int newHighscore)
    {
        FriendScore fScore = LeaderboardDirector.instance.GetLeaderBoardData();

        // Each call saves the previous best as oldScore and the given score as GetScore before
        // anything else is decided.
        int oldHighScore = PlayerPrefs.GetInt("highscore", 0);
        PlayerPrefs.SetInt("oldScore", oldHighScore);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("GetScore", newHighscore);
        PlayerPrefs.Save();
        // With no leaderboard entry, the top-score labels are shown and a sign-in band may be
        // cleared. With an entry, the best is still saved, but TopScore1 shows that entry instead.
        if (fScore.name == "none")
        {

            if (newHighscore > oldHighScore)
            {
                PlayerPrefs.SetInt("oldScore", oldHighScore);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("highscore", newHighscore);
                PlayerPrefs.Save();
                saveHighScore = PlayerPrefs.GetInt("highscore");
                TopScore1.text = "NEW TOP " + saveHighScore;
                SocialName.text = "NEW TOP SCORE " + saveHighScore;
                PanelActive = false;
                // Every listed threshold is at least 50, so the event is sent for any new best of
                // 50 or more: 73 sends, 49 does not.
                if (newHighscore >= 50 || newHighscore >= 100 || newHighscore >= 150 || newHighscore >= 200 || newHighscore >= 250 || newHighscore >= 300 || newHighscore >= 350 || newHighscore >= 400 || newHighscore >= 450 || newHighscore >= 500)
                {
                    Analytics.instance.SendEvent(AnalKeys.HighScore, newHighscore);
                }
            }
            else
            {
                // A score that does not beat the best lets the panel rise again.
                PanelActive = true;
                saveHighScore = PlayerPrefs.GetInt("highscore");
                TopScore1.text = "TOP " + saveHighScore;
                SocialName.text = "TOP SCORE " + saveHighScore;
                // Each score band clears CheckSignIn once, and its flag key stops a repeat. A best
                // of 26 to 50 uses "above25", for example. Bands are checked in order and only the
                // first match runs.
                if (PlayerPrefs.GetInt("above25", 0) == 0 && saveHighScore >= 26 && saveHighScore <= 50)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();

                    PlayerPrefs.SetInt("above25", 1);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("above50", 0) == 0 && saveHighScore >= 51 && saveHighScore <= 100)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();

                    PlayerPrefs.SetInt("above50", 1);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("above100", 0) == 0 && saveHighScore >= 101)
                {
                    PlayerPrefs.SetInt("CheckSignIn", 0);
                    PlayerPrefs.Save();

                    PlayerPrefs.SetInt("above100", 1);
                    PlayerPrefs.Save();

                }

            }
        }
        else
        {
            if (newHighscore > oldHighScore)
            {
                PlayerPrefs.SetInt("highscore", newHighscore);
                PlayerPrefs.Save();

            }
            TopScore1.text = "NEXT: " + fScore.name + "  " + fScore.score;
        }
    }
    /// <summary>
    /// Completion callback of the beat message's exit slide; hides it once it has left the screen.
    /// </summary>
    void NextTargetTaxt()
    {
        NT.SetActive(false);
    }

    /// <summary>
    /// Lets TogglePanel raise the panel again after StoreHighscore cleared PanelActive.
    /// </summary>
    public void ActiveIt()
    {
        PanelActive = true;
    }

    public void OnOffDiveButton()
    {
        // A missing key counts as on; the change takes effect at the next ToggleDiveButton call.
        if (PlayerPrefs.GetInt("DiveButtonActive", 1) == 0) //If Dive Button is NOT On
        {
            PlayerPrefs.SetInt("DiveButtonActive", 1);
            PlayerPrefs.Save();
            //User changed to Dive Button ON.
        }
        else // User changed to Dive Button OFF
        {
            PlayerPrefs.SetInt("DiveButtonActive", 0);
            PlayerPrefs.Save();

        }
    }

}
