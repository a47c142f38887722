/*
 * Persists collected medals per level: the PlayerPrefs key is the object's name plus the loaded
 * level name.
 */
using UnityEngine;

public class Medal : MonoBehaviour {

	void Start ()
	{
		// A medal already collected in this level is removed at Start, so it cannot be collected
		// again. DistanceMedal then skips to the next one.
		if (PlayerPrefs.GetInt (transform.name + Application.loadedLevelName) == 1)
		{
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider col) 
	{
		// Matches on the Player tag, unlike the name check Magnet uses.
		if (col.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt(transform.name + Application.loadedLevelName, 1);
			Destroy (gameObject);
		}
	}
}
