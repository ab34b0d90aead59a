// Stand-in for the two ad SDKs (PelderixAdSdk and UnityEngine.Advertisements): no ad is shown; each call prints what was asked.
namespace PelderixAdSdk
{
	public static class MelrovikAds
	{
		public static void logScreen(string screen) { Console.WriteLine("ad sdk: screen logged: " + screen); }
		public static void destroyBanners() { Console.WriteLine("ad sdk: banners removed"); }
		public static void showUnityVideo() { Console.WriteLine("ad sdk: video ad asked"); }
	}

	public static class AlternateAdCall
	{
		public static void CallInterstitialAd(string place) { Console.WriteLine("ad sdk: interstitial asked: " + place); }
	}
}

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public string gamerSid { get; set; }
	}
}
