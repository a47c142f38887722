using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Announces a completed mission or the daily reward: the header and the text show on this object's
/// Text for showTime seconds, then it hides.
/// </summary>
public class MissionCompletedText : MonoBehaviour 
{
	const float showTime = 3;

	int messageCount;

	Text text;

	void Awake () 
	{
		text = transform.GetComponent<Text>();
	}

	public void MessageEnabled (string message, string header)
	{
		text.text = header + "\n" + message;
		text.enabled = true;

		messageCount ++;

		StartCoroutine (Hide (messageCount));
	}

	/// <summary>
	/// A newer message keeps the text up for its own full time.
	/// </summary>
	IEnumerator Hide (int count)
	{
		yield return new WaitForSeconds (showTime);

		if (count == messageCount) 
		{
			text.enabled = false;
		}
	}
}
