/*
 * Drives the camera from the player's motion: field of view widens with horizontal speed, and the
 * camera Animator's playback speed follows acceleration, ground contact and speed. The camera
 * references are fetched 0.1 seconds after Awake, and start keeps Update idle until then.
 */
using UnityEngine;
using System.Collections;

public class FieldView : MonoBehaviour 
{
	public float speed;
	public float field;
	public float anim;

	bool start;

	Camera camera;
	Animator cameraAnim;
	Transform transformPL;
	Player player;

	void Awake() 
	{
		StartCoroutine (Camera ());
		transformPL = GameObject.Find ("Player").transform;
		player = GameObject.Find ("Player").GetComponent<Player> ();
	}

	void Update() 
	{
		if(start == true)
		{
			speed = Mathf.Abs(transformPL.rigidbody.velocity.x);
			// For example, 45 units per second gives 45 / 4.5 + 90 = 100 degrees.
			field = speed / 4.5f + 90f;
			camera.fieldOfView = field;

			if(player.acceleration == true)
			{
				cameraAnim.speed = 1;
			}

			if(player.acceleration == false)
			{
				if(player.grounded == true)
				{
					// At zero speed anim keeps its last value.
					if(speed > 0)
					{
						anim = speed / 25;
					}

					cameraAnim.speed = anim;
				}

				else 
					
					if(cameraAnim.speed > 0.1)
					{
						// In the air the animation slows by 10 per second until it is 0.1 or
						// below.
						cameraAnim.speed -= Time.deltaTime * 10;
					}
			}
		}
	}

	IEnumerator Camera()
	{
		yield return new WaitForSeconds(0.1f);
		cameraAnim = GameObject.Find ("Camera").GetComponent<Animator>();
		camera = GameObject.Find ("Camera").GetComponent<Camera>();
		start = true;
	}
}
