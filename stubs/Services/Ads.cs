// Stand-ins for the ad services (Chartboost, the game's Ads wrapper, Unity Ads): no ad is ever shown and a
// rewarded ad never rewards; each call is logged.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location) { return false; }
		public static void showMoreApps(CBLocation location) { Debug.Log("Chartboost: no more apps"); }
	}
}

public class Ads
{
	public static Ads ads = new Ads();
	public static bool bFirst = true;
	public static bool LoadingAdsShowed;

	public void showAllAds() { Debug.Log("Ads: no ad shown"); }
}

public class UnityAds
{
	public static UnityAds unityads = new UnityAds();

	public bool ShowAds()
	{
		Debug.Log("UnityAds: no ad shown");
		return false;
	}

	public void ShowRewordAds() { Debug.Log("UnityAds: no rewarded ad"); }
}
