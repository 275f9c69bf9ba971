/*
 * Drives the tutorial overlay: SetState(n) clears every element, stops any step still running and
 * starts the coroutine for step n. Most steps slide Siddhu up, slide a tutorial text sprite in
 * from the right and, after a delay, show the tap button. Steps 11, 18, 19 and UNTIL_SWIPE wait a
 * few seconds and then call SetState(0), which slides Siddhu out. The slide tweens are made
 * time-scale independent by setting DOTween's global default just around their creation. Each
 * toggle kills its previous tween first, so a pending slide-out cannot hide what was just shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class TutGUI : MonoBehaviour {

    public GameObject Panel;
    public GameObject Perfect_UI_animation;
    public GameObject Meter_UI_animation;

    public GameObject TapIcon;
    public GameObject SwipeIcon;
    public GameObject PausePanel;
    public GameObject Hud;
    public GameObject Cd;
    public GameObject SixMeterUI;
    public GameObject Siddhu;
    Vector3 oldSiddhuPos;
    Tweener SidduTween;



    public GameObject tutTexts;
    Tweener tutTweener;
    Vector3 oldTextPos;

    public GameObject tutOverText;
    public GameObject welcomeText;
    public Sprite outHoGaya;
    public Sprite tutText1;
    public Sprite tutText2;
    public Sprite tutText3;
    public Sprite tutText4;
    public Sprite tutText5;
    public Sprite tutText6;
    public Sprite tutText7;
    public Sprite tutText8;
    public Sprite tutText9;
    public Sprite tutText10;
    public Sprite tutText11;
    public Sprite tutText12;
    public Sprite tutText13;
    public Sprite tutText14;
    public Sprite tutText4_5;
    public Sprite tutText15;
    public Sprite objectiveReward;





    public GameObject tapButton;

    public float waitTime = 2f;

    callback bc;

    void Start()
    {
        // The placed positions are kept so the slide tweens can restore them, and ToggleSiddhu and
        // ToggleTutText read them after Start has run.
        oldSiddhuPos = Siddhu.transform.position;
        oldTextPos = tutTexts.transform.position;
        TapIcon.SetActive(false);
    }

    /// <summary>
    /// true shows PausePanel and hides the HUD, Cd and SixMeterUI; false does the reverse.
    /// </summary>
    public void TogglePause(bool em)
    {
        PausePanel.SetActive(em);
        Hud.SetActive(!em);
        Cd.SetActive(!em);
        SixMeterUI.SetActive(!em);
    }
    public void ToggleSiddhu(bool em, bool showPanel = true)
    {
        // Killing the previous tween matters most for a slide-out, whose OnComplete would
        // otherwise deactivate Siddhu right after a new show.
        if (SidduTween != null)
        {
            SidduTween.Kill();
        }

        if (em)
        {
            if(showPanel)
            {
                Panel.SetActive(true);
            }
            Siddhu.SetActive(true);
            // defaultTimeScaleIndependent is read when a tween is created, so only the tween made
            // between these two lines ignores Time.timeScale; it is then set back to false for
            // later tweens.
            DOTween.defaultTimeScaleIndependent = true;
            // From() starts the coach at y=0 and moves it to its placed position, giving the
            // slide-up entrance; the coach is put back there first, as a killed slide-out leaves it
            // part-way.
            Siddhu.transform.position = oldSiddhuPos;
            SidduTween = Siddhu.GetComponent<RectTransform>().DOMoveY(0, 0.5f).From();
            DOTween.defaultTimeScaleIndependent = false;
            // Sets the back-button state to TEMP while the coach is shown; the slide-out of the hint
            // sets it back to MAIN_MENU or GAME_PLAY.
            AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
        }
        else
        {
            DOTween.defaultTimeScaleIndependent = true;
            // Slides down to y 0 over 0.5 s, then puts Siddhu back at its placed position and
            // deactivates it; Panel hides at once, without waiting.
            SidduTween = Siddhu.GetComponent<RectTransform>().DOMoveY(0, 0.5f).OnComplete(() =>
            {
                Siddhu.transform.position = oldSiddhuPos;
                Siddhu.SetActive(false);
            });
            DOTween.defaultTimeScaleIndependent = false;
            Panel.SetActive(false);
        }
    }

    void ToggleTutOver(bool em)
    {
        tutOverText.SetActive(em);
    }

    public void ToggleGameOver(bool em)
    {
        if (em)
        {
            // Game over slides Siddhu and the text out and shows tutOverText straight away.
            ToggleSiddhu(false);
            ToggleTutText(false);
            ToggleTutOver(true);
        }
        else
        {
            ToggleTutOver(false);
        }
    }

    void ToggleSwipe(bool em)
    {
        SwipeIcon.SetActive(em);
    }

    public void ToggleWelcomeText(bool em)
    {
        if (em)
        {
            welcomeText.SetActive(true);
        }
        else
        {
            // Hiding waits 2 seconds in a sequence before deactivating welcomeText; showing is
            // immediate.
            Sequence toggleOff = DOTween.Sequence();
            toggleOff.AppendInterval(2);
            toggleOff.AppendCallback(() =>
            {
                welcomeText.SetActive(false);
            });
        }
    }

    public void SetState(int n)
    {
        // HideEverything(false) starts a slide-out of the text; a step that shows text straight
        // after kills that tween, so the new text stays.
        HideEverything(false);
        // Stopping coroutines cancels a pending step, such as the delayed SetState(0) of State_11,
        // and also ends the calling coroutine when a step calls SetState(0) as its last action.
        StopAllCoroutines();
        switch (n)
        {
            // Case labels must be distinct, so TAP, UNTIL_SWIPE and SWIPE hold values other than
            // the numbers listed; case 17 and any unknown n leave the cleared screen as it is.
            case (int)TutorialStates.TAP:
                StartCoroutine(State_N1());
                break;
            case 0:
                ToggleSiddhu(false);
                break;
            case 1:
                StartCoroutine(State_1());
                break;
            case 2:
                StartCoroutine(State_2());
                break;
            case 3:
                StartCoroutine(State_3());
                break;
            case 4:
                StartCoroutine(State_4());
                break;
            case 5:
                StartCoroutine(State_5());
                break;
            case 6:
                StartCoroutine(State_6());
                break;
            case 7:
                StartCoroutine(State_7());
                break;
            case 8:
                StartCoroutine(State_8());
                break;
            case 9:
                StartCoroutine(State_9());
                break;
            case 10:
                StartCoroutine(State_10());
                break;
            case 11:
                StartCoroutine(State_11());
                break;
            case 12:
                StartCoroutine(State_12());
                break;
            case 13:
                StartCoroutine(State_13());
                break;
            case 14:
                StartCoroutine(State_14());
                break;
            case 15:
                StartCoroutine(State_15());
                break;
            case 16:
                StartCoroutine(State_16());
                break;
            case 17:

                break;
            case 18:
                StartCoroutine(State_18());
                break;
            case 19:
                StartCoroutine(State_19());
                break;
            case (int)TutorialStates.UNTIL_SWIPE:
                StartCoroutine(State_N2());
                break;
            case (int)TutorialStates.SWIPE:
                StartCoroutine(State_N3());
                break;
            default:
                break;
        }
    }

    IEnumerator State_N3()
    {

        ToggleSwipe(true);

        // Shows only the swipe icon; the short wait ends the coroutine with nothing after it.
        yield return new WaitForSeconds(0.5f);

    }
    IEnumerator State_N2()
    {
        // Shows Siddhu without Panel, then returns to state 0 after 2 scaled seconds.
        ToggleSiddhu(true,false);
        ToggleTutText(true, tutText12);
        yield return new WaitForSeconds(2f);
        SetState(0);
    }

    IEnumerator State_18()
    {
        // Steps 18, 11 and 19 share this timing: 0.5 s, show Siddhu, 0.25 s, show text, then 3.7 s
        // more before state 0, 4.45 s in all of scaled time, so they stall while Time.timeScale is
        // 0.
        yield return new WaitForSeconds(0.5f);
        ToggleSiddhu(true);
        //Popup Siddhu
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, tutText15);
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(3f);
        SetState(0);
    }

    IEnumerator State_17()
    {
        yield return new WaitForFixedUpdate();
    }

    IEnumerator State_16()
    {
        // Steps 10, 12, 14, 15 and 16 show their text and tap button at once; the 0.1 s wait that
        // follows has nothing after it.
        ToggleTutText(true, tutText14);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);

    }

    IEnumerator State_15()
    {
        ToggleTutText(true, tutText13);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator State_14()
    {
        ToggleSiddhu(true);
        ToggleTutText(true, tutText12);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator State_13()
    {
        ToggleSiddhu(true);
        // Steps 1–9 and 13 wait with WaitForRealSeconds, so their text and button appear even
        // while Time.timeScale is 0.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText8);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    public void ToggleTapIconPublic(bool em)
    {
        ToggleTapIcon(em);
    }

    IEnumerator State_N1()
    {
        // Shows tapButton and the tap icon together; the icon stays until HideEverything or
        // ToggleTapIconPublic(false) hides it.
        tapButton.SetActive(true);
        ToggleTapIcon(true);
        yield return new WaitForSeconds(0.04f);
      
    }

    IEnumerator State_12()
    {
        ToggleTutText(true, tutText10);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator State_11()
    {
        yield return new WaitForSeconds(0.5f);
        ToggleSiddhu(true);
        //Popup Siddhu
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, tutText11);
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(3f);
        SetState(0);
    }

    IEnumerator State_19()
    {
        yield return new WaitForSeconds(0.5f);
        ToggleSiddhu(true);
        //Popup Siddhu
        yield return new WaitForSeconds(0.25f);
        ToggleTutText(true, objectiveReward);
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(3f);
        SetState(0);

    }

    IEnumerator State_10()
    {
        ToggleTutText(true, tutText10);
        ToggleButton(true);
        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator State_9()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText9);
        // Meter_UI_animation here, and Perfect_UI_animation in steps 3 and 4, stay active until
        // the next SetState hides them.
        Meter_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_8()
    {
        ToggleTutText(true, tutText8);

        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_7()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText7);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_6()
    {
        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText6); ;
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleButton(true);
    }

    IEnumerator State_5()
    {
        ToggleTutText(true, tutText5); ;
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_4()
    {

        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText4);
        Perfect_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_3()
    {

        ToggleSiddhu(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText3);
        Perfect_UI_animation.SetActive(true);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_2()
    {
        ToggleTutText(true, tutText2);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }

    IEnumerator State_1()
    {
        ToggleSiddhu(true);
        //Popup Siddhu
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.25f));
        ToggleTutText(true, tutText1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        ToggleButton(true);
    }



    void ToggleTapIcon(bool em)
    {
        TapIcon.SetActive(em);
    }

    /// <summary>
    /// true shows every element at once; SetState passes false to clear the screen before each
    /// step.
    /// </summary>
    public void HideEverything(bool em)
    {

        ToggleButton(em);
        ToggleTutText(em);
        ToggleTapIcon(em);
        ToggleSwipe(em);
        Perfect_UI_animation.SetActive(em);
        Meter_UI_animation.SetActive(em);
    }

    void ToggleButton(bool em)
    {
        tapButton.SetActive(em);
    }

    void ToggleTutText(bool em, Sprite p = null)
    {
        if(tutTweener != null)
        {
            tutTweener.Kill();
        }

        if (em)
        {
            
            // Resetting to the placed position first keeps a slide-out that was killed part-way
            // from shifting where the text enters; From() then starts at x = Screen.width, the
            // right edge, and moves back in 0.5 s.
            tutTexts.transform.position = oldTextPos;
            tutTexts.GetComponent<Image>().sprite = p;
            // SetNativeSize resizes the image to the pixel size of the sprite just assigned.
            tutTexts.GetComponent<Image>().SetNativeSize();
            tutTexts.SetActive(true);
            DOTween.defaultTimeScaleIndependent = true;
            tutTweener = tutTexts.transform.DOMoveX(Screen.width, 0.5f).From();
            DOTween.defaultTimeScaleIndependent = false;
            AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;

        }
        else
        {
            DOTween.defaultTimeScaleIndependent = true;
            // Hiding passes no sprite and leaves the image's sprite as it was, so the test below
            // sees the last one shown; the text slides to 1.5 times the screen width, e.g. 1620 on
            // a 1080-wide screen. HideEverything calls this on every SetState, so this completion
            // sets the back-button state 0.5 s later even when no text was showing, unless a new
            // show kills it first.
            tutTweener = tutTexts.transform.DOMoveX(Screen.width + (Screen.width * 0.5f), 0.5f).OnComplete(() =>
            {
                tutTexts.SetActive(false);
                tutTexts.transform.position = oldTextPos;
                // Which back-button state to return to depends on the sprite: tutText11 leads to
                // MAIN_MENU, any other to GAME_PLAY.
                if(tutTexts.GetComponent<Image>().sprite == tutText11)
                {
                    AndroidBackButton.instance.CurrentState = AndroidBackButton.MAIN_MENU;
                }
                else
                {
                    AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY;
                }
            });
            DOTween.defaultTimeScaleIndependent = false;
        }
    }
}
