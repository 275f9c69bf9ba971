/*
 * While enabled, each loop waits 2 s, rises to 9% of screen height, then bounces down to 7%.
 */
using UnityEngine;
using DG.Tweening;

public class Jump : MonoBehaviour {

	Sequence seq;

	void OnEnable() {
		seq = DOTween.Sequence ();
		seq.Append(transform.DOMoveY(Screen.height*0.09f,0.3f));
		seq.Append(transform.DOMoveY(Screen.height*0.07f,0.5f).SetEase(Ease.OutBounce));
		seq.PrependInterval (2);
		seq.SetLoops (-1);
	}
	void OnDisable() {
		seq.Kill ();
	}
}
