/*
 * Runs two VMAX ad slots, an interstitial with request code 1 and a rewarded video with request
 * code 2, and reacts to the SDK callbacks sent back to this object. Start waits three seconds,
 * then builds and caches both. onAdReady sets the ready flags and the show methods clear them. An
 * error re-requests after 30 seconds and a dismissal after 2, each time by destroying and
 * rebuilding the plugin. A finished video calls SeenAd, which either pays for a review or grants
 * 20 gold coins and times the panel and particle effects. Showing an interstitial pauses through
 * TutorialControl, and dismissing it pauses again.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;
using GoogleMobileAds.Api;

public class AdControl : MonoBehaviour 
{
	
	#region Variables
	/// <summary>
	/// Null until Start_InitialiseAds runs, about three seconds after Start, which is why the pause
	/// and quit handlers check for null.
	/// </summary>
	private VMAXPlugin vmaxPluginInterstitial;
	private VMAXPlugin vmaxPluginInterstitial_Video;

	private GoogleMobileAds.Api.InterstitialAd interstitial;

	/// <summary>
	/// These flags become true only in onAdReady and return to false on show, on error, or when a
	/// new request starts.
	/// </summary>
	private bool _isVMaxAdReady;
	private bool _isVMaxVideoAdReady;
	
	private float timeCount;
	public GameObject AdNumCoin;
	
	public float showAdTime = 150;

	/// <summary>
	/// The first call to showInterStitial only clears this flag and shows nothing, so the earliest
	/// interstitial appears on the second call. Start sets it back to true.
	/// </summary>
	private bool firstGame = true;

	public static AdControl instance {get; private set;} //TO GET INSTANCE OF THIS FILE
	#endregion
	
	#region Start Functions
	void Awake() //GET INSTANCE OF THIS FILE
	{
		// Set in Awake so that other scripts can reach this object from their own Start.
		instance = this;
		timeCount = 0;
	}
	
	
	
	/// <summary>
	/// Fetched lazily from TutorialControl.instance on the first show or dismissal, not in Start.
	/// </summary>
	TutorialControl tutorialControl;

	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(Start_InitialiseAds());
		
		timeCount = Time.time;
		firstGame = true;
	}
	#endregion
	
	#region Video ads
	//IS VIDEOAD AVAILABLE
	public bool CanShowVideoAd()
	{
		return _isVMaxVideoAdReady;
	}
	
	//REQUEST FOR THE VIDEOAD
	public void RequestVideo()
	{
	}
	
	// Show the video if it is available
	public void ShowIncentivisedVideoAdd()
	{
		// The flag is cleared at once so a second tap cannot show the same ad again. A new video
		// is requested only after the dismissal or error callback.
		if(_isVMaxVideoAdReady)
		{
			vmaxPluginInterstitial_Video.showAd();
			_isVMaxVideoAdReady = false;
		}
	
	}
	#endregion
	
	#region Interstitial ad
	//REQUEST AN INTERSTTITIAL
	public void RequestInterstitial()
	{
	}

	// Use this if want to show the add
	#region Show the interstitial ad
	public void showInterStitial()
	{	
		if(tutorialControl == null)
		{
			tutorialControl = TutorialControl.instance;
		}
			
		// For example, if the ad is ready on the first call, the else branch runs and nothing is
		// shown; on the next call the ad shows. TogglePause here pairs with the TogglePause in
		// onAdDismissed for code 1.
		if(_isVMaxAdReady && !firstGame)
		{
			tutorialControl.TogglePause();
			vmaxPluginInterstitial.showAd();
			_isVMaxAdReady = false;
		}
		else
		{
			firstGame = false;

		}
	}
	#endregion
	
	#endregion
	
	//REWARD FOR SEEING A VIDEO AD
	void SeenAd()
	{
		// A video watched while the review panel is up pays for the review, not in coins.
		if(AndroidBackButton.instance.CurrentState == AndroidBackButton.THIRD_UMPIRE)
		{
			GST.instance.DRS();
			return;
		}
		// The panel is hidden while the coin reward plays, then restored by ShowPanelYo.
		GST.instance.ReallyShowPanel(false);
		
		//GIVE COINS + PARTICLES
		StoreInventory.GiveItem("gold_coin",20);
		TimeControl.instance.CoinParticle(true);
		SoundControl.instance.PlayClip(SoundList.WinGift);
		TimeControl.instance.CoinParticle(true);
		// These flags are written and then flushed by PlayerPrefs.Save so that other scripts can
		// read them, even after a restart.
		PlayerPrefs.SetInt("ViewAd",1);
		PlayerPrefs.SetInt("JustSeenAd",1);
		PlayerPrefs.SetInt("SeenAVideo",1);
		PlayerPrefs.GetInt("SeenTicker",0);
		
		PlayerPrefs.Save();
		AdNumCoin.SetActive(true);
		// ShowThePanel fires at 0.1 seconds and schedules ShowPanelYo 4 seconds later, so the
		// panel returns at about 4.1 seconds. RemoveCoins stops the particles at 6 seconds.
		Invoke("ShowThePanel", 0.1f);
		Invoke("RemoveCoins", 6f);
	}

	void ShowThePanel()
	{
		Invoke("ShowPanelYo",4);
	}

	void ShowPanelYo()
	{
		AdNumCoin.SetActive(false);
		GST.instance.ReallyShowPanel(true);
		// Cancels only a repeat of this call, so RemoveCoins at 6 seconds still switches the particles off.
		CancelInvoke("ShowPanelYo");
	}
	
	private void SetupListeners()
	{
	
	}

	void RemoveCoins()
	{
		TimeControl.instance.CoinParticle(false);
	}
	
	#region VMax Ad Interactivity Functions
	/// <summary>
	/// Request codes come back as strings whose first character matches the number passed to
	/// setRequestCode: "1" is the interstitial and "2" the video. A failed slot is retried after 30
	/// seconds.
	/// </summary>
	public void onAdError(string requestCode)
	{
		Debug.Log("VMax : onAdError - " + requestCode);
		
		if(requestCode.StartsWith("1"))
		{
			_isVMaxAdReady = false;
			StartCoroutine(EnumeratorAd(30f));
		}
		
		if(requestCode.StartsWith("2"))
		{
			_isVMaxVideoAdReady = false;
			StartCoroutine(EnumeratorVideoAd(30f));
		}

	}
	
	public void onAdReady(string requestCode)
	{
		Debug.Log("VMax : onAdReady - " + requestCode);
		
		if(requestCode.StartsWith("1"))
		{
			_isVMaxAdReady = true;
		}
		
		if(requestCode.StartsWith("2"))
		{
			_isVMaxVideoAdReady = true;
		}
		
	}
	
	public void onAdInteracted(string requestCode)
	{
		Debug.Log("VMax : onAdInteracted - " + requestCode);
	}
	
	/// <summary>
	/// Only the end of a code "2" ad grants the reward. Interstitials that end give nothing.
	/// </summary>
	public void onAdEnd(string requestCode)
	{
		Debug.Log("VMax : onAdEnd - " + requestCode);
		
		if(requestCode.StartsWith("2"))
		{
			SeenAd();
		}
	}
	
	public void onAdExpand(string requestCode)
	{
		Debug.Log("VMax : onAdExpand - " + requestCode);
	}
	
	public void onAdCollapsed(string requestCode)
	{
		Debug.Log("VMax : onAdCollapsed - " + requestCode);
	}
	
	public void onAdDismissed(string requestCode)
	{
		Debug.Log("VMax : onAdDismissed - " + requestCode);
		
		// Dismissing an interstitial undoes the pause from showInterStitial, switches the meter
		// off and re-requests after 2 seconds.
		if(requestCode.StartsWith("1"))
		{
			if(tutorialControl == null)
			{
				tutorialControl = TutorialControl.instance;
			}
			tutorialControl.TogglePause();
			MeterUIscript.instance.MeterOFF();
			StartCoroutine(EnumeratorAd(2f));
		}
		
		if(requestCode.StartsWith("2"))
		{
			StartCoroutine(EnumeratorVideoAd(2f));
		}

	}
	
	public void onAdLeftApplication(string requestCode)
	{
		Debug.Log("VMax : onAdLeftApplication - " + requestCode);
	}
	
	public void onAdStarted(string requestCode)
	{
		Debug.Log("VMax : onAdStarted - " + requestCode);
	}
	#endregion
	
	/// <summary>
	/// Both plugins get the same pause or resume call. Either may still be null during the first
	/// three seconds.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) 
    {
        if (pauseStatus)
        {
            if(vmaxPluginInterstitial != null)
                vmaxPluginInterstitial.onPause();
        }
        else
        {
           if(vmaxPluginInterstitial != null)
                vmaxPluginInterstitial.onResume();
        }
		
		if (pauseStatus)
        {
            if(vmaxPluginInterstitial_Video != null)
                vmaxPluginInterstitial_Video.onPause();
        }
        else
        {
           if(vmaxPluginInterstitial_Video != null)
                vmaxPluginInterstitial_Video.onResume();
        }
    }
	
	void OnApplicationQuit() 
    {
        if(vmaxPluginInterstitial != null)
            vmaxPluginInterstitial.onDestroy();
		
		if(vmaxPluginInterstitial_Video != null)
            vmaxPluginInterstitial_Video.onDestroy();
    }
	
	/// <summary>
	/// The delay puts the plugin setup after the first frames. The handler name given is this
	/// GameObject's name, so the on* methods of this component receive the SDK callbacks.
	/// </summary>
	IEnumerator Start_InitialiseAds()
	{
		yield return new WaitForSeconds(3f);
		
        string adSpotId = "VMAX_INTERSTITIAL_ADSPOT_ID";
		
		_isVMaxAdReady = false;
		
        vmaxPluginInterstitial = new VMAXPlugin(adSpotId, VMAXPlugin.UX_INTERSTITIAL);
        vmaxPluginInterstitial.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
        vmaxPluginInterstitial.setRequestCode(1);
        vmaxPluginInterstitial.setAdListener();
        vmaxPluginInterstitial.setCallbackHandlerName(gameObject.name);
        vmaxPluginInterstitial.cacheAd();
		
		
		string adSpotId_video = "VMAX_VIDEO_ADSPOT_ID";
		
		_isVMaxVideoAdReady = false;
		
        vmaxPluginInterstitial_Video = new VMAXPlugin(adSpotId_video, VMAXPlugin.UX_INTERSTITIAL);
        vmaxPluginInterstitial_Video.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
        vmaxPluginInterstitial_Video.setRequestCode(2);
        vmaxPluginInterstitial_Video.setAdListener();
        vmaxPluginInterstitial_Video.setCallbackHandlerName(gameObject.name);
        vmaxPluginInterstitial_Video.cacheAd();
	}
	
	/// <summary>
	/// Returns early while an interstitial is already cached. Otherwise it destroys the old plugin
	/// and builds a new one with the same settings and request code 1.
	/// </summary>
	private void Request_InterstitialAds()
	{
		if(_isVMaxAdReady)
		{
			return;
		}
		
        string adSpotId = "VMAX_INTERSTITIAL_ADSPOT_ID";
		
		_isVMaxAdReady = false;
		
        if(vmaxPluginInterstitial != null)
            vmaxPluginInterstitial.onDestroy();
        vmaxPluginInterstitial = new VMAXPlugin(adSpotId, VMAXPlugin.UX_INTERSTITIAL);
        vmaxPluginInterstitial.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
        vmaxPluginInterstitial.setRequestCode(1);
        vmaxPluginInterstitial.setAdListener();
        vmaxPluginInterstitial.setCallbackHandlerName(gameObject.name);
        vmaxPluginInterstitial.cacheAd();
	}
	
	/// <summary>
	/// Same as Request_InterstitialAds, but for the video slot with request code 2.
	/// </summary>
	private void Request_InterstitialVideoAd()
	{
		if(_isVMaxVideoAdReady)
		{
			return;
		}
		
        string adSpotId = "VMAX_VIDEO_ADSPOT_ID";
		
		_isVMaxVideoAdReady = false;
		
        if(vmaxPluginInterstitial_Video != null)
            vmaxPluginInterstitial_Video.onDestroy();
        vmaxPluginInterstitial_Video = new VMAXPlugin(adSpotId, VMAXPlugin.UX_INTERSTITIAL);
        vmaxPluginInterstitial_Video.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
        vmaxPluginInterstitial_Video.setRequestCode(2);
        vmaxPluginInterstitial_Video.setAdListener();
        vmaxPluginInterstitial_Video.setCallbackHandlerName(gameObject.name);
        vmaxPluginInterstitial_Video.cacheAd();
	}

	/// <summary>
	/// Waits the given delay, then re-requests. The error path uses 30 seconds and dismissal uses
	/// 2.
	/// </summary>
	private IEnumerator EnumeratorAd(float time)
	{
		yield return new WaitForSeconds(time);
		
		Request_InterstitialAds();
		
		StopCoroutine(EnumeratorAd(0f));
	}
	
	
	
	private IEnumerator EnumeratorVideoAd(float time)
	{
		yield return new WaitForSeconds(time);
		Request_InterstitialVideoAd();
		StopCoroutine(EnumeratorVideoAd(0f));
	}
}
