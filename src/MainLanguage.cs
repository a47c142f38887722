/*
 * Sets main-menu labels and fonts for the saved language. It rereads PlayerPrefs every frame, so a
 * change made through the language buttons shows at once. English uses rocko, Russian uses font,
 * and any other value keeps the scene's own texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainLanguage : MonoBehaviour {

	public Font font;
	public Font rocko;

	string language;

	Text play;

	Text loading;

	Text daily;

	Text rateText;

	Text backText;

	Text settingBackText;

	void Awake () 
	{
		loading = GameObject.Find ("Loading").GetComponent<Text>();

		play = GameObject.Find ("PlayText").GetComponent<Text>();

		rateText = GameObject.Find ("RateText").GetComponent<Text>();

		backText = GameObject.Find ("BackText").GetComponent<Text>();

		daily = GameObject.Find ("DailyChallengeText").GetComponent<Text>();

		settingBackText = GameObject.Find ("SettingBackText").GetComponent<Text>();
	}

	void Update () 
	{
		language = PlayerPrefs.GetString ("Language");

		switch (language) 
		{
			case "English":

				play.font = rocko;
				loading.font = rocko;
				rateText.font = rocko;
				
				backText.font = rocko;
				
				daily.font = rocko;

				play.text = "Play";
			
				loading.text = "Loading";

				rateText.text = "Rate";

				// SettingBackText gets the text only; its font is never changed here.
				backText.text = settingBackText.text = "Back";

				daily.text = "Daily challenge";

				break;

			case "Russian":

				play.font = font;
				loading.font = font;
				rateText.font = font;
				
				backText.font = font;
				
				daily.font = font;

				play.text = "Играть";

				loading.text = "Загрузка";

				rateText.text = "Оценить";

				backText.text = settingBackText.text = "Назад";

				// Only these two language values are handled; the switch has no default case.
				daily.text = "Ежедневное испытание";
				
				break;
		}	
	}
}
