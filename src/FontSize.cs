using UnityEngine;

public class FontSize : MonoBehaviour 
{
	int coinForFireUpdate;
	float screenWidth;
	int fontSizeI;
	float fontSizeF;
	float health;
	GUIText textFU;

	void Awake()
	{
		textFU = transform.guiText;
	}

	void Start () 
	{
		// Only screens narrower than 1920 shrink the font, e.g. 1280 wide divides it by 1.5.
		screenWidth = 1920f / Screen.width;
		if(screenWidth < 1)
		{
			screenWidth = 1;
		}
		fontSizeF = textFU.fontSize;
		fontSizeF /= screenWidth;
		fontSizeF = Mathf.Round (fontSizeF);
		fontSizeI = (int)fontSizeF;
		textFU.fontSize = fontSizeI;
	}
}
