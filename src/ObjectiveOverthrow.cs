/*
 * Handles the overthrow reward screen. Pressing the reward plays particles and the victory sound,
 * then ToggleObjects(false) hides canvas_cdUI and activates panel and this object.
 */
using UnityEngine;

public class ObjectiveOverthrow : MonoBehaviour
{
    public GameObject tapButton;
    public GameObject settingButton;
    public GameObject storeButton;
    public GameObject leaderButton;
    public GameObject panel;
    public GameObject canvas_cdUI;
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
        TimeControl.instance.ParticleToggle(true);

        SoundControl.instance.PlayClip(SoundList.Victory);

        ToggleObjects(false);
    }
}
