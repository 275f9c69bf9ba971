// Stands in for Unity's renderers and assets (UnityEngine): Renderer, MeshRenderer, SpriteRenderer, Material, Texture,
// Texture2D, TextureFormat, Sprite, TextAsset, TextMesh, Font. Nothing is drawn; the values set are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material instance;

		public bool enabled { get; set; } = true;
		public bool receiveShadows { get; set; }

		// Each renderer gets its own instance on first use (also a clone of a prefab whose renderer had one).
		public Material material
		{
			get
			{
				if (instance == null || !ReferenceEquals(instance.owner, this)) instance = new Material(instance) { owner = this };
				return instance;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Material : Object
	{
		internal Renderer owner;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }

		public Material(Material source)
		{
			if (source is null) return;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

		public Color GetColor(string name) => colors.GetValueOrDefault(name);
		public void SetColor(string name, Color value) { colors[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGBA32 = 4 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int row = 0; row < blockHeight; row++)
				System.Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		public void Apply() { }

		// The image is not decoded: the texture keeps its size and pixels.
		public bool LoadImage(byte[] data) => data != null && data.Length > 0;

		// No image is encoded: only the PNG signature is answered.
		public byte[] EncodeToPNG() => new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
		public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class Font : Object { }
}
