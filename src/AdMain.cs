/*
 * Shows a smart AdMob banner at the screen top on start.
 */
using UnityEngine;

public class AdMain : MonoBehaviour 
{
	
	void Start ()
	{
		AdsTest._ShowAdMobBanner(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top);
	}
	
	void Update () {
	
	}
}
