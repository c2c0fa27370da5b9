// Stand-in for the admob ad service (not the service): no network; a load makes an interstitial ready at once, and showing one prints a line.
using System;

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public enum AdSize { Banner }
	public enum AdPosition { BOTTOM_CENTER }

	public static class AdmobEvent
	{
		public const string onAdLoaded = "onAdLoaded";
	}

	public class Admob
	{
		static Admob instance;
		bool interstitialReady;

		public event AdmobEventHandler bannerEventHandler;
		public event AdmobEventHandler interstitialEventHandler;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerID, string fullID) { }

		public void showBannerRelative(AdSize size, AdPosition position, int marginY) => Console.WriteLine("ad: banner " + size + " requested at " + position);

		public bool isInterstitialReady() => interstitialReady;

		public void loadInterstitial()
		{
			interstitialReady = true;
			interstitialEventHandler?.Invoke(AdmobEvent.onAdLoaded, "");
		}

		public void showInterstitial()
		{
			if (!interstitialReady) return;
			interstitialReady = false;
			Console.WriteLine("ad: interstitial shown");
		}
	}
}
