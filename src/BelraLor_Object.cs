/*
 * Holds a sprite's position, animation state and image slots, and proc advances both once per
 * call. move sets a target that moveMath approaches by moveSpeed per call, or by halving the gap
 * when the speed is 0 or less. animeMath advances animeTimer against the frame count in animeLoop
 * for the current animation. Animations are chosen by priority: setAnime replaces the running one
 * only when its priority is not below nowPri, and a finished non-looping animation other than 0
 * falls back to defaultAnime.
 */
using System;

public class BelraLor_Object
{
	public bool active;

	public bool disp;

	public int kind;

	public float x;

	public float y;

	public float goX;

	public float goY;

	public int moveSpeed;

	public int size;

	public int sizeX;

	public int sizeY;

	public int height;

	public int timer;

	public int animeNumber;

	public int animeTimer;

	public int lastDrawX;

	public int lastDrawY;

	public bool autoLoop;

	public int master;

	public int loaded;

	public bool deadEnd;

	public BelraLor_Image[] image;

	/// <summary>
	/// Frame count of each animation, indexed by animeNumber. animeMath and SetAnimeTime index it
	/// unchecked, so it is set before proc runs.
	/// </summary>
	public short[] animeLoop;

	public bool hide;

	public int outTimer;

	public int defaultAnime;

	/// <summary>
	/// Priority of the running animation. After init it is -2, so any call with priority -2 or
	/// higher takes over; setAnimeLoop uses -1.
	/// </summary>
	public int nowPri;

	private int maxImageNumber;

	protected float animeScale;

	private float animeAlpha;

	public virtual void fastInit2()
	{
		defaultAnime = 0;
		animeScale = 1f;
		animeAlpha = 1f;
		init();
	}

	public virtual void setImageNumber(int maxImageNumber)
	{
		freeImage();
		this.maxImageNumber = maxImageNumber;
		image = new BelraLor_Image[maxImageNumber];
	}

	public virtual void release()
	{
		freeImage();
		image = null;
		freeAnime();
		active = false;
		disp = false;
		master = -1;
		loaded = -1;
		nowPri = -2;
	}

	public virtual void init()
	{
		active = false;
		disp = true;
		x = 0f;
		y = 0f;
		size = 0;
		timer = 0;
		kind = 0;
		sizeX = 0;
		sizeY = 0;
		height = 0;
		timer = 0;
		animeNumber = 0;
		animeTimer = 0;
		lastDrawX = 0;
		lastDrawY = 0;
		autoLoop = false;
		master = -1;
		outTimer = 0;
		loaded = -1;
		defaultAnime = 0;
		nowPri = -2;
		deadEnd = false;
		moveSpeed = 10;
		goX = 0f;
		goY = 0f;
	}

	public virtual void SetImage(BelraLor_Image _img, int inum)
	{
		image[inum] = _img;
	}

	public virtual void freeImage()
	{
		if (image == null)
		{
			return;
		}
		for (int i = 0; i < maxImageNumber; i++)
		{
			if (image[i] != null)
			{
				image[i].release();
				image[i] = null;
			}
		}
	}

	public virtual BelraLor_Image getImage(int inum)
	{
		return image[inum];
	}

	public virtual bool setAnimeLoop(int setA)
	{
		defaultAnime = setA;
		return setAnime(defaultAnime, true, -1);
	}

	public virtual bool setAnime(int setA, int pri)
	{
		return setAnime(setA, false, pri);
	}

	/// <summary>
	/// Returns true only when the animation number changes. animeTimer becomes -1 so that the next
	/// animeMath raises it to frame 0.
	/// </summary>
	protected virtual bool setAnime(int setA, bool loop, int pri)
	{
		if (pri < nowPri)
		{
			return false;
		}
		nowPri = pri;
		autoLoop = loop;
		active = true;
		if (animeNumber != setA)
		{
			animeNumber = setA;
			animeTimer = -1;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps time into the current animation's length: a loop of 30 frames and time 75 give 15.
	/// </summary>
	public virtual int SetAnimeTime(int time)
	{
		animeTimer = time % animeLoop[animeNumber];
		return animeTimer;
	}

	public virtual void SetAnimeScale(float scale)
	{
		animeScale = scale;
	}

	public virtual void SetAnimeAlpha(float alpha)
	{
		animeAlpha = alpha;
	}

	public virtual void freeAnime()
	{
		animeLoop = null;
	}

	/// <summary>
	/// Reads readByte bytes at pos as a big-endian number: bytes 0x01 0x02 give 258. With 4 bytes,
	/// a first byte of 0x80 or more wraps the int to a negative value.
	/// </summary>
	protected static int connectRead(byte[] buffer, int pos, int readByte)
	{
		int result = 0;
		for (int i = 0; i < readByte; i++)
		{
			result <<= 8;
			result += Math.Abs(buffer[pos + i] & 0xFF);
		}
		return result;
	}

	public virtual void proc()
	{
		if (active)
		{
			if (goX != x || goY != y)
			{
				moveMath(this);
			}
			animeMath(this);
		}
	}

	public virtual void setPosition(int x, int y)
	{
		this.x = x;
		this.y = y;
		goX = x;
		goY = y;
	}

	public virtual void move(int x, int y, int speed)
	{
		moveSpeed = speed;
		goX = x;
		goY = y;
	}

	public static void moveMath(BelraLor_Object anm)
	{
		if (anm.moveSpeed > 0)
		{
			// proc calls this only when the object is off target, so distance is above 0. Each
			// step has length moveSpeed, and an axis snaps to the target once it overshoots.
			float dx = anm.goX - anm.x;
			float dy = anm.goY - anm.y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			float addX = anm.moveSpeed * dx / distance;
			float addY = anm.moveSpeed * dy / distance;
			anm.x += addX;
			if ((addX > 0f && anm.x > anm.goX) || (addX < 0f && anm.x < anm.goX))
			{
				anm.x = anm.goX;
			}
			anm.y += addY;
			if ((addY > 0f && anm.y > anm.goY) || (addY < 0f && anm.y < anm.goY))
			{
				anm.y = anm.goY;
			}
		}
		else
		{
			// Halves the gap on each call and snaps once both axes are within 1: from 0 toward 10
			// it goes 5, 7.5, 8.75, and the fourth call lands on 10.
			anm.x = (anm.goX + anm.x) / 2f;
			anm.y = (anm.goY + anm.y) / 2f;
			if (Math.Abs(anm.goX - anm.x) < 1f && Math.Abs(anm.goY - anm.y) < 1f)
			{
				anm.x = anm.goX;
				anm.y = anm.goY;
			}
		}
	}

	public static void animeMath(BelraLor_Object anm)
	{
		anm.animeTimer++;
		if (anm.animeLoop[anm.animeNumber] > anm.animeTimer)
		{
			return;
		}
		// At the last frame, deadEnd stops and hides the object, while animation 0 or a looping
		// one restarts at frame 0. Any other animation drops to priority -1 and returns to
		// defaultAnime.
		if (anm.deadEnd)
		{
			anm.active = false;
			anm.disp = false;
		}
		else if (anm.animeNumber == 0 || anm.autoLoop)
		{
			anm.animeTimer = 0;
		}
		else
		{
			anm.nowPri = -1;
			anm.setAnimeLoop(anm.defaultAnime);
		}
	}
}
