/*
 * Central sound player. GetSound maps each SoundList value to an AudioClip field set in the
 * inspector. PlayClip, PlaySound and SetState play one-shots on source only while "MuteCheckPrefs"
 * is 0, and the Volume methods fade source and source2 with DOTween. Awake sets the static
 * instance, starts a self-rescheduling crowd-noise loop, and applies the saved mute flag by
 * enabling or disabling both sources.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// GetSound matches these values by a switch, not by position, so a new value needs its own case or
/// it plays BG.
/// </summary>
public enum SoundList
	{
		BG,
		CollectCoin,
		CollectDive,
		NotOut,
		Out,
		PerfectRun,
		RandomCrowd1,
		RandomCrowd2,
		RandomCrowd3,
		RandomCrowd4,
		ShortRun,
		ShotHit1,
		ShotHit2,
		ShotHit3,
		ShotHitSix,
		SixSiddhu,
		SlowRun,
		ThirdUmpireTickTock,
		UseDive,
		IntroFX,
		CoinToss,
		ButtonClick,
		StumpsBreak,
		Victory,
		WinGift,
		WinPrize,
		GiftBounce, 
		dabang,
		gabbar,
		krishh,
		lagaan,
		queen
	}
public class SoundControl : MonoBehaviour, ISoundControl{

	public AudioClip BG,
	CollectCoin,
	CollectDive,
	NotOut,
	Out,
	PerfectRun,
	RandomCrowd1,
	RandomCrowd2,
	RandomCrowd3,
	RandomCrowd4,
	ShortRun,
	ShotHit1,
	ShotHit2,
	ShotHit3,
	ShotHitSix,
	SixSiddhu,
	SlowRun,
	ThirdUmpireTickTock,
	UseDive,
	IntroFX,
	CoinToss,
	ButtonClick,
	StumpsBreak,
	Victory,
	WinGift,
	WinPrize,
	GiftBounce,
	dabang,
	gabbar,
	krishh, 
	lagaan, 
	queen;

	public AudioSource source, source2;
	
	public static SoundControl instance{get; private set;}

	public SoundList soundList;

	int time;

	public float FadeTime = 1f;

	/// <summary>
	/// Random.Range(0,3) yields 0 to 2, and each result has its own case.
	/// </summary>
	SoundList GetRandomShot()
	{
		int maxrand = 3;
		int rand = Random.Range(0,maxrand);

		switch(rand)
		{
			case 0: return SoundList.ShotHit1;
			case 1: return SoundList.ShotHit2;
			case 2: return SoundList.ShotHit3;
			default: return SoundList.ShotHit1;
		}
	}

	SoundList GetRandomCrowd()
	{
		int maxrand = 4;
		int rand = Random.Range(0,maxrand);

		switch(rand)
		{
			case 0: return SoundList.RandomCrowd1;
			case 1: return SoundList.RandomCrowd2;
			case 2: return SoundList.RandomCrowd3;
			case 3: return SoundList.RandomCrowd4;
			default: return SoundList.RandomCrowd4;
		}
	}



	void Awake()
	{
		// Overwrites any inspector value with this object's AudioSource. source2 must already be
		// assigned, since its volume is set just below.
		source = GetComponent<AudioSource>();

		instance = this;

		Invoke("RandomSound",2f);

		source2.volume = 0.2f;

		// 0 (unmuted) enables both sources; the same value is written back without Save.
		if(PlayerPrefs.GetInt("MuteCheckPrefs",0) == 0)
		{
			ToggleAudioSource(false);

			PlayerPrefs.SetInt("MuteCheckPrefs", 0);
		}
		else
		{
			ToggleAudioSource(true);

			PlayerPrefs.SetInt("MuteCheckPrefs", 1);
		}
	}

	public void VolumeZero()
	{

		// Both fades take 0.1 s; VolumeZero1 fades only source2.
		source2.DOFade(0,0.1f);
		source.DOFade(0,0.1f);
	}

	public void VolumeZero1()
	{

		source2.DOFade(0,0.1f);
	}

	public void VolumeNormal()
	{

		source2.DOFade(0.2f,0.1f);
		source.DOFade(0.7f,0.1f);
	}
	
	/// <summary>
	/// These two use FadeTime, 1 s unless changed in the inspector.
	/// </summary>
	public void VolumeDown()
	{
		source2.DOFade(0.2f,FadeTime);
	}
	

	public void VolumeUp()
	{
		source2.DOFade(0.5f,FadeTime);
		source.DOFade(0.7f,FadeTime);
	}

	public void VolumePlayUp()
	{
		source2.DOFade(0.5f,0.1f);
		source.DOFade(0.7f,0.1f);
	}

	/// <summary>
	/// Passing RandomCrowd1 makes PlayClip pick one of four crowd clips. CancelInvoke drops every
	/// pending Invoke on this component, and the next call is scheduled 10 to 19 s later. The loop
	/// keeps running while muted, because PlayClip just skips playback.
	/// </summary>
	void RandomSound()
	{
		PlayClip(SoundList.RandomCrowd1);
		CancelInvoke();
		int time = Random.Range(10,20);
		Invoke("RandomSound",time);
	}
	
	AudioClip GetSound(SoundList s)
	{
		switch(s)
		{
			case SoundList.BG:  return BG;										
			case SoundList.CollectCoin:  return CollectCoin;					
			case SoundList.CollectDive:  return CollectDive;					
			case SoundList.NotOut:  return NotOut;							
			case SoundList.Out:  return Out;							
			case SoundList.PerfectRun:  return PerfectRun;						
			case SoundList.RandomCrowd1:  return RandomCrowd1;					
			case SoundList.RandomCrowd2:  return RandomCrowd2;					
			case SoundList.RandomCrowd3:  return RandomCrowd3;					
			case SoundList.RandomCrowd4:  return RandomCrowd4;					
			case SoundList.ShortRun:  return ShortRun;						
			case SoundList.ShotHit1:  return ShotHit1;						
			case SoundList.ShotHit2:  return ShotHit2;						
			case SoundList.ShotHit3:  return ShotHit3;						
			case SoundList.ShotHitSix:  return ShotHitSix;						
			case SoundList.SixSiddhu:  return SixSiddhu;						
			case SoundList.SlowRun:  return SlowRun;						
			case SoundList.ThirdUmpireTickTock:  return ThirdUmpireTickTock;			
			case SoundList.UseDive:  return UseDive;						
			case SoundList.IntroFX:  return IntroFX;						
			case SoundList.CoinToss:  return CoinToss;						
			case SoundList.ButtonClick:  return ButtonClick;					
			case SoundList.StumpsBreak:  return StumpsBreak;					
			case SoundList.Victory:  return Victory;						
			case SoundList.WinGift:  return WinGift;						
			case SoundList.WinPrize:  return WinPrize;						
			case SoundList.GiftBounce: return GiftBounce;
			case SoundList.dabang: return dabang;
			case SoundList.gabbar: return gabbar;
			case SoundList.krishh: return krishh;
			case SoundList.lagaan: return lagaan;
			case SoundList.queen: return queen;
			default:  return BG;
		}
	}



	/// <summary>
	/// true means muted: both sources are disabled.
	/// </summary>
	public void ToggleAudioSource(bool em)
	{
		if(em)
		{
			source.enabled = false;
			source2.enabled = false;
		}
		else
		{
			source.enabled = true;
			source2.enabled = true;
		}

	}



	public void PlaySound(AudioClip s)
	{

		// GetInt without a default returns 0 for a missing key, which counts as unmuted.
		if(PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
		{


			source.PlayOneShot(s);
		}

	}


	public void PlayClip(SoundList l)
	{

		SoundList sound = l;

		// ShotHit1 and RandomCrowd1 stand for "any shot" and "any crowd", so ShotHit1 itself plays
		// only about one time in three.
		if(l == SoundList.ShotHit1)
		{
			sound = GetRandomShot();
		}
		else if(l == SoundList.RandomCrowd1)
		{
			sound = GetRandomCrowd();
		}
		if(PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
			source.PlayOneShot(GetSound(sound));

	}

	/// <summary>
	/// Maps n from 0 to 10 to fixed clips with no random pick. 3 and 4 both play ShotHit3, 0 and 8
	/// both play PerfectRun, and any other n plays nothing.
	/// </summary>
	public void SetState(int n)
	{
		if(PlayerPrefs.GetInt("MuteCheckPrefs") == 0)
		{
			switch(n)
			{
				case 0: source.PlayOneShot(PerfectRun);
						break;
			
				case 1: source.PlayOneShot(ShotHit1);
						break;
			
				case 2: source.PlayOneShot(ShotHit2);
						break;
			
				case 3: source.PlayOneShot(ShotHit3);
						break;
			
				case 4: source.PlayOneShot(ShotHit3);
						break;
			
				case 5: source.PlayOneShot(ShotHitSix);
						break;
			
				case 6: source.PlayOneShot(NotOut);
						break;
			
				case 7: source.PlayOneShot(Out);
						break;
			
				case 8: source.PlayOneShot(PerfectRun);
						break;
			
				case 9: source.PlayOneShot(ShortRun);
						break;
			
				case 10: source.PlayOneShot(SlowRun);
						break;
			}
		}
	}

}
