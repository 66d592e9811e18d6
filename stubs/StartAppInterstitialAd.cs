// Stand-in for an ad service's interstitial: it says that an interstitial was asked for and shows
// nothing.
using UnityEngine;

public class StartAppInterstitialAd : MonoBehaviour
{
	public void ShowInterstitialAd()
	{
		print("StartAppInterstitialAd: interstitial asked for (stand-in, nothing shown)");
	}
}
