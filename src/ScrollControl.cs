using UnityEngine;

/// <summary>
/// The store's scroll panel, holding the store strip (TeamGen). It hides the settings button while
/// the store is up and takes the back key when shown.
/// </summary>
public class ScrollControl : MonoBehaviour, IScrollControl {

	public GameObject SettingButton;

	public void ToggleActivate(bool em) {
		gameObject.SetActive(em);
		SettingButton.SetActive(!em);
		if (em)
			AndroidBackButton.instance.CurrentState = AndroidBackButton.STORE;
	}

	public void Deactive_SettingButton() {
		SettingButton.SetActive(false);
	}

	public void DeactiveYourself() {
		gameObject.SetActive(false);
	}
}
