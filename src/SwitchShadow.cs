using UnityEngine;

public class SwitchShadow : MonoBehaviour 
{
    /*
     * This is the simple script that enables the
     * shadow shader. Since its not used until required
     * we set it and a initial point. Nothing special
     */
	// Use this for initialization
	void Start () 
    {
        // Runs once at Start.
        GetComponent<Renderer>().receiveShadows = true;
	}
	

}
