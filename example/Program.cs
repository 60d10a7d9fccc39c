/*
 * Plays one scripted session through the game's scenes on the stub engine and prints what it
 * observes. Arguments seed saved integer settings first. The static constructor registers the
 * scene list and the Build callback that Application.LoadLevel calls. Load then runs frames so
 * scripts get their Awake, Start and Update calls before it returns the first live script of the
 * requested type. Scene 3 gets 100 frames so the chase camera can settle, and hits are simulated
 * by sending OnTriggerEnter with tagged colliders from Make.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static void Main(string[] args)
	{
		// Each argument has the form key=value, such as openLevels=2; an argument without '=' or
		// with a non-integer value throws, and a repeated key keeps its last value.
		foreach (string a in args)
			PlayerPrefs.SetInt(a.Split('=')[0], int.Parse(a.Split('=')[1]));
		Load<MainMenuScript>(0).ButtonMore();
		// Passing -1 skips loading, so this searches whatever scene the previous button loaded,
		// after one more frame.
		Load<MainMenuScript>(-1).ButtonPlay();
		foreach (GameObject level in Load<LevelSelectionScript>(-1).gameLevels)
			Console.WriteLine(level.name + " open: " + level.GetComponent<Button>().interactable);
		Load<LevelSelectionScript>(-1).ExitButton();
		Load<MainMenuScript>(-1).ButtonPlay();
		RCCCarCamera chase = Load<RCCCarCamera>(3, 100);
		Console.WriteLine("Camera follows " + chase.playerCar.gameObject.name + " from " + chase.transform.position + ", field of view " + chase.GetComponent<Camera>().fieldOfView);
		Console.WriteLine("Music volume " + SoundManagerGame.instance.GetComponent<AudioSource>().volume);
		Detection car = chase.playerCar.GetComponent<Detection>();
		for (int i = 0; i < 2; i++)
			Engine.Send(car, "OnTriggerEnter", Make<Collider>("coin"));
		Console.WriteLine("Score: " + Load<UIScript>(-1).scoreText.text);
		Engine.Send(car, "OnTriggerEnter", Make<Collider>("crash"));
		Engine.Frame();
		Load<MainMenuScript>(0).ButtonExit();
	}

	// Loads a scene (unless -1), runs frames and finds a script.
	public static T Load<T>(int scene, int frames = 1) where T : UnityEngine.Object
	{
		if (scene >= 0)
			Application.LoadLevel(scene);
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	// Placeholder player settings and the build list.
	static Program()
	{
		Application.identifier = "com.example.cars";
		Application.companyName = "Example";
		// Positions in this array are the scene numbers Build switches on; Build adds nothing for
		// index 2, so loading it leaves only kept objects.
		Application.levels = new[] { "mainMenu", "levelSelection", "menu", "level1", "newLevelFailed" };
		Application.build = Build;
	}

	public static T Make<T>(string tag = null) where T : Component, new()
	{
		return new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();
	}

	static void Build(int scene)
	{
		if (scene == 0)
		{
			Make<MainMenuScript>();
			Make<AdMain>();
			Make<AudioSource>().gameObject.AddComponent<SoundManagerGame>().isPersistant = true;
			Make<Camera>("MainCamera").transform.position = new Vector3(0, 1, -10);
		}
		if (scene == 1)
		{
			LevelSelectionScript select = Make<LevelSelectionScript>();
			select.gameLevels = new GameObject[4];
			select.levelsNum = new Sprite[4];
			for (int i = 0; i < 4; i++)
			{
				select.gameLevels[i] = new GameObject("Level " + i);
				select.gameLevels[i].AddComponent<Button>();
				select.gameLevels[i].AddComponent<Image>();
				select.levelsNum[i] = new Sprite { name = "number " + i };
			}
		}
		if (scene == 3)
		{
			Make<UIScript>("CanvasUI").scoreText = Make<Text>();
			RCCCarCamera chase = Make<RCCCarCamera>("MainCamera");
			chase.gameObject.AddComponent<Camera>();
			chase.gameObject.AddComponent<RCCCamManager>();
			chase.cars = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject car = chase.cars[i] = new GameObject("Car " + i);
				// Cars start inactive, which keeps their Rigidbody and Detection out of frames and
				// object searches until something activates them.
				car.SetActive(false);
				car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
				Detection detection = car.AddComponent<Detection>();
				detection.aSource = car.AddComponent<AudioSource>();
				detection.coinSound = new AudioClip { name = "coin sound" };
			}
		}
		if (scene == 4)
			Make<AdFail>();
	}
}
