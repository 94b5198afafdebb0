// Stand-in for the ad network plugin (AdNetwork, AdNetworkID_Android), which cannot be reached
// here: it only logs what the plugin would have done. The publisher id is a placeholder.
using UnityEngine;

public static class AdNetwork
{
	public static void moreAppsLink() => Debug.Log("AdNetwork: more-apps link opened");
	public static void SendFeedbackMail() => Debug.Log("AdNetwork: feedback mail opened");
}

public static class AdNetworkID_Android
{
	public const string HEYZAP_PUBLISHER_ID = "placeholder-publisher";
	public static void LoadAdNetworks() => Debug.Log("AdNetwork: ad networks loaded");
}
