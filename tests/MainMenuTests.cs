/*
 * Runs the main menu scene through a test host: each test starts "Main" with seeded preferences
 * and drives it with click, tap, key and wait commands. It then checks active objects, label
 * texts, playing animations, saved preferences and the host's output log.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void FirstStartAsksForTheLanguageAndLabelsTheMenuInIt()
	{
		// With no Language preference, the middle ribbon plays its intro while the language
		// buttons wait.
		Host host = Start("Main");
		Assert.Equal("GameOver_LentaIn", Playing("MainLenta_MiddleLenta"));
		host.Command("click Russian");
		host.Command("wait 2");
		Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
		Assert.Null(GameObject.Find("English"));
		Assert.True(On("Play"));
		Assert.Equal("Играть", Text("PlayText"));
		Assert.Equal("Назад", Text("SettingBackText"));
		Assert.Equal("GameOver_LentaIn", Playing("MainLenta_BottomLenta"));
	}

	[Fact]
	public void LaterStartGoesStraightToTheMenu()
	{
		// A saved Language skips that prompt, so no Russian button exists and the top ribbon
		// animates instead.
		Start("Main", ("Language", "English"));
		Assert.Null(GameObject.Find("Russian"));
		Assert.True(On("Play"));
		Assert.Equal("Play", Text("PlayText"));
		Assert.Equal("GameOver_LentaIn", Playing("MainLenta_TopLenta"));
	}

	[Fact]
	public void SettingsSwapTheMenuForLanguageVolumeAndBack()
	{
		// A Volume of 1 means muted here, so the panel offers VolumeOff rather than VolumeOn.
		Host host = Start("Main", ("Language", "English"), ("Volume", 1));
		host.Command("click Setting");
		host.Command("wait 0.3");
		Assert.False(On("Setting"));
		Assert.True(On("SettingRussian"));
		Assert.True(On("VolumeOff"));
		Assert.False(On("VolumeOn"));
		host.Command("click SettingBack");
		host.Command("wait 0.3");
		Assert.True(On("Setting"));
		Assert.False(On("SettingBack"));
	}

	[Fact]
	public void SoundOffIsSavedAndAppliedAtTheNextLoad()
	{
		Host host = Start("Main", ("Language", "English"));
		host.Command("click Setting");
		host.Command("wait 0.3");
		// Clicking VolumeOn mutes, setting the listener to 0 and storing Volume as 1.
		host.Command("click VolumeOn");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
		Assert.True(On("VolumeOff"));
		host.Command("click VolumeOff");
		// Unmuting plays a click, which the host logs as "PlayClipAtPoint click 0".
		Assert.Contains("PlayClipAtPoint click 0" + System.Environment.NewLine, output.ToString());
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
		// Reloading with Volume set back to 1 shows the scene reads the stored value on load.
		PlayerPrefs.SetInt("Volume", 1);
		Start("Main");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void DailyCalendarMarksTheStreakDayAndItsButtonPlaysTheMessage()
	{
		// With three completed dailies, Day3 reads "Today" and box3 takes the Today colour. The
		// earlier day check2 is ticked, but today's check3 is not.
		Host host = Start("Main", ("Language", "English"), ("DailyCompleteCount", 3), ("DayEnd", 1));
		Assert.Equal("Today", Text("Day3"));
		Assert.Equal("Day 1", Text("Day1"));
		Assert.Equal(Get<Today>("DailyChallengeLenta").color, Get<UnityEngine.UI.Image>("box3").color);
		Assert.True(On("check2"));
		Assert.False(On("check3"));
		host.Command("tap DailyChangeButton");
		Assert.True(Get<GUITexture>("Transparent").enabled);
		Assert.Equal("Message", Playing("DailyChallengeLenta"));
		Assert.Equal("Message2", Playing("Play"));
		host.Command("click DailyChallenge");
		Assert.Equal("GameOver_LentaIn", Playing("DailyChallenge_BottomLenta"));
	}

	[Fact]
	public void PlayShowsLoadingThenOpensTheChoice()
	{
		Host host = Start("Main", ("Language", "English"));
		host.Command("click Play");
		// At 0.6 seconds Play is gone and Loading shows, and one second later the Change scene is
		// loaded.
		host.Command("wait 0.6");
		Assert.Null(GameObject.Find("Play"));
		Assert.True(Get<UnityEngine.UI.Text>("Loading").enabled);
		host.Command("wait 1");
		Assert.Equal("Change", Application.loadedLevelName);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Host host = Start("Main", ("Language", "English"));
		host.Command("click Rate");
		host.Command("click Fb");
		host.Command("tap fb");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
		// Split gives one more piece than matches, so two community pages from Fb and fb yield 3 -
		// 1.
		Assert.Equal(2, output.ToString().Split("OpenURL https://community.example/").Length - 1);
	}

	[Fact]
	public void BackKeyQuitsOrClosesTheDailyChallenge()
	{
		Host host = Start("Main", ("Language", "English"));
		host.Command("click DailyChallenge");
		Assert.True(On("Fog"));
		// The first Escape only closes the open daily challenge, and the second one quits.
		host.Command("key escape");
		Assert.False(On("Fog"));
		Assert.Equal("GameOver_LentaOut", Playing("DailyChallengeLenta"));
		Assert.DoesNotContain("Quit", output.ToString());
		host.Command("key escape");
		Assert.Contains("Quit", output.ToString());
	}
}
