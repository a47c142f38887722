/*
 * Runs the animated ribbon panels of a scene. Each panel is a legacy Animation that slides with
 * the clips GameOver_LentaIn and GameOver_LentaOut. Awake fetches the objects by name, and some
 * are fetched only in certain scenes. Coroutines order the slides with WaitForSeconds delays and
 * switch Image, Button and Text components on or off while panels are hidden. Other scripts drive
 * it through the gameOver flag, OnPause, OffPause, DailyChallengeOut, voidInLenta and Tricks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_Lenta : MonoBehaviour 
{
	/// <summary>
	/// Re-read from PlayerPrefs every frame; SettingIn shows VolumeOn for 0 and VolumeOff for 1,
	/// and any other value leaves both buttons as they were.
	/// </summary>
	private int volume;
	private string language;
	private Player player;
	private Animation top;
	private Color startColor;
	private Animation middle;
	private Animation bottom;
	private Animation lenta1;
	private Animation lenta3;
	private Animation lenta5;
	private Animation lenta7;
	private Text middleText;
	private Image middleImage;
	private Button bottomButton;
	private Animation missionTop;
	private Animation mission1;
	private Animation mission2;
	private Animation mission3;
	private Animation missionBottom;
	private Animation dailyChallenge;
	private Animation dailyChallengeBottom;
	public Color flipColor;
	public bool gameOver;
	public bool changeText;
	
	void Awake () 
	{
		// Start compares this with string.Empty to choose between the language picker and the main
		// menu in the Main scene.
		language = PlayerPrefs.GetString("Language");
		
		// Player is fetched only when present, so player stays null in scenes that lack it.
		if (GameObject.Find("Player")) 
		{
			player = GameObject.Find("Player").GetComponent<Player>();				
		}
		
		middleImage = GameObject.Find("MainLenta_MiddleLenta").GetComponent<Image>();		
		
		if (GameObject.Find("MiddleText")) 
		{
			middleText = GameObject.Find("MiddleText").GetComponent<Text>();
		}
		
		top = GameObject.Find("MainLenta_TopLenta").GetComponent<Animation>();
		middle = GameObject.Find("MainLenta_MiddleLenta").GetComponent<Animation>();
		bottom = GameObject.Find("MainLenta_BottomLenta").GetComponent<Animation>();
		bottomButton = GameObject.Find("MainLenta_BottomLenta").GetComponent<Button>();
		lenta1 = GameObject.Find("Lenta_1").GetComponent<Animation>();
		lenta3 = GameObject.Find("Lenta_3").GetComponent<Animation>();
		lenta5 = GameObject.Find("Lenta_5").GetComponent<Animation>();
		lenta7 = GameObject.Find("Lenta_7").GetComponent<Animation>();
		
		// Daily-challenge panels are fetched only in Main and mission panels only in scenes other
		// than Change, ChangeBeforeDeath and Main; elsewhere these fields stay null, so
		// DailyChallengeOut, MissionIn and MissionOut need the matching scene.
		if (Application.loadedLevelName == "Main") 
		{	
			dailyChallenge = GameObject.Find("DailyChallengeLenta").GetComponent<Animation>();
			dailyChallengeBottom = GameObject.Find("DailyChallenge_BottomLenta").GetComponent<Animation>();
		}
		
		if (Application.loadedLevelName != "Change" && 
			Application.loadedLevelName != "ChangeBeforeDeath" &&  
			Application.loadedLevelName != "Main") 
		{
			missionTop = GameObject.Find("Mission_Top").GetComponent<Animation>();
			mission1 = GameObject.Find("Mission_1").GetComponent<Animation>();
			mission2 = GameObject.Find("Mission_2").GetComponent<Animation>();
			mission3 = GameObject.Find("Mission_3").GetComponent<Animation>();
			missionBottom = GameObject.Find("Mission_Bottom").GetComponent<Animation>();
		}
		
		// The ribbon's scene colour is kept so the flipColor tint from Tricks can be undone later.
		startColor = middleImage.color;
	}
	
	void Start () 
	{
		// Outside Main, scenes open by sliding the ribbons away; Main instead starts with the
		// language picker or the menu.
		if (Application.loadedLevelName != "Main") 
		{
			StartCoroutine(StartOutAnimation());				
		}
			
		if(Application.loadedLevelName == "Main") 
		{
			if (language == string.Empty) 
			{
				LanguageIn();
			} 
			else 
			{
				// With a language already stored, the picker objects are destroyed and Play is
				// enabled straight away, skipping LanguageOut.
				Destroy (GameObject.Find ("English"));
				Destroy (GameObject.Find ("Russian"));
				
				GameObject.Find("Play").GetComponent<Image>().enabled = true;
				GameObject.Find("Play").GetComponent<Button>().enabled = true;
				GameObject.Find("PlayText").GetComponent<Text>().enabled = true;
				
				StartCoroutine(MainIn());
			}
		}
	}
	
	void Update () 
	{
		volume = PlayerPrefs.GetInt("Volume");

		// gameOver is a one-shot trigger; it is cleared right after the coroutine starts, so each
		// time another script sets it, GameOver runs once rather than every frame.
		if (gameOver) 
		{
			StartCoroutine(GameOver());
			gameOver = false;
		}
		
		// While the player is dead in a gameplay scene, the middle ribbon is reset to its saved
		// colour each frame, overriding any Tricks tint.
		if (Application.loadedLevelName != "Change" && 
			Application.loadedLevelName != "ChangeBeforeDeath" &&  
			Application.loadedLevelName != "Main" && player.death) 
		{
			middleImage.color = startColor;						
		}
	}
	
	private IEnumerator SettingIn() 
	{
		// At speed 3 the bottom ribbon slides out fast. The 0.25 s wait lets the menu buttons swap
		// while it is hidden, and then it slides back in.
		bottom["GameOver_LentaOut"].speed = 3;
		bottom.Play("GameOver_LentaOut");
				
		GameObject.Find("Setting").GetComponent<Image>().enabled = false;
		GameObject.Find("Setting").GetComponent<Button>().enabled = false;
		
		GameObject.Find("Fb").GetComponent<Image>().enabled = false;
		GameObject.Find("Fb").GetComponent<Button>().enabled = false;
		
		GameObject.Find("Rate").GetComponent<Image>().enabled = false;
		GameObject.Find("Rate").GetComponent<Button>().enabled = false;
		GameObject.Find("RateText").GetComponent<Text>().enabled = false;
		
		GameObject.Find("DailyChallenge").GetComponent<Image>().enabled = false;
		GameObject.Find("DailyChallenge").GetComponent<Button>().enabled = false;
		GameObject.Find("DailyChallengeText").GetComponent<Text>().enabled = false;
		
		yield return new WaitForSeconds(0.25f);
		
		GameObject.Find("SettingRussian").GetComponent<Image>().enabled = true;
		GameObject.Find("SettingRussian").GetComponent<Button>().enabled = true;
		
		GameObject.Find("SettingEnglish").GetComponent<Image>().enabled = true;
		GameObject.Find("SettingEnglish").GetComponent<Button>().enabled = true;
		
		GameObject.Find("SettingBack").GetComponent<Image>().enabled = true;
		GameObject.Find("SettingBack").GetComponent<Button>().enabled = true;
		GameObject.Find("SettingBackText").GetComponent<Text>().enabled = true;
		
		if (volume == 0) 
		{
			GameObject.Find("VolumeOn").GetComponent<Image>().enabled = true;
			GameObject.Find("VolumeOn").GetComponent<Button>().enabled = true;
			GameObject.Find("VolumeOff").GetComponent<Image>().enabled = false;
			GameObject.Find("VolumeOff").GetComponent<Button>().enabled = false;				
		}
			
		if (volume == 1) 
		{
			GameObject.Find("VolumeOn").GetComponent<Image>().enabled = false;
			GameObject.Find("VolumeOn").GetComponent<Button>().enabled = false;
			GameObject.Find("VolumeOff").GetComponent<Image>().enabled = true;
			GameObject.Find("VolumeOff").GetComponent<Button>().enabled = true;
		}
				
		bottom["GameOver_LentaIn"].speed = 3;
		bottom.Play("GameOver_LentaIn");
	}
	
	private IEnumerator SettingOut() 
	{
		bottom["GameOver_LentaOut"].speed = 3;
		bottom.Play("GameOver_LentaOut");

		GameObject.Find("Setting").GetComponent<Image>().enabled = true;
		GameObject.Find("Setting").GetComponent<Button>().enabled = true;
		
		GameObject.Find("Fb").GetComponent<Image>().enabled = true;
		GameObject.Find("Fb").GetComponent<Button>().enabled = true;
		
		GameObject.Find("Rate").GetComponent<Image>().enabled = true;
		GameObject.Find("Rate").GetComponent<Button>().enabled = true;
		GameObject.Find("RateText").GetComponent<Text>().enabled = true;
		
		GameObject.Find("DailyChallenge").GetComponent<Image>().enabled = true;
		GameObject.Find("DailyChallenge").GetComponent<Button>().enabled = true;
		GameObject.Find("DailyChallengeText").GetComponent<Text>().enabled = true;
		
		yield return new WaitForSeconds(0.25f);
		GameObject.Find("SettingRussian").GetComponent<Image>().enabled = false;
		GameObject.Find("SettingRussian").GetComponent<Button>().enabled = false;
		
		GameObject.Find("SettingEnglish").GetComponent<Image>().enabled = false;
		GameObject.Find("SettingEnglish").GetComponent<Button>().enabled = false;
		
		GameObject.Find("SettingBack").GetComponent<Image>().enabled = false;
		GameObject.Find("SettingBack").GetComponent<Button>().enabled = false;
		GameObject.Find("SettingBackText").GetComponent<Text>().enabled = false;
		
		GameObject.Find("VolumeOn").GetComponent<Image>().enabled = false;
		GameObject.Find("VolumeOn").GetComponent<Button>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<Image>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<Button>().enabled = false;
		
		GameObject.Find("VolumeOn").GetComponent<Image>().enabled = false;
		GameObject.Find("VolumeOn").GetComponent<Button>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<Image>().enabled = false;
		GameObject.Find("VolumeOff").GetComponent<Button>().enabled = false;
				
		bottom["GameOver_LentaIn"].speed = 3;
		bottom.Play("GameOver_LentaIn");
	}
	
	private void LanguageIn() 
	{
		middle.Play("GameOver_LentaIn");
	}
	
	/// <summary>
	/// The 0.5 s wait lets the middle ribbon finish leaving before the picker is destroyed and the
	/// menu appears.
	/// </summary>
	private IEnumerator LanguageOut() 
	{
		middle.Play("GameOver_LentaOut");
		yield return new WaitForSeconds(0.5f);

		Destroy (GameObject.Find ("English"));
		Destroy (GameObject.Find ("Russian"));
		
		GameObject.Find("Play").GetComponent<Image>().enabled = true;
		GameObject.Find("Play").GetComponent<Button>().enabled = true;
		GameObject.Find("PlayText").GetComponent<Text>().enabled = true;
		
		StartCoroutine(MainIn());
	}
	
	/// <summary>
	/// Top, middle and bottom ribbons enter one after another, 0.5 s apart.
	/// </summary>
	private IEnumerator MainIn() 
	{
		top.Play("GameOver_LentaIn");
		yield return new WaitForSeconds(0.5f);
		middle.Play("GameOver_LentaIn");
		yield return new WaitForSeconds(0.5f);
		bottom.Play("GameOver_LentaIn");
	}
	
	/// <summary>
	/// The menu objects are destroyed only after the ribbons have slid out. Then Loading is shown,
	/// and the ribbons and background come back in over it.
	/// </summary>
	private IEnumerator MainOut() 
	{	
		middle.Play("GameOver_LentaOut");
		bottom.Play("GameOver_LentaOut");	
		yield return new WaitForSeconds(0.5f);
		Destroy (GameObject.Find ("Play"));
		Destroy (GameObject.Find ("Rate"));
		Destroy (GameObject.Find ("DailyChallenge"));
		Destroy (GameObject.Find ("VolumeOn"));
		Destroy (GameObject.Find ("VolumeOff"));
		Destroy (GameObject.Find ("Fb"));
		Destroy (GameObject.Find ("Setting"));
		Destroy (GameObject.Find ("SettingRussian"));
		Destroy (GameObject.Find ("SettingEnglish"));
		Destroy (GameObject.Find ("SettingBack"));
		
		GameObject.Find("Loading").GetComponent<Text>().enabled = true;
		
		middle.Play("GameOver_LentaIn");
		bottom.Play("GameOver_LentaIn");
		
		BackgroundIn();
	}
	
	private void DailyChallengeIn() 
	{
		dailyChallenge.Play("GameOver_LentaIn");
		dailyChallengeBottom.Play("GameOver_LentaIn");
	}
	
	public void DailyChallengeOut() 
	{
		dailyChallenge.Play("GameOver_LentaOut");
		dailyChallengeBottom.Play("GameOver_LentaOut");
	}
	
	/// <summary>
	/// timeScale 0.001 slows the game almost to a stop. Scaled-time waits stretch a thousandfold,
	/// so a 0.5 s WaitForSeconds would last about 500 real seconds.
	/// </summary>
	public void OnPause() 
	{
		MissionIn();
		
		Time.timeScale = 0.001f;
	}
	
	/// <summary>
	/// Restores normal time so scaled waits and animations run at real speed again.
	/// </summary>
	public void OffPause() 
	{
		MissionOut();

		Time.timeScale = 1;
	}
	
	private void RestartOrQuit() 
	{
		OffPause();
		StartCoroutine(InLenta());
	}
	
	/// <summary>
	/// OffPause runs first, so the 0.5 s wait below lasts half a real second before Death is
	/// called.
	/// </summary>
	private IEnumerator Quit() 
	{
		OffPause();
		yield return new WaitForSeconds(0.5f);
		
		GameObject.Find("Player").GetComponent<Player>().Death();
	}
	
	/// <summary>
	/// Public wrapper so outside callers can start the InLenta coroutine.
	/// </summary>
	public void voidInLenta() 
	{
		StartCoroutine(InLenta());
	}
	
	private IEnumerator InLenta() 
	{
		middle.Play("GameOver_LentaIn");
		yield return new WaitForSeconds(0.5f);
		top.Play("GameOver_LentaIn");
		bottom.Play("GameOver_LentaIn");
		
		BackgroundIn();
	}
	
	private IEnumerator StartOutAnimation() 
	{
		bottom.Play("GameOver_LentaOut");
		BackgroundOut();
		yield return new WaitForSeconds(0.5f);
		
		top.Play("GameOver_LentaOut");
		yield return new WaitForSeconds(0.5f);
		
		middle.Play("GameOver_LentaOut");
	}
	
	/// <summary>
	/// Share buttons are shown at once. The bottom ribbon's button is enabled only after 0.5 + 0.75
	/// = 1.25 s, just as that ribbon slides in.
	/// </summary>
	private IEnumerator GameOver() 
	{
		GameObject.Find("VK").GetComponent<Image>().enabled = true;
		GameObject.Find("VK").GetComponent<Button>().enabled = true;
		GameObject.Find("Arrow").GetComponent<Image>().enabled = true;
		GameObject.Find("Twitter").GetComponent<Image>().enabled = true;
		GameObject.Find("Twitter").GetComponent<Button>().enabled = true;
		
		top.Play("GameOver_LentaIn");		
		BackgroundIn();
		
		yield return new WaitForSeconds(0.5f);
		middle.Play("GameOver_LentaIn");
		yield return new WaitForSeconds(0.75f);
		
		bottomButton.enabled = true;
		
		bottom.Play("GameOver_LentaIn");
	}
	
	private IEnumerator GameOverOut() 
	{
		GameObject.Find("VK").GetComponent<Image>().enabled = false;
		GameObject.Find("VK").GetComponent<Button>().enabled = false;
		GameObject.Find("Arrow").GetComponent<Image>().enabled = false;
		GameObject.Find("Twitter").GetComponent<Image>().enabled = false;
		GameObject.Find("Twitter").GetComponent<Button>().enabled = false;
		// Share buttons and the bottom button are disabled before the slide-out, so they cannot be
		// pressed mid-animation.
		bottomButton.enabled = false;
		
		top.Play("GameOver_LentaOut");
		middle.Play("GameOver_LentaOut");
		bottom.Play("GameOver_LentaOut");	
		yield return new WaitForSeconds(0.5f);
		
		// changeText is raised while all three ribbons are hidden, between slide-out and slide-in.
		changeText = true;
		top.Play("GameOver_LentaIn");
		middle.Play("GameOver_LentaIn");
		bottom.Play("GameOver_LentaIn");			
	}
	
	private void BackgroundIn() {
		lenta1.Play("GameOver_LentaIn");
		lenta3.Play("GameOver_LentaIn");
		lenta5.Play("GameOver_LentaIn");
		lenta7.Play("GameOver_LentaIn");
	}
	
	private void BackgroundOut() {
		lenta1.Play("GameOver_LentaOut");
		lenta3.Play("GameOver_LentaOut");
		lenta5.Play("GameOver_LentaOut");
		lenta7.Play("GameOver_LentaOut");
	}
	
	private void MissionIn() 
	{		
		// The speed is multiplied by the 0.001 timeScale that OnPause then sets, giving 1000 ×
		// 0.001 = 1, so the mission panels still slide in at normal pace during pause.
		missionTop["GameOver_LentaIn"].speed = 1000;
		mission1["GameOver_LentaIn"].speed = 1000;
		mission2["GameOver_LentaIn"].speed = 1000;
		mission3["GameOver_LentaIn"].speed = 1000;
		missionBottom["GameOver_LentaIn"].speed = 1000;
		
		missionTop.Play("GameOver_LentaIn");
		mission1.Play("GameOver_LentaIn");
		mission2.Play("GameOver_LentaIn");
		mission3.Play("GameOver_LentaIn");
		missionBottom.Play("GameOver_LentaIn");
	}
	
	private void MissionOut() {
		
		missionTop.Play("GameOver_LentaOut");
		mission1.Play("GameOver_LentaOut");
		mission2.Play("GameOver_LentaOut");
		mission3.Play("GameOver_LentaOut");
		missionBottom.Play("GameOver_LentaOut");
	}
	
	/// <summary>
	/// Hides the middle ribbon 0.75 s after Tricks shows it.
	/// </summary>
	private IEnumerator MiddleOut() 
	{
		yield return new WaitForSeconds(0.75f);
		middle.Play("GameOver_LentaOut");
	}
	
	/// <summary>
	/// Requires the MiddleText object found in Awake. Each call starts its own MiddleOut, so rapid
	/// calls each schedule a separate slide-out.
	/// </summary>
	public void Tricks(string trick) 
	{
		middleImage.color = flipColor;
		middleText.text = trick;
		middle.Play("GameOver_LentaIn");
		StartCoroutine(MiddleOut());
	}
}
