/*
 * Each time the object is enabled, it pops from half size to full size with a bouncing 0.45 s
 * scale tween.
 */
using UnityEngine;
using DG.Tweening;

public class JustTween : MonoBehaviour {

	Sequence seq;
	void OnEnable() {
		if (seq != null) {
			seq.Kill ();
		}
		transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		seq = DOTween.Sequence ();
		seq.Append(transform.DOScale(new Vector3(1,1,1),0.45f).SetEase(Ease.OutBounce));
	
	}
	void OnDisable() {
		if (seq != null) {
			seq.Kill ();
		}
	}
}
