/*
 * Gives a button a pressed look by swapping its sprite and tweening its label to 17% of screen
 * height, back to 19% on release.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Pbutton : MonoBehaviour {


	public Sprite buttonUnpressed,buttonPressed;
	public GameObject TextObject;
	
	public void Pressed(){
		transform.GetComponent<Image> ().sprite = buttonPressed;
		TextObject.transform.DOMoveY (Screen.height * 0.17f, 0.03f);
	}

	public void UnPressed(){
		transform.GetComponent<Image> ().sprite = buttonUnpressed;
		TextObject.transform.DOMoveY (Screen.height * 0.19f, 0.03f);
	}
}
