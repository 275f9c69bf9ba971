// Stands in for the VMAX ads plug-in (global VMAXPlugin). Every request fills: cacheAd makes the ad ready on a later
// frame (onAdReady(requestCode) sent by name to the object named by setCallbackHandlerName); showAd prints "[ad] ..."
// and, after the ad has played for AdFrames frames, sends onAdEnd (the watched video pays) then onAdDismissed.
// Callbacks still pending are dropped on Engine.Cleared.
using System;
using UnityEngine;

public class VMAXPlugin
{
	public static readonly int UX_INTERSTITIAL = 1;
	public static readonly int ORIENTATION_AUTO = 3;
	/// <summary>How long a shown ad plays: one second of frames.</summary>
	const int AdFrames = 60;

	string adSpotId;
	int requestCode;
	string callbackHandlerName;

	public VMAXPlugin(string adSpotId, int uxType) { this.adSpotId = adSpotId; }

	public void setAppOrientation(int orientation) { }
	public void setRequestCode(int requestCode) { this.requestCode = requestCode; }
	public void setAdListener() { }
	public void setCallbackHandlerName(string name) { callbackHandlerName = name; }
	public void onPause() { }
	public void onResume() { }
	public void onDestroy() { }

	public void cacheAd() { Callback(1, "onAdReady"); }

	public void showAd()
	{
		Console.WriteLine("[ad] showing " + adSpotId + " (request " + requestCode + ")");
		Callback(AdFrames, "onAdEnd");
		Callback(AdFrames + 1, "onAdDismissed");
	}

	void Callback(int frames, string method)
	{
		ServiceFrames.Later(frames, () => GameObject.Find(callbackHandlerName)?.SendMessage(method, requestCode.ToString()));
	}
}
