/*
 * While enabled, pulses the share button's scale to 0.8 and then 0.7, 0.2 s each, with a 1 s
 * pause, looping without end. Disabling kills the sequence without completing it, and CloseButton
 * sets the back-button state to GAME_OVER before hiding the panel.
 */
using UnityEngine;
using DG.Tweening;

public class SharePanelControl : MonoBehaviour {
	public GameObject ShareButton;

	
	Sequence seq;
	void OnEnable()
	{
		seq = DOTween.Sequence();
		seq.Append(ShareButton.transform.DOScale(new Vector3(0.8f,0.8f,0.8f),0.2f));
		seq.Append(ShareButton.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.2f));
		seq.AppendInterval(1.0f);
		seq.SetLoops(-1);
	}

	void OnDisable()
	{
		if(seq != null)
		{
			seq.Kill(false);
		}
	}

	public void CloseButton()
	{
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
		gameObject.SetActive(false);
	}
}
