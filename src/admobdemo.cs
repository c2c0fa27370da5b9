/*
 * Sets up AdMob ads when the object starts. It attaches the banner and interstitial event
 * handlers, initializes with the ad unit IDs, then shows a banner at the bottom center.
 * ShowInterstitial shows an interstitial if one is ready; otherwise it starts a load, and
 * onInterstitialEvent shows the ad once the load finishes.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;

public class admobdemo : MonoBehaviour {

	private void Start()
	{
		Admob admob = Admob.Instance();
		admob.bannerEventHandler += onBannerEvent;
		admob.interstitialEventHandler += onInterstitialEvent;

		admob.initAdmob("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		// initAdmob must run before this call, since it supplies the banner ad unit ID.
		admob.showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0);
		}

    private void Update()
    {

    }
	private void onRewardedVideoEvent( string eventName, string msg )
	{
		Debug.Log ("handler onRewardedVideoEvent---" + eventName + "   " + msg);
	}
	///////////////////////////////////////////////////////////// interstitial events
	public static void ShowInterstitial()
	{
		Admob admob = Admob.Instance();
		if ( admob.isInterstitialReady() )
		{
			admob.showInterstitial();
		}
		else
		{
			admob.loadInterstitial();
		}
	}
	private void onInterstitialEvent(string eventName, string msg)
	{
		Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
		// Every completed interstitial load is shown at once, so a load started by
		// ShowInterstitial still ends in a display.
		if( eventName == AdmobEvent.onAdLoaded ) {
			Admob.Instance().showInterstitial();
		}
	}

	///////////////////////////////////////////////////////////// banner events
	private void onBannerEvent( string eventName, string msg )
	{
		Debug.Log ("handler onAdmobBannerEvent---" + eventName + "   " + msg);
	}
	
}
