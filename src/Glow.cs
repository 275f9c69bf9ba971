using UnityEngine;
using DG.Tweening;

/// <summary>
/// Flashes two crease glow children in a chosen color that then fades out. It can also play a short
/// burst in which both glows grow by half and fade before snapping back. Start caches the two
/// materials and the original scale, then runs the burst once so the glows begin hidden. StartGlow
/// and FadeOut each cancel the other's tweens before starting their own.
/// </summary>
public class Glow : MonoBehaviour, IGlowable {

	public float fadeOutTime = 1.0f;
	bool canGlow = true;
	public float startOpacity = 0.8f;
	Tweener t1;
	Tweener t2;
	Sequence s1;
	Sequence s2;
	private Material rend1;
	private Material rend2;
	GameObject g1;
	GameObject g2;
	private Vector3 oldScale;
	// Use this for initialization
	void Start () {
		g1 = transform.Find ("Crease1Glow").gameObject;
		g2 = transform.Find ("Crease2Glow").gameObject;
		rend1 = g1.GetComponent<Renderer> ().material;
		rend2 = g2.GetComponent<Renderer> ().material;
		oldScale = g1.transform.localScale;
		FadeOut ();
	}
	public void StartGlow(float r,float g,float b,float fadeTime = -1) {
		if (!canGlow) {
			return;
		}
		float f = fadeOutTime;
		// The default of -1 means fadeOutTime is used, and a fadeTime of 0 leaves the glow lit
		// with no fade.
		if (fadeTime > -1f) {
			f = fadeTime;
		}
		// A running fade-out ends first, so its Reset cannot clear the new color.
		s1.Kill (true);
		s2.Kill (true);
		rend1.SetColor ("_Color", new Color (r, g, b, startOpacity));
		rend2.SetColor ("_Color", new Color (r, g, b, startOpacity));
		if (t1 != null) {
			t1.Kill ();
		}
		if (t2 != null) {
			t2.Kill ();
		}
		if (f > 0f) {
			t1 = DOTween.ToAlpha (()=>rend1.GetColor ("_Color"), x=>rend1.SetColor("_Color",x),0,f);
			t2 = DOTween.ToAlpha (()=>rend2.GetColor ("_Color"), x=>rend2.SetColor("_Color",x),0,f);
		}
	}
	public void FadeOut() {
		t1.Kill ();
		t2.Kill ();
		float growth = 0.5f;
		// The target is 1.5 times the first glow's current scale, so 2 becomes 3, and both glows
		// use it.
		Vector3 v = new Vector3 (g1.transform.localScale.x + g1.transform.localScale.x*growth, g1.transform.localScale.y + g1.transform.localScale.y*growth, g1.transform.localScale.z + g1.transform.localScale.z*growth);
		float t = 0.4f;
		s1 = DOTween.Sequence();
		s1.Append (g1.transform.DOScale (v, t));
		s1.Join (DOTween.ToAlpha (()=>rend1.GetColor ("_Color"), x=>rend1.SetColor("_Color",x),0,t).SetEase(Ease.OutExpo));
		s2 = DOTween.Sequence();
		s2.Append (g2.transform.DOScale (v, t));
		s2.Join (DOTween.ToAlpha (()=>rend2.GetColor ("_Color"), x=>rend2.SetColor("_Color",x),0,t).SetEase(Ease.OutExpo));
		// Only s2 carries the callback, and since both sequences last 0.4 s, Reset runs once for
		// the pair.
		s2.OnComplete (Reset);
	}
	void Reset() {
		// Restoring the scale and setting alpha to zero leaves the glows invisible and ready for
		// the next StartGlow.
		g1.transform.localScale = oldScale;
		g2.transform.localScale = oldScale;
		rend1.SetColor ("_Color", new Color (0f, 0f, 0f, 0f));
		rend2.SetColor ("_Color", new Color (0f, 0f, 0f, 0f));
	}
}
