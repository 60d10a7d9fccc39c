// Stand-in for the ad plugin: no network; it prints what it would show.
using System;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Top, Bottom }

	public static void Init() { Console.WriteLine("Ads started"); }
	public static void ShowBanner(BannerAdType type, AdLayout layout) { Console.WriteLine("Shows " + type + " at " + layout); }
}
