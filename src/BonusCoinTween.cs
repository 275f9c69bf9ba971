/*
 * On enable, fades the attached Text and the coin image in while growing to 1.2 scale, holds a
 * second, then fades both out while shrinking back. It then grants one gold coin with a sound,
 * waits half a second, grants another and deactivates itself, so each run awards two coins.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Plugins.Options;
using Soomla.Store;
using DG.Tweening.Core;

public class BonusCoinTween : MonoBehaviour
{
    Sequence seq;

    public Image coin;

    static TweenCallback hs;

    void OnEnable()
    {
        // Re-enabling mid-run kills the previous sequence, so its pending coin grants never fire.
        if (seq != null)
            seq.Kill();

        seq = DOTween.Sequence();
        // DOFade takes alpha in 0..1.
        seq.Append(transform.gameObject.GetComponent<Text>().DOFade(1, 0.2f));
        seq.Join(coin.DOFade(1, 0.2f));
        seq.Join(transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
        seq.AppendInterval(1f);
        seq.Append(transform.gameObject.GetComponent<Text>().DOFade(0, 0.2f));
        seq.Join(coin.DOFade(0, 0.2f));
        seq.Join(transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f)).AppendCallback(delegate
        {
            SoundControl.instance.PlayClip(SoundList.CollectCoin);
            StoreInventory.GiveItem("gold_coin", 1);
        });
        seq.AppendInterval(0.5f);
        seq.AppendCallback(delegate
        {
            SoundControl.instance.PlayClip(SoundList.CollectCoin);
            StoreInventory.GiveItem("gold_coin", 1);
            gameObject.SetActive(false);
        });
    }

    void OnDisable()
    {

    }
}
