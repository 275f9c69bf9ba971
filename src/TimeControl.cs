/*
 * Runs a repeating gift countdown whose interval grows with each claim, alongside several session
 * and effect helpers. Awake loads the saved deadline and interval from PlayerPrefs and starts
 * timerOn, which redraws the countdown every frame until less than a minute remains and then
 * switches the prize button to its claimable look and listeners. GetGiftButton restarts that cycle
 * through ShowGift, which picks the next interval and saves the new deadline. On pause a
 * notification is scheduled for the deadline; on resume it is cancelled and per-session counters
 * are reset. SetBounce adds the streak to the score in animated chunks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine.Events;

public class TimeControl : MonoBehaviour
{
    DateTime NextGiftIn;
    DateTime NextGiftIn11;
    string SaveTime;
    public Text timer;
    public Text NextGift;
    TimeSpan dur;
    public GameObject PrizeButton;
    public GameObject PrizeImage;
    public GameObject Score;
    public Text ScoreText;
    public HUDControl hud;
    public float TimeToGo;
    int min = 1;

    bool get = true;

    string ret;
    GameObject CreateParticle;
    GameObject CreateCoinParticle;
    GameObject CreateStoreDiveParticle;
    GameObject CreateStoreCoinParticle;
    /// <summary>
    /// Each particle helper keeps only the latest instance it created: true spawns a new prefab
    /// from Resources at a fixed world position, and false destroys the tracked one and clears the
    /// field.
    /// </summary>
    public void StoreCoinParticle(bool em)
    {
        if (em)
        {

            CreateStoreCoinParticle = Instantiate(Resources.Load("StoreCoinParticle"), new Vector3(0, 12, 15), Quaternion.Euler(90, 0, 0)) as GameObject;
        }
        else
        {
            if (CreateStoreCoinParticle != null)
            {
                Destroy(CreateStoreCoinParticle);
                CreateStoreCoinParticle = null;
            }
        }
    }

    public void StoreDiveParticle(bool em)
    {
        if (em)
        {

            CreateStoreDiveParticle = Instantiate(Resources.Load("StoreDiveParticle"), new Vector3(0, 12, 15), Quaternion.Euler(90, 0, 0)) as GameObject;
        }
        else
        {
            if (CreateStoreDiveParticle != null)
            {
                Destroy(CreateStoreDiveParticle);
                CreateStoreDiveParticle = null;

            }
        }
    }

    public void ParticleToggle(bool em)
    {
        if (em)
        {
            CreateParticle = Instantiate(Resources.Load("winParticle"), new Vector3(0, 12, 15), Quaternion.identity) as GameObject;
        }
        else
        {
            if (CreateParticle != null)
            {
                Destroy(CreateParticle);
                CreateParticle = null;

            }
        }
    }

    public void ParticleEnable()
    {
        CreateParticle = Instantiate(Resources.Load("winParticle"), new Vector3(0, 12, 15), Quaternion.identity) as GameObject;
    }

    public void ParticleDisable()
    {
        if (CreateParticle != null)
        {
            Destroy(CreateParticle);
        }
    }

    public void CoinParticle(bool em)
    {
        if (em)
        {
            CreateCoinParticle = Instantiate(Resources.Load("CoinParticale"), new Vector3(0, 12.7f, 13.9f), Quaternion.Euler(90, 0, 0)) as GameObject;
        }
        else
        {
            if (CreateCoinParticle != null)
            {
                Destroy(CreateCoinParticle);
                CreateCoinParticle = null;

            }
        }
    }


    /// <summary>
    /// Speed multiplier used only in the play state, rising in steps with the streak: under 15
    /// gives 1, 15–24 gives 1.1, up to 1.3 at 61 or more.
    /// </summary>
    public float NewTimeScale()
    {
        // Example: a streak of 30 fails the 15–24 test, matches 25–35 and returns 1.15.
        if (GST.instance.CurrentState == GST.GAME_PLAY)
        {

            if (GST.instance.GetStreak() >= 15 && GST.instance.GetStreak() < 25)
            {
                return 1.1f;
            }
            else if (GST.instance.GetStreak() >= 25 && GST.instance.GetStreak() < 36)
            {
                return 1.15f;

            }
            else if (GST.instance.GetStreak() >= 36 && GST.instance.GetStreak() < 46)
            {
                return 1.2f;
            }
            else if (GST.instance.GetStreak() >= 46 && GST.instance.GetStreak() < 61)
            {
                return 1.25f;
            }
            else if (GST.instance.GetStreak() >= 61)
            {
                return 1.3f;
            }
            else
            {
                return 1f;
            }
        }
        return 1f;
    }

    public static TimeControl instance { get; private set; }
    void Awake()
    {
        instance = this;
        SaveTime = PlayerPrefs.GetString("saveTime");
        min = PlayerPrefs.GetInt("mini", 1);
        // A failed parse leaves NextGiftIn at DateTime.MinValue, so timerOn exits at once and the
        // prize shows as ready.
        DateTime.TryParse(SaveTime, out NextGiftIn);
        StartCoroutine(timerOn());
        // LoseCount and CountPush are reset to 0 on every launch, as they also are on each resume
        // in OnApplicationPause.
        PlayerPrefs.SetInt("LoseCount", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("CountPush", 0);
        PlayerPrefs.Save();
    }

    public void GetGiftButton()
    {
        // Stopping the running timerOn before starting a fresh one keeps two loops from writing
        // the same labels.
        StopAllCoroutines();
        // A successful ShowGift clears get, so it has to be set here for ShowGift to grant
        // anything.
        get = true;
        ShowGift();
        StartCoroutine(timerOn());
    }

    public bool ShowGift()
    {

        DateTime.TryParse(SaveTime, out NextGiftIn);

        // The gift counts as due once the deadline is less than a minute away, the same threshold
        // timerOn and Check use. The interval then steps through 4, 7, 16, 31, 61, 121, 181 and
        // 361 minutes and stays at 361; e.g. a stored 7 passes the 8 test and becomes 16.
        if (DateTime.Now.AddMinutes(1) > NextGiftIn && get == true)
        {
            if (min <= 1.1f)
            {
                min = 4;
            }
            else if (min <= 4.5f)
            {
                min = 7;
            }
            else if (min <= 8f)
            {
                min = 16;
            }
            else if (min <= 17f)
            {

                min = 31;
            }
            else if (min <= 32f)
            {


                min = 61;
            }
            else if (min <= 63f)
            {


                min = 121;
            }
            else if (min <= 131f)
            {


                min = 181;
            }
            else if (min <= 201f)
            {


                min = 361;
            }
            else
            {


                min = 361;    // It can not exceed 361
            }
            NextGiftIn = DateTime.Now.AddMinutes(min);
            dur = NextGiftIn - DateTime.Now;
            // The deadline is stored as a culture-formatted string and read back with TryParse in
            // Awake, ShowGift and OnApplicationPause.
            SaveTime = NextGiftIn.ToString();
            PlayerPrefs.SetString("saveTime", SaveTime);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("mini", min);
            PlayerPrefs.Save();
            // Clearing get blocks further grants until GetGiftButton sets it again.
            get = false;
            return true;
        }
        return false;
    }

    public IEnumerator timerOn()
    {
        // Loops once per frame while the deadline is more than a minute ahead; ret is also what
        // TimeLeft returns, so it stays null until this loop has run once.
        while (DateTime.Compare(NextGiftIn, DateTime.Now.AddMinutes(1)) > 0)
        {
            dur = NextGiftIn - DateTime.Now;
            if (min < 1339)
            {
                if (dur.Minutes < 10)
                {
                    // Only the minutes are padded to two digits, and the hours get a single
                    // leading zero, e.g. 2 h 5 min gives "02:05" and 1 h 45 min gives "01:45".
                    ret = "0" + dur.Hours + ":0" + dur.Minutes;
                }
                else
                {
                    ret = "0" + dur.Hours + ":" + dur.Minutes;
                }
            }
            else
            {
                // Used when min is 1339 or more, giving days, hours, minutes and seconds unpadded.
                ret = dur.Days + ":" + dur.Hours + ":" + dur.Minutes + ":" + dur.Seconds;
            }
            timer.alignment = TextAnchor.MiddleCenter;
            timer.text = "PRIZE\n" + ret;
            NextGift.text = "NEXT GIFT IN " + ret;
            yield return null;
        }
        timer.alignment = TextAnchor.MiddleCenter;
        timer.text = "WIN PRIZE";
        // The fades and listener switches make the prize button claimable; the indexes refer to
        // the button's persistent onClick listeners in order, with 0 and 2 turned on for runtime
        // and 1 turned off.
        PrizeButton.GetComponent<Image>().DOFade(1, 0.2f);
        PrizeImage.GetComponent<Image>().DOFade(1, 0.2f);
        (PrizeButton.GetComponent<Button>().onClick as UnityEvent).SetPersistentListenerState(0, UnityEventCallState.RuntimeOnly);
        (PrizeButton.GetComponent<Button>().onClick as UnityEvent).SetPersistentListenerState(1, UnityEventCallState.Off);
        (PrizeButton.GetComponent<Button>().onClick as UnityEvent).SetPersistentListenerState(2, UnityEventCallState.RuntimeOnly);

        yield return null;
    }
    public string TimeLeft()
    {
        return ret;
    }

    public bool Check()
    {

        // Same test as timerOn's loop: true while the gift is still more than a minute away.
        if (DateTime.Compare(NextGiftIn, DateTime.Now.AddMinutes(1)) > 0)
        {
            return true;
        }
        return false;
    }

    void OnApplicationPause(bool pause)
    {
        DateTime.TryParse(SaveTime, out NextGiftIn);
        // dur is measured against one minute from now, so the notification falls when timerOn
        // would show WIN PRIZE and ShowGift would grant.
        dur = NextGiftIn - (DateTime.Now.AddMinutes(1));
        if (pause)
        {
            if (dur.TotalSeconds > 0)
            {
                if (PlayerPrefs.GetInt("NeedNotificationForObjectives", 0) == 0)
                {
                    // Uses id 1, the id that CancelNotification(1) clears on resume; nothing is
                    // scheduled when NeedNotificationForObjectives is nonzero.
                    Notify.instance.ScheduleNotification(1, (float)Math.Abs(dur.TotalSeconds), "One More Run", "Collect your Man of the Match award! :)");
                }
            }
        }
        else
        {
            Notify.instance.CancelNotification(1);
            // A resume counts a new session and zeroes the per-session counters.
            int count = PlayerPrefs.GetInt("SessionCount", 0);
            PlayerPrefs.SetInt("SessionCount", count + 1);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("LoseCount", 0);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("AdCount", 0);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("CountPush", 0);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("ViewAd", 0);
            PlayerPrefs.Save();
			int ratememaybe=PlayerPrefs.GetInt("ratekro",0);
			if(PlayerPrefs.GetInt("numHai")==1)
			{
				PlayerPrefs.SetInt("num",1);
				PlayerPrefs.Save();
			}
			PlayerPrefs.SetInt("numCheck",0);
			PlayerPrefs.Save();

			// ratekro counts resumes up to a cap of 5: values 0–4 are incremented, and 5 or more
			// are left as they are.
			if(ratememaybe<=4)
			{
				PlayerPrefs.SetInt("ratekro",ratememaybe+1);
				PlayerPrefs.Save();
			}
			if(PlayerPrefs.GetInt("JustStarted",1)==1){
				PlayerPrefs.SetInt("JustStarted",0);
				PlayerPrefs.Save();
			}
        }
    }
    public void SetBounce()
    {
        // The streak is added to the score in animated chunks. mod is the chunk size: 1 for totals
        // up to 4, 2 up to 8, 3 up to 15, 4 up to 20, and the whole total above 20. buffer is the
        // chunk count, total/mod rounded up; e.g. total 10 gives mod 3 and buffer 4, adding 3, 3,
        // 3 and then 1.
        int total = GST.instance.GetStreak();
        int chunk = GST.instance.GetStreak();
        // The high score is stored with the full streak included, before the animation adds any
        // chunk.
        hud.StoreHighscore((GST.instance.GetScore() + total));

        TimeToGo = 0.2f * GST.instance.GetStreak();


        int buffer = 1; //bounces per total
        int mod = 1;

        if (total <= 4)
        {
            mod = 1;
        }
        else if (total > 4 && total <= 8)
        {
            mod = 2;

        }
        else if (total > 8 && total <= 15)
        {
            mod = 3;
        }
        else if (total > 15 && total <= 20)
        {
            mod = 4;
        }
        else if (total > 20)
        {
            mod = total;

        }

        if (total % mod != 0)
        {
            buffer = total / mod + 1;
        }
        else
        {
            buffer = total / mod;
        }
        // Overwrites the streak-based value set above; each loop of the sequence below lasts 0.25
        // s (0.1 + 0.1 + 0.05).
        TimeToGo = 0.2f * buffer;


        Sequence bop = DOTween.Sequence();
        bop.Append(Score.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f));
        bop.AppendCallback(() =>
        {




            // The callback captures total and chunk, which change on every loop, so each loop sees
            // what the earlier ones left; the final partial chunk takes this branch when the
            // remainder is below mod.
            if (mod > total)
            {
                chunk = total;

            }
            else
            {

                // While total is at least mod, mod % total is mod, or 0 when they are equal, so
                // chunk becomes mod, one full chunk, and total drops by mod.
                chunk = mod % total;
                if (chunk == 0)
                {
                    chunk = mod;
                }
                total = total - mod;
            }

            // The text shows the score plus this chunk, read before UpdateScore(chunk) is called.
            ScoreText.text = "" + (GST.instance.GetScore() + chunk);

            GST.instance.UpdateScore(chunk);

        });

        bop.Append(Score.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f));
        bop.AppendInterval(0.05f);
        // One loop per chunk, so across all loops the chunks add up to the streak.
        bop.SetLoops(buffer);
    }
}
