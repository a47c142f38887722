/*
 * Pulls this object toward the player while the magnet power-up is active. This begins only after
 * the object has entered the trigger named "ColliderForMagnet".
 */
using UnityEngine;

public class Magnetism : MonoBehaviour {

	MagnetTime magnet;

	public int speed;

	Transform player;

	bool magnetism;

	void Awake () 
	{
		magnet = GameObject.Find ("MagnetTime").GetComponent<MagnetTime>();

		player = GameObject.Find ("Player").transform;
	}

	void Update () 
	{
		if (magnetism == true && magnet.magnet == true)
		{
			if (player.position.x > transform.position.x) 
			{
				// Each axis moves independently by speed × deltaTime, so the object moves
				// diagonally until one axis lines up.
				transform.position = new Vector3 (transform.position.x + Time.deltaTime * speed, transform.position.y, transform.position.z);
			}
			
			if (player.position.x < transform.position.x) 
			{
				transform.position = new Vector3 (transform.position.x - Time.deltaTime * speed, transform.position.y, transform.position.z);
			}

			if (player.position.y > transform.position.y) 
			{
				transform.position = new Vector3 (transform.position.x, transform.position.y + Time.deltaTime * speed, transform.position.z);
			}
			
			if (player.position.y < transform.position.y) 
			{
				transform.position = new Vector3 (transform.position.x, transform.position.y - Time.deltaTime * speed, transform.position.z);
			}
		}
	}

	/// <summary>
	/// magnetism is never cleared, so a later magnet activation pulls this object again.
	/// </summary>
	void OnTriggerEnter (Collider col) 
	{
		if (col.gameObject.name == "ColliderForMagnet") 
		{
			magnetism = true;
		}
		
	}
}
