using UnityEngine;

/// <summary>
/// Editor-side note holder; Start disables the component at once, so it carries data only and never
/// updates.
/// </summary>
public class InfoTextNote : MonoBehaviour
{
    /// <summary>
    /// If true, no changes to be made... info will be locked... just READ!
    /// </summary>
    public bool isReady = true;

    /// <summary>
    /// Initialize text message.
    /// </summary>
    public string TextInfo = "Text here... /n Press Lock when finish.";

    public void SwitchToggle()
    {
        isReady = !isReady;
    }


    void Start()
    {
        this.enabled = false;        
    }
}
