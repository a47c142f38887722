/*
 * Shield pickup: when an object named Player enters its trigger, it sets the Spell component's
 * shieldPickup flag and destroys itself.
 */
using UnityEngine;

public class shieldPickup : MonoBehaviour {

	Spell shield;
	void Awake () {
		shield = GameObject.Find("Spell").GetComponent<Spell>();
	}

	void OnTriggerEnter(Collider col){
        if (col.gameObject.name == "Player") {
            shield.shieldPickup = true;
            Destroy(gameObject);
        }
	}

}
