/*
 * Gives the top coin button a pressed look by swapping its sprite and tweening its label and coin
 * icon between 14% and 15.2% of screen height.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/*
 * This Script Handles The Visual Aspect Of The
 * Clicked Top Coin Button
 */





public class StoreCoinButton : MonoBehaviour
{
    public Sprite buttonUnpressed;
    public Sprite buttonPressed;

    public GameObject TextObject;
    public GameObject coinObject;

    public void Pressed()
    {
        this.transform.GetComponent<Image>().sprite = buttonPressed;
        // Both children move to the same height over 0.03 s, lower than in UnPressed, so they seem
        // to sink with the button.
        TextObject.transform.DOMoveY(Screen.height * 0.14f, 0.03f);
        coinObject.transform.DOMoveY(Screen.height * 0.14f, 0.03f);

    }

    public void UnPressed()
    {
        this.transform.GetComponent<Image>().sprite = buttonUnpressed;
        TextObject.transform.DOMoveY(Screen.height * 0.152f, 0.03f);
        coinObject.transform.DOMoveY(Screen.height * 0.152f, 0.03f);
    }
}
