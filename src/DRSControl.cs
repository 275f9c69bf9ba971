using UnityEngine;

/// <summary>
/// The review (DRS) offer ThirdUmpireControl opens after an out. While it is shown the back key
/// closes it, and closing accepts the out.
/// </summary>
public class DRSControl : MonoBehaviour {

	void OnEnable() {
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
