using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score card that is shared: state 1 shows it with the score, has NativeShare send it after one
/// drawn frame and hides it again; any other state hides it.
/// </summary>
public class ScreenShotControl : MonoBehaviour, IScreenShotControl {

	public Text ScoreText;
	public NativeShare nativeShare;

	public void SetState(int n) {
		gameObject.SetActive(n == 1);
		if (n == 1) {
			ScoreText.text = GST.instance.GetScore() + " RUNS";
			StartCoroutine(Share());
		}
	}

	IEnumerator Share() {
		yield return null;
		nativeShare.ShareScreenshotWithText();
		gameObject.SetActive(false);
	}
}
