/*
 * Runs a start countdown on this TextMesh from whole seconds since level load. It shows 3, 2, 1
 * and GO! during seconds 1 to 4, then destroys itself at 5.
 */
using UnityEngine;

public class Go : MonoBehaviour {

	public AudioClip beep;
	public AudioClip beeps;

	public bool beep1;
	public bool beep2;
	public bool beep3;
	public bool beep4;
	public bool beep5;

	void Update () 
	{
		// The cast truncates, so each block is true on every frame of that whole second.
		if ((int)Time.timeSinceLevelLoad == 1) 
		{	
			transform.GetComponent<TextMesh> ().text = "3";
			
			// Each beep flag keeps its sound to a single play within that second.
			if (!beep1) 
			{
				AudioSource.PlayClipAtPoint (beep, transform.position, 0.3f);
				beep1 = true;
			}
		}

		if ((int)Time.timeSinceLevelLoad == 2) 
		{
			transform.GetComponent<TextMesh> ().text = "2";
			
			if (!beep2) 
			{
				AudioSource.PlayClipAtPoint (beep, transform.position, 0.3f);
				beep2 = true;
			}
		}

		if ((int)Time.timeSinceLevelLoad == 3) 
		{
			transform.GetComponent<TextMesh> ().text = "1";

			if (!beep3) 
			{
				AudioSource.PlayClipAtPoint (beep, transform.position, 0.3f);
				beep3 = true;
			}
		}

		if ((int)Time.timeSinceLevelLoad == 4) 
		{
			transform.GetComponent<TextMesh> ().text = "GO!";
			
			if (!beep4) 
			{
				// The final step plays the other clip, beeps, instead of beep.
				AudioSource.PlayClipAtPoint (beeps, transform.position, 0.3f);
				beep4 = true;
			}
		}

		if ((int)Time.timeSinceLevelLoad == 5) 
		{
			Destroy (gameObject);
		}
	}
}
