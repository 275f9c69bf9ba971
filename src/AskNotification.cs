/*
 * Records the player's answer to the objectives-notification prompt in PlayerPrefs, saves it at
 * once, and hides the prompt. Yes stores 0 and No stores 1.
 */
using UnityEngine;

public class AskNotification : MonoBehaviour {

    public GameObject askingObject;

    public void YesButton()
    {
        PlayerPrefs.SetInt("NeedNotificationForObjectives", 0);
        PlayerPrefs.Save();
        askingObject.SetActive(false);
    }

    public void NoButton()
    {
        PlayerPrefs.SetInt("NeedNotificationForObjectives", 1);
        PlayerPrefs.Save();
        askingObject.SetActive(false);
    }
}
