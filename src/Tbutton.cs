/*
 * Swaps the top button's sprite on press and release and tweens its label between 17% and 19% of
 * screen height in 0.03 s, so the label seems to sink when pressed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/*
 * This Script Handles The Visual Aspect Of The
 * CLicked Top Buttons
 */




public class Tbutton : MonoBehaviour
{
    public Sprite buttonUnpressed;
    public Sprite buttonPressed;

    public GameObject TextObject;

    public void Pressed()
    {
        this.transform.GetComponent<Image>().sprite = buttonPressed;
        TextObject.transform.DOMoveY(Screen.height * 0.17f, 0.03f);

    }

    public void UnPressed()
    {
        this.transform.GetComponent<Image>().sprite = buttonUnpressed;
        TextObject.transform.DOMoveY(Screen.height * 0.19f, 0.03f);
    }
}
