using UnityEngine;

public class PitchController : MonoBehaviour {

	// Use this for initialization
	public string ballName;
	private GameObject ball;
	void Start () {
		ball = GameObject.Find (ballName);
	}
	
	// Update is called once per frame
	void Update () {
		// On every click the ball is reset behind the pitch and sent forward.
		if (Input.GetMouseButtonDown(0)) {
			BallControl bc = ball.GetComponent<BallControl>();
			bc.setPos (new Vector3(0, 1, -3));
			bc.MoveToPos( new Vector3(0f, 1f, 6f), 1f, 30f, 2, 2);
		}

	}
}
