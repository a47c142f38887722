/*
 * Shows how far the player is from the next distance medal, along with that medal's sprite. Once a
 * second, Determination picks the first medal still present and stores its x position. Update then
 * subtracts the player's x from it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceMedal : MonoBehaviour {

	public Sprite[] medalSprite;

	int distance;

	int medalX;

	Text text;

	Image medalImage;

	Transform player;

	GameObject medal1;
	GameObject medal2;
	GameObject medal3;
	GameObject medal4;

	void Start () 
	{
		medalImage = GameObject.Find ("MedalImage").GetComponent<Image> ();

		text = GameObject.Find ("DistanceMedal").GetComponent<Text> ();

		player = GameObject.Find ("Player").transform;

		medal1 = GameObject.Find ("Medal1");

		medal2 = GameObject.Find ("Medal2");

		medal3 = GameObject.Find ("Medal3");

		medal4 = GameObject.Find ("Medal4");

		InvokeRepeating ("Determination", 0, 1f);
	}

	void Determination()
	{
		// A destroyed GameObject compares equal to false. The checks therefore run from the
		// furthest medal back: if Medal3 is gone the target is Medal4, and so on, down to Medal1
		// when none are gone.
		if (medal3 == false) 
		{
			medalX = (int)medal4.transform.position.x;

			medalImage.sprite = medalSprite [3];
		}
		
		else if (medal2 == false) 
		{
			medalX = (int)medal3.transform.position.x;

			medalImage.sprite = medalSprite [2];
		}
		
		else if (medal1 == false) 
		{
			medalX = (int)medal2.transform.position.x;

			medalImage.sprite = medalSprite [1];
		}

		else
		{
			medalX = (int)medal1.transform.position.x;

			medalImage.sprite = medalSprite [0];
		}

	}

	void Update () 
	{
		// Both x values are taken as magnitudes, so the count works along the negative x axis.
		// Example: medalX = -500 and player x = -120 give 500 - 120 = 380.
		distance = (int)(Mathf.Abs (medalX) - Mathf.Abs (player.position.x));

		text.text = distance.ToString (); 
	}
}
