// Engine stand-in: the device and the engine's services. Input is what the host feeds in for a
// frame; PlayerPrefs is kept in a text file so that a second start remembers; opening a URL,
// quitting and playing a sound are device effects, each printed as one line on standard output.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// The scene is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			PlayerLoop.pendingLevel = name;
		}

		public static void Quit()
		{
			System.Console.WriteLine("Quit");
		}

		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>
	/// The engine's order: Began is 0, so a never-set Touch reads as Began.
	/// </summary>
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// The host sets touches and keysDown before each frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// The file the values are kept in; the host or a test may point it elsewhere before use.
		/// </summary>
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static string loadedFrom;
		static bool dirty;

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedFrom != path)
			{
				values = new Dictionary<string, string>();
				loadedFrom = path;
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				}
			}
			return values;
		}

		static void Set(string key, string value)
		{
			if (!Values().TryGetValue(key, out string old) || old != value)
			{
				values[key] = value;
				dirty = true;
			}
		}

		public static int GetInt(string key)
		{
			return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		}

		public static string GetString(string key)
		{
			return Values().TryGetValue(key, out string v) ? v : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			Values().Clear();
			dirty = true;
			Save();
		}

		/// <summary>
		/// Writes the file when a value has changed since the last save. A save asked for during a
		/// frame waits for the host's save after its command, so that a script saving every frame
		/// does not write the file every frame.
		/// </summary>
		public static void Save()
		{
			if (dirty && !PlayerLoop.inFrame)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pair in Values())
				{
					lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", "\\n"));
				}
				File.WriteAllLines(path, lines);
				dirty = false;
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			System.Console.WriteLine("PlayClipAtPoint " + (clip ? clip.name : "null") + " " + volume * AudioListener.volume);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
