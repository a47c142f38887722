using UnityEngine;

/// <summary>
/// Pickup adds one coin to the Player's counter and removes itself so it is collected once.
/// </summary>
public class Coin : MonoBehaviour 
{
	public AudioClip coinPickup;

	Player coin;

	void Awake()
	{
		coin = GameObject.Find ("Player").GetComponent<Player> ();
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			coin.coin++;
			AudioSource.PlayClipAtPoint (coinPickup, transform.position);
			Destroy (gameObject);
		}
	}
}
