/*
 * A trigger pickup: when a collider tagged Player enters, it adds one coin to the player, plays a
 * sound and removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour 
{
	public AudioClip coinPickup;

	Player player;

	void Awake()
	{
		player = GameObject.Find ("Player").GetComponent<Player> ();
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			player.coin++;
			AudioSource.PlayClipAtPoint (coinPickup, transform.position);
			Destroy (gameObject);
		}
	}
}
