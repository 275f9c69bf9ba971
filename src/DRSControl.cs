using UnityEngine;

/// <summary>
/// The review (DRS) offer ThirdUmpireControl opens after an out. The coin way is offered only to a
/// player with 100 coins, the video way always. While it is shown the back key closes it, and
/// closing accepts the out.
/// </summary>
public class DRSControl : MonoBehaviour {

	public GameObject DRSCoinButton;

	void OnEnable() {
		DRSCoinButton.SetActive(Soomla.Store.StoreInventory.GetItemBalance("gold_coin") >= 100);
		AndroidBackButton.instance.CurrentState = AndroidBackButton.THIRD_UMPIRE;
	}

	void OnDisable() {
		AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
	}

	public void CloseButton() {
		gameObject.SetActive(false);
		GST.instance.GoToGameOver();
	}
}
