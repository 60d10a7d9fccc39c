/*
 * xUnit tests that drive the game scripts through Program's scene loader and check printed output,
 * saved settings and object state. The constructor resets the engine's object list, the sound
 * manager singleton, the selected car and the console writer, because these live in statics that
 * outlast a single test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	StringWriter output = new StringWriter();

	public JobTests()
	{
		// Objects marked kept survive scene loads, so without this an earlier test's sound manager
		// would still be found.
		Engine.objects.Clear();
		SoundManagerGame.instance = null;
		// CarSelected 0 points the camera at the first car; one test sets it to 5.
		PlayerPrefs.SetInt("CarSelected", 0);
		Console.SetOut(output);
	}

	[Fact]
	public void MenuStartShowsTheRatingPromptOnce()
	{
		PlayerPrefs.SetInt("RateUs", 1);
		Time.timeScale = 0;
		Program.Load<AdMain>(0);
		Program.Load<AdMain>(0);
		Assert.Equal(1, Time.timeScale);
		// Expects exactly seven lines, with the rating link third, right after the first Ads
		// started, and the fifth line starting with Ads again.
		Assert.Matches("^.*\nAds started\n.*details\\?id=com.example.cars\n(.*\n){2}Ads.*\n.*\n$", output.ToString());
	}

	[Fact]
	public void ButtonsLoadTheNextAndPreviousSceneAndQuit()
	{
		Program.Load<MainMenuScript>(0).ButtonPlay();
		Program.Load<LevelSelectionScript>(-1).ExitButton();
		Program.Load<MainMenuScript>(-1).ButtonExit();
		// Scene 1 must load before scene 0 is reloaded, and Quits must be the last line.
		Assert.Matches("scene 1 (.*\n)+.*scene 0 (.*\n)+Quits\n$", output.ToString());
	}

	[Fact]
	public void MoreOpensThePublishersPage()
	{
		Program.Load<MainMenuScript>(0).ButtonMore();
		Assert.EndsWith("Opens market://search?q=pub:Example\n", output.ToString());
	}

	[Fact]
	public void SavedLevelsOpenWithTheirNumbers()
	{
		PlayerPrefs.SetInt("openLevels", 1);
		LevelSelectionScript select = Program.Load<LevelSelectionScript>(1);
		// With openLevels at 1, buttons 0 and 1 must be interactable and show sprites 0 and 1; for
		// buttons 2 and 3 the check passes if the button is locked or its image has no sprite.
		for (int i = 0; i < 4; i++)
			Assert.Equal(i <= 1 ? select.levelsNum[i] : null, select.gameLevels[i].GetComponent<Button>().interactable ? select.gameLevels[i].GetComponent<Image>().sprite : null);
	}

	[Fact]
	public void CoinIsTakenCountedAndHeard()
	{
		Detection car = Program.Load<Detection>(3);
		Collider coin = Program.Make<Collider>("coin");
		Engine.Send(car, "OnTriggerEnter", coin);
		// The implicit bool turns false once the coin's object has been destroyed.
		Assert.False(coin);
		Assert.Equal("1", Program.Load<UIScript>(-1).scoreText.text);
		Assert.Contains("Plays coin", output.ToString());
	}

	[Fact]
	public void CrashLoadsTheFailureScene()
	{
		Engine.Send(Program.Load<Detection>(3), "OnTriggerEnter", Program.Make<Collider>("crash"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ChaseCameraFollowsTheSavedCar()
	{
		Transform car = Program.Load<RCCCarCamera>(3).cars[0].transform;
		car.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 10);
		// Load(3) has already run one frame, so this adds 300 frames on the same scene before the
		// camera is read.
		RCCCarCamera chase = Program.Load<RCCCarCamera>(-1, 300);
		Assert.Same(car, chase.GetComponent<RCCCamManager>().target);
		Assert.Equal((car.position + new Vector3(0, 2, -6)).ToString(), chase.transform.position.ToString());
		Assert.Equal("(11.77, 0.00, -2.00)", chase.transform.eulerAngles.ToString());
		Assert.Equal(54.08, chase.GetComponent<Camera>().fieldOfView, 2);
	}

	[Fact]
	public void ChaseCameraTurnsRoundChangesTargetFallsBackAndIdles()
	{
		Transform car = Program.Load<RCCCarCamera>(3).cars[0].transform;
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
		RCCCarCamera chase = Program.Load<RCCCarCamera>(-1, 300);
		// Driving toward negative z, the camera ends 6 units beyond the car in z rather than 6
		// behind it.
		Assert.Equal(car.position.z + 6, chase.transform.position.z, 2);
		chase.ChangeTarget(chase.cars[1].transform);
		Assert.Equal(-6, Program.Load<RCCCarCamera>(-1, 300).transform.position.z, 2);
		// A saved index past the two cars leaves the manager without a target.
		PlayerPrefs.SetInt("CarSelected", 5);
		Assert.Null(Program.Load<RCCCamManager>(3).target);
		Application.LoadLevel(3);
		// In a fresh scene, an object carrying the controller becomes the target instead.
		Transform other = Program.Make<Rigidbody>().transform;
		other.gameObject.AddComponent<RCCCarControllerV2>();
		Assert.Same(other, Program.Load<RCCCamManager>(-1).target);
	}

	[Fact]
	public void OneSoundManagerSurvivesSceneLoads()
	{
		SoundManagerGame first = Program.Load<SoundManagerGame>(0);
		AudioSource music = first.GetComponent<AudioSource>();
		// The same AudioSource is read again after scene 3 loads, so it must have survived both
		// loads while its volume dropped from 0.8 to 0.3.
		Assert.Equal(0.8f, music.volume);
		Assert.Equal(-10, first.transform.position.z);
		Program.Load<SoundManagerGame>(0);
		// Reloading the menu builds a second manager, but only one object may still carry one.
		Assert.Single(Engine.objects, g => g.GetComponent<SoundManagerGame>());
		Program.Load<SoundManagerGame>(3);
		Assert.Equal(0.3f, music.volume);
	}

	[Fact]
	public void BannersShowTopInMenusAndBottomAfterARun()
	{
		Program.Load<AdMain>(0);
		Program.Load<LevelSelectionScript>(1);
		Application.LoadLevel(4);
		Program.Make<AdComp>();
		Engine.Frame();
		// Two Bottom banner lines must end the output after the failure scene's frame, following
		// Top banners from the menu scenes.
		Assert.Matches("Top\n.*\n.*Top\n.*\n(.*Bottom\n){2}$", output.ToString());
	}
}
