/*
 * Fills a UI Text label each frame according to the name of its GameObject, in English or Russian.
 * The label text comes from the Score, Player, UI_Lenta, Share, ScrollLevel and ScrollStand
 * components. Awake looks these up by scene object name and reads the language from PlayerPrefs
 * once; Update then only formats values. Labels that mention death or loading are shown only in
 * gameplay scenes, meaning every scene other than Change, ChangeBeforeDeath and Main.
 */
using UnityEngine;

public class UI_Text : MonoBehaviour {
	
	public Font font;
	Share random;
	string language;
	ScrollLevel lockedLevel;
	ScrollStand lockedStand;
	UI_Lenta lenta;
	Player player;
	UnityEngine.UI.Text UI_text;
	Score score;
	/// <summary>
	/// Objects are looked up by name. player and lenta are set only when their objects exist, and
	/// labels that read them need those objects present in the scene.
	/// </summary>
	void Awake () {
		if (GameObject.Find("Maxking")){
			lenta = GameObject.Find("Maxking").GetComponent<UI_Lenta>();
		}
		if (GameObject.Find("Player")){
			player = GameObject.Find("Player").GetComponent<Player>();
		}
		if (GameObject.Find("Player")){
			score = GameObject.Find("Score").GetComponent<Score>();
		}
		UI_text = transform.GetComponent<UnityEngine.UI.Text>();
		// Stand and Level are looked up only in the two Change scenes, so the NextText label works
		// only there.
		if (Application.loadedLevelName == "Change" || Application.loadedLevelName == "ChangeBeforeDeath"){
			lockedStand = GameObject.Find("Stand").GetComponent<ScrollStand>();
			lockedLevel = GameObject.Find("Level").GetComponent<ScrollLevel>();
		}
		random = GameObject.Find ("Maxking").GetComponent<Share> ();
		// The language is read once, so a later change to the Language preference shows only after
		// this object is created again.
		language = PlayerPrefs.GetString ("Language");
		// While the player is alive, this sets the MiddleText object to the loading label,
		// whichever object this component sits on.
		if (GameObject.Find("Player") && !player.death) {
		switch (language) {
			case "English":
				GameObject.Find("MiddleText").GetComponent<UnityEngine.UI.Text>().text = "Loading";
				break;
			case "Russian":
				GameObject.Find("MiddleText").GetComponent<UnityEngine.UI.Text>().text = "Загрузка";
				break;
			}
		}
	}
	
	/// <summary>
	/// A language other than English or Russian matches no case, so the label keeps its previous
	/// text.
	/// </summary>
	void Update () {
		switch (language) {
		case "English":
			break;
		case "Russian":
			// Only Russian swaps in the font assigned to this component; English keeps the Text
			// component's own font.
			UI_text.font = font;
			break;
		}

		// The GameObject's name selects which label to build; any other name leaves the text
		// untouched.
		switch(transform.name){
		case "Highscore":
			switch (language) {
			case "English":
				UI_text.text = "Highscore: " + score.highScore;
				break;
			case "Russian":
				UI_text.text = "Рекорд: " + score.highScore;
				break;
			}
			break;
		case "Score":
			switch (language) {
			case "English":
				UI_text.text = "Score: " + score.score;
				break;
			case "Russian":
				UI_text.text = "Счет: " + score.score;
				break;
			}
			break;
		case "CoinScore":
			switch (language) {
			case "English":
				UI_text.text = "Coin: " + player.coin;
				break;
			case "Russian":
				UI_text.text = "Монет: " + player.coin;
				break;
			}
			break;
		case "Multiply":
			// This label is the same in every language, for example "X2" when coinMultiply is 2.
			UI_text.text = "X" + player.coinMultiply;
			break;
		case "MissionTopText":
			switch (language) {
			case "English":
				UI_text.text = "Mission     Coin x" + player.coinMultiply;
				break;
			case "Russian":
				UI_text.text = "Задания   Множитель монет x" + player.coinMultiply;
				break;
			}
			break;
		case "TopText":
			if (Application.loadedLevelName != "Change" && Application.loadedLevelName != "ChangeBeforeDeath" && Application.loadedLevelName != "Main"){
				if (player.death){
					switch (language){
					case "English":
						UI_text.text = "You faster than " + random.random + "% of people.";
						break;
					case "Russian":
						UI_text.text = "Вы быстрее, чем " + random.random + "% людей.";
						break;
					}
				}
				// This check comes after the death text, so when changeText is set it overwrites
				// the death text in the same frame.
				if (lenta.changeText){
					UI_text.text = "Physics Trials";
				}
			}
			break;
		case "MiddleText":
			if (Application.loadedLevelName != "Change" && Application.loadedLevelName != "ChangeBeforeDeath" && Application.loadedLevelName != "Main"){
				if (player.death){
					switch (language){
					case "English":
						UI_text.text = "Coin: " + player.coinCountForUI + " x" + player.coinMultiply + "     Score: " + score.count;
						break;
					case "Russian":
						UI_text.text = "Монет: " + player.coinCountForUI + " x" + player.coinMultiply + "     Счет: " + score.count;
						break;
					}
				}
				if (lenta.changeText){
					switch (language) {
					case "English":
						UI_text.text = "Loading";
						break;
					case "Russian":
						UI_text.text = "Загрузка";
						break;
					}
				}
			}
			break;
		case "BottomText":
			if (Application.loadedLevelName != "Change" && Application.loadedLevelName != "ChangeBeforeDeath" && Application.loadedLevelName != "Main"){
				if (player.death){
					switch (language){
					case "English":
						UI_text.text = "Touch to continue";
						break;
					case "Russian":
						UI_text.text = "Коснитесь, чтобы продолжить";
						break;
					}
				}
				if (lenta.changeText){
					UI_text.text = string.Empty;
				}
			}
			break;
		case "NextText":
			switch (language) {
			case "English":
				// Shows Buy when either the selected level or the selected stand is locked;
				// otherwise it shows Next.
				if (lockedLevel.locked || lockedStand.locked){
					UI_text.text = "Buy";
				}
				else{
					UI_text.text = "Next";
				}
				break;
			case "Russian":
				if (lockedLevel.locked || lockedStand.locked){
					UI_text.text = "Купить";
				}
				else{
					UI_text.text = "Вперед";
				}
				break;
			}
			break;
		case "CoinScoreUpdate":
			switch (language) {
			case "English":
				// Reads the saved coin total from PlayerPrefs rather than from the live
				// player.coin value.
				UI_text.text = "Coin: " + PlayerPrefs.GetInt("Coin");
				break;
			case "Russian":
				UI_text.text = "Монет: " + PlayerPrefs.GetInt("Coin");
				break;
			}
			break;
		}
	}
}
