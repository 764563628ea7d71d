// Stand-in for TsAdsManager, the ad and store service: each call prints the ad or page it would
// show, and nothing is shown.
using UnityEngine;

public class TsAdsManager {
	public static void InitializeAdmobInterstitial () {
		MonoBehaviour.print ("ads: interstitial ad set up");
	}
	public static void HideAdmob () {
		MonoBehaviour.print ("ads: banner ad hidden");
	}
	public static void ShowUnityAd () {
		MonoBehaviour.print ("ads: video ad shown");
	}
	public static void RateUs () {
		MonoBehaviour.print ("store: rating page opens");
	}
}
