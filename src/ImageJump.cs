using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ImageJump : MonoBehaviour {

	Sequence seq;

	void OnEnable() {
		// The int overload gives a delay of 0 or 1 second, so icons do not bounce in step.
		Invoke ("DoThis",Random.Range(0,2));
	}
	void DoThis() {
		seq = DOTween.Sequence ();
		seq.Append(transform.DOMoveY(Screen.height*0.32f,0.4f).SetEase(Ease.Linear));
		seq.Append(transform.DOMoveY(Screen.height*0.31f,0.4f).SetEase(Ease.Linear));
		// DoThis and BounceAgain call each other on completion, giving an endless bounce that only
		// OnDisable stops.
		seq.OnComplete (() => BounceAgain());
	}

	void BounceAgain() {
		seq = DOTween.Sequence ();
		seq.Append(transform.DOMoveY(Screen.height*0.32f,0.4f).SetEase(Ease.Linear));
		seq.Append(transform.DOMoveY(Screen.height*0.31f,0.4f).SetEase(Ease.Linear));
		seq.OnComplete (() => DoThis ());
	}
	void OnDisable() {
		// Cancels a DoThis that has not started yet as well as the running sequence.
		CancelInvoke ();
		if (seq != null) {
			seq.Kill ();
		}
	}
}
