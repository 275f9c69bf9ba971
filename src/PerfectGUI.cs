/*
 * Plays a bouncing scale-in each time the object is enabled, then turns on the HUD element and
 * hides itself.
 */
using UnityEngine;
using DG.Tweening;

public class PerfectGUI : MonoBehaviour {

	private Tweener t;
	private Sequence seq;
	public GameObject hudPerfectui;

	void OnEnable(){

		if(t != null){
			t.Kill();
			transform.localScale = new Vector3(1f,1f,1f);
			transform.position = new Vector3(0f,0.1f,0.25f);
		}

		if(seq != null){
			seq.Kill();
		}

		// From() animates from zero up to the current scale, so scale is reset to 1 after
		// completion and when an earlier tween is cut short.
		t = transform.DOScale(new Vector3(0f,0f,0f),0.95f).From().SetEase(Ease.OutBounce).OnComplete(ShowHudPerfect);
	}
	
	void ShowHudPerfect(){
		hudPerfectui.SetActive(true);
		transform.gameObject.SetActive(false);
		transform.localScale = new Vector3(1f,1f,1f);
	}
}
