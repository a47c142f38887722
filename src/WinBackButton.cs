/*
 * Handles the Escape key according to the current scene. The Change scenes return to Main, and
 * Main either quits or calls Fog and DailyChallengeOut. Gameplay scenes toggle pause through
 * UI_Lenta.
 */
using UnityEngine;

public class WinBackButton : MonoBehaviour {
	
	/// <summary>
	/// Tracks whether this component last paused the game, so successive Escape presses alternate
	/// between OnPause and OffPause.
	/// </summary>
	bool isPause;
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			if (Application.loadedLevelName == "Change"){
				Application.LoadLevel("Main");
			}
			if (Application.loadedLevelName == "ChangeBeforeDeath"){
				Application.LoadLevel("Main");
			}
			if (Application.loadedLevelName == "Main"){
				// If the Fog overlay image is hidden, Main quits the application. Otherwise Escape
				// calls Fog and DailyChallengeOut on the camera.
				if (GameObject.Find("Fog").GetComponent<UnityEngine.UI.Image>().enabled == false){
					Application.Quit();
				}
				else{
					GameObject.Find("Main Camera").GetComponent<Clicker>().Fog();
					GameObject.Find("Main Camera").GetComponent<UI_Lenta>().DailyChallengeOut();
				}
			}
			if (Application.loadedLevelName != "Main" && Application.loadedLevelName != "Change" && Application.loadedLevelName != "ChangeBeforeDeath"){
				if (isPause == false){
					GameObject.Find("Maxking").GetComponent<UI_Lenta>().OnPause();
					isPause = true;
				}
				else{
					GameObject.Find("Maxking").GetComponent<UI_Lenta>().OffPause();
					isPause = false;
				}
			}
		}
	}
}
