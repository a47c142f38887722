/*
 * Builds a share message with a random percentage and opens a share page on VK or Twitter. Both
 * share methods first call Description to fill in the text for the saved language.
 */
using UnityEngine;

public class Share : MonoBehaviour 
{
	string ApplicationLink = "http://www.windowsphone.com/en-us/store/app/gravity-trials-3d/00000000-0000-0000-0000-000000000000";

	string Title = "Gravity Trials";

	string description;

	string language;

	string ImageUrl;

	string level;

	public int random;

	Score score;

	void Start()
	{
		score = GameObject.Find ("Score").GetComponent<Score> ();

		language = PlayerPrefs.GetString ("Language");

		switch (Application.loadedLevelName) 
		{
			case "Test":

				level = "по пустыне";

				break;


			case "Mars":

				level = "по Марсу";

				break;
		}
		
		// The int overload of Random.Range excludes its upper bound, giving 60 to 94. The value is
		// set once, so repeated shares in a scene use the same number.
		random = Random.Range (60, 95);
	}

	void VK()
	{
		Description();

		Application.OpenURL("http://vk.com/share.php?url=" + ApplicationLink + "&title=" + Title + "&description=" + description + "&image=" + ImageUrl);

	}

	void Description()
	{
		// For any language other than Russian or English, description keeps its previous value,
		// which is null before the first match. String concatenation then treats it as empty text.
		switch (language) 
		{

			case "Russian":

				description = 

					"Я быстрее, чем " + random + "% людей. А как быстр ты?";

				break;

			case "English":

				description = 

					"I faster than " + random + "% of people. How fast are you?";

				break; 
		}
	}

	void Twitter()
	{
		Description();

		Application.OpenURL("http://twitter.com/intent/tweet?text=" 

		                    + WWW.EscapeURL(description + " #GravityTrials") 

		                    + "&url=" + WWW.EscapeURL(ApplicationLink) 

		                    + "&related=" + WWW.EscapeURL(string.Empty) 

		                    + "&lang=" + WWW.EscapeURL("en"));

	}

}
