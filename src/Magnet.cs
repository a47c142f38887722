/*
 * A pickup that turns on Spell's magnetPickup when the object named "Player" enters its trigger,
 * then removes itself.
 */
using UnityEngine;

public class Magnet : MonoBehaviour 
{
	Spell magnet;

	void Awake () 
	{
		magnet = GameObject.Find ("Spell").GetComponent<Spell>();
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "Player") 
		{
			magnet.magnetPickup = true;

			Destroy (gameObject);
		}
	}
}
