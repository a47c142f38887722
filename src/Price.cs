/*
 * Works out and shows the cost on the purchase popup, and carries out the purchase, for one of
 * three MoveCamera phases. Phase 3 upgrades a vehicle stat, phase 2 unlocks a vehicle from
 * ScrollStand and phase 1 unlocks a level from ScrollLevel. Popup must run first to pick the item
 * and load its price. Buy spends the coins saved under Coin and writes the new state to
 * PlayerPrefs, and Update redraws the text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Price : MonoBehaviour 
{
	public int count;

	int koef;
	int coin;
	int limit;
	int price;
	int priceText;
	int priceAuto;
	int priceLevel;
	string name;
	Text text;
	ScrollStand auto;
	MoveCamera phase;
	ScrollLevel level;
	TouchGameObject popupCount;

	void Awake()
	{
		popupCount = GameObject.Find ("Main Camera").GetComponent<TouchGameObject> ();
		phase = GameObject.Find ("Main Camera").GetComponent<MoveCamera>();
		auto = GameObject.Find ("Stand").GetComponent<ScrollStand>();
		level = GameObject.Find ("Level").GetComponent<ScrollLevel>();
		text = transform.GetComponent <Text>();
	}

	public void Popup()
	{
		if(phase.phase == 3)
		{
			// popupCount 1 to 9 picks the stat key and its upgrade cap; any other value keeps the
			// previous name and limit.
			switch (popupCount.popupCount) 
			{
			case 1:
				name = "SpeedBycicle";
				limit = 8;
				break;

			case 2:
				name = "RotateBycicle";
				limit = 8;
				break;

			case 3:
				name = "DownForceBycicle";
				limit = 8;
				break;

			case 4:
				name = "SpeedMoto";
				limit = 10;
				break;

			case 5:
				name = "RotateMoto";
				limit = 5;
				break;

			case 6:
				name = "DownForceMoto";
				limit = 12;
				break;

			case 7:
				name = "SpeedATV";
				limit = 12;
				break;

			case 8:
				name = "RotateATV";
				limit = 4;
				break;

			case 9:
				name = "DownForceATV";
				limit = 10;
				break;
			}

			count = PlayerPrefs.GetInt (name);

			price = PlayerPrefs.GetInt (name + "Price");
			// Zero means the value was never saved, so the base price 60 and step 75 are stored.
			if(price == 0) 
			{
				price = 60;
				PlayerPrefs.SetInt (name + "Price", price);
			}

			koef = PlayerPrefs.GetInt (name + "Koef");
			if(koef == 0) 
			{
				koef = 75;
				PlayerPrefs.SetInt (name + "Koef", koef);
			}
		}

		if (phase.phase == 2) 
		{
			// The cost scales with the slot: autoCount 2 costs 3200.
			priceAuto = auto.autoCount * 1600;
		}

		if (phase.phase == 1) 
		{
			// For example, levelCount 3 costs 3 * 1150 = 3450.
			priceLevel = level.levelCount * 1150;
		}
	}

	void Buy() 
	{
		coin = PlayerPrefs.GetInt ("Coin");

		if(phase.phase == 3 && coin >= price && count < limit)
		{
			count ++;
			coin -= price;
			// Each purchase raises the step by 50 and adds it to the price: starting from 60 and
			// 75, the next price is 60 + 125 = 185, then 185 + 175 = 360.
			koef += 50;
			price += koef;

			PlayerPrefs.SetInt (name + "Price", price);
			PlayerPrefs.SetInt (name, count);
			PlayerPrefs.SetInt ("Coin", coin);
			PlayerPrefs.SetInt (name + "Koef", koef);
		}

		if(phase.phase == 2 && coin >= priceAuto)
		{
			coin -= priceAuto;
			// Slot numbers start at 1 and unlock flags at 0, so slot 2 sets AutoUnlock1, the flag
			// that ScrollStand and UnlockPlane read.
			int autoUnlockOpen = auto.autoCount - 1;
			PlayerPrefs.SetInt ("AutoUnlock" + autoUnlockOpen, 1);
			PlayerPrefs.SetInt ("Coin", coin);
			// Closes the popup through Clicker after the unlock.
			GameObject.Find ("Alletra").GetComponent <Clicker>().PopupCancel();
		}

		if(phase.phase == 1 && coin >= priceLevel)
		{
			coin -= priceLevel;
			int levelUnlockOpen = level.levelCount - 1;
			PlayerPrefs.SetInt("LevelUnlock" + levelUnlockOpen, 1);
			PlayerPrefs.SetInt ("Coin", coin);
			GameObject.Find("Alletra").GetComponent <Clicker>().PopupCancel();
		}
	}

	void Update()
	{
		if(phase.phase == 3)
		{
			if(count < limit)
			{
				// Reads the saved price rather than the price field, so the text shows the value
				// Buy just stored.
				switch (popupCount.popupCount) 
				{
				case 1:
					priceText = PlayerPrefs.GetInt ("SpeedByciclePrice");
					text.text = "" + priceText;
					break;

				case 2:
					priceText = PlayerPrefs.GetInt ("RotateByciclePrice");
					text.text = "" + priceText;
					break;

				case 3:
					priceText = PlayerPrefs.GetInt ("DownForceByciclePrice");
					text.text = "" + priceText;
					break;

				case 4:
					priceText = PlayerPrefs.GetInt ("SpeedMotoPrice");
					text.text = "" + priceText;
					break;

				case 5:
					priceText = PlayerPrefs.GetInt ("RotateMotoPrice");
					text.text = "" + priceText;
					break;

				case 6:
					priceText = PlayerPrefs.GetInt ("DownForceMotoPrice");
					text.text = "" + priceText;
					break;

				case 7:
					priceText = PlayerPrefs.GetInt ("SpeedATVPrice");
					text.text = "" + priceText;
					break;

				case 8:
					priceText = PlayerPrefs.GetInt ("RotateATVPrice");
					text.text = "" + priceText;
					break;

				case 9:
					priceText = PlayerPrefs.GetInt ("DownForceATVPrice");
					text.text = "" + priceText;
					break;
				}
			}

			if(count >= limit) 
			{
				text.text = "Full";
			}
		}

		if(phase.phase == 2)
		{
			text.text = "" + priceAuto;
		}

		if(phase.phase == 1)
		{
			text.text = "" + priceLevel;
		}
	}
}
