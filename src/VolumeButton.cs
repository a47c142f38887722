/*
 * Switches game sound from two UI buttons, VolumeOn and VolumeOff, and saves the state to the
 * Volume preference (0 on, 1 muted).
 */
using UnityEngine;

public class VolumeButton : MonoBehaviour {
	/// <summary>
	/// Holds a copy of the preference, read once in Awake and updated by both handlers.
	/// </summary>
	int volume;
	void Awake () {
		volume = PlayerPrefs.GetInt("Volume");
	}

	void VolumeOn(){
		// The listener and flag change only if sound is currently muted. The button swap and the
		// save below happen on every call.
		if (volume == 1){
            AudioListener.volume = 1;
			volume = 0;
		}
		// Shows the VolumeOn image and button and hides VolumeOff. VolumeOff does the reverse.
		GameObject.Find("VolumeOn").GetComponent<UnityEngine.UI.Image>().enabled = true;
		GameObject.Find("VolumeOn").GetComponent<UnityEngine.UI.Button>().enabled = true;
		GameObject.Find("VolumeOff").GetComponent<UnityEngine.UI.Image>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<UnityEngine.UI.Button>().enabled = false;
		// The preference is written even when the value did not change.
		PlayerPrefs.SetInt("Volume", volume);
	}
	void VolumeOff(){
		if (volume == 0){
			AudioListener.volume = 0;
			volume = 1;
		}
		GameObject.Find("VolumeOn").GetComponent<UnityEngine.UI.Image>().enabled = false;
		GameObject.Find("VolumeOn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<UnityEngine.UI.Image>().enabled = true;
		GameObject.Find("VolumeOff").GetComponent<UnityEngine.UI.Button>().enabled = true;
		PlayerPrefs.SetInt("Volume", volume);
	}
}
