using UnityEngine;

public class nitroPickup : MonoBehaviour 
{
	Spell nitro;

	void Awake () 
	{
		nitro = GameObject.Find ("Spell").GetComponent<Spell>();
	}

	void OnTriggerEnter (Collider col)
	{
		// Player contact sets nitroPickup on Spell, which fills a free nitro slot, and removes this
		// pickup.
		if (col.gameObject.name == "Player") 
		{
			nitro.nitroPickup = true;

			Destroy (gameObject);
		}
	}
}
