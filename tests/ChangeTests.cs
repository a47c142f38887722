/*
 * Drives the Change scene, where a level and then a vehicle are chosen on swiped carousels and
 * upgrades or locked items are bought through a price popup. Each test seeds PlayerPrefs through
 * Choice, sends the host swipe, click, tap, key and wait commands, and then checks saved prefs,
 * label texts and whether the popup background is shown. Coins, unlocks and upgrade levels are
 * read back from PlayerPrefs, so the scene's scripts are expected to write them there as they
 * change.
 */
using UnityEngine;
using Xunit;

public class ChangeTests : GameTest
{
	/// <summary>
	/// Language is written before Start, so labels compare in English; prefs passed in are written
	/// after it and could override it.
	/// </summary>
	static Host Choice(params (string key, object value)[] prefs)
	{
		PlayerPrefs.SetString("Language", "English");
		return Start("Change", prefs);
	}

	static bool Popup()
	{
		return On("PopupBackground");
	}

	[Fact]
	public void UpgradeSeedsEveryLevelOnce()
	{
		// Only SpeedMoto is given; every other bicycle and moto upgrade is expected to start at
		// level 1, the given 3 must not be lowered, and the ATV keys stay at 0.
		Choice(("SpeedMoto", 3));
		foreach (string key in new[] { "SpeedBycicle", "RotateBycicle", "DownForceBycicle", "RotateMoto", "DownForceMoto" })
		{
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(3, PlayerPrefs.GetInt("SpeedMoto"));
		Assert.Equal(0, PlayerPrefs.GetInt("SpeedATV"));
	}

	[Fact]
	public void LevelCarouselEasesToASlotAndLocksLevelsThreeAndFour()
	{
		Host host = Choice();
		// A 50-pixel swipe left and a second of easing should leave the carousel on level 2, with
		// its object resting near z 20.
		host.Command("swipe -50");
		host.Command("wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.InRange(GameObject.Find("Level").transform.position.z, 19, 21);
		host.Command("swipe -40");
		// Level 3 shows Buy until LevelUnlock2 is set, so a level's unlock key carries the number
		// one below it; the label follows the pref within a tenth of a second.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Buy", Text("NextText"));
		PlayerPrefs.SetInt("LevelUnlock2", 1);
		host.Command("wait 0.1");
		Assert.Equal("Next", Text("NextText"));
	}

	[Fact]
	public void VehicleCarouselChoosesTheCentredVehicle()
	{
		Host host = Choice();
		host.Command("click Next");
		host.Command("swipe -40");
		Assert.Equal(2, PlayerPrefs.GetInt("Auto"));
		Assert.Equal(5, GameObject.Find("Stand").transform.position.z);
		Assert.Equal("Buy", Text("NextText"));
		host.Command("swipe 40");
		Assert.Equal(1, PlayerPrefs.GetInt("Auto"));
		// The second vehicle is unlocked through the Unlock key and checked after a fresh start of
		// the scene.
		PlayerPrefs.SetInt("Unlock", 2);
		host = Choice();
		host.Command("click Next");
		host.Command("swipe -40");
		Assert.Equal("Next", Text("NextText"));
	}

	[Fact]
	public void NextAndBackWalkThePhasesIntoTheChosenLevel()
	{
		Host host = Choice(("LevelUnlock1", 1));
		MoveCamera camera = Get<MoveCamera>("Main Camera");
		host.Command("swipe -40");
		host.Command("click Next");
		Assert.Equal(2, camera.phase);
		// The first Next moves the camera to phase 2 at x 20; with level 2 unlocked through
		// LevelUnlock1, three more Nexts load its scene, Mars.
		Assert.Equal(20, camera.transform.position.x);
		host.Command("click Back");
		Assert.Equal(1, camera.phase);
		host.Command("click Next");
		host.Command("click Next");
		host.Command("click Next");
		Assert.Equal("Mars", Application.loadedLevelName);
	}

	[Fact]
	public void NextOnALockedLevelOffersItForSale()
	{
		Host host = Choice();
		// An 80-pixel swipe is two 40-pixel slots, reaching locked level 3, so Next keeps phase 1,
		// leaves nextTouch false and opens the popup at 3450.
		host.Command("swipe -80");
		host.Command("click Next");
		Assert.Equal(1, Get<MoveCamera>("Main Camera").phase);
		Assert.False(Get<MoveCamera>("Main Camera").nextTouch);
		Assert.True(Popup());
		Assert.Equal("3450", Text("Price"));
	}

	[Fact]
	public void TapOnALockOrAnUpgradeOpensItsPopup()
	{
		Host host = Choice();
		host.Command("click Next");
		host.Command("tap Lock3");
		Assert.True(Popup());
		Assert.Equal("4800", Text("Price"));
		host.Command("click CancelBackground");
		host.Command("click Next");
		// The wait lets the block that follows a cancel run out before the upgrade is tapped.
		host.Command("wait 0.3");
		host.Command("tap SpeedMoto");
		Assert.Equal(4, Get<TouchGameObject>("Main Camera").popupCount);
		Assert.True(Popup());
		Assert.Equal("60", Text("Price"));
	}

	[Fact]
	public void BuyingAnUpgradeTakesCoinsAndRaisesItsPrice()
	{
		Host host = Choice(("Coin", 300));
		host.Command("click Next");
		host.Command("click Next");
		host.Command("tap SpeedBycicle");
		host.Command("click PriceBackground");
		// Worked prices: 300 coins pay 60 for level 2, leaving 240 with the next price at 185; the
		// second buy leaves 240 - 185 = 55 and shows 360.
		Assert.Equal(240, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(2, PlayerPrefs.GetInt("SpeedBycicle"));
		Assert.Equal("185", Text("Price"));
		host.Command("click PriceBackground");
		Assert.Equal(55, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("360", Text("Price"));
	}

	[Fact]
	public void BuyingAVehicleUnlocksItAndClosesThePopup()
	{
		Host host = Choice(("Coin", 5000));
		host.Command("click Next");
		host.Command("swipe -40");
		host.Command("click Next");
		Assert.True(Popup());
		host.Command("click PriceBackground");
		// The second vehicle costs 5000 - 1800 = 3200 and is recorded as AutoUnlock1; its Lock2
		// object is gone a tenth of a second later.
		Assert.Equal(1800, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("AutoUnlock1"));
		Assert.False(Popup());
		Assert.False(On("Fog"));
		host.Command("wait 0.1");
		Assert.Null(GameObject.Find("Lock2"));
		Assert.Equal("Next", Text("NextText"));
	}

	[Fact]
	public void UnlockedLevelsAndVehiclesLoseTheirLocks()
	{
		Choice(("LevelUnlock2", 1), ("AutoUnlock2", 1));
		// LevelUnlock2 removes only LockLevel3 and AutoUnlock2 only Lock3, the same offset by one
		// between keys and lock names.
		Assert.Null(GameObject.Find("LockLevel3"));
		Assert.NotNull(GameObject.Find("LockLevel4"));
		Assert.Null(GameObject.Find("Lock3"));
		Assert.NotNull(GameObject.Find("Lock2"));
	}

	[Fact]
	public void LabelsShowSavedCoinsAndBackKeyReturnsToMain()
	{
		Host host = Choice(("Coin", 123));
		// A short wait lets the labels be filled from prefs before they are read.
		host.Command("wait 0.1");
		Assert.Equal("Coin: 123", Text("CoinScoreUpdate"));
		Assert.Equal("Next", Text("NextText"));
		host.Command("click Next");
		host.Command("swipe -40");
		host.Command("click Back");
		Assert.Equal("Next", Text("NextText"));
		host.Command("key escape");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void PriceStopsAtTheLimitAndNeedsEnoughCoins()
	{
		Host host = Choice(("Coin", 100), ("RotateATV", 4));
		host.Command("click Next");
		host.Command("click Next");
		host.Command("tap RotateATV");
		host.Command("click PriceBackground");
		// Level 4 is the cap: the price reads Full and a buy takes no coins.
		Assert.Equal("Full", Text("Price"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(4, PlayerPrefs.GetInt("RotateATV"));
		host.Command("click Back");
		host.Command("swipe -40");
		host.Command("click Next");
		host.Command("click PriceBackground");
		// With 100 coins the vehicle cannot be bought: nothing is spent or unlocked and the popup
		// stays open.
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("AutoUnlock1"));
		Assert.True(Popup());
	}

	[Fact]
	public void CancelBlocksReopeningForAMoment()
	{
		Host host = Choice();
		host.Command("click Next");
		host.Command("click Next");
		host.Command("tap SpeedBycicle");
		host.Command("click CancelBackground");
		Assert.False(Popup());
		// A tap straight after a cancel must not reopen the popup; after 0.3 seconds it does.
		host.Command("tap SpeedBycicle");
		Assert.False(Popup());
		host.Command("wait 0.3");
		host.Command("tap SpeedBycicle");
		Assert.True(Popup());
	}

	[Fact]
	public void ADragIsNoTap()
	{
		Host host = Choice();
		host.Command("click Next");
		host.Command("click Next");
		// A 60-pixel drag opens nothing, while an 8-pixel one still counts as a tap.
		host.Command("swipe 60");
		Assert.False(Popup());
		host.Command("swipe 8");
		Assert.True(Popup());
	}
}
