/*
 * Shows a smart AdMob banner at the screen bottom on start.
 */
using UnityEngine;

public class AdComp : MonoBehaviour 
{

	void Start () 
	{
		AdsTest._ShowAdMobBanner(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
	}

	void Update () 
	{
	
	}
}
