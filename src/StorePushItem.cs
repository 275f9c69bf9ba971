/*
 * Success screen shown after a team purchase: on enable it plays effects and shows its panel, and
 * PlayButton selects the bought team given by StorePushControl.NewItem, then hides everything and
 * shows the GST panel.
 */
using UnityEngine;

public class StorePushItem : MonoBehaviour
{


    public GameObject Panel;
    public StorePushControl pushControl;

    void OnEnable()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.TEMP;
        TimeControl.instance.ParticleToggle(true);
        SoundControl.instance.PlayClip(SoundList.Victory);
        Panel.SetActive(true);
    }

    public void PlayButton()
    {
        AndroidBackButton.instance.CurrentState = AndroidBackButton.GAME_OVER;
        TeamHandler.instance.SelectBatsmenTeam(pushControl.NewItem());
        TimeControl.instance.ParticleToggle(false);
        GST.instance.ShowPanel();
        this.Panel.SetActive(false);
        this.gameObject.SetActive(false);
    }

}
