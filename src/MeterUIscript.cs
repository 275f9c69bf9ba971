/*
 * Shows a meter of perfect runs against an objective stored in PlayerPrefs. ChangeCount tweens the
 * bar's Y scale to that ratio and bumps the icon, and when the bar is full it starts an endless
 * icon pulse. ResetChange stops both tweens, re-arms the pulse and empties the bar. MeterOFF
 * resets and hides the meter.
 */
using DG.Tweening;
using UnityEngine;

public class MeterUIscript : MonoBehaviour
{

    public static MeterUIscript instance { get; private set; }

    void Awake()
    {
        instance = this;

        // The object hides itself after setting instance, so it stays hidden until MeterON.
        gameObject.SetActive(false);
    }

    public GameObject ChangeUI;
    public GameObject SixIconUI;
    private Sequence seq;
    private Sequence seq2;
    private float changeData;
    private bool pulseArmed = true;

    public void MeterON()
    {
        gameObject.SetActive(true);
    }

    public void MeterOFF()
    {
        ResetChange();
        gameObject.SetActive(false);
    }

    public void ChangeCount()
    {
        // Once the bar's Y scale reaches 1, further calls do nothing.
        if(ChangeUI.transform.localScale.y < 1f)
        {
            if (seq != null)
                seq.Kill();
            // For example, 3 perfect runs against an objective of 6 gives a fill of 0.5.
            float fill = (float)GST.instance.GetTotalPerfectRuns() / (float)PlayerPrefs.GetInt("ObjectiveRewad_Sixes", 0);

            seq = DOTween.Sequence();
            seq.Append(ChangeUI.transform.DOScale(new Vector3(1f, fill, 1f), 0.2f).SetEase(Ease.OutBounce));
            seq.Append(SixIconUI.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.OutBounce));
            seq.Append(SixIconUI.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBounce));

            changeData = fill;

            // Once the target is reached, the icon pulses forever (SetLoops(-1)) until
            // ResetChange. pulseArmed keeps a second loop from starting.
            if(changeData >= 1f && pulseArmed == true)
            {
                pulseArmed = false;
                TweenSixUI();
            }
        }
        
    }

    private void TweenSixUI()
    {
        if (seq2 != null)
            seq2.Kill();
        seq2 = DOTween.Sequence();
        seq2.Append(SixIconUI.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.OutBounce));
        seq2.Append(SixIconUI.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBounce));
        seq2.SetLoops(-1);
    }

    public void ResetChange()
    {
        // The pulse is re-armed only when a sequence has been created.
        if (seq2 != null || seq!=null)
        {
            pulseArmed = true;
            if (seq2 != null)
                seq2.Kill();
            if (seq != null)
                seq.Kill();
        }
        changeData = 0f;
        // A Y scale of 0 shows an empty bar.
        ChangeUI.transform.localScale = new Vector3(1f, 0f, 1f);
    }
}
