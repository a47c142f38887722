/*
 * Reacts to a touch on this object's UITouch by showing the "Transparent" overlay and playing the
 * "Message" and "Message2" animations at double speed.
 */
using UnityEngine;

public class DailyChangeButton : MonoBehaviour {

	UITouch touched;

	Animation anim;

	GUITexture trans;

	Animation play;

	void Awake () 
	{
		play = GameObject.Find ("Play").GetComponent<Animation> ();

		trans = GameObject.Find ("Transparent").guiTexture;

		anim = GameObject.Find ("DailyChallengeLenta").GetComponent<Animation> ();

		touched = transform.GetComponent<UITouch>();
	}

	void Update () 
	{
		if (touched.touched) 
		{
			trans.enabled = true;

			anim["Message"].speed = 2;

			anim.Play ("Message");

			play["Message2"].speed = 2;

			play.Play ("Message2");

			// The flag is cleared after handling so the animations start only once per touch
			// rather than on every frame.
			touched.touched = false;
		}
	}
}
