/*
 * Animates spawned pickups in and out. Start records the authored scale, sets the scale to zero
 * and grows it back with an elastic ease. KillThis either grows the object to double size while
 * fading its sprite (collected, isDying false) or shrinks it to zero (cleared, isDying true), and
 * destroys the object when the tween completes.
 */
using UnityEngine;
using DG.Tweening;

public class CoolSpawner : MonoBehaviour
{
	Vector3 scaleTo = new Vector3(1, 1, 1);
	public float scaleDuration = 0.7f;

	public float moveYBy = 0.2f;
	public float floatingDuration = 0.5f;
	public float rotateDuration = 4.0f;

	void Start()
	{
		scaleTo = transform.localScale;
		transform.localScale = new Vector3(0, 0, 0);
		StartAnimation();
	}

	void StartAnimation()
	{
		// A tween takes its time-scale independence from this default when it is created. Toggling
		// the default around creation makes only these tweens ignore Time.timeScale.
		DOTween.defaultTimeScaleIndependent = true;
		transform.DOScale(scaleTo, scaleDuration).SetEase(Ease.OutElastic).OnComplete(onSpawned);
		DOTween.defaultTimeScaleIndependent = false;
	}



	public void KillThis(bool isDying)
	{
		DOTween.defaultTimeScaleIndependent = true;
		if(!isDying)
		{
			transform.DOScale(new Vector3(2,2,2), scaleDuration*.7f).SetEase(Ease.OutBack);
			// This path needs a SpriteRenderer, and the destroy hangs off the fade's completion.
			GetComponent<SpriteRenderer>().DOFade(0, scaleDuration*.7f).SetEase(Ease.Linear).OnComplete(onKilled);
			
		}else{
			
			transform.DOScale(new Vector3(0, 0, 0), scaleDuration).SetEase(Ease.InBack).OnComplete(onKilled);
		}
		DOTween.defaultTimeScaleIndependent = false;
	}

	void onKilled()
	{
		Destroy(gameObject);
	}

	void onSpawned()
	{
		
	}

	void Update ()
	{
		
	}
}
