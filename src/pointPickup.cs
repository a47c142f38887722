using UnityEngine;

public class pointPickup : MonoBehaviour 
{
	TimeCount time;

	void Awake () 
	{
		time = GameObject.Find ("Time").GetComponent<TimeCount>();
	}

	void OnTriggerEnter (Collider col)
	{
		// Player contact sets pointPickup on TimeCount, which resets the countdown to 60 s, and
		// removes this pickup.
		if (col.gameObject.name == "Player") 
		{
			time.pointPickup = true;

			Destroy (gameObject);
		}
	}
}
