using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the start's own scene on fresh PlayerPrefs and reads what the device printed.
/// A script that throws fails the test.
/// </summary>
public abstract class GameTest : System.IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = System.Console.Out;

	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Screen.width = 1920;
		Random.seed = 7;
		PlayerLoop.errors.Clear();
		System.Console.SetOut(output);
	}

	public void Dispose()
	{
		System.Console.SetOut(console);
		Assert.Empty(PlayerLoop.errors);
	}

	protected static Host Start(string scene, params (string key, object value)[] prefs)
	{
		foreach ((string key, object value) in prefs)
		{
			if (value is int number)
			{
				PlayerPrefs.SetInt(key, number);
			}
			else
			{
				PlayerPrefs.SetString(key, (string)value);
			}
		}
		return new Host(scene);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	protected static bool On(string name)
	{
		return Get<Image>(name).enabled;
	}

	protected static string Playing(string name)
	{
		return Get<Animation>(name).playing;
	}

	protected static Player Player
	{
		get { return Get<Player>("Player"); }
	}

	/// <summary>
	/// A level in English on a day whose daily reward is already taken.
	/// </summary>
	protected static Host Level(params (string key, object value)[] prefs)
	{
		PlayerPrefs.SetString("Language", "English");
		PlayerPrefs.SetInt("DailyQuest", System.DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("DayEnd", System.DateTime.Now.DayOfYear);
		return Start("Test", prefs);
	}

	/// <summary>
	/// Puts the vehicle where the track would carry it: over a drop, at a pickup, past a medal.
	/// </summary>
	protected static void Move(float x, float y)
	{
		Player.transform.position = new Vector3(x, y, 0);
	}
}
