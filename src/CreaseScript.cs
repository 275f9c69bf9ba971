/*
 * When either named batsman leaves the trigger, this marks that batsman as out of the crease.
 * oldName and isKeepingCount are only stored and returned here.
 */
using UnityEngine;

public class CreaseScript : MonoBehaviour
{
	public string batsman1Name;
	public string batsman2Name;
	public bool isKeepingCount;

	public string oldName;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	public bool keepingCount(){return isKeepingCount;}	

	public string getOldName(){ return oldName;}
	public void setOldName(string nm){ oldName = nm;}

	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == batsman1Name || other.gameObject.name == batsman2Name)
		{
			other.GetComponent<IBatsman>().SetCreaseStatus(false);
		}
	}

	public void resetCrease()
	{
		// Clearing oldName makes the next stored name start fresh.
		oldName = string.Empty;
	}
}
