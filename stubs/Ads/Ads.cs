// Stand-in for the ad networks and the project's ad helpers around them: ads are not rebuilt here, so each
// call only logs what was asked with Debug.Log.
using UnityEngine;

public class HeyzapAds
{
	public static void start(string publisherId, int options) { Debug.Log("ads: start " + publisherId + " " + options); }
}

public class HZInterstitialAd
{
	public static void fetch(string tag) { Debug.Log("ads: fetch interstitial " + tag); }
	public static void show(string tag) { Debug.Log("ads: show interstitial " + tag); }
}

public class AdNetworkID_Android
{
	/// <summary>A placeholder; no real id.</summary>
	public const string HEYZAP_PUBLISHER_ID = "";

	public static void LoadAdNetworks() { Debug.Log("ads: load networks"); }
}

public class AdNetwork
{
	public static void showChartboost(string location) { Debug.Log("ads: chartboost " + location); }
	public static void moreAppsLink() { Debug.Log("ads: more apps link"); }
	public static void SendFeedbackMail() { Debug.Log("ads: feedback mail"); }
}
