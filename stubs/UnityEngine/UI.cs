// Engine stand-in: the UI components that the scripts use (Text, Image, Button). Nothing is drawn;
// they hold what the scripts set, and Button.onClick is where the host wires a button's handlers.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public Font font;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<System.Action> listeners = new List<System.Action>();

			public void AddListener(System.Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (System.Action call in listeners)
				{
					call();
				}
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
