/*
 * Thin wrappers over the ad plugin and Application.OpenURL; the store links are built from
 * Application.identifier and Application.companyName.
 */
using UnityEngine;

public static class AdsTest
{
	public static void InitializeAds()
	{
		AdmobAd.Init();
	}

	public static void _ShowAdMobBanner(AdmobAd.BannerAdType type, AdmobAd.AdLayout layout)
	{
		AdmobAd.ShowBanner(type, layout);
	}

	public static void RateUs()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public static void MoreApps()
	{
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}
}
