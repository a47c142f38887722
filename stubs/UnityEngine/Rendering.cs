// Engine stand-in: what the scripts see of rendering, GUI elements and animation. Nothing is drawn:
// these hold the state that the scripts set and read (texts, colours, materials, meshes, which clip
// plays), and GUITexture/GUIText test a screen point against their screen rectangle.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new[] { value }; }
		}

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv1 = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		List<int[]> subMeshes = new List<int[]> { new int[0] };

		public int subMeshCount { get { return subMeshes.Count; } }

		public int[] triangles
		{
			get { return subMeshes[0]; }
			set { subMeshes = new List<int[]> { value }; }
		}

		public int[] GetTriangles(int subMesh)
		{
			return subMeshes[subMesh];
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Lays the textures out in rows, left to right, no wider than maximumAtlasSize, sizes this
		/// texture to hold them, and returns each one's rectangle in 0..1 atlas coordinates.
		/// </summary>
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
		{
			Rect[] placed = new Rect[textures.Length];
			int x = 0;
			int y = 0;
			int rowHeight = 0;
			width = 0;
			for (int i = 0; i < textures.Length; i++)
			{
				if (x > 0 && x + textures[i].width > maximumAtlasSize)
				{
					x = 0;
					y += rowHeight + padding;
					rowHeight = 0;
				}
				placed[i] = new Rect(x, y, textures[i].width, textures[i].height);
				x += textures[i].width + padding;
				rowHeight = System.Math.Max(rowHeight, textures[i].height);
				width = System.Math.Max(width, x - padding);
			}
			height = y + rowHeight;
			for (int i = 0; i < placed.Length; i++)
			{
				placed[i] = new Rect(placed[i].x / width, placed[i].y / height, placed[i].width / width, placed[i].height / height);
			}
			return placed;
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font;
	}

	public class GUIElement : Behaviour
	{
		public Color color = Color.white;

		/// <summary>
		/// The element's place on screen: the transform's x and y as a fraction of the screen, plus
		/// an offset and size in pixels.
		/// </summary>
		public virtual Rect screenRect { get { return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0); } }

		public bool HitTest(Vector3 screenPosition)
		{
			return screenRect.Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public override Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}
	}

	/// <summary>
	/// Its rectangle is estimated from the text: half the font size across per character.
	/// </summary>
	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public int fontSize = 40;
		public Vector2 pixelOffset;

		public override Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelOffset.x, transform.position.y * Screen.height + pixelOffset.y, text.Length * fontSize / 2, fontSize); }
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>
	/// Records what plays: Play starts a clip and stops the one before, as the engine does; the
	/// host reads playing.
	/// </summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.ContainsKey(clip))
				{
					states[clip] = new AnimationState();
				}
				return states[clip];
			}
		}

		public bool Play(string clip)
		{
			playing = clip;
			return true;
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			return copy;
		}
	}
}
