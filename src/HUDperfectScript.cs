using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Flies a "perfect" label from the screen position of a world text mesh toward the upper left
/// while fading it out, then counts it on the meter and hides itself.
/// </summary>
public class HUDperfectScript : MonoBehaviour {

	Sequence seq;
	Vector3 FinalPos;
	Vector3 ScreenPos;
	Vector3 ScreenPos1;
	public Transform perfectTextMesh;

	void OnEnable() {
		if (seq != null) {
			seq.Kill ();
		}
		FinalPos = Camera.main.WorldToScreenPoint(perfectTextMesh.position);
		transform.position = new Vector3(FinalPos.x,FinalPos.y,0f);
		seq = DOTween.Sequence ();
		seq.Join(transform.DOMove(new Vector3(Screen.width*0.1f,Screen.height*.7f,0),0.5f));
		seq.Join (transform.GetComponent<Text> ().DOFade (0, 0.5f));
		seq.OnComplete (() => CountAndHide());
	}
	void CountAndHide() {
		MeterUIscript.instance.ChangeCount ();
		this.gameObject.SetActive(false);
		// A fixed spot and full opacity are restored so the label starts visible the next time it
		// is enabled.
		transform.position = new Vector3(Screen.width*0.25f,Screen.height*0.6f,0);
		transform.GetComponent<Text> ().DOFade (1, 0.2f);
	}
}
