// Plain stand-in of the MoPub ad plugin for Android: requests and shows are logged and no ad ever loads, so
// the interstitial state changes only when the game's own code sets it.
using System;

public class MoPubAndroid
{
	public static void requestInterstitalAd(string adUnitId)
	{
		Console.WriteLine("MoPub: interstitial ad requested for " + adUnitId + " (no ad loads here)");
	}

	public static void showInterstitalAd()
	{
		Console.WriteLine("MoPub: interstitial ad shown");
	}
}

public class MoPubAndroidManager
{
	public enum INTERSTITIAL_STATES
	{
		NONE,
		LOADING,
		LOADED,
		DID_LOAD
	}

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NONE;
}
