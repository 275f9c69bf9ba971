/*
 * Shows a panel with the dive and coin balances and slides it to screen centre from the left or
 * right edge. SetState chooses the edge, then slides the panel in; a value of zero or below hides
 * the panel instead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

public class CdControl : MonoBehaviour , ICDControl{

	public Transform Coin;
	public Transform Dive;

	public float posX1;
	public float posX2;

	public float offset1X;
	public float offset2X;

	public Text diveNumber;
	public Text coinNumber;
	
	public float slideTime = 0.1f;

	void Start () {
	}
	
	/// <summary>
	/// n of 1 starts the panel at the left edge and 2 at the right edge. Any other positive value
	/// keeps the current position but still slides in.
	/// </summary>
	public void SetState(int n) {
		if (n > 0) {
			SetPosition(n);
			SlideIn();
		} else {
			gameObject.SetActive(false);
		}
	}

	void SetPosition(int n) {
		switch (n) {
			case 1:
				// The icons go to 6% of screen width, for example 48 px on an 800 px screen, and
				// the panel itself goes to x 0.
				Coin.position = new Vector3(Screen.width*0.06f,Coin.position.y,Coin.position.z);
				Dive.position = new Vector3(Screen.width*0.06f,Dive.position.y,Dive.position.z);
				transform.position = new Vector3(0,transform.position.y, transform.position.z);
			break;
			
			case 2:
				Coin.position = new Vector3(Screen.width*0.8f,Coin.position.y,Coin.position.z);
				Dive.position = new Vector3(Screen.width*0.8f,Dive.position.y,Dive.position.z);
				transform.position = new Vector3(Screen.width, transform.position.y, transform.position.z);
			break;
		}
	}

	void SlideIn() {
		gameObject.SetActive(true);
		// Balances are read each time the panel slides in, so they show the store's current
		// counts.
		diveNumber.text = "" + StoreInventory.GetItemBalance("dive_id");
	    coinNumber.text = "" + StoreInventory.GetItemBalance("gold_coin");
		// Tweens only the world x, to half the screen width, over slideTime seconds.
		transform.DOMoveX(Screen.width/2 , slideTime );
	}
}
