/*
 * Tweens the camera's position and its rotation as two independent channels. Each channel has its
 * own tween, callback and speed, and both use the inspector ease. Setting Target or Rotation kills
 * only that channel's tween and clears its callback. This is why MoveTo and RotateTo assign the
 * callback after the property, and why a move and a rotation can finish at different times with
 * separate callbacks.
 */
using UnityEngine;
using DG.Tweening;


public class CameraMovement : MonoBehaviour, IMoveable, IBowlerMoveable, ICameraMoveable
{
	Vector3 defaultPos;
	Vector3 target;
	Vector3 rotation;
	public float threshold;
	public float speed;
	public float rotSpeed;

	public Vector3 Target{
		get{
			return target;
		}
		set{
			target = value;
			cb1 = null;
			if(moveTween != null)
				moveTween.Kill();
			float duration = Vector3.Distance(target, transform.position)/speed;
			moveTween = transform.DOMove(target, duration).SetEase(easingFunc).OnComplete(CallBack);
		}
	}

	public Vector3 Rotation{
		get{
			return rotation;
		}
		set{
			rotation = value;
			cb2 = null;
			if(rotateTween!=null)
				rotateTween.Kill();
			// The duration treats Euler angles as a vector, read in the 0–360 range eulerAngles
			// reports. Going from (85,0,0) to (0,0,0) at rotSpeed 17 takes 5 seconds.
			float duration = Vector3.Distance(rotation, transform.eulerAngles)/ rotSpeed;
			rotateTween = transform.DORotate(rotation, duration).SetEase(easingFunc).OnComplete(CallBack2);
		}
	}

	callback cb1;
	callback cb2;

	DG.Tweening.Tweener moveTween;
	DG.Tweening.Tweener rotateTween;
	public DG.Tweening.Ease easingFunc;

	void CallBack2()
	{
		if(cb2 != null)
			cb2();
	}

	void CallBack()
	{
		if(cb1 != null)
			cb1();
	}

	void Start()
	{
		defaultPos = transform.position;
	}

	public void MoveTo(Vector3 pos)
	{
		Target = pos;
	}

	public void SetRotSpeed(float f)
	{
		rotSpeed = f;
	}

	public void RotateTo(Vector3 n, callback b)
	{
		Rotation = n;
		cb2 = b;
	}

	public void RotateTo(Vector3 n)
	{
		Rotation = n;
	}

	public void MoveTo(Vector3 pos, callback b)
	{
		Target = pos;
		cb1 = b;
	}

	/// <summary>
	/// Killing the tweens stops both channels where they are, and neither completion callback runs.
	/// </summary>
	public void StopNow()
	{
		moveTween.Kill();
		rotateTween.Kill();
		return ;
	}
	public void MoveToDefault()
	{
		Target = defaultPos;
		return ;
	}

	public void SetSpeed(float f) { speed = f; }
	/// <summary>
	/// ResetSpeed changes nothing, so speed keeps the last SetSpeed value.
	/// </summary>
	public void ResetSpeed() {  }
	public float GetSpeed() { return speed; }

}
