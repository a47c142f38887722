/*
 * Runs the Test level through the host and checks the run from start to end: track generation, the
 * chosen vehicle, the countdown, driving and flips, score, coins, medals, power-ups, the time
 * limit, crashes, missions, the daily reward, pause, sharing, screen scaling and mesh combining.
 * Most tests start through Level, which fixes the language and marks today's daily reward as taken
 * so it does not pay into the numbers; the daily tests use Start to set those days themselves.
 * Device effects are checked in the captured output, game state through the Player, named objects
 * and PlayerPrefs, and Move or Pick place the vehicle where the track would carry it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void GeneratorLaysTheTrackLeftwardSegmentBySegment()
	{
		Level();
		// Segments are taken in scene order; the test expects that order to be the order in which
		// they were laid.
		GameObject[] track = PlayerLoop.sceneObjects.Where(o => o.name.StartsWith("Segment")).ToArray();
		Assert.Equal(100, track.Length);
		Assert.Equal(0, track[0].transform.position.x);
		for (int i = 1; i < track.Length; i++)
		{
			float width = track[i - 1].GetComponent<BoxCollider>().size.x;
			// Each segment starts where the one before ends to its left: previous x minus previous
			// collider width, compared to three decimal places.
			Assert.Equal(track[i - 1].transform.position.x - width, track[i].transform.position.x, 3);
		}
	}

	[Fact]
	public void OnlyTheChosenVehicleStaysAndShows()
	{
		// Start rather than Level, so no language or daily prefs are set; Auto 2 should keep only
		// the Motocycle, as the show dump proves.
		Host host = Start("Test", ("Auto", 2));
		host.Command("show");
		Assert.Contains("mesh Motocycle: 4 vertices, Motocycle", output.ToString());
		Assert.DoesNotContain("mesh Bycicle", output.ToString());
		Assert.Null(GameObject.Find("ATV"));
	}

	[Fact]
	public void CountdownBeepsThreeTwoOneGo()
	{
		Host host = Level();
		foreach (string shown in new[] { "3", "2", "1", "GO!" })
		{
			// One second per step: 3, 2, 1, GO!, and the Go text is destroyed a second after GO!.
			host.Command("wait 1");
			Assert.Equal(shown, Get<TextMesh>("Go").text);
		}
		host.Command("wait 1");
		Assert.Null(GameObject.Find("Go"));
		// Splitting on the beep line and subtracting one counts its occurrences; the final "beeps
		// 0.3" line is not counted, because there "beep" is followed by "s", not a space.
		Assert.Equal(3, output.ToString().Split("PlayClipAtPoint beep 0.3").Length - 1);
		Assert.Contains("PlayClipAtPoint beeps 0.3", output.ToString());
	}

	[Fact]
	public void ButtonsDriveBrakeSpinTheWheelsAndTurnAFlipInTheAir()
	{
		Host host = Level(("Auto", 3));
		host.Command("hold RightButton 2");
		// Driving right makes speedX negative, so speed grows leftward, as the track is laid.
		Assert.InRange(Player.speedX, -25, -15);
		// Wheel animation speed is speedX / -15 and the field of view is |speed| / 4.5 + 90; at
		// speedX -18, for example, the wheels run at 1.2 and the view is 94.
		Assert.Equal(Player.speedX / -15, Get<Animation>("ForwardRightWheelATV")["Wheel"].speed);
		Assert.Equal(Player.speedXAbs / 4.5f + 90, Get<Camera>("Camera").fieldOfView, 3);
		float speed = Player.speedX;
		host.Command("hold LeftButton 0.5");
		// Holding the left button brakes: speedX rises by more than 5 toward zero.
		Assert.True(Player.speedX > speed + 5);
		// Lifting the vehicle to y 30 puts it in the air, so holding right turns it rather than
		// driving, and one full turn counts as a flip.
		Move(Player.transform.position.x, 30);
		host.Command("hold RightButton 2.1");
		Assert.Equal(1, Player.flipMission);
		Assert.Equal("Flip", Text("MiddleText"));
		Assert.Equal("GameOver_LentaIn", Playing("MainLenta_MiddleLenta"));
		host.Command("wait 3");
		Assert.True(Player.grounded);
		Assert.False(Player.death);
	}

	[Fact]
	public void ScoreIsTheDistanceAndCountsUpAfterDeath()
	{
		Host host = Level();
		host.Command("hold RightButton 5");
		Score score = Get<Score>("Score");
		// The score is the whole part of the distance from x 0, and reaching it also sets the
		// HighScore pref keyed by the level name.
		Assert.Equal((int)Mathf.Abs(Player.transform.position.x), score.score);
		Assert.True(score.score > 20);
		Assert.Equal(score.score, PlayerPrefs.GetInt("HighScoreTest"));
		Assert.Equal("Score: " + score.score, Text("Score"));
		host.Command("key escape");
		host.Command("click Quit");
		// Quitting kills the run; after four seconds the count-up must have reached the score and
		// the middle text ends with it.
		host.Command("wait 4");
		Assert.True(Player.death);
		Assert.Equal(score.score, score.count);
		Assert.EndsWith("Score: " + score.score, Text("MiddleText"));
	}

	[Fact]
	public void ACoinPickedUpCountsOnceAndGoes()
	{
		Host host = Level();
		int coins = PlayerLoop.sceneObjects.Count(o => o.name == "Coin");
		host.Command("hold RightButton 6");
		Assert.True(Player.coin > 0);
		// Each coin picked up is removed from the scene exactly once, so the remaining count is
		// the start count minus the player's coins.
		Assert.Equal(coins - Player.coin, PlayerLoop.sceneObjects.Count(o => o.name == "Coin"));
		Assert.Equal("Coin: " + Player.coin, Text("CoinScore"));
		Assert.Equal("Mission     Coin x1", Text("MissionTopText"));
	}

	[Fact]
	public void AMedalTakenIsSavedStaysGoneAndShowsInTheChoice()
	{
		Host host = Level();
		host.Command("wait 1");
		Assert.Equal("Medal1", Get<UnityEngine.UI.Image>("MedalImage").sprite.name);
		Move(-250, 100);
		// Moving to x -250 passes the first medal; the label shows the test's 500 - 250 as the gap
		// to the next medal, and a new start of the level leaves the taken medal out.
		host.Command("wait 1.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Medal1Test"));
		Assert.Equal("Medal2", Get<UnityEngine.UI.Image>("MedalImage").sprite.name);
		Assert.Equal((500 - 250).ToString(), Text("DistanceMedal"));
		Level();
		Assert.Null(GameObject.Find("Medal1"));
		Start("Change");
		// The Change scene marks each medal by level with the taken or not-taken material.
		Assert.Equal("Medal taken", Get<MeshRenderer>("Medal1Test").material.name);
		Assert.Equal("Medal not taken", Get<MeshRenderer>("Medal2Test").material.name);
	}

	static void Pick(Host host, string pickup)
	{
		// Places the vehicle on the pickup and waits long enough for the pickup to register.
		GameObject found = GameObject.Find(pickup);
		Move(found.transform.position.x, found.transform.position.y);
		host.Command("wait 0.3");
	}

	[Fact]
	public void PowerUpsFillASlotAndWorkWhenTouched()
	{
		Host host = Level();
		Pick(host, "MagnetPickup");
		Assert.True(Get<GUITexture>("UI_magnet_1").enabled);
		// A coin within 5 units of the vehicle is chosen so that the magnet's pull on it can be
		// measured.
		GameObject coin = PlayerLoop.sceneObjects.First(o => o.name == "Coin" && Mathf.Abs(o.transform.position.x - Player.transform.position.x) < 5);
		float gap = Mathf.Abs(coin.transform.position.x - Player.transform.position.x);
		host.Command("tap UI_magnet_1");
		host.Command("wait 0.1");
		Assert.True(Get<MagnetTime>("MagnetTime").magnet);
		Assert.Equal("10", Text("MagnetTime"));
		Assert.True(On("Magnet"));
		// The coin is either already collected or closer than before.
		Assert.True(!coin || Mathf.Abs(coin.transform.position.x - Player.transform.position.x) < gap);
		// Each power-up lasts about ten seconds; 10.5 seconds is past its end.
		host.Command("wait 10.5");
		Assert.False(Get<UnityEngine.UI.Text>("MagnetTime").enabled);

		Pick(host, "ShieldPickup");
		host.Command("tap UI_shield_1");
		host.Command("wait 0.3");
		Assert.True(Player.shieldActivation);
		Assert.True(On("Shield"));
		host.Command("wait 10.5");
		Assert.False(Player.shieldActivation);
		Assert.False(On("Shield"));

		Pick(host, "NitroPickup");
		host.Command("tap UI_nitro_1");
		host.Command("wait 0.3");
		Assert.True(Player.acceleration);
		// Nitro sets acceleration and pushes speedX past -10, leftward.
		Assert.True(Player.speedX < -10);
	}

	[Fact]
	public void TheShieldHoldsOffACrashUntilItEnds()
	{
		Host host = Level();
		Pick(host, "ShieldPickup");
		host.Command("tap UI_shield_1");
		Move(Player.transform.position.x, 30);
		// The same airborne hold crashes the vehicle; the active shield keeps it alive three
		// seconds later, and the crash ends the run once the shield has run out.
		host.Command("hold RightButton 0.9");
		host.Command("wait 3");
		Assert.False(Player.death);
		host.Command("wait 8");
		Assert.True(Player.death);
	}

	[Fact]
	public void TimeRunsOutInSixtySecondsWithAWarningAtTen()
	{
		Host host = Level();
		host.Command("wait 10");
		Assert.Equal("54", Text("Time"));
		Pick(host, "TimePickup");
		Assert.Equal("60", Text("Time"));
		// The time pickup restores 60; at 10 seconds left the label turns red, the green clock
		// goes out and the hooter sounds at 0.35, and the run dies ten seconds later.
		host.Command("wait 49.9");
		Assert.Equal("10", Text("Time"));
		Assert.Equal(Color.red, Get<UnityEngine.UI.Text>("Time").color);
		Assert.False(On("GreenClock"));
		Assert.Contains("PlayClipAtPoint hooter 0.35", output.ToString());
		Assert.False(Player.death);
		host.Command("wait 10");
		Assert.True(Player.death);
	}

	[Fact]
	public void ACrashEndsTheRunSavesTheCoinsAndLeadsToTheUpgrades()
	{
		Host host = Start("Test", ("Language", "English"), ("Mission", 2), ("Coin", 7));
		host.Command("wait 0.6");
		// Coin 7 is the saved total; within 0.6 seconds the run's own count starts at 50 in this
		// setup.
		Assert.Equal(50, Player.coin);
		host.Command("tap Touch to continue");
		host.Command("wait 1.7");
		Assert.Equal("Test", Application.loadedLevelName);
		Assert.False(Get<GUITexture>("Touch to continue").enabled);
		Move(-1, 30);
		host.Command("hold RightButton 0.9");
		host.Command("wait 3");
		Assert.True(Player.death);
		// Mission 2 doubles the run's coins when they are saved: 7 + 50 × 2 = 107, and waiting
		// another 70 seconds must not add them again.
		Assert.Equal(7 + 50 * 2, PlayerPrefs.GetInt("Coin"));
		Assert.True(On("VK"));
		Assert.StartsWith("Coin: 50 x2     Score: ", Text("MiddleText"));
		Assert.Equal("Touch to continue", Text("BottomText"));
		Assert.True(Get<GUITexture>("Touch to continue").enabled);
		host.Command("wait 70");
		Assert.Equal(7 + 50 * 2, PlayerPrefs.GetInt("Coin"));
		host.Command("tap Touch to continue");
		host.Command("wait 1.7");
		// Touching after death leads to the upgrade scene rather than reloading the level.
		Assert.Equal("ChangeBeforeDeath", Application.loadedLevelName);
	}

	[Fact]
	public void MissionsAreCheckedAnnouncedOnceAndAdvanceTheStage()
	{
		Host host = Level(("IntMissionOne", 1), ("IntMissionTwo", 1), ("RotateBycicle", 4));
		// Missions one and two of the stage are already done, so their checkmarks are on and the
		// third is off.
		Assert.Equal("Collect 300 coins", Text("Mission_Text_1"));
		Assert.True(On("checkmark1"));
		Assert.False(On("checkmark3"));
		Move(-1, 30);
		host.Command("hold RightButton 1.3");
		// The flip completes the stage: it is announced, Mission becomes 2, the new texts show
		// with every checkmark cleared, and the banner hides within six seconds.
		Assert.Equal("Mission completed / Make 1 flip", Text("MissionCompletedText").Replace("\n", " / "));
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Assert.Equal("Make Air time", Text("Mission_Text_1"));
		Assert.False(On("checkmark1") || On("checkmark2") || On("checkmark3"));
		Assert.NotEqual(0.3462911f, Get<UnityEngine.UI.Text>("Mission_Text_1").color.r);
		host.Command("wait 6");
		Assert.False(Get<UnityEngine.UI.Text>("MissionCompletedText").enabled);
	}

	[Fact]
	public void BeatingTheHighScoreMeansThisLevelsRecord()
	{
		Host host = Level(("Mission", 2), ("HighScoreTest", 1000));
		host.Command("hold RightButton 6");
		// With a saved high score of 1000, a six-second run stays below it, so this mission stays
		// unchecked.
		Assert.Equal("Beat your own High Score", Text("Mission_Text_3"));
		Assert.False(On("checkmark3"));
	}

	[Fact]
	public void DailyRewardPaysTheNextDayOfTheStreakOncePerDay()
	{
		int today = System.DateTime.Now.DayOfYear;
		// Yesterday's quest with a streak of 1 pays day 2's 100 coins and counts 2; a second start
		// on the same day pays nothing.
		Host host = Start("Test", ("Language", "English"), ("DailyQuest", today - 1), ("DayEnd", today - 1), ("DailyCompleteCount", 1));
		host.Command("wait 1.6");
		Assert.Equal(100, Player.coin);
		Assert.Equal("Completed / Daily challenge", Text("MissionCompletedText").Replace("\n", " / "));
		Assert.Equal(2, PlayerPrefs.GetInt("DailyCompleteCount"));
		host = Start("Test");
		host.Command("wait 1.6");
		Assert.Equal(0, Player.coin);
	}

	[Fact]
	public void ADayMissedRestartsTheStreakWithoutPay()
	{
		int today = System.DateTime.Now.DayOfYear;
		// The last reward was more than a day ago, so the streak restarts at 1 with no pay and
		// today is stored as the quest day.
		Host host = Start("Test", ("Language", "English"), ("DailyQuest", today - 5), ("DayEnd", today - 3), ("DailyCompleteCount", 2));
		host.Command("wait 1.6");
		Assert.Equal(0, Player.coin);
		Assert.Equal(1, PlayerPrefs.GetInt("DailyCompleteCount"));
		Assert.Equal(today, PlayerPrefs.GetInt("DailyQuest"));
	}

	[Fact]
	public void BackKeyPausesAndResumesAndRestartReloads()
	{
		Host host = Level(("Language", "Russian"));
		Assert.Equal("Перезагрузка", Text("RestartText"));
		host.Command("wait 1");
		host.Command("key escape");
		// Pause sets the time scale to 0.001 and slides the mission ribbons in; a second press
		// restores 1 and slides them out.
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Equal("GameOver_LentaIn", Playing("Mission_Top"));
		host.Command("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("GameOver_LentaOut", Playing("Mission_1"));
		host.Command("click Restart");
		host.Command("wait 1.7");
		// After Restart the level is loaded again, so the time since load is counted anew.
		Assert.True(Time.timeSinceLevelLoad < 0.5f);
		Assert.Equal("Test", Application.loadedLevelName);
	}

	[Fact]
	public void ShareOpensThePageWithTheRandomPercentage()
	{
		Host host = Level();
		host.Command("key escape");
		host.Command("click Quit");
		host.Command("wait 1");
		int random = Get<Share>("Maxking").random;
		// The shared percentage is drawn once on death and must lie between 60 and 94.
		Assert.InRange(random, 60, 94);
		host.Command("click VK");
		host.Command("click Twitter");
		Assert.Contains("&description=I faster than " + random + "% of people. How fast are you?&image=", output.ToString());
		// The Twitter text goes through WebUtility.UrlEncode: spaces become +, % becomes %25, ?
		// becomes %3F and # becomes %23.
		Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=I+faster+than+" + random + "%25+of+people.+How+fast+are+you%3F+%23", output.ToString());
	}

	[Fact]
	public void TouchButtonsAndFontsScaleDownOnANarrowScreenAndShadowsCopyTheirText()
	{
		Screen.width = 640;
		Host host = Level();
		// At a narrow screen the touch buttons and their fonts shrink; the sizes at 640 and at
		// 1280 stand in the ratio of the widths, within rounding.
		Assert.Equal(40, Get<GUITexture>("RightButton").pixelInset.width);
		Assert.Equal(13, Get<GUIText>("RightButton").fontSize);
		host.Command("hold LeftButton 0.1");
		Assert.True(Get<UITouch>("LeftButton").touched);
		// A button may be a text, a texture or both; each colours on touch and gets its own colour back.
		foreach (string name in new[] { "TextButton", "TextureButton", "TextAndTextureButton" })
		{
			GameObject button = new GameObject(name);
			button.transform.position = new Vector3(0.5f, 0.5f, 0);
			if (name != "TextureButton")
			{
				GUIText text = button.AddComponent<GUIText>();
				text.text = "Go";
				text.color = new Color(0, 0, 1);
			}
			if (name != "TextButton")
			{
				button.AddComponent<GUITexture>().pixelInset = new Rect(-60, -60, 120, 120);
			}
			UITouch touch = button.AddComponent<UITouch>();
			touch.colored = true;
			touch.colorBegan = Color.red;
			host.Command("tap " + name);
			Assert.True(touch.touched);
			// After the tap each part has its own colour back: blue for the text, white for the
			// texture; a missing part reads as null.
			Assert.Equal(name == "TextureButton" ? (Color?)null : new Color(0, 0, 1), button.guiText?.color);
			Assert.Equal(name == "TextButton" ? (Color?)null : Color.white, button.guiTexture?.color);
			Object.Destroy(button);
		}
		Screen.width = 1280;
		Level();
		Assert.Equal(80, Get<GUITexture>("RightButton").pixelInset.width);
		Assert.Equal(27, Get<GUIText>("RightButton").fontSize);
		Start("Change", ("HighScoreMars", 77));
		// The shadow copies its label's text and shares the same material instance.
		Assert.Equal("Highscore: 77", Get<TextMesh>("HighscoreMarsShadow").text);
		Assert.Same(Get<MeshRenderer>("HighscoreMars").material, Get<MeshRenderer>("HighscoreMarsShadow").material);
	}

	[Fact]
	public void ChildMeshesAreCombinedIntoAnAtlasedMesh()
	{
		Host host = Level();
		GameObject parent = GameObject.Find("Combined Scenery Diffuse Mesh Parent");
		MeshFilter combined = parent.transform.GetComponentsInChildren<MeshFilter>().Single();
		// Two quads give 8 vertices and 12 triangle indices; the combined mesh spans x up to 11.
		Assert.Equal(8, combined.mesh.vertices.Length);
		Assert.Equal(12, combined.mesh.triangles.Length);
		Assert.Equal(10, combined.mesh.vertices.Max(v => v.x) - 1, 3);
		// Two 64-pixel textures side by side with one pixel between them make a 129-pixel atlas:
		// the first spans 0 to 64/129, the second starts at 65/129.
		Assert.Equal(64f / 129, combined.mesh.uv.Take(4).Max(uv => uv.x), 3);
		Assert.Equal(65f / 129, combined.mesh.uv.Skip(4).Min(uv => uv.x), 3);
		Assert.Equal("Atlas Diffuse", combined.renderer.sharedMaterial.mainTexture.name);
		// Combined sources keep their objects: the renderer is switched off, or the mesh filter
		// removed.
		Assert.False(GameObject.Find("Rock0").renderer.enabled);
		Assert.Null(GameObject.Find("Rock1").GetComponent<MeshFilter>());
		// A mesh with two materials is moved into each one's rectangle once; a group that cannot be
		// atlased stays as it was.
		GameObject pile = new GameObject("Pile");
		Shader diffuse = Shader.Find("Diffuse");
		foreach (string name in new[] { "TwoMaterials", "Plain" })
		{
			GameObject part = new GameObject(name);
			part.transform.parent = pile.transform;
			part.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[2], uv = new[] { new Vector2(0, 0), new Vector2(1, 1) }, triangles = new[] { 0, 1, 1 } };
			part.AddComponent<MeshRenderer>().sharedMaterials = name == "Plain" ? new[] { new Material(Shader.Find("Unlit")) } : new[] { new Material(diffuse) { mainTexture = new Texture2D(64, 64) { name = "A" } }, new Material(diffuse) { mainTexture = new Texture2D(64, 64) { name = "B" } } };
		}
		pile.AddComponent<GARRITIX.Old.OptimizedCombineChildren>().textureAtlasProperties = new GARRITIX.TextureAtlasInfo();
		host.Command("wait 0.1");
		Vector2[] uv = GameObject.Find("Combined Pile Diffuse Mesh Parent").transform.GetComponentsInChildren<MeshFilter>().Single().mesh.uv;
		// The four x values are the two uv points mapped into texture A's rectangle, 0 and 64/129,
		// and into B's, 65/129 and 1.
		Assert.Equal(new[] { 0, 64f / 129, 65f / 129, 1 }.Select(x => System.Math.Round(x, 3)), uv.Select(u => System.Math.Round(u.x, 3)));
		Assert.False(GameObject.Find("TwoMaterials").renderer.enabled);
		Assert.True(GameObject.Find("Plain").renderer.enabled);
		Assert.NotNull(GameObject.Find("Plain").GetComponent<MeshFilter>());
	}
}
