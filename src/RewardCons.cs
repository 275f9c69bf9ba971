/*
 * On each enable, shows a panel, particles and sound, then slides the coin text in. It grants 500
 * gold coins when the slide ends, and six seconds later hides everything and disables itself.
 */
using UnityEngine;
using Soomla.Store;
using DG.Tweening;
public class RewardCons : MonoBehaviour {

	public GameObject Panel,CoinText,SettingButton,StoreButton,LeaderButton,TapButton;


	void OnEnable(){
		toggle (false);
		Panel.SetActive (true);
		TimeControl.instance.CoinParticle (true);
		SoundControl.instance.PlayClip (SoundList.WinGift);

		CoinText.transform.DOMoveX (Screen.width / 2 - Screen.width * 0.15f, 0.5f).OnComplete(GiveCoins);

	}

	void GiveCoins(){
		StoreInventory.GiveItem ("gold_coin", 500);
		Invoke ("DoThisNext", 6);
	}

	void toggle(bool em){
	}


	void DoThisNext(){
		toggle (true);
		// Parks the coin text off-screen right, at 1.5 screen widths, so the next enable slides it
		// in again.
		CoinText.transform.position = new Vector3 (Screen.width + Screen.width / 2, Screen.height / 2,0);
		Panel.SetActive (false);
		TimeControl.instance.CoinParticle (false);
		CancelInvoke ();
		gameObject.SetActive (false);
	}

}
