using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

	/// <summary>
	/// Sets the material's _EffectAmount to 0; Renderer.material makes a per-object material copy.
	/// </summary>
	void Start ()
    {
        transform.GetComponent<Renderer>().material.SetFloat("_EffectAmount", 0f);
    }
	
	// Update is called once per frame
	void Update ()
    {
	    	
	}
}
