/*
 * When either named batsman enters the trigger, the coin plays a sound, runs its collect
 * animation, disables its collider and grants one gold_coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	public string batsman1Name;
	public string batsman2Name;
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == batsman1Name || other.gameObject.name == batsman2Name)
		{
			SoundControl.instance.PlayClip(SoundList.CollectCoin);
			GetComponent<CoolSpawner>().KillThis(false);
			// Disabling the collider keeps a second batsman contact from paying out again while
			// the animation finishes.
			GetComponent<BoxCollider>().enabled = false;
			Soomla.Store.StoreInventory.GiveItem("gold_coin",1);
		}
	}
}
