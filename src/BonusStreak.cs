/*
 * On enable, shows the streak as "+N" and flies it from mid-right toward the top-right corner over
 * one second while it grows and fades, then calls TimeControl's SetBounce. Disabling restores
 * scale and alpha for the next showing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BonusStreak : MonoBehaviour
{

    public Text streak;
    Sequence seq;

	void OnEnable ()
    {
        streak.text = "+" + GST.instance.GetStreak();
        transform.position = new Vector3(Screen.width * 0.7f, Screen.height * 0.55f, 0);
        seq = DOTween.Sequence();
        seq.Append(transform.DOMove(new Vector3(Screen.width * 0.9f, Screen.height * 0.9f, 0), 1f, false));
        seq.Insert(0.2f, transform.DOScale(new Vector3(1.6f, 1.6f, 1.6f), 0.5f));
        // Insert returns the sequence, so OnComplete belongs to the whole one-second sequence
        // rather than the fade alone.
        seq.Insert(0.5f, transform.GetComponent<Text>().DOFade(0,0.4f)).OnComplete(TimeControl.instance.SetBounce);
	}

    void OnDisable()
    {
        transform.localScale = new Vector3(1, 1, 1);
        transform.gameObject.GetComponent<Text>().DOFade(1, 0.1f);
        seq.Kill();
    }

}
