/*
 * Shows or hides this panel together with its game-over menu in one call.
 */
using UnityEngine;

public class SlidePanelControl : MonoBehaviour, ISlidePanelControl
{
    public GameObject GameOverMenu;

    public void ToggleActive(bool em)
    {
        gameObject.SetActive(em);

        GameOverMenu.SetActive(em);

    }
}
