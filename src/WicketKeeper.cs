using UnityEngine;

/// <summary>
/// The keeper stands where the scene puts him and returns there, idle, before each ball.
/// </summary>
public class WicketKeeper : MonoBehaviour, IWicketKeeper
{
	IAnimatable animationControl;
	Vector3 keepingPos;

	void Awake()
	{
		animationControl = GetComponent<IAnimatable>();
		keepingPos = transform.position;
	}

	public void GoBackToKeeping()
	{
		transform.position = keepingPos;
		animationControl.SetState(0);
	}
}
