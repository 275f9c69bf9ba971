/*
 * Shows or hides its own game object on request.
 */
using UnityEngine;

public class PanelControl : MonoBehaviour, IPanelControl {

	public void ShowPanel(bool em){
			this.gameObject.SetActive (em);
	}
}
