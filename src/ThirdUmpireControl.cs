/*
 * Plays the third-umpire decision screen: SetState picks a sequence, a coroutine stages the bat,
 * ball and stumps while a pending sign pulses, and tween completion callbacks reveal OUT or NOT
 * OUT. An out may open a one-time DRS panel whose buttons run DecisionReview, which always ends
 * not-out and returns to play. seq and seq1 are shared between coroutines, and StopAllCoroutines
 * in SetState halts any sequence still waiting. DRS eligibility is kept across plays in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ThirdUmpireControl : MonoBehaviour, IThirdUmpireControl
{
    public GameObject ThirdUmpire, DecisionPending, Review, Out, NotOut, ThirdUmpireAnim, Stump,Bat, Bowl,BowlShadow;
    public Sprite brokenStump,NormalStump;
    Sequence seq, seq1;
    public GameObject ThirdUmpireDRS;

    /// <summary>
    /// Shows or hides every result panel together; SetState hides them all before showing the one
    /// it needs.
    /// </summary>
    void ToggleActive(bool em)
    {
        ThirdUmpire.SetActive(em);
        ThirdUmpireAnim.SetActive(em);
        DecisionPending.SetActive(em);
        Out.SetActive(em);
        NotOut.SetActive(em);
        Review.SetActive(em);
    }

    /// <summary>
    /// 1 plays an out, 2 a not-out, 3 the DRS review and -1 hides the screen; any other value
    /// leaves it active with every panel hidden.
    /// </summary>
    public void SetState(int n)
    {
        StopAllCoroutines();
        gameObject.SetActive(true);
        ToggleActive(false);
        switch (n)
        {
            case 1:
                {
                    StartCoroutine(ShowDescisionPending(false));
                    break;
                }
            case 2:
                {
                    StartCoroutine(ShowDescisionPending(true));
                    break;
                }
            case 3:
                {
                    StartCoroutine(DecisionReview());
                    break;
                }
            case -1:
                {
                    gameObject.SetActive(false);
                    break;
                }
        }
    }

    IEnumerator ShowDescisionPending(bool em)
    {
        if (seq != null || seq1 != null)
        {
            seq.Kill(false);
            seq1.Kill(false);
        }
        ThirdUmpireAnim.transform.GetComponent<Image>().DOFade(0, 0.1f);
        // The mesh background stays hidden until ShowOut or ShowNotOut enables it again.
        transform.GetComponent<MeshRenderer>().enabled = false;
        // Bat, ball and shadow return to their start marks on every replay; the ball starts at 70%
        // of screen width with its shadow 2% of screen height below it.
        Bat.transform.position = new Vector3(Bat.transform.position.x, Screen.height * 0.45f, Bat.transform.position.z);
        Bowl.transform.position = new Vector3(Screen.width * 0.7f, Screen.height * 0.5f, Bowl.transform.position.z);
        BowlShadow.transform.position = new Vector3(Screen.width * 0.7f, Screen.height * 0.48f, BowlShadow.transform.position.z);
        Stump.transform.GetComponent<Image>().sprite = NormalStump;
        DecisionPending.SetActive(true);
        ThirdUmpire.SetActive(true);
        ThirdUmpire.transform.DOScale(new Vector3(0, 0, 0), 1).SetEase(Ease.OutBounce).From();
        SoundControl.instance.PlayClip(SoundList.ThirdUmpireTickTock);
        // Red tint while pending; ShowNotOut turns it green and ShowOut leaves it red.
        GetComponent<Renderer>().material.color = new Color(255f / 255f, 81f / 255f, 81f / 255f);
        seq = DOTween.Sequence();
        seq.Append(DecisionPending.transform.DOScale(new Vector3(0.22f, 0.22f, 1), 0.5f));
        seq.Append(DecisionPending.transform.DOScale(new Vector3(0.2f, 0.2f, 1), 0.5f));
        // Three 1 s pulses make seq last 3 s, which sets when the verdict appears.
        seq.SetLoops(3);
        yield return new WaitForSeconds(0.5f);
        ThirdUmpireAnim.SetActive(true);
        ThirdUmpireAnim.transform.GetComponent<Image>().DOFade(1, 0.5f);
        // Delivery starts 1.3 s in and lasts 1 s, so the stumps break at about 2.3 s, before the
        // verdict at 3 s.
        yield return new WaitForSeconds(0.8f);
        seq1 = DOTween.Sequence();
        // The not-out bat ends higher, at 52.5% against 51.2% of screen height; the stumps break
        // in both cases.
        if (em == false)
        {
            seq1.Append(Bat.transform.DOMoveY(Screen.height * 0.512f, 1f));
        }
        else
        {
            seq1.Append(Bat.transform.DOMoveY(Screen.height * 0.525f, 1f));
        }
        seq1.Join(Bowl.transform.DOMove(new Vector3(Screen.width * 0.52f, Screen.height * 0.58f, 0), 1f));
        seq1.Join(BowlShadow.transform.DOMove(new Vector3(Screen.width * 0.52f, Screen.height * 0.55f, 0), 1f));
        seq1.OnComplete(BreakStumps);
        // The verdict is tied to the pending pulse finishing, not to the ball animation.
        if (em == false)
        {
            seq.OnComplete(ShowOut);
        }
        else
        {
            seq.OnComplete(ShowNotOut);
        }
    }

    void BreakStumps()
    {
        SoundControl.instance.PlayClip(SoundList.StumpsBreak);
        Stump.transform.GetComponent<Image>().sprite = brokenStump;
    }

    void ShowOut()
    {
        SoundControl.instance.PlayClip(SoundList.Out);
        ThirdUmpire.SetActive(false);
        ThirdUmpireAnim.SetActive(false);
        transform.GetComponent<MeshRenderer>().enabled = true;
        DecisionPending.SetActive(false);
        Out.SetActive(true);
        Out.transform.DOScale(new Vector3(0, 0, 0), 1).SetEase(Ease.OutBounce).From();

        // The DRS panel opens only when DrsCount and drsDecision are both 1 and drsOneTime is 0;
        // setting drsOneTime to 1 sends a following out to game over, which clears both flags.
        if (PlayerPrefs.GetInt("DrsCount", 0) == 1 && PlayerPrefs.GetInt("drsDecision", 0) == 1 && PlayerPrefs.GetInt("drsOneTime", 0) == 0)
        {
            PlayerPrefs.SetInt("drsOneTime", 1);
            Invoke("DrsPanelActive", 2.5f);
        }
        else
        {
            GST.instance.GoToGameOver();
            PlayerPrefs.SetInt("drsOneTime", 0);
            PlayerPrefs.SetInt("drsDecision", 0);
        }
    }

    void ShowNotOut()
    {
        // Calls no GST method, so the screen stays up until the next SetState.
        ThirdUmpire.SetActive(false);
        SoundControl.instance.PlayClip(SoundList.NotOut);
        ThirdUmpireAnim.SetActive(false);
        transform.GetComponent<MeshRenderer>().enabled = true;
        DecisionPending.SetActive(false);
        NotOut.SetActive(true);
        GetComponent<Renderer>().material.color = new Color(31f / 255f, 158f / 255f, 58f / 255f);
        NotOut.transform.DOScale(new Vector3(0, 0, 0), 1).SetEase(Ease.OutBounce).From();
    }

    /// <summary>
    /// Pulses Review for 3 s, then always shows NOT OUT and returns to play 1 s later.
    /// </summary>
    IEnumerator DecisionReview()
    {
        Out.SetActive(false);
        Review.SetActive(true);
        SoundControl.instance.PlayClip(SoundList.ThirdUmpireTickTock);
        seq = DOTween.Sequence();
        seq.Append(Review.transform.DOScale(new Vector3(0.22f, 0.22f, 1), 0.5f));
        seq.Append(Review.transform.DOScale(new Vector3(0.2f, 0.2f, 1), 0.5f));
        seq.SetLoops(3);
        yield return new WaitForSeconds(3);
        Review.SetActive(false);
        SoundControl.instance.PlayClip(SoundList.NotOut);
        NotOut.SetActive(true);
        GetComponent<Renderer>().material.color = new Color(31f / 255f, 158f / 255f, 58f / 255f);
        NotOut.transform.DOScale(new Vector3(0, 0, 0), 1).SetEase(Ease.OutBounce).From();
        yield return new WaitForSeconds(1);
        GST.instance.GoBackToGame();
    }

    public void DRSCoinButton()
    {
        bool showThird = false;
        LevelGenerator.instance.redrawOver(ref showThird);
        // Charges 100 gold_coin before the review; DRSViewAdButton takes the same path without the
        // charge.
        Soomla.Store.StoreInventory.TakeItem("gold_coin", 100);
        ThirdUmpireDRS.SetActive(false);
        SetState(3);
    }

    public void DRSViewAdButton()
    {
        bool showThird = false;
        LevelGenerator.instance.redrawOver(ref showThird);
        ThirdUmpireDRS.SetActive(false);
        SetState(3);
    }

    void DrsPanelActive()
    {
        ThirdUmpireDRS.SetActive(true);
    }
}
