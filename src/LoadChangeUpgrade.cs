/*
 * Shows a continue button after a delay, then on touch plays a staged loading sequence and loads
 * the "ChangeBeforeDeath" scene.
 */
using UnityEngine;
using System.Collections;

public class LoadChangeUpgrade : MonoBehaviour {

	public float time;

	UITouch touched;
	
	void Awake () 
	{
		touched = transform.GetComponent<UITouch>();
	}
	
	void Start () 
	{
		StartCoroutine(Touch());
	}

	void Update () 
	{
		// The enabled check ignores touches made before the Touch coroutine reveals the button.
		if (touched.touched && transform.guiTexture.enabled == true) 
		{
			GameObject.Find ("LoadingText").guiText.enabled = true;

			GameObject.Find ("Loading").guiTexture.enabled = true;

			StartCoroutine(Load());
		
			// Clearing the flag keeps Load from being started again on the next frame.
			touched.touched = false;
		}
	}

	/// <summary>
	/// Steps are spaced 0.3, 0.3 and 1 second apart, so the scene loads about 1.6 seconds after the
	/// touch.
	/// </summary>
	IEnumerator Load()
	{
		GameObject.Find ("Touch to continue").GetComponent<Animation>().Play ("TouchToContinue2");

		yield return new WaitForSeconds(0.3f);

		GameObject.Find ("LoadingText_0.25").GetComponent<Animation>().Play ("LoadingText_0.25");

		GameObject.Find ("Score_GameOver").GetComponent<Animation>().Play ("ScoreGameOver2");

		yield return new WaitForSeconds(0.3f);
		
		GameObject.Find ("LoadingText").GetComponent<Animation>().Play ("LoadingText");

		yield return new WaitForSeconds(1f);

		Application.LoadLevel("ChangeBeforeDeath");
	}

	/// <summary>
	/// Reveals the button once time seconds have passed, measured from Start.
	/// </summary>
	IEnumerator Touch()
	{
		yield return new WaitForSeconds(time);

		transform.guiTexture.enabled = true;
	}
}
