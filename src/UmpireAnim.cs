using UnityEngine;

/// <summary>
/// The umpire's out signal: Animator "setState" is 1 while signalling, and drops back to 0 after
/// outTime.
/// </summary>
public class UmpireAnim : MonoBehaviour
{
	public float outTime = 2f;

	Animator umpireAnim;

	void Awake()
	{
		umpireAnim = GetComponent<Animator>();
	}

	public void SetState(bool em)
	{
		umpireAnim.SetInteger("setState", em ? 1 : 0);
		if (em)
			Invoke("EndSignal", outTime);
	}

	void EndSignal()
	{
		SetState(false);
	}
}
