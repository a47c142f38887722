/*
 * Saves the chosen interface language under the PlayerPrefs key "Language".
 */
using UnityEngine;

public class Language : MonoBehaviour {

	void English()
	{
		PlayerPrefs.SetString ("Language", "English");
	}

	void Russian()
	{
		PlayerPrefs.SetString ("Language", "Russian");
	}
}
