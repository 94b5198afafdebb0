// Stand-in for the Heyzap ad service (HeyzapAds, HZInterstitialAd), which cannot be reached here:
// it only logs what the service would have done.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) => Debug.Log("Heyzap: started for publisher " + publisherId);
}

public static class HZInterstitialAd
{
	public static void fetch(string tag) => Debug.Log("Heyzap: interstitial '" + tag + "' fetched");
	public static void show(string tag) => Debug.Log("Heyzap: interstitial '" + tag + "' shown");
}
