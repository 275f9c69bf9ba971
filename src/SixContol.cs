/*
 * A MonoBehaviour with an empty constructor and no state or behavior.
 */
using UnityEngine;
using DG.Tweening;

public class SixContol : MonoBehaviour {

	public SixContol()
	{

	}

}
