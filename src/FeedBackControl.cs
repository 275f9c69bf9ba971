using UnityEngine;

/// <summary>
/// The rate prompt after a game over. Yes opens the store page and stops the asking; either answer
/// closes it and gives the back key back to the game-over menu.
/// </summary>
public class FeedBackControl : MonoBehaviour, IFeedBackControl {

	public GUIControl gui;

	public void SetState(int n) {
		gameObject.SetActive(n == 1);
		if (n == 1)
			AndroidBackButton.instance.CurrentState = AndroidBackButton.FEEDBACK;
	}

	public void Set(bool em) {
		if (em) {
			gui.RateButton();
			// GameOverGUIControl asks only while GlobalRate is 1.
			PlayerPrefs.SetInt("GlobalRate", 0);
			PlayerPrefs.Save();
		}
		SetState(-1);
		AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
	}
}
