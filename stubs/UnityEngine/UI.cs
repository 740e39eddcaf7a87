// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): sprite renderers, canvases and the
// UI components that the scripts use. There is no renderer; they only hold their state.
namespace UnityEngine
{
	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
		/// <summary>HOST-SIDE, not Unity: the image's size, in pixels.</summary>
		public Vector2 size { get; set; }
		public void SetNativeSize() { if (sprite != null) size = new Vector2(sprite.rect.width, sprite.rect.height); }
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Slider : Behaviour
	{
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp(value, 0f, 1f); } }
	}
}
