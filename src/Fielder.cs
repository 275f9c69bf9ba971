using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// A fielder: runs to the point the ball is hit to, collects it there and throws it to the bowler's
/// wicket in GetReturnTime; the throw ends the ball with Bowl.wicketHit or, at the overthrow chance,
/// one Bowl.OverThrow. A star fielder's throws are direct hits.
/// </summary>
public class Fielder : MonoBehaviour, IFielder
{
	public float runSpeed = 5f;
	public float throwSpeed = 10f;
	public float throwHeight = 10f;
	public Vector3 wicketPos = new Vector3(0f, 0.3f, -2f);

	/// <summary>
	/// Counts every chase on the field, so a chase that a newer one replaced gives up.
	/// </summary>
	static int chaseCount;

	float radius;
	bool star;
	Vector3 homePos;
	Tweener moveTween;

	BallControl ball;
	Bowl bowl;
	BowlerControl bowler;

	void Start()
	{
		homePos = transform.position;
		ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallControl>();
		bowl = GameObject.FindGameObjectWithTag("Bowler").GetComponent<Bowl>();
		bowler = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<BowlerControl>();
	}

	public void SetRadius(float r)
	{
		radius = r;
	}

	public void MakeStar()
	{
		star = true;
	}

	public void SetPosition(Vector3 pos)
	{
		if (moveTween != null)
			moveTween.Kill();
		transform.position = pos;
	}

	/// <summary>
	/// A random point within the radius around the fielder's place; with reachPos his place itself.
	/// </summary>
	public Vector3 getRandomPointAround(bool shortLength, bool reachPos)
	{
		if (reachPos)
			return homePos;
		Vector3 p = homePos + new Vector3(Random.Range(-radius, radius), 0f, Random.Range(-radius, radius));
		float d = Vector3.Distance(p, homePos);
		if (d > radius)
			p = Vector3.Lerp(homePos, p, radius / d);
		return p;
	}

	public float GetReturnTime(Vector3 point)
	{
		return Vector3.Distance(point, wicketPos) / throwSpeed;
	}

	public void ChaseBall(Vector3 point, float reaction, bool flag)
	{
		StartCoroutine(Chase(point, reaction, ++chaseCount));
	}

	IEnumerator Chase(Vector3 point, float reaction, int chase)
	{
		yield return new WaitForSeconds(reaction);
		if (chase != chaseCount)
			yield break;
		MoveTo(point);
		// The ball is collected once it lies at the point and the fielder stands there too.
		while (ball.getStatus() != "idle" || Vector3.Distance(ball.getPos(), point) > 0.01f || Vector3.Distance(transform.position, point) > 0.01f)
		{
			if (chase != chaseCount)
			{
				MoveTo(homePos);
				yield break;
			}
			yield return null;
		}
		// The bowler takes the throw at the stumps, which also stops his wide timer.
		bowler.StandNextToWicket(point);
		ball.SetDirectHit(star);
		ball.MoveToPos(wicketPos, GetReturnTime(point), throwHeight, 1, 1);
		MoveTo(homePos);
		while (ball.getStatus() != "idle")
			yield return null;
		bool direct = ball.IsDirectHit();
		// One overthrow at most per ball, and never off a direct hit.
		if (!direct && !bowl.checkOverThrow() && Random.Range(0, 100) < bowl.overThrowPercentage)
		{
			SoundControl.instance.PlayClip(TeamHandler.instance.GetOverThrowSoundEffect());
			bowl.OverThrow();
		}
		else
		{
			// The overthrown ball is dead: the camera stops following it, as StartZooming expects.
			if (bowl.checkOverThrow())
				Camera.main.GetComponent<ICamera>().DontFollow();
			bowler.Stump(direct);
			bowl.wicketHit(ball.getPos());
		}
	}

	void MoveTo(Vector3 pos)
	{
		if (moveTween != null)
			moveTween.Kill();
		moveTween = transform.DOMove(pos, Vector3.Distance(transform.position, pos) / runSpeed).SetEase(Ease.Linear);
	}
}
