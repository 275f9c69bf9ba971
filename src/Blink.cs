/*
 * On each enable the object scales to 1.5 and back to 1 over 0.4 seconds; disabling kills the
 * sequence.
 */
using UnityEngine;
using DG.Tweening;

public class Blink : MonoBehaviour
{
    Sequence seq;
    void OnEnable()
    {
        seq = DOTween.Sequence();
        seq.Append(transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f));
        seq.Append(transform.DOScale(new Vector3(1, 1, 1), 0.2f));
    }

    void OnDisable()
    {
        seq.Kill();
    }
}
