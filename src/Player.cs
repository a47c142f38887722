using UnityEngine;

/// <summary>
/// The vehicle the user drives, on the object "Player" with a Rigidbody and a collider. On the ground
/// the right button drives forward (-x) and the left one brakes; in the air they turn the body, and
/// each full turn counts a flip. The chosen vehicle's upgrade levels add to drive, turn and down force.
/// </summary>
public class Player : MonoBehaviour 
{
	public int coin;
	public int coinMultiply = 1;
	public int coinCountForUI;
	public int flipMission;

	public float speedX;
	public float speedXAbs;

	public bool grounded;
	public bool acceleration;
	public bool shieldActivation;
	public bool oneAirTime;
	public bool oneFlight;
	public bool oneHugeJump = true;
	public bool death;

	const float gravity = 9.81f;
	const float drive = 10;
	const float brake = 20;
	const float topSpeed = 25;
	const float turn = 180;
	const float nitroPush = 15;
	const float nitroTime = 2;

	// What one upgrade level adds: to the top speed, to the turn in degrees per second, and to the
	// fall in the air.
	const float speedStep = 2;
	const float turnStep = 30;
	const float downForceStep = 1;

	// Mission thresholds: seconds in one stretch in the air, flight length along x, height of a jump.
	const float airTimeMission = 2;
	const float longFlight = 50;
	const float hugeJump = 15;

	// How far the body sinks into the track, so that the two keep touching.
	const float skin = 0.01f;

	int speedLevel;
	int rotateLevel;
	int downForceLevel;

	bool touching;
	float angle;
	float turned;
	float airTime;
	float nitroLeft;
	float takeOffX;
	float topY;

	Rigidbody body;
	UITouch rightButton;
	UITouch leftButton;
	UI_Lenta lenta;

	void Awake () 
	{
		body = transform.rigidbody;
		rightButton = GameObject.Find ("RightButton").GetComponent<UITouch> ();
		leftButton = GameObject.Find ("LeftButton").GetComponent<UITouch> ();
		lenta = GameObject.Find ("Maxking").GetComponent<UI_Lenta> ();

		// 1 Bycicle, 2 Moto, 3 ATV, as Price names their upgrades.
		string vehicle = "Bycicle";
		if (PlayerPrefs.GetInt ("Auto") == 2) 
		{
			vehicle = "Moto";
		}
		if (PlayerPrefs.GetInt ("Auto") == 3) 
		{
			vehicle = "ATV";
		}

		speedLevel = PlayerPrefs.GetInt ("Speed" + vehicle);
		rotateLevel = PlayerPrefs.GetInt ("Rotate" + vehicle);
		downForceLevel = PlayerPrefs.GetInt ("DownForce" + vehicle);
	}

	void Update () 
	{
		float dt = Time.deltaTime;
		Vector3 velocity = body.velocity;

		coinMultiply = Mathf.Max (1, PlayerPrefs.GetInt ("Mission"));

		if (touching && !grounded) 
		{
			Land ();
		}
		if (!touching && grounded) 
		{
			takeOffX = transform.position.x;
			topY = transform.position.y;
			airTime = 0;
			turned = 0;
		}
		grounded = touching;
		touching = false;

		// After death the vehicle brakes to a stop.
		if (grounded) 
		{
			float top = -(topSpeed + speedStep * speedLevel);

			if (rightButton.began && !death && velocity.x > top) 
			{
				velocity.x = Mathf.Max (velocity.x - drive * dt, top);
			}
			if (leftButton.began || death) 
			{
				velocity.x = Mathf.MoveTowards (velocity.x, 0, brake * dt);
			}
		}

		if (!grounded) 
		{
			velocity.y -= (gravity + downForceStep * downForceLevel) * dt;
			airTime += dt;
			topY = Mathf.Max (topY, transform.position.y);

			if (airTime >= airTimeMission) 
			{
				oneAirTime = true;
			}

			if (!death) 
			{
				Turn (((rightButton.began ? 1 : 0) - (leftButton.began ? 1 : 0)) * (turn + turnStep * rotateLevel) * dt);
			}
		}

		// Nitro: one push forward, and acceleration stays on for nitroTime.
		if (acceleration) 
		{
			if (nitroLeft <= 0) 
			{
				nitroLeft = nitroTime;
				velocity.x -= nitroPush;
			}

			nitroLeft -= dt;

			if (nitroLeft <= 0) 
			{
				acceleration = false;
			}
		}

		body.velocity = velocity;
		speedX = velocity.x;
		speedXAbs = Mathf.Abs (speedX);
	}

	void Turn (float degrees) 
	{
		angle += degrees;
		turned += degrees;
		transform.rotation = Quaternion.Euler (0, 0, angle);

		if (Mathf.Abs (turned) >= 360) 
		{
			turned -= turned > 0 ? 360 : -360;
			flipMission ++;
			lenta.Tricks (PlayerPrefs.GetString ("Language") == "Russian" ? "Сальто" : "Flip");
		}
	}

	/// <summary>
	/// Lands upright when the body is within 90 degrees of level; otherwise it stays over, and the
	/// rider's Death collider meets the ground.
	/// </summary>
	void Land () 
	{
		angle %= 360;

		if (Mathf.Abs (angle) <= 90 || Mathf.Abs (angle) >= 270) 
		{
			angle = 0;
			transform.rotation = Quaternion.identity;
		}

		if (Mathf.Abs (transform.position.x - takeOffX) >= longFlight) 
		{
			oneFlight = true;
		}
		if (topY - transform.position.y >= hugeJump) 
		{
			oneHugeJump = false;
		}
	}

	/// <summary>
	/// The body rests on top of the track it touches.
	/// </summary>
	void OnCollisionStay (Collision col) 
	{
		touching = true;

		float top = col.collider.bounds.max.y + transform.GetComponent<Collider> ().bounds.size.y / 2 - skin;

		if (transform.position.y < top) 
		{
			transform.position = new Vector3 (transform.position.x, top, transform.position.z);
		}
		if (body.velocity.y < 0) 
		{
			body.velocity = new Vector3 (body.velocity.x, 0, body.velocity.z);
		}
	}

	void OnCollisionEnter (Collision col) 
	{
		OnCollisionStay (col);
	}

	/// <summary>
	/// Ends the run once, and not while the shield is on: the run's coins times the multiplier are
	/// saved, the game-over ribbons play and "Touch to continue" starts.
	/// </summary>
	public void Death () 
	{
		if (death || shieldActivation) 
		{
			return;
		}

		death = true;
		coinCountForUI = coin;
		PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") + coin * coinMultiply);
		lenta.gameOver = true;
		GameObject.Find ("Touch to continue").GetComponent<UITouch> ().enabled = true;
		GameObject.Find ("Touch to continue").GetComponent<LoadChangeUpgrade> ().enabled = true;
	}
}
