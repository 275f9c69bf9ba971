/*
 * When either named batsman enters the trigger, grants one dive item, despawns the pickup, and
 * updates sound, analytics, HUD and tutorial.
 */
using UnityEngine;
using Soomla.Store;

public class PowerUpScript : MonoBehaviour {

	public string batsman1Name,batsman2Name;

	public void OnTriggerEnter(Collider other){

		if (other.gameObject.name == batsman1Name || other.gameObject.name == batsman2Name) {
				SoundControl.instance.PlayClip(SoundList.CollectDive);
				StoreInventory.GiveItem("dive_id",1);
				GetComponent<CoolSpawner>().KillThis(false);
				// Disabling the collider stops a later trigger from granting a second item.
				GetComponent<BoxCollider>().enabled = false;
				Analytics.instance.SendEvent(AnalKeys.DiveCollected,-10);
				Batsman.ShowDiveButton();
				TutorialControl.instance.DiveCollected();
			
		}
	}
}
