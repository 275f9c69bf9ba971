/*
 * Swaps the button image between its two sprites and tweens the label to 32% or 33% of screen
 * height over 0.03 s, so the text sinks and rises with the press.
 */
using UnityEngine;
using DG.Tweening;

public class TeamSelectionButtonScript : MonoBehaviour {

	public Sprite buttonUnpressed;
	public Sprite buttonPressed;

	public GameObject TextObject;
	
	public void Pressed() {
		transform.GetComponent<UnityEngine.UI.Image>().sprite = buttonPressed;
		TextObject.transform.DOMoveY (Screen.height * 0.32f, 0.03f);
	}

	public void UnPressed() {
		transform.GetComponent<UnityEngine.UI.Image>().sprite = buttonUnpressed;
		TextObject.transform.DOMoveY (Screen.height * 0.33f, 0.03f);
	}
}
