/*
 * Main menu: initializes ads in Awake, resets time scale, shows a flagged rate prompt, and loads
 * the next scene on play.
 */
using UnityEngine;


public class MainMenuScript : MonoBehaviour 
{
	public GameObject loading;

	void Awake()
	{
		AdsTest.InitializeAds();
	}
	
	void Start () 
	{
		Time.timeScale = 1;

		if(PlayerPrefs.GetInt("RateUs") == 1)
		{
			AdsTest.RateUs();
			// Clearing the flag makes the prompt appear once per time it is set.
			PlayerPrefs.SetInt("RateUs",0);
		}
		
	}
	public void ButtonPlay()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public  void ButtonMore()
	{
		AdsTest.MoreApps();
	}
	public void ButtonExit()
	{
		Application.Quit ();		
	}

}
