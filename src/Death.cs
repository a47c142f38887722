/*
 * Calls the player's Death method on every physics step in which this body touches an object
 * tagged Kill.
 */
using UnityEngine;

public class Death : MonoBehaviour 
{
	Player player;

	void Awake () 
	{
		player = GameObject.Find ("Player").GetComponent<Player>();
	}

	void OnCollisionStay (Collision col) 
	{
		if(col.gameObject.tag == "Kill") 
		{
			player.Death();
		}
	}
}
