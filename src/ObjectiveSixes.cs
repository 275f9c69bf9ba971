/*
 * Handles the sixes reward screen in the same way as the overthrow one, and adds a notification
 * shown only once.
 */
using UnityEngine;

public class ObjectiveSixes : MonoBehaviour
{
    public GameObject tapButton;
    public GameObject settingButton;
    public GameObject storeButton;
    public GameObject leaderButton;
    public GameObject objectiveButton;
    public GameObject panel;
    public GameObject canvas_cdUI;
    public GameObject NotificationObject;
    public GameObject BackButton;
    void ToggleObjects(bool em)
    {
        canvas_cdUI.SetActive(em);
        panel.SetActive(!em);
        gameObject.SetActive(!em);
    }

    public void ObjectiveBackButton()
    {
              
    }

    public void OnRewarButtonPressed()
    {
        // The first press ever (shownNotify 0) sets the flag and shows NotificationObject and
        // BackButton three seconds later through Invoke, which finds ShowNotification by name.
        // Later presses show BackButton at once.
        if (PlayerPrefs.GetInt("shownNotify", 0) == 1)
        {
            BackButton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("shownNotify",1);
            Invoke("ShowNotification", 3);
        }

        
        
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.Victory);

        ToggleObjects(false);
    }

    void ShowNotification()
    {
        NotificationObject.SetActive(true);
        BackButton.SetActive(true);
    }
}
