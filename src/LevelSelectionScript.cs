/*
 * Unlocks level buttons from the saved openLevels value, giving each its numbered sprite, and
 * exits to the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour 
{

	public int openLevels;
	public GameObject[] gameLevels;
	public GameObject[] gameLevelTxts;

	public Sprite[] levelsNum;

	
	void Start () 
	{
		AdsTest._ShowAdMobBanner(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top);

		openLevels = PlayerPrefs.GetInt("openLevels");
		

		for(int i = 0; i < gameLevels.Length; i++)
		{			
			// openLevels is treated as an index: a saved 2 unlocks buttons 0, 1 and 2, and a
			// missing key reads as 0, so only the first opens.
			if(i <= openLevels)
			{
				gameLevels[i].GetComponent<Button>().interactable = true;
				gameLevels[i].GetComponent<Image>().sprite = levelsNum[i];
			}
			
		}
	}
	
	public void ExitButton()
	{	
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	void Update () 
	{
	
	}
}
