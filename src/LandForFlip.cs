/*
 * Keeps this object 5 units straight below the player, updated every frame.
 */
using UnityEngine;

public class LandForFlip : MonoBehaviour {

	GameObject player;

	void Awake () 
	{
		player = GameObject.Find ("Player");
	}

	void Update () 
	{
		transform.position = player.transform.position + (Vector3.down * 5f);
	}
}
