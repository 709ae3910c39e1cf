// Stand-ins for the ad services the game calls (Unity Ads, AdBuddiz, HeyZap): each logs that an ad
// was shown and shows nothing.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize (string appId, bool testMode) { Debug.Log("Ad: Advertisement.Initialize " + appId); }
		public static void Show (string zoneId) { Debug.Log("Ad: Advertisement.Show '" + zoneId + "'"); }
	}
}

public static class AdBuddizBinding {
	public static void ShowAd () { Debug.Log("Ad: AdBuddizBinding.ShowAd"); }
}

public static class HZInterstitialAd {
	public static void show (string tag) { Debug.Log("Ad: HZInterstitialAd.show '" + tag + "'"); }
}
