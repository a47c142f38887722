/*
 * Drives the front ATV wheel spin animation from the player's horizontal speed on the ground and
 * from the steering buttons in the air.
 */
using UnityEngine;

public class wheel : MonoBehaviour {
	public float speedAnim;
	Animation anim;
	Player player;
	UITouch rightButton;
	UITouch leftButton;
	void Awake () {
		rightButton = GameObject.Find ("RightButton").GetComponent<UITouch> ();
		leftButton = GameObject.Find ("LeftButton").GetComponent<UITouch> ();
		player = GameObject.Find("Player").GetComponent<Player>();
		anim = transform.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		if (player.grounded){
			// On the ground the speed follows the player directly, for example speedX -30 gives an
			// animation speed of 2.
			speedAnim = player.speedX/-15;
		}


		if (player.grounded == false){
			// In the air, each frame a held button nudges the speed by 0.05. The nudge stops once
			// the speed reaches 3 or -3.
			if (rightButton.began == true && speedAnim < 3){
				speedAnim += 0.05f;
			}
			if (leftButton.began == true && speedAnim > -3){
				speedAnim -= 0.05f;
			}
		}


		// Only the two front wheels apply the speed, each to its own clip; other objects compute
		// it without applying it.
		if (transform.name == "ForwardRightWheelATV"){
			anim["Wheel"].speed = speedAnim;
		}
		if (transform.name == "ForwardLeftWheelATV"){
			anim["Wheel_Left"].speed = speedAnim;
		}
	}
}
