/*
 * Handles trigger contacts: a coin-tagged object is destroyed, scored through UIScript and
 * announced with a sound, while a crash-tagged object loads the failure scene.
 */
using UnityEngine;

public class Detection : MonoBehaviour {

    public AudioClip coinSound;
    public AudioSource aSource;

	// Use this for initialization
	void Start () {
	
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "coin")
        {

            Destroy(col.gameObject);
            // Requires an active object tagged CanvasUI that carries UIScript.
            GameObject.FindWithTag("CanvasUI").GetComponent<UIScript>().ScoreCalculate();
            aSource.PlayOneShot(coinSound);

        }
        if (col.tag == "crash")
        {
            Application.LoadLevel("newLevelFailed");
        }
    }

}
