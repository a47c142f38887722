using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the magnet power-up timer and its on-screen indicators. Another script sets the public
/// magnet flag. MagnetUpdate, polled every 0.1 s, starts a countdown of timeMagnetism seconds,
/// shows the remaining whole seconds, and hides everything and clears the flag at zero.
/// </summary>
public class MagnetTime : MonoBehaviour {

	public bool magnet;

	public int useMagnetCount;

	bool onlyOne;

	float timeMagnetismStart;

	float time;

	/// <summary>
	/// Duration in seconds; Start copies it to timeMagnetismStart because timeMagnetism is then
	/// reused as the end time.
	/// </summary>
	float timeMagnetism = 10;

	float realTimeMagnetism;

	Text textTime;

	Image magnetBack;

	Image magnetImage;

	MeshRenderer circle;
	
	void Awake () 
	{
		textTime = transform.GetComponent<Text>();

		magnetBack = GameObject.Find ("Magnet").GetComponent<Image>();

		magnetImage = GameObject.Find ("MagnetImage").GetComponent<Image>();

		circle = GameObject.Find ("CircleMagnet").GetComponent<MeshRenderer>();
	}

	void Start () 
	{
		timeMagnetismStart = timeMagnetism;

		InvokeRepeating ("MagnetUpdate", 0.05f, 0.1f);
	}
	
	void MagnetUpdate () 
	{
		// onlyOne blocks a repeat start while a countdown runs, so setting magnet again does not
		// extend it. Each start adds one to useMagnetCount.
		if (magnet == true && onlyOne == false) 
		{
			onlyOne =  true;

			useMagnetCount++;

			circle.enabled = true;
			textTime.enabled = true;
			magnetBack.enabled = true;
			magnetImage.enabled = true;

			// End time in whole level seconds. Example: activation at 23.4 s gives 10 + 23 = 33.
			timeMagnetism = timeMagnetismStart + (int)Time.timeSinceLevelLoad;
		}

		// time holds rounded level time and stops advancing past the end time. Because it moves in
		// whole steps, remaining time reaches exactly 0.
		if (time <= timeMagnetism) 
		{
			time = Mathf.Round (Time.timeSinceLevelLoad);
		}

		// Example: end 33, level time 28.6 rounds to 29, leaving 4 seconds shown.
		realTimeMagnetism = timeMagnetism - time;

		if (realTimeMagnetism == 0) 
		{
			onlyOne = false;

			magnet = false;

			circle.enabled = false;
			textTime.enabled = false;
			magnetBack.enabled = false;
			magnetImage.enabled = false;
		}

		textTime.text = "" + realTimeMagnetism;
	}
}
