using UnityEngine;

public class FontSize : MonoBehaviour 
{
	int coinForFireUpdate;
	float screenScale;
	int fontSizeI;
	float fontSizeF;
	float health;
	GUIText text;

	void Awake()
	{
		text = transform.guiText;
	}

	void Start () 
	{
		// Only screens narrower than 1920 shrink the font, e.g. 1280 wide divides it by 1.5.
		screenScale = 1920f / Screen.width;
		if(screenScale < 1)
		{
			screenScale = 1;
		}
		fontSizeF = text.fontSize;
		fontSizeF /= screenScale;
		fontSizeF = Mathf.Round (fontSizeF);
		fontSizeI = (int)fontSizeF;
		text.fontSize = fontSizeI;
	}
}
