/*
 * Each enable first hides both back buttons and then shows at most one, based on the back-button
 * state. ShowPanel activates or deactivates the GameObject, so showing the panel re-runs OnEnable
 * each time. OpenTwitter opens a fixed Twitter profile in the system browser.
 */
using UnityEngine;

public class CreditPanelControl : MonoBehaviour, ICreditPanelControl
{
	public GameObject Start_BackButton;
	public GameObject Over_BackButton;

	void OnEnable()
	{
		Start_BackButton.SetActive(false);
		Over_BackButton.SetActive(false);

		// SETTING_PLAY becomes GAME_PLAY_CREDITS, SETTING_OVER becomes CREDITS; any other state shows
		// no back button.
		if(AndroidBackButton.instance.CurrentState == AndroidBackButton.SETTING_PLAY)
		{
			Start_BackButton.SetActive(true);
			// Advancing the state here sets which back action the Android back-button handler
			// takes next.
			AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_PLAY_CREDITS;
		} else if(AndroidBackButton.instance.CurrentState == AndroidBackButton.SETTING_OVER)
		{
			Over_BackButton.SetActive(true);
			AndroidBackButton.instance.CurrentState = AndroidBackButton.CREDITS;
		}
	}

	public void ShowPanel(bool em)
	{
		gameObject.SetActive(em);
	}

	public void OpenTwitter()
	{
		Application.OpenURL("http://twitter.com/jalritiagames");
	}
}
