/*
 * While enabled, the button loops forever: a 2-second pause, a rise to 9% of screen height, then a
 * bounce back to 7%.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonJump : MonoBehaviour {

	Sequence seq;

	void OnEnable()
	{
		seq = DOTween.Sequence();
		seq.Append(transform.DOMoveY(Screen.height * 0.09f, 0.3f));
		seq.Append(transform.DOMoveY(Screen.height * 0.07f, 0.5f).SetEase(Ease.OutBounce));
		seq.PrependInterval(2.0f);
		seq.SetLoops(-1);
	}

	void OnDisable()
	{
		seq.Kill();
	}
}
