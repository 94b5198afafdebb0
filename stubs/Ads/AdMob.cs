// Stand-in for the AdMob ad service, which cannot be reached here: it only logs what the service
// would have done.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial() => Debug.Log("AdMob: interstitial shown");
}
