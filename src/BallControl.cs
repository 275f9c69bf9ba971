using UnityEngine;

/// <summary>
/// Flies the ball on an arc to a target and lands it on the frame nearest the time asked; getStatus
/// is "idle" whenever no flight is in progress.
/// </summary>
public class BallControl : MonoBehaviour
{
	Renderer ballRenderer;

	string status = "idle";
	bool directHit;

	Vector3 start, target;
	float startTime, flightTime, apex;

	void Awake()
	{
		ballRenderer = GetComponent<Renderer>();
	}

	void Update()
	{
		if (status == "idle")
			return;
		float elapsed = Time.time - startTime;
		// Half a frame of rounding lands the ball on the frame nearest the asked time.
		if (elapsed + Time.deltaTime / 2 >= flightTime)
		{
			transform.position = target;
			status = "idle";
			return;
		}
		float k = elapsed / flightTime;
		Vector3 p = Vector3.Lerp(start, target, k);
		transform.position = new Vector3(p.x, p.y + 4 * apex * k * (1 - k), p.z);
	}

	/// <summary>
	/// height is the launch angle in degrees: the arc rises a quarter of the distance times its
	/// tangent, so 0 flies straight. a and b are not used.
	/// </summary>
	public void MoveToPos(Vector3 pos, float time, float height, int a, int b)
	{
		start = transform.position;
		target = pos;
		startTime = Time.time;
		flightTime = time;
		apex = Vector3.Distance(start, target) * Mathf.Tan(height * Mathf.Deg2Rad) / 4;
		status = "moving";
	}

	public void MoveToPos(Vector3 pos, float time, float height, MoveType type)
	{
		MoveToPos(pos, time, height, 1, 1);
	}

	/// <summary>
	/// Also ends any flight in progress.
	/// </summary>
	public void setPos(Vector3 pos)
	{
		transform.position = pos;
		status = "idle";
	}

	public Vector3 getPos()
	{
		return transform.position;
	}

	public string getStatus()
	{
		return status;
	}

	public void ShowBall(bool em)
	{
		ballRenderer.enabled = em;
	}

	public void SetDirectHit(bool em)
	{
		directHit = em;
	}

	public bool IsDirectHit()
	{
		return directHit;
	}
}
