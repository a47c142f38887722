/*
 * Handlers for menu and game buttons: click sounds, delayed scene loads, a fog overlay toggle,
 * external pages and a purchase popup. Popup shows the fog and every popup element and asks Price
 * to work out the cost first. PopupCancel hides them all and, after 0.3 seconds, clears again so
 * Popup can open once more. Price, ScrollLevel and ScrollStand reach this component on the object
 * named Alletra.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Clicker : MonoBehaviour 
{
	public AudioClip click;

	/// <summary>
	/// Set while the popup is open or was just closed; Popup does nothing until PopupAgain clears
	/// it.
	/// </summary>
	bool again;

	void Sound()
	{
		AudioSource.PlayClipAtPoint (click, transform.position, 0.5f);
	}

	void Restart()
	{
		StartCoroutine (RestartCoroutine ());
	}

	/// <summary>
	/// Waits 1.6 seconds, then reloads the scene that is currently loaded.
	/// </summary>
	IEnumerator RestartCoroutine ()
	{
		yield return new WaitForSeconds (1.6f);
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void Fog()
	{
		// Flips the Image on the object named Fog between shown and hidden.
		if(GameObject.Find ("Fog").GetComponent <Image>().enabled == false)
		{
			GameObject.Find ("Fog").GetComponent <Image>().enabled = true;
		}

		else 
		{
			GameObject.Find ("Fog").GetComponent <Image>().enabled = false;
		}
	}

	void QuitChange()
	{
		StartCoroutine (QuitCoroutine ());
	}

	IEnumerator QuitCoroutine ()
	{
		yield return new WaitForSeconds (1.6f);
		Application.LoadLevel ("Change");
	}

	/// <summary>
	/// Waits 1.1 seconds before loading the ChangeBeforeDeath scene.
	/// </summary>
	IEnumerator Change () 
	{
		yield return new WaitForSeconds (1.1f);
		Application.LoadLevel ("ChangeBeforeDeath");
	}

	public void Popup ()
	{
		if(again == false) 
		{
			GameObject.Find ("Fog").GetComponent <Image> ().enabled = true;
			// Price works out the cost for the current phase and item before its text is shown.
			GameObject.Find ("Price").GetComponent<Price> ().Popup ();
			GameObject.Find ("PopupBackground").GetComponent <Image>().enabled = true;
			GameObject.Find ("PriceBackground").GetComponent <Image>().enabled = true;
			GameObject.Find ("CancelBackground").GetComponent <Image>().enabled = true;
			GameObject.Find ("PriceBackground").GetComponent <Button> ().enabled = true;
			GameObject.Find ("CancelBackground").GetComponent <Button> ().enabled = true;
			GameObject.Find ("HeaderName").GetComponent <Text>().enabled = true;
			GameObject.Find ("Cancel").GetComponent <Text>().enabled = true;
			GameObject.Find ("Price").GetComponent <Text>().enabled = true;	
			again = true;
		}
	}

	public void PopupCancel ()
	{
		GameObject.Find ("Fog").GetComponent <Image>().enabled = false;
		GameObject.Find ("PopupBackground").GetComponent <Image>().enabled = false;
		GameObject.Find ("PriceBackground").GetComponent <Image>().enabled = false;
		GameObject.Find ("CancelBackground").GetComponent <Image>().enabled = false;
		GameObject.Find ("PriceBackground").GetComponent <Button> ().enabled = false;
		GameObject.Find ("CancelBackground").GetComponent <Button> ().enabled = false;
		GameObject.Find ("HeaderName").GetComponent <Text>().enabled = false;
		GameObject.Find ("Cancel").GetComponent <Text>().enabled = false;
		GameObject.Find ("Price").GetComponent <Text>().enabled = false;
		StartCoroutine (PopupAgain());
	}

	IEnumerator PopupAgain ()
	{
		yield return new WaitForSeconds(0.3f);
		again = false;
	}

	void Rate ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.physicstrials"); 
	}

	void FB_Group ()
	{
		Application.OpenURL("https://community.example/physics-trials"); 
	}
}
