// The start's host: the part the engine and the device play around the scripts. It loads a scene,
// runs the player loop at a fixed frame step of game time, and turns typed commands into what a
// player does with a finger or the back key.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	public const float frameStep = 0.02f;

	public Host(string scene)
	{
		PlayerLoop.sceneBuilder = Scenes.Build;
		PlayerLoop.Load(scene);
		Frame();
	}

	/// <summary>
	/// click NAME, tap NAME, hold NAME SECONDS, swipe DX, key escape, wait SECONDS, show.
	/// </summary>
	public void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1] : string.Empty;
		int last = name.LastIndexOf(' ');
		switch (words[0])
		{
			case "click":
				Click(name);
				break;

			case "tap":
				Touch(name, 0);
				break;

			case "hold":
				Touch(name.Substring(0, last), Seconds(name.Substring(last + 1)));
				break;

			case "swipe":
				Swipe(Seconds(name));
				break;

			case "key":
				Input.keysDown.Add((KeyCode)System.Enum.Parse(typeof(KeyCode), name, true));
				Frame();
				Input.keysDown.Clear();
				break;

			case "wait":
				Wait(Seconds(name));
				break;

			case "show":
				Show();
				break;

			case "":
				break;

			default:
				System.Console.WriteLine("unknown command: " + line);
				break;
		}
		PlayerPrefs.Save();
	}

	static float Seconds(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		PlayerLoop.Frame(frameStep);
		Input.touches = new Touch[0];
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Mathf.Round(seconds / frameStep); i++)
		{
			Frame();
		}
	}

	void Click(string name)
	{
		GameObject o = GameObject.Find(name);
		Button button = o ? o.GetComponent<Button>() : null;
		if (button && button.enabled)
		{
			button.onClick.Invoke();
		}
		else
		{
			System.Console.WriteLine("no button on: " + name);
		}
		Frame();
	}

	/// <summary>
	/// Where a touch lands on a GUI element or on a collider seen by the main camera.
	/// </summary>
	static Vector2? Point(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o && o.guiTexture && o.guiTexture.screenRect.width > 0)
		{
			return o.guiTexture.screenRect.center;
		}
		if (o && o.guiText && o.guiText.screenRect.width > 0)
		{
			return o.guiText.screenRect.center;
		}
		if (o && o.GetComponent<Collider>() && Camera.main)
		{
			return Camera.main.WorldToScreenPoint(o.GetComponent<Collider>().bounds.center);
		}
		System.Console.WriteLine("nothing to touch: " + name);
		return null;
	}

	/// <summary>
	/// Touch down on the element, hold still for seconds, lift, and one frame with no touch.
	/// </summary>
	void Touch(string name, float seconds)
	{
		Vector2? point = Point(name);
		if (point == null)
		{
			return;
		}
		Frame(new Touch { position = point.Value, phase = TouchPhase.Began });
		for (int i = 0; i < Mathf.Round(seconds / frameStep); i++)
		{
			Frame(new Touch { position = point.Value, phase = TouchPhase.Stationary });
		}
		Frame(new Touch { position = point.Value, phase = TouchPhase.Ended });
		Frame();
	}

	/// <summary>
	/// A finger drawn dx pixels across the middle of the screen in ten moves, lifted, and one frame
	/// with no touch.
	/// </summary>
	void Swipe(float dx)
	{
		Vector2 point = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Frame(new Touch { position = point, phase = TouchPhase.Began });
		for (int i = 0; i < 10; i++)
		{
			point.x += dx / 10;
			Frame(new Touch { position = point, deltaPosition = new Vector2(dx / 10, 0), phase = TouchPhase.Moved });
		}
		Frame(new Touch { position = point, phase = TouchPhase.Ended });
		Frame();
	}

	/// <summary>
	/// The scene, the texts shown, the images and buttons that are on (a GUI texture with its size in
	/// pixels and its GUI text's font size), the meshes drawn, and what each ribbon plays. A null text
	/// shows as empty, as in the engine.
	/// </summary>
	static void Show()
	{
		System.Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject o in PlayerLoop.sceneObjects)
		{
			Text text = o.GetComponent<Text>();
			TextMesh mesh = o.GetComponent<TextMesh>();
			GUIText guiText = o.GetComponent<GUIText>();
			Image image = o.GetComponent<Image>();
			GUITexture texture = o.GetComponent<GUITexture>();
			Button button = o.GetComponent<Button>();
			Animation animation = o.GetComponent<Animation>();
			MeshFilter filter = o.GetComponent<MeshFilter>();
			if (text && text.enabled && !string.IsNullOrEmpty(text.text))
			{
				System.Console.WriteLine("text " + o.name + ": " + text.text.Replace("\n", " / "));
			}
			if (mesh && !string.IsNullOrEmpty(mesh.text))
			{
				System.Console.WriteLine("text " + o.name + ": " + mesh.text);
			}
			if (guiText && guiText.enabled && !string.IsNullOrEmpty(guiText.text))
			{
				System.Console.WriteLine("text " + o.name + ": " + guiText.text);
			}
			if (image && image.enabled)
			{
				System.Console.WriteLine("image " + o.name);
			}
			if (texture && texture.enabled)
			{
				System.Console.WriteLine("image " + o.name + ": " + texture.pixelInset.width + "x" + texture.pixelInset.height + (guiText ? ", font " + guiText.fontSize : string.Empty));
			}
			if (button && button.enabled)
			{
				System.Console.WriteLine("button " + o.name);
			}
			if (animation && animation.playing != null)
			{
				System.Console.WriteLine("playing " + o.name + ": " + animation.playing);
			}
			if (filter && filter.mesh && o.renderer && o.renderer.enabled)
			{
				System.Console.WriteLine("mesh " + o.name + ": " + filter.mesh.vertices.Length + " vertices, " + o.renderer.sharedMaterial);
			}
		}
	}
}
