/*
 * Repeatedly pulses whichever of the three buttons are active, one after another, using a looping
 * DOTween sequence built two seconds after enabling and killed on disable.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/*
 * Shake All The Three Buttons. Simple Code.
 */
public class StripButton : MonoBehaviour
{

    public GameObject button1;
    public GameObject button2;
    public GameObject button3;

    Sequence seq;

    public float del = 0.3f;



    void OnEnable()
    {

        // Kills a sequence left from an earlier enable so two loops don't run together.
        if (seq != null)
        {
			seq.Kill ();
            
        }

        StartCoroutine(DoThis());
    }


    IEnumerator DoThis()
    {
        yield return new WaitForSeconds(2.0f);

        seq = DOTween.Sequence();
        seq.AppendInterval(del);

        // Activity is checked only once, when the sequence is built; a button shown later is not
        // added until the object is enabled again.
        if (button1.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button1.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutBack));
            seq.AppendInterval(del);
            seq.Append(button1.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }


        if (button2.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button2.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutBack));
            seq.AppendInterval(del);
            seq.Append(button2.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }



        if (button3.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button3.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutBack));
            seq.AppendInterval(del);
            seq.Append(button3.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }

        // With del 0.3 each active button takes 0.1+0.2+0.3+0.3 = 0.9 s, so three buttons plus the
        // opening 0.3 s interval make a 3.0 s cycle.
        seq.SetLoops(-1);
    }

    void OnDisable()
    {
		seq.Kill ();
        // Stopping coroutines keeps a pending DoThis from building a sequence after the object is
        // disabled.
        StopAllCoroutines();
    }


}
