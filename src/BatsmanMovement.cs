/*
 * Moves a batsman across the ground with DOTween at a shared speed, optionally running a callback
 * on arrival. Assigning Target replaces any running tween with a linear one timed as distance over
 * speed. Speed is static, so SetSpeed and ResetSpeed affect every BatsmanMovement.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BatsmanMovement : MonoBehaviour, IMoveable
{
    private Vector3 defaultPos;
    private Vector3 target;

    private static float speed = 2f;

    public float threshold, maxSpeed;
    float baseSpeed;

    public Vector3 Target
    {
        get
        {
            return this.target;
        }

        // Distance over speed: 4 units at speed 2 gives a 2-second tween. The old tween is killed
        // first so two tweens never drive the position.
        set
        {
            target = value;
            if (moveTween != null)
                moveTween.Kill();
            float dist = Vector3.Distance(target, this.transform.position);
            float t = dist / speed;
            moveTween = transform.DOMove(target, t).SetEase(Ease.Linear).OnComplete(delegate
            {
                if (bc != null)
                {
                    bc();
                    // Cleared after one call, so a later move without a callback doesn't repeat
                    // it.
                    bc = null;
                }
            });
        }
    }

	void Start ()
    {
        defaultPos = transform.position;
        // Copies whatever the shared speed holds when this Start runs; ResetSpeed returns to it.
        baseSpeed = speed;
        bc = null;
	}

    IEnumerator Movement(Vector3 target)
    {
        while(Vector3.Distance(transform.position, target) > threshold)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            yield return null;
        }
    }

    Tweener moveTween;

    public delegate void callback();
    callback bc;

    public void MoveTo(Vector3 pos)
    {
        Target = new Vector3(pos.x, 0.12f, pos.z);
        bc = null;
    }

    public void MoveTo(Vector3 pos, callback b)
    {
        Target = new Vector3(pos.x, 0.12f, pos.z);
        bc = b;
    }

    public void StopNow()
    {
        // Targets the current position, and the tween this creates is killed at once, so the
        // batsman stays put.
        Target = transform.position;
        if(moveTween!=null)
        moveTween.Kill();
        bc = null;
    }

    public void MoveToDefault()
    {
        Target = defaultPos;
        bc = null;
        ResetSpeed();
    }

    public void SetDefault(Vector3 pos)
    {
        defaultPos = pos;
    }

    public float boostInc = 0.3f;

    public void ResetSpeed()
    {
        speed = baseSpeed;
    }

    public void SetSpeed(float sp)
    {
        // Capped: with maxSpeed 5, SetSpeed(7) stores 5.
        if (sp < maxSpeed)
        {
            speed = sp;
        }
        else
            speed = maxSpeed;
    }

    public float GetSpeed()
    {
        return speed;
    }
}
