// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI (GUI, GUIStyle, GUIContent),
// only the members the game calls. There is no renderer: every draw call is recorded in
// GUI.drawLog (HOST-SIDE) so tests can see what was drawn. There are no fonts either: text is
// measured from the font size and the characters (see GUIStyle.CalcSize).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		/// <summary>Tint for everything drawn next (textures, and text with the style's text colour).</summary>
		public static Color color { get; set; } = Color.white;

		/// <summary>HOST-SIDE, not Unity: one entry per draw call, in order. Nothing clears it but the host.</summary>
		public static readonly List<DrawCall> drawLog = new List<DrawCall>();

		/// <summary>HOST-SIDE, not Unity: a recorded draw call.</summary>
		public class DrawCall
		{
			public string kind;        // "texture" or "label"
			public Rect position;      // screen rect, pixels, y down
			public Texture texture;    // "texture" only
			public Rect texCoords;     // "texture" only: normalized, y up; negative width/height = mirrored
			public string text;        // "label" only
			public int fontSize;       // "label" only
			public Color color;        // GUI.color, times the style's text colour for labels

			public override string ToString()
			{
				return kind == "label"
					? "label \"" + text + "\" at " + position + " size " + fontSize + " " + color
					: "texture " + (texture != null ? texture.name : "null") + " at " + position + " uv " + texCoords + " " + color;
			}
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			DrawTextureWithTexCoords(position, image, new Rect(0, 0, 1, 1));
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			if (image == null) return;
			drawLog.Add(new DrawCall { kind = "texture", position = position, texture = image, texCoords = texCoords, color = color });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Color t = style.normal.textColor, c = color;
			drawLog.Add(new DrawCall {
				kind = "label", position = position, text = text, fontSize = style.fontSize,
				color = new Color(c.r * t.r, c.g * t.g, c.b * t.b, c.a * t.a),
			});
		}
	}

	public class GUIContent
	{
		public string text { get; set; }
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		/// <summary>Stand-in: the size used when fontSize is 0 (Unity then uses the font's own size).</summary>
		public const int DefaultFontSize = 16;

		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();

		/// <summary>Stand-in rule: the line height is the font size.</summary>
		public float lineHeight { get { return fontSize > 0 ? fontSize : DefaultFontSize; } }

		/// <summary>
		/// Stand-in rule: each line is as wide as the sum of its characters, half the font size for
		/// ASCII and the full font size for anything else (full-width kana, kanji...); '\r' counts
		/// nothing and a surrogate pair counts once. The width is the longest line's, the height is
		/// lines times lineHeight.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string text = content != null && content.text != null ? content.text : "";
			float size = lineHeight, width = 0, line = 0;
			int lines = 1;
			foreach (char ch in text) {
				if (ch == '\n') { lines++; line = 0; continue; }
				if (ch == '\r' || char.IsLowSurrogate(ch)) continue;
				line += ch < 0x80 ? size / 2 : size;
				width = Math.Max(width, line);
			}
			return new Vector2(width, lines * size);
		}
	}
}
