/*
 * Runs a two-step free-gift reveal driven by SetState. Step 1 slides the gift and its banner to
 * mid-screen and starts a looping bounce. Step 2 kills that bounce, shakes and opens the gift,
 * rolls a coin reward and grants it to the store inventory, then slides in the coin and next-gift
 * panels. ToggleActivate(false) puts the panels back at their off-screen starting spots so the
 * slides can play again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla;
using Soomla.Store;



public class GiftControl : MonoBehaviour, IGiftControl {

	public GameObject FreeGift;
	public GameObject Motm;
	public GameObject CoinGift;
	public GameObject GetGiftButton;
	public GameObject GetGiftButton2;
	public GameObject NextGift;
	public GameObject GiftPlayButton;
	public GameObject GiftPlayButton2;
	public Text CoinText;
	/// <summary>
	/// SecState reads this reward table: indices 7 to 9 are the rare prizes and 0 to 6 the common
	/// ones.
	/// </summary>
	int[] coinList = {40,65,70,75,80,90,100,120,150,200};
	Sequence mySequence;
	Sequence mySequence2;
	public void ToggleActivate(bool em) {
		this.gameObject.SetActive (em);
		if (!em) {
			// These are the off-screen starting spots: the gift sits centred above the top edge,
			// the banner at the bottom, the next-gift panel at the right edge and the coin panel
			// half a screen past the right.
			FreeGift.transform.position = new Vector3 (Screen.width / 2, Screen.height, 0);
			Motm.transform.position = new Vector3 (Screen.width / 2, 0f, 0f);
			NextGift.transform.position = new Vector3 (Screen.width, NextGift.transform.position.y, 0f);
			CoinGift.transform.position = new Vector3 (Screen.width+Screen.width/2, Screen.height/2, 0f);
			// Each sequence that exists is killed, so a bounce still running on an unopened gift stops too.
			if (mySequence != null)
				mySequence.Kill ();
			if (mySequence2 != null)
				mySequence2.Kill ();
		}
	}
	public void SetState(int n) {
		// Stopping coroutines first keeps an unfinished SecState from granting coins or moving
		// panels after a new state is set.
		StopAllCoroutines ();
		this.gameObject.SetActive(true);
		switch (n) {
		case 1: FirstState (); break;
		case 2: StartCoroutine (SecState ()); break;
		case -1: this.gameObject.SetActive(false); break;
		}
	}
	void FirstState() {
		PlayerPrefs.SetInt ("TapFirstTime",1);
		PlayerPrefs.Save ();

		GiftPlayButton.SetActive (false);
		GiftPlayButton2.SetActive (false);
		// The bounce and the gift buttons start only once the gift has finished sliding in.
		FreeGift.transform.DOMoveY(Screen.height/2,1.0f).OnComplete(()=>Jump());
		Motm.transform.DOMoveY(Screen.height/2,1.0f);
	}
	void Jump() {
		mySequence = DOTween.Sequence ();
		mySequence.Append(FreeGift.transform.DOMoveY(Screen.height/2+Screen.width*0.15f,0.5f));
		mySequence.Append(FreeGift.transform.DOMoveY(Screen.height/2,1.0f).SetEase(Ease.OutBounce));
		// A loop count of -1 repeats forever, so the bounce runs until ToggleActivate(false) or
		// SecState kills it.
		mySequence.SetLoops(-1);
		GetGiftButton.SetActive (true);
		GetGiftButton2.SetActive (true);
	}
	IEnumerator SecState() {
		GetGiftButton.SetActive (false);
		GetGiftButton2.SetActive (false);
		mySequence.Kill ();
		SoundControl.instance.PlayClip (SoundList.GiftBounce);
		mySequence2 = DOTween.Sequence ();
		mySequence2.Append(FreeGift.transform.DOScale(new Vector3(0.9f,0.9f,0.9f),0.1f));
		mySequence2.Append(FreeGift.transform.DOScale(new Vector3(1,1,1),0.1f));
		mySequence2.SetLoops(-1);
		// Each shake cycle lasts 0.2 s (shrink then grow), so about six cycles play before the
		// sequence is killed.
		yield return new WaitForSeconds (1.2f);
		mySequence2.Kill ();
		FreeGift.transform.GetComponent<Animator>().SetBool("play",true);
		yield return new WaitForSeconds (1.0f);
		TimeControl.instance.CoinParticle (true);
		SoundControl.instance.PlayClip (SoundList.WinGift);
		// Both bounds are ints, so ran is a whole number from 0 to 99. A 0 gives 200 coins (1%), 1
		// to 3 give 150 (3%) and 4 or 5 give 120 (2%). The other 94% pick one of the first seven
		// entries, 40 to 100, evenly.
		float ran = Random.Range (0, 100);
		int coinsGive = 10;
		if (ran < 1f) {
			coinsGive = coinList [9];
		} else if (ran < 3.5f) {
			coinsGive = coinList [8];
		} else if (ran < 6f) {
			coinsGive = coinList [7];
		} else {
			int r = Random.Range (0, 7);
			coinsGive = coinList [r];
		}
		int tempCoins = coinsGive;
		// TutorialControl may change the amount through the ref, and the adjusted value is what
		// gets shown and granted.
		TutorialControl.instance.ManOfTheMatchCoins (ref tempCoins);
		CoinText.text = "" + tempCoins;
		StoreInventory.GiveItem("gold_coin",tempCoins);
		Analytics.instance.SendEvent (AnalKeys.ManOfTheMatch, -10);
		yield return new WaitForSeconds (2f);
		// The next-gift panel slides in only after the coin panel has arrived.
		CoinGift.transform.DOMoveX (Screen.width / 2 - Screen.width * 0.15f, 0.5f).OnComplete(()=>NextGiftIn());
		FreeGift.transform.DOMoveX (-Screen.width, 0.5f);
		Motm.transform.DOMoveX (-Screen.width, 0.5f);
		AndroidBackButton.instance.CurrentState = AndroidBackButton.FREE_GIFT;
	}
	void NextGiftIn() {
		PlayerPrefs.SetInt ("JustSeenAd",1);
		PlayerPrefs.Save ();
		TimeControl.instance.GetGiftButton ();
		// The play buttons and back-button state are set only after the panel stops moving.
		NextGift.transform.DOMoveX (0f, 0.5f).OnComplete (() => {
			GiftPlayButton.SetActive (true);
			GiftPlayButton2.SetActive (true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.FREE_GIFT;
		});
	}
	/// <summary>
	/// The coin particles turn off whenever the panel is hidden, including through SetState(-1).
	/// </summary>
	void OnDisable() {
		TimeControl.instance.CoinParticle (false);
	}
}
