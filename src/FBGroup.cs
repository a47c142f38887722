/*
 * Checks a UITouch flag each frame and opens an external page once per touch, clearing the flag
 * afterwards.
 */
using UnityEngine;

public class FBGroup : MonoBehaviour 
{
	UITouch touch;

	void Awake() 
	{
		touch = GameObject.Find ("fb").GetComponent<UITouch>();
	}

	void Update()
	{
		if(touch.touched == true) 
		{
			Application.OpenURL("https://community.example/physics-trials");
			touch.touched = false;
		}
	}
}
