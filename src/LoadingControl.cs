using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingControl : MonoBehaviour {

    private Sequence seq;
    public Text t;
    /// <summary>
    /// Re-enabling kills the old timer first, so the overlay always gets a fresh 30 s before it
    /// hides itself.
    /// </summary>
    private void OnEnable()
    {
        if (seq != null)
            seq.Kill();

        seq = DOTween.Sequence();
        seq.AppendInterval(30f).
            OnComplete(() => gameObject.SetActive(false));
    }
    public void ConnectIt()
    {
        t.text = "CONNECTING..";
    }
    /// <summary>
    /// Called by other script to display message for specific time and then disable loader UI.
    /// </summary>
    /// <param name="msg">Messag to be displayed before UI disabled.</param>
    /// <param name="time">Disable time.</param>
    public void DisableInSomeTime(string msg, float time)
    {
        t.text = msg;
        Invoke("DisableAfterSomeTime", time);
    }
    private void DisableAfterSomeTime()
    {
        // Cancels every pending Invoke on this component, not just this one.
        CancelInvoke();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Killing here stops a stale timer from hiding the overlay after it is shown again.
    /// </summary>
    private void OnDisable()
    {
        if (seq != null)
            seq.Kill();
    }

}
