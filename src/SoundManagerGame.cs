/*
 * Registers one static sound manager in Awake, then each frame sets its AudioSource volume by the
 * loaded level index, following the main camera on early levels.
 */
using UnityEngine;

public class SoundManagerGame : MonoBehaviour {

	public static SoundManagerGame instance;

	public bool isPersistant;

	// Use this for initialization
	void Awake () {
		if (isPersistant) {
			// When persistent, a second copy destroys itself so the first registered instance is
			// kept across scene loads.
			if (!instance) {
				instance = this;
			} else {
				DestroyObject(gameObject);
			}
			DontDestroyOnLoad(gameObject);
		} else {
			instance = this;
		}

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Levels 0 to 2 play at 0.8 and follow the camera position; level 3 and above play at 0.3.
		if (Application.loadedLevel < 3) {
			GetComponent<AudioSource>().volume = 0.8f;
			if (GameObject.FindWithTag("MainCamera")) {
				transform.position = GameObject.FindWithTag("MainCamera").transform.position;
			}
		} else {
			GetComponent<AudioSource>().volume = 0.3f;
		}
	}
}
