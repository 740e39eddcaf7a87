/*
 * Holds one image's texture, raw buffer, IDs and sizes.
 */
using UnityEngine;

public class BelraLor_Image
{
	public Texture2D bg = default(Texture2D);

	public int bmpID;

	public byte[] bmpBuffer;

	public int texID;

	public int width;

	public int height;

	public int texWidth;

	public int texHeight;

	public string myName;

	public int listNumber;

	private void Start()
	{
	}

	public void release()
	{
		if (bg != null)
		{
			bg = null;
		}
	}

	/// <summary>
	/// Returns the smallest power of two from 16 up that is at least baseSize, capped at 2048: 100
	/// gives 128, 3000 gives 2048.
	/// </summary>
	private int getTexSize(int baseSize)
	{
		int result = 16;
		while (true)
		{
			if (result >= baseSize || result >= 2048)
			{
				return result;
			}
			result <<= 1;
		}
	}
}
