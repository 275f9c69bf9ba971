using UnityEngine;

public class StumpAnim : MonoBehaviour
{
	// The Basic Stump Animation
	//
	// Required The variable "setState" in inspector to control the animation

	Animator Stump1;
	Animator Stump2;

	int currentState, currentState1;

	// Use this for initialization
	void Start () 
	{

		Stump1 = transform.FindChild ("StumpsNormal1").GetComponent<Animator> ();
		Stump2 = transform.FindChild ("StumpsNormal2").GetComponent<Animator> ();


	}
	
	/// <summary>
	/// Each stump keeps its own state: setState drives the first, setState1 the second.
	/// </summary>
	public bool setState (int st)
	{
		if(st!=currentState && Stump1!=null)
		{
			Stump1.SetInteger ("setState", st);
			currentState=st;

			return true;
		}

		return false;

	}


	public bool setState1 (int st)
	{
		if(st!=currentState1 && Stump2!=null)
		{
			Stump2.SetInteger ("setState", st);
			currentState1=st;
			
			return true;
		}
		
		return false;
		
	}
	
}
