using System;
using UnityEngine;

/// <summary>
/// 描画コンテキスト (Unity の GUI の上で描く。OnGUI の中から使う)
/// 座標は画面ピクセル、左上原点・y 下向き。色は 0-255。
/// </summary>
public class BelraLor_Graphics
{
	// アンカー・反転フラグ (g.LEFT | g.TOP のようにインスタンスから読む)
	// 位置は左上 (LEFT | TOP) のみ
	public readonly int LEFT = 4;

	public readonly int TOP = 16;

	public readonly int HFLIP = 0x100;

	public readonly int VFLIP = 0x200;

	public const int DEFAULT_FONT_SIZE = 24;

	// 現在の色
	private int colR;

	private int colG;

	private int colB;

	private int colA = 255;

	// 現在のフォント
	private GUIStyle style;

	// 文字幅の計測用
	private GUIStyle measureStyle;

	public BelraLor_Graphics()
	{
		style = new GUIStyle();
		style.normal.textColor = Color.white;	// 文字色は GUI.color で付ける
		style.fontSize = DEFAULT_FONT_SIZE;
		measureStyle = new GUIStyle();
		measureStyle.normal.textColor = Color.white;
	}

	/// <summary>
	/// 現在のフォントサイズ
	/// </summary>
	public int fontSize
	{
		get
		{
			return style.fontSize;
		}
	}

	/// <summary>
	/// フォントサイズ設定
	/// </summary>
	public void setFont(int size)
	{
		style.fontSize = size;
	}

	/// <summary>
	/// 色設定 (アルファはそのまま)
	/// </summary>
	public void setColor(int r, int g, int b)
	{
		colR = clamp(r);
		colG = clamp(g);
		colB = clamp(b);
	}

	/// <summary>
	/// 色設定 (アルファ付き)
	/// </summary>
	public void setColor(int r, int g, int b, int a)
	{
		setColor(r, g, b);
		setAlpha(a);
	}

	/// <summary>
	/// アルファ設定 (画像にも掛かる)
	/// </summary>
	public void setAlpha(int a)
	{
		colA = clamp(a);
	}

	/// <summary>
	/// 文字列描画 ((x, y) が左上)
	/// </summary>
	public void drawString(string text, float x, float y, int anchor)
	{
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		Vector2 size = style.CalcSize(new GUIContent(text));
		Color prev = GUI.color;
		GUI.color = new Color(colR / 255f, colG / 255f, colB / 255f, colA / 255f);
		GUI.Label(new Rect(x, y, size.x, size.y), text, style);
		GUI.color = prev;
	}

	/// <summary>
	/// 指定サイズでの文字列の幅
	/// </summary>
	public int stringWidth(string text, int size)
	{
		if (string.IsNullOrEmpty(text))
		{
			return 0;
		}
		measureStyle.fontSize = size;
		return (int)Math.Ceiling(measureStyle.CalcSize(new GUIContent(text)).x);
	}

	/// <summary>
	/// 現在のフォントでの文字列の幅
	/// </summary>
	public float GUIGetRectStr_Notw(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return 0f;
		}
		return style.CalcSize(new GUIContent(text)).x;
	}

	/// <summary>
	/// 現在のフォントの行の高さ
	/// </summary>
	public int stringHeight()
	{
		return (int)Math.Ceiling(style.lineHeight);
	}

	/// <summary>
	/// 矩形 (枠のみ、幅 1 ピクセル、w x h の内側に描く)
	/// </summary>
	public void drawRect(int x, int y, int w, int h)
	{
		if (w <= 0 || h <= 0)
		{
			return;
		}
		Color prev = GUI.color;
		GUI.color = new Color(colR / 255f, colG / 255f, colB / 255f, colA / 255f);
		Texture2D white = Texture2D.whiteTexture;
		// 角が二重にならないように辺を分ける
		GUI.DrawTexture(new Rect(x, y, w, 1), white);
		if (h > 1)
		{
			GUI.DrawTexture(new Rect(x, y + h - 1, w, 1), white);
		}
		if (h > 2)
		{
			GUI.DrawTexture(new Rect(x, y + 1, 1, h - 2), white);
			if (w > 1)
			{
				GUI.DrawTexture(new Rect(x + w - 1, y + 1, 1, h - 2), white);
			}
		}
		GUI.color = prev;
	}

	/// <summary>
	/// 画像の一部 (sx, sy, w, h) を (dx, dy) に描画 (HFLIP / VFLIP でその場で反転)
	/// </summary>
	public void drawRegion(BelraLor_Image image, int sx, int sy, int w, int h, float dx, float dy, int anchor)
	{
		drawRegionTo(image, sx, sy, w, h, new Rect(dx, dy, w, h), anchor);
	}

	/// <summary>
	/// drawRegion を (cx, cy) を中心に scale 倍して描画
	/// </summary>
	public void drawRelativeScaleRegion(BelraLor_Image image, int sx, int sy, int w, int h, float dx, float dy, int anchor, float cx, float cy, float scale)
	{
		drawRegionTo(image, sx, sy, w, h, new Rect(cx + (dx - cx) * scale, cy + (dy - cy) * scale, w * scale, h * scale), anchor);
	}

	private void drawRegionTo(BelraLor_Image image, int sx, int sy, int w, int h, Rect dest, int anchor)
	{
		if (image == null || image.bg == null || w <= 0 || h <= 0)
		{
			return;
		}
		Texture2D tex = image.bg;
		float texW = tex.width;
		float texH = tex.height;
		if (texW <= 0 || texH <= 0)
		{
			return;
		}
		// Unity の texCoords は 0-1、y 上向き (下端が 0)
		float u = sx / texW;
		float v = 1f - (sy + h) / texH;
		float uw = w / texW;
		float vh = h / texH;
		// 幅・高さを負にすると反転
		if ((anchor & HFLIP) != 0)
		{
			u += uw;
			uw = -uw;
		}
		if ((anchor & VFLIP) != 0)
		{
			v += vh;
			vh = -vh;
		}
		Color prev = GUI.color;
		GUI.color = new Color(1f, 1f, 1f, colA / 255f);	// 画像にはアルファだけ掛ける
		GUI.DrawTextureWithTexCoords(dest, tex, new Rect(u, v, uw, vh));
		GUI.color = prev;
	}

	private static int clamp(int c)
	{
		return c < 0 ? 0 : (c > 255 ? 255 : c);
	}
}
