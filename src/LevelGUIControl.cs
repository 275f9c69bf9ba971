/*
 * Runs the screen shown between matches. SetState cancels whatever an earlier call left running,
 * then starts a coroutine chosen by number that reveals and pulses scoreboard objects. States one,
 * two and five end in Common, which builds seq1, optionally with a sign-in prompt that pauses it
 * until ResumeSequence. seq1's completion schedules StartGame to reveal TapButton after a delay.
 * State three plays the win screen and streak pulse, and -1 hides everything after the wait set by
 * SetWaitTime, while the win and _isGameContinue flags steer Common's prompt, bonuses, ads and
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LevelGUIControl : MonoBehaviour, ILevelGUIControl
{

    public GameObject TapButton;
    public GameObject Quad1, Quad2, GetReady, One, Level1, TeamQuad;
    public GameObject YouWon;
    public GameObject SignIn;
    public GameObject WinStreaktext, BonusPoint, BonusCoin, FingerPoint;
    public GameObject nextMatch, LevelObject;
    public GameObject spacialPlayerObject;
    public TextMesh spacialPlayerTextMesh;
    public TextMesh WinNum, WicketLeftText;

    private Sequence seq1, sequOn;


    /// <summary>
    /// Delay in seconds before switchingOff hides the screen; set by SetWaitTime.
    /// </summary>
    float wT;

    public TextMesh vs;

    /// <summary>
    /// win is set by the winning states and cleared only in Common's completion callback;
    /// _isGameContinue marks a match that carries on.
    /// </summary>
    bool win = false, _isGameContinue;

    public TextMesh team1NameMesh, team1ScoreMesh,
        team2NameMesh, team2ScoreMesh,
        ballsLeftMesh;

    public GameObject NextMatchMainObject;
    /// <summary>
    /// Delay before StartGame; it keeps its last value between calls and starts at 1.
    /// </summary>
    private float t = 1;

    public float ScaleTime = 0.2f;
    public float waitTime = 0.15f;
    public float TapwaitTime = 0.4f;
    public float gameWinTime = 1;

    bool showTap = true;
    /// <summary>
    /// Completed streak sequences since the last interstitial; reset on a loss and after each ad.
    /// </summary>
    int countWins = 0;

    private TeamHandler teamHandler;

    #region WaitForSeconds()

    public int showAdsAfterWin = 1;
    bool isCurrentID_Two;

    #endregion

    void Start()
    {

    }

    public void SetScore(int n)
    {
    }

    public void SetScoreField(string t1, string t2, string bl)
    {
        team1ScoreMesh.text = t1;
        team2ScoreMesh.text = t2;
        ballsLeftMesh.text = bl;
    }

    public void SetFieldName(string st, SpacialPackID id)
    {
        // The player's side is always labelled YOU; st names the opponent.
        team1NameMesh.text = "YOU";
        team2NameMesh.text = st;

        LevelGenerator.instance.ShowData();
        DisplayStoreName(id);

    }

    public void SetWaitTime(float wt)
    {
        wT = wt;
    }
    public void KillAllTap()
    {
        showTap = false;
    }

    public void SetState(int n)
    {
        TapButton.SetActive(false);
        WicketLeftText.text = GST.instance.wicketLeft.ToString();

        // Each call clears the continue flag and stops pending coroutines and tap scheduling, so a
        // screen from an earlier call cannot finish later on top of this one.
        _isGameContinue = false; //always set default condition
        StopAllCoroutines();
        seq1.Kill();
        CancelInvoke();

        gameObject.SetActive(true);
        // Numbers other than 1 to 5 and -1 leave the screen active with nothing started.
        switch (n)
        {
            case 1:
                ToggleActivate(false);
                StartCoroutine(FirstState(true));

                break;
            case 2:
                ToggleActivate(false);
                StartCoroutine(SecState(true));
                break;
            case 3:
                ToggleActivate(false);
                StartCoroutine(ThirdState(true));
                break;
            case 4:
                ToggleActivate(false);
                StartCoroutine(FourthState(true));
                break;
            case 5:
                ToggleActivate(false);
                StartCoroutine(FifthState(true));
                break;
            case -1:
                // The screen was reactivated above and stays visible for wT seconds before this
                // hides it.
                StartCoroutine(switchingOff());
                break;

        }


    }

    System.Collections.IEnumerator switchingOff()
    {
        yield return new WaitForSeconds(wT);
        // Kills the win-screen sequence before the objects it scales are hidden.
        sequOn.Kill();

        NextMatchMainObject.SetActive(false);
        Quad1.SetActive(false);
        Quad2.SetActive(false);
        nextMatch.SetActive(false);
        BonusPoint.SetActive(false);
        BonusCoin.SetActive(false);
        WinStreaktext.SetActive(false);
        YouWon.SetActive(false);

        gameObject.SetActive(false);
        TimeControl.instance.ParticleToggle(false);
        ToggleActivate(false);

    }

    /// <summary>
    /// Shows or hides the intro items together; each numbered state hides them first and then shows
    /// the ones it needs.
    /// </summary>
    void ToggleActivate(bool em)
    {
        GetReady.SetActive(em);
        One.SetActive(em);
        Level1.SetActive(em);
        TeamQuad.SetActive(em);

        FingerPoint.SetActive(em);

    }

    /// <summary>
    /// Marks sign-in as handled so Common skips the prompt, then plays the seq1 that PauseSeq
    /// paused, letting its completion schedule the tap button.
    /// </summary>
    public void ResumeSequence()
    {
        PlayerPrefs.SetInt("CheckSignIn", 1);
        PlayerPrefs.Save();
        SignIn.SetActive(false);
        if (seq1 != null)
            seq1.Play();

    }

    public void SignInHere()
    {
        PlayerPrefs.SetInt("CheckSignIn", 1);
        PlayerPrefs.Save();

        ResumeSequence();

    }

    /// <summary>
    /// Only waits; the screen stays as SetState left it, with no tap button scheduled.
    /// </summary>
    System.Collections.IEnumerator FourthState(bool em)
    {

        yield return new WaitForSeconds(waitTime);
    }

    System.Collections.IEnumerator FirstState(bool em)
    {

        updateBoard();
        yield return new WaitForSeconds(0);
        nextMatch.SetActive(true);
        GetReady.SetActive(em);
        One.SetActive(em);

        Sequence seqText = DOTween.Sequence();
        seqText.Append(One.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
        seqText.Append(One.transform.DOScale(new Vector3(1, 1, 1), 0.15f));
        NextMatchMainObject.SetActive(true);
        StartCoroutine(Common(em));

    }

    System.Collections.IEnumerator SecState(bool em)
    {

        yield return new WaitForSeconds(0);
        updateBoard();
        StartCoroutine(Common(em));
    }


    System.Collections.IEnumerator ThirdState(bool em)
    {
        // This state does not run Common, so it schedules no tap button, and win stays set until a
        // later Common completes.
        win = true;
        updateBoard();

        NextMatchMainObject.SetActive(true);
        TimeControl.instance.ParticleToggle(em);

        yield return new WaitForSeconds(0);
        SoundControl.instance.PlayClip(SoundList.Victory);
        yield return new WaitForSeconds(waitTime);
        YouWon.SetActive(em);
        sequOn = DOTween.Sequence();
        sequOn.Append(YouWon.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
        sequOn.Append(YouWon.transform.DOScale(new Vector3(1, 1, 1), 0.15f));
        // After the pop and a waitTime pause, the streak count is read and shown.
        sequOn.AppendInterval(waitTime).OnComplete(() =>
        {
            WinNum.text = "" + GST.instance.GetStreak();
            WinStreaktext.SetActive(em);
            // The finished sequence takes no appends, so the streak pulse plays in a new one.
            sequOn = DOTween.Sequence();
            sequOn.Append(WinStreaktext.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f));
            sequOn.Append(WinStreaktext.transform.DOScale(new Vector3(1, 1, 1), 0.2f));
        });

    }

    System.Collections.IEnumerator FifthState(bool em)
    {
        nextMatch.SetActive(false);

        win = true;
        // Marking a continued game keeps nextMatch hidden in Common, skips the bonus and ad, and
        // shortens the start delay to 1 s.
        _isGameContinue = true;
        updateBoard();
        SoundControl.instance.PlayClip(SoundList.Out);


        yield return new WaitForSeconds(0);
        GetReady.SetActive(em);
        One.SetActive(em);
        Sequence seqText = DOTween.Sequence();
        seqText.Append(One.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
        seqText.Append(One.transform.DOScale(new Vector3(1, 1, 1), 0.15f));

        StartCoroutine(Common(em));
    }

    void PauseSeq()
    {
        if (seq1 != null)
            seq1.Pause();
    }

    /// <summary>
    /// Staggers three waitTime pauses: the quads grow in from zero width, then the label and
    /// GetReady pulse, then seq1 is rebuilt. Killing the old seq1 first stops an earlier prompt
    /// from resuming it.
    /// </summary>
    IEnumerator Common(bool em)
    {
        yield return new WaitForSeconds(waitTime);
        TeamQuad.SetActive(em);
        Quad1.SetActive(em);

        // From() makes the tween start at zero x scale and grow back to the current scale.
        Quad1.transform.DOScaleX(0, ScaleTime).From();

        TeamQuad.transform.DOScaleX(0, ScaleTime).From();

        yield return new WaitForSeconds(waitTime);
        showTap = true;

        Level1.SetActive(em);

        if (!_isGameContinue)
        {
            nextMatch.SetActive(true);

        }

        Sequence seq = DOTween.Sequence();
        seq.Append(GetReady.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));
        seq.Append(GetReady.transform.DOScale(new Vector3(1, 1, 1), 0.15f));

        yield return new WaitForSeconds(waitTime);
        if (seq1 != null)
            seq1.Kill();
        seq1 = DOTween.Sequence();
        if (PlayerPrefs.GetInt("CheckSignIn", 0) == 0)
        {

            if (!win)
            {

                // The prompt needs a loss, no sign-in, more than two counted matches and fewer
                // than three earlier prompts. It resets the match count and raises currPlay, so
                // once currPlay reaches 3 the prompt is not shown again.
                if (!LeaderboardDirector.instance.isSignedIn() && PlayerPrefs.GetInt("currentFirstMatchs", 0) > 2 && PlayerPrefs.GetInt("currPlay", 0) < 3)
                {
                    PlayerPrefs.SetInt("currentFirstMatchs", 0);
                    PlayerPrefs.SetInt("currPlay", (PlayerPrefs.GetInt("currPlay", 0)) + 1);
                    PlayerPrefs.Save();

                    SignIn.SetActive(true);
                    SignIn.transform.localScale = new Vector3(1, 0, 1);
                    seq1.Append(SignIn.transform.DOScaleY(1f, 0.02f).SetEase(Ease.OutElastic));
                    // seq1 pauses right after the prompt grows in; ResumeSequence plays it again,
                    // and the 1 s interval then runs before completion.
                    seq1.AppendCallback(PauseSeq);
                    seq1.AppendInterval(1);

                }
            }

        }


        if (!win)
        {
            // A loss resets the win count used for ads.
            countWins = 0;
            MeterUIscript.instance.MeterOFF();
        }




        seq1.OnComplete(() =>
        {


            // Bonuses and the ad check run only with a live streak in a normal, not continued,
            // game.
            if (GST.instance.GetStreak() > 0 && !_isGameContinue)
            {
                StartCoroutine(adHandler());
                BonusCoin.SetActive(true);
                BonusPoint.SetActive(true);
            }



            // A continued win starts after 1 s and a normal win after 2 s plus TimeToGo; a loss
            // reuses the previous delay.
            if (win)
            {
                if (_isGameContinue)
                    t = 1f;
                else
                    t = 2f + TimeControl.instance.TimeToGo;
            }
            else
            {
                if (PlayerPrefs.GetInt("Objective_finger", 0) == 1 && PlayerPrefs.GetInt("Objective_ShowButton", 0) == 1)
                {
                    // The finger hint appears once when both objective flags are set; clearing
                    // Objective_finger stops a repeat.
                    FingerPoint.SetActive(true);
                    PlayerPrefs.SetInt("Objective_finger", 0);
                }
            }

            Invoke("StartGame", t);
            win = false;
        });
    }

    void StartGame()
    {

        TapButton.SetActive(true);
        // Cancels any Invoke still pending on this component.
        CancelInvoke();
    }

    /// <summary>
    /// Waits 1 s, then outside the tutorial counts the win and shows an interstitial every
    /// showAdsAfterWin wins: with 3, on the third, sixth and so on.
    /// </summary>
    IEnumerator adHandler()
    {
        yield return new WaitForSeconds(1.0f);

        if (!TutorialControl.instance.IsTutorial())
        {
            countWins++;
            if (countWins >= showAdsAfterWin)
            {
                countWins = 0;
                AdControl.instance.showInterStitial();
            }
        }
    }

    public void DisplayStoreName(SpacialPackID teamName)
    {
        // Fetches TeamHandler.instance on first use and keeps it; the label shows the team name
        // for the given pack.
        if (teamHandler == null)
        {
            teamHandler = TeamHandler.instance;
        }
        int returnID = teamHandler.GetSpacialPackID_ForMainMenuName(teamName);
        string teamNameKey = teamHandler.GetTeamName(teamName);
        spacialPlayerTextMesh.text = teamNameKey;

    }

    public void updateBoard()
    {
        LevelGenerator.instance.UpdateScoreCard();

    }


}
