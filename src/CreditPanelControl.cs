using UnityEngine;

/// <summary>
/// Shows the back button matching where credits were opened and advances the back-button state.
/// </summary>
public class CreditPanelControl : MonoBehaviour, ICreditPanelControl
{
	public GameObject Start_BackButton;
	public GameObject Over_BackButton;

	void OnEnable()
	{
		Start_BackButton.SetActive(false);
		Over_BackButton.SetActive(false);

		// State 3 becomes 16, state 6 becomes 7; any other state shows no back button.
		if(AndroidBackButton.instance.CurrentState == 3)
		{
			Start_BackButton.SetActive(true);
			AndroidBackButton.instance.CurrentState = 16;
		} else if(AndroidBackButton.instance.CurrentState == 6)
		{
			Over_BackButton.SetActive(true);
			AndroidBackButton.instance.CurrentState = 7;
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
