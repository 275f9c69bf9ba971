/*
 * Drives the game-over menu: on enable it picks which of the video, team and prize buttons are
 * live, fades and pulses them, bobs their icons, and slides the main menu in after a delay. Each
 * button's behaviour is switched by turning its persistent onClick listener slots on or off, so
 * the slot order set in the Inspector matters. Seq1 (button pulse), Seq2 (icon bob), Seq3 (message
 * popup) and Seq4 (menu slide) are shared between methods and killed before being rebuilt. On
 * disable the panels hide at once, and DoThis runs 0.7 seconds later to flatten the panel and stop
 * the tweens, ready for the next OnEnable to bounce it open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Soomla.Store;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;

public class GameMenu : MonoBehaviour
{
    public GameObject MainMenu, VideoButton, TeamButton, PrizeButton;
    public GameObject VideoImage, TeamImage, PrizeImage;
    public GameObject UpDown;
    public Text UpDownText, VideoText, TeamText;
    public GameObject Tap1, Tap2;
    /// <summary>
    /// Each sequence is killed before its field is reassigned, so a rebuild never leaves an older
    /// copy of the same animation running.
    /// </summary>
    Sequence Seq1, Seq2, Seq3, Seq4;
    bool _canShowVideoAd;
    /// <summary>
    /// Delay in seconds before MainMenuTween slides the menu in; OnEnable resets it to 0.3 and
    /// raises it to 4 when the first-time tap hint is shown.
    /// </summary>
    float time = 1;

    private void OnEnable()
    {
        MainMenu.SetActive(false);
        time = 0.3f;
        MainMenuTween();
        AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
        // Cached once per enable, so the icon bob in ImageTween and ImageTweenAgain uses the same
        // ad check as the button pulse below.
        _canShowVideoAd = AdControl.instance.CanShowVideoAd();
        if (Seq1 != null)
        {
            Seq1.Kill();
        }
        if (Seq2 != null)
        {
            Seq2.Kill();
        }
        ImageTween();
        // DoThis leaves the Y scale at 0, so this bounces the panel open from flat.
        transform.DOScaleY(1, 0.5f).SetEase(Ease.OutBounce);
        Seq1 = DOTween.Sequence();
        // The video button is live only when an ad is ready and SeenAVideo is still 0; otherwise
        // slot 1 replaces slot 0 and the button dims to 60% alpha.
        if (_canShowVideoAd == true && PlayerPrefs.GetInt("SeenAVideo", 0) == 0)
        {
            VideoText.text = "EARN\nCOINS";
            VideoButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            VideoButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.Off);
            VideoButton.GetComponent<Image>().DOFade(1, 0.2f);
            VideoImage.GetComponent<Image>().DOFade(1, 0.2f);
            // Each live button adds a 0.6 s grow-and-shrink between scales 0.40 and 0.43; with
            // both live they pulse in turn over a 1.2 s cycle.
            Seq1.Append(VideoButton.transform.DOScale(new Vector3(0.43f, 0.43f, 1), 0.3f).SetEase(Ease.Linear));
            Seq1.Append(VideoButton.transform.DOScale(new Vector3(0.40f, 0.40f, 1), 0.3f).SetEase(Ease.Linear));
        }
        else
        {
            VideoText.text = "EARN\nCOINS";
            VideoButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            VideoButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            VideoButton.GetComponent<Image>().DOFade(0.6f, 0.2f);
            VideoImage.GetComponent<Image>().DOFade(0.6f, 0.2f);
        }
        // When Check returns true only slot 1 stays on and the button dims; otherwise slots 0 and
        // 2 both fire on click and the button pulses.
        if (TimeControl.instance.Check() == true)
        {
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(2, UnityEngine.Events.UnityEventCallState.Off);
            PrizeButton.GetComponent<Image>().DOFade(0.6f, 0.2f);
            PrizeImage.GetComponent<Image>().DOFade(0.6f, 0.2f);
        }
        else
        {
            // On the first time this branch runs, with TapFirstTime still 0, Tap1 is shown and the
            // menu slide waits 4 s instead of 0.3 s.
            if (PlayerPrefs.GetInt("TapFirstTime", 0) == 0)
            {
                Tap1.SetActive(true);
                time = 4;
            }
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.Off);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(2, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            PrizeButton.GetComponent<Image>().DOFade(1, 0.2f);
            PrizeImage.GetComponent<Image>().DOFade(1, 0.2f);
            Seq1.Append(PrizeButton.transform.DOScale(new Vector3(0.43f, 0.43f, 1), 0.3f).SetEase(Ease.Linear));
            Seq1.Append(PrizeButton.transform.DOScale(new Vector3(0.40f, 0.40f, 1), 0.3f).SetEase(Ease.Linear));
        }
        // -1 loops forever, so Seq1 runs until the next OnEnable or DoThis kills it.
        Seq1.SetLoops(-1);
        StartCoroutine(MainMenuTween());
    }

    private void OnDisable()
    {
        // Hiding is immediate but tween teardown waits 0.7 s; CancelInvoke in DoThis then clears
        // any other pending invoke.
        Invoke("DoThis", 0.7f);
        Tap1.SetActive(false);
        Tap2.SetActive(false);
        UpDown.SetActive(false);
        MainMenu.SetActive(false);
    }

    /// <summary>
    /// ImageTween and ImageTweenAgain build the same bob and chain into each other on completion, repeating
    /// until DoThis kills Seq2. Only images whose button is live bob, so the coin check here must
    /// match the one in Team().
    /// </summary>
    void ImageTween()
    {
        Seq2 = DOTween.Sequence();
        if (_canShowVideoAd == true && PlayerPrefs.GetInt("SeenAVideo", 0) == 0)
        {
            // Each bobbing icon rises to 32% of screen height and falls back to 31% over 0.8 s, so
            // with all three live one pass lasts 2.4 s.
            Seq2.Append(VideoImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(VideoImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        else
        {

        }
        // The team icon bobs only at 100 or more gold_coin; at 99 this branch is empty and the
        // icon stays still.
        if (StoreInventory.GetItemBalance("gold_coin") < 100)
        {

        }
        else
        {
            Seq2.Append(TeamImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(TeamImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        if (TimeControl.instance.Check() == true)
        {

        }
        else
        {
            Seq2.Append(PrizeImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(PrizeImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        // Completion starts ImageTweenAgain, which rebuilds Seq2 and hands back here, so the
        // checks are re-read every pass and an icon starts or stops bobbing as coins or the timer
        // change.
        Seq2.OnComplete(ImageTweenAgain);
    }

    /// <summary>
    /// Mirror of ImageTween; any change to one must be made to the other.
    /// </summary>
    void ImageTweenAgain()
    {
        Seq2 = DOTween.Sequence();
        if (_canShowVideoAd == true && PlayerPrefs.GetInt("SeenAVideo", 0) == 0)
        {
            Seq2.Append(VideoImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(VideoImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        else
        {

        }
        if (StoreInventory.GetItemBalance("gold_coin") < 100)
        {

        }
        else
        {
            Seq2.Append(TeamImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(TeamImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        if (TimeControl.instance.Check() == true)
        {

        }
        else
        {
            Seq2.Append(PrizeImage.transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
            Seq2.Append(PrizeImage.transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        }
        Seq2.OnComplete(ImageTween);
    }

    public void Vide()
    {
        UpDownText.text = "PLEASE TRY AGAIN LATER";
        UpDownFun();
    }

    public void Team()
    {
        // Shows the coins still needed to reach 100; with 40 coins the text reads "60 COINS TO
        // GO".
        UpDownText.text = (100 - StoreInventory.GetItemBalance("gold_coin")) + " COINS TO GO";
        UpDownFun();
    }

    public void Prize()
    {
        UpDownText.text = "NEXT PRIZE IN " + TimeControl.instance.TimeLeft();
        UpDownFun();
    }

    /// <summary>
    /// Killing Seq3 first makes a repeated tap restart the popup instead of stacking moves; it
    /// rises to 30% of screen height in 0.5 s, holds 0.5 s, drops to y 0, and DeActive hides it 1.5
    /// s after the tap.
    /// </summary>
    public void UpDownFun()
    {
        UpDown.SetActive(true);
        if (Seq3 != null)
        {
            Seq3.Kill();
        }
        Seq3 = DOTween.Sequence();
        Seq3.Append(UpDown.transform.DOMoveY(Screen.height * 0.3f, 0.5f).SetEase(Ease.Linear));
        Seq3.AppendInterval(0.5f);
        Seq3.Append(UpDown.transform.DOMoveY(0, 0.5f).SetEase(Ease.Linear));
        Seq3.OnComplete(DeActive);
    }

    IEnumerator MainMenuTween()
    {
        // Waits for the delay chosen in OnEnable before showing the menu.
        yield return new WaitForSeconds(time);
        if (Seq4 != null)
        {
            // Completing an unfinished slide puts the menu back at its placed position first.
            Seq4.Kill(true);
        }
        MainMenu.SetActive(true);
        Seq4 = DOTween.Sequence();
        // From makes the menu travel up from a Y of minus 20% of screen height to its placed
        // position in 0.7 s.
        Seq4.Append(MainMenu.transform.DOMoveY(-Screen.height * 0.2f, 0.7f).From());
    }

    void DeActive()
    {
        UpDown.SetActive(false);
    }

    private void DoThis()
    {
        // A Y scale of 0 is the flat start state that OnEnable bounces open from.
        transform.localScale = new Vector3(1, 0, 1);
        if (Seq1 != null)
        {
            Seq1.Kill();
        }
        if (Seq2 != null)
        {
            Seq2.Kill();
        }
        if (Seq3 != null)
        {
            Seq3.Kill();
        }
        // Resets UpDown's RectTransform top inset and size to the values it starts from on the
        // next popup.
        UpDown.GetComponent<RectTransform>().offsetMax = new Vector2(0, -195);
        UpDown.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 50);
        CancelInvoke();
    }
}
