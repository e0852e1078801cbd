/*
 * Stand-in for Unity's UI (UnityEngine.UI): a text, an image and a picture print each change.
 */
namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value = string.Empty;
		Color tint = Color.black;

		public string text
		{
			get => value;
			// Unlike Unity's Text, setting prints a line, except when the string is unchanged.
			set { if (this.value != value) Host.Print(name + " text \"" + value + "\""); this.value = value; }
		}

		public Color color
		{
			get => tint;
			set { if (tint != value) Host.Print(name + " color " + value); tint = value; }
		}
	}

	public class Image : Component
	{
		Sprite shown;

		public Sprite sprite
		{
			get => shown;
			set { if (shown != value) Host.Print(name + " sprite " + value?.name); shown = value; }
		}
	}

	public class RawImage : Component
	{
		Texture shown;

		public Texture texture
		{
			get => shown;
			set { if (shown != value) Host.Print(name + " texture " + (value?.ToString() ?? "none")); shown = value; }
		}
	}
}
