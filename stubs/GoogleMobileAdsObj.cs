// Stand-in for an ad service's interstitial: it says that an interstitial was asked for and shows
// nothing.
using UnityEngine;

public class GoogleMobileAdsObj : MonoBehaviour
{
	public void ShowInterstitial()
	{
		print("GoogleMobileAdsObj: interstitial asked for (stand-in, nothing shown)");
	}
}
