/*
 * Keeps only the vehicle stored under the PlayerPrefs "Auto" key and destroys the other two.
 */
using UnityEngine;

public class LoadAuto : MonoBehaviour {

	int auto;

	void Start () 
	{
		auto = PlayerPrefs.GetInt ("Auto");

		// Values 1, 2 and 3 keep Bycicle, Motocycle and ATV respectively. Any other value,
		// including 0 when the key is unset, leaves all three.
		switch (auto) 
		{
			case 1:
				Destroy (GameObject.Find ("Motocycle"));
				Destroy (GameObject.Find ("ATV"));
				break;

			case 2:
				Destroy (GameObject.Find ("Bycicle"));
				Destroy (GameObject.Find ("ATV"));
				break;

			case 3:
				Destroy (GameObject.Find ("Bycicle"));
				Destroy (GameObject.Find ("Motocycle"));
				break;
	
		}
	}

}
