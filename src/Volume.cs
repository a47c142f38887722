/*
 * Applies the saved Volume preference at load: 0 means full sound and 1 means muted.
 */
using UnityEngine;

public class Volume : MonoBehaviour {

	int volume;
	void Awake () {
		volume = PlayerPrefs.GetInt("Volume");

		if (volume == 0){
			AudioListener.volume = 1;
		}
		if (volume == 1){
			AudioListener.volume = 0;
		}
	}
	
}
