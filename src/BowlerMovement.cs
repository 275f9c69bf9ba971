/*
 * Moves the object with a linear tween whose duration is distance over speed, holding its height
 * at half its localScale.y. Setting Target kills the running tween and clears the callback. That
 * is why MoveTo assigns cb after Target, and only the latest move's callback fires.
 */
using UnityEngine;
using DG.Tweening;

public class BowlerMovement : MonoBehaviour, IMoveable, IBowlerMoveable
{
	Vector3 defaultPos;
	Vector3 target;
	public float threshold;
	public float speed;

	public Vector3 Target{
		get{
			return target;
		}
		set{
			target = value;
			cb = null;
			if(moveTween != null)
				moveTween.Kill();
			// For example, a distance of 6 at speed 3 gives a 2-second tween.
			float duration = Vector3.Distance(target, transform.position)/speed;
			moveTween = transform.DOMove(target, duration).SetEase(Ease.Linear).OnComplete(CallBack);
		}
	}
	
	callback cb;

	DG.Tweening.Tweener moveTween;

	void CallBack()
	{
		if(cb != null)
			cb();
	}

	void Start()
	{
		defaultPos = transform.position;
	}

	public void MoveTo(Vector3 pos)
	{
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = null;
	}

	public void MoveTo(Vector3 pos, callback b)
	{
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = b;
	}

	public void StopNow()
	{
		Target = transform.position;
		return ;
	}
	public void MoveToDefault()
	{
		Target = defaultPos;
		return ;
	}

	public void SetSpeed(float f) {}
	public void ResetSpeed() {}
	public float GetSpeed() { return speed; }
}
