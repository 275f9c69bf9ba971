// Stands in for Google Mobile Ads (namespace GoogleMobileAds.Api): only the type the scripts name, never used.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd { }
}
