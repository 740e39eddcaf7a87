/*
 * Holds one sprite animation unpacked from a byte stream and draws it. load fetches the data and
 * the image through the resource system, and SetAnimeData unpacks five tables (modules, frames,
 * sprites, actions and sequences) into short arrays. Drawing and hit boxes walk these tables from
 * the inherited animeNumber and animeTimer: the action gives a start index into the sequence, the
 * sequence entry names a frame, the frame names a run of sprites, and each sprite draws one
 * module's image region at an offset. Loading frees the previous tables first, so a reload
 * replaces them.
 */
using UnityEngine;

public class BelraLor_Animation : BelraLor_Object {
	/** アニメーション情報 */
	public short[]		 moduleData;
	public byte[]		 moduleException;
	/// <summary>
	/// Ten shorts per frame. Slot 0 is the first sprite index, slot 1 is the sprite count, and
	/// slots 2-5 and 6-9 are the two unscaled rectangles that GetFlameRect reads for col 0 and col
	/// 1.
	/// </summary>
	public short[]		 frameData;
	/// <summary>
	/// Four shorts per sprite: module index, scaled x offset, scaled y offset and flip mode (0
	/// none, 1 horizontal, 2 vertical).
	/// </summary>
	public short[]		 spriteData;
	/// <summary>
	/// Six shorts per action. Only slots 0-3 are filled: slot 0 is the start index into
	/// sequenceData and slot 1 is copied into animeLoop.
	/// </summary>
	public short[]		 actionData;
	/// <summary>
	/// Run-length expanded list of frame indices; an action's step t uses entry actionData[a*6]+t.
	/// </summary>
	public short[]		 sequenceData;
	/** アニメーション情報要素数 */
	public short moduleExceptionCounter;
	public short moduleCounter;
	public short spriteCounter;
	public short frameCounter;
	public short actionCounter;
	public short sequenceCounter;

	// simple
	private string dataName;
	private int dataNumber;
	private string imageName;
	private int imageNumber;


	/// <summary>
	/// Clears the load names before the base reset, then reserves image slots; only slot 0 is used
	/// here.
	/// </summary>
	public override void  fastInit2() {
		dataName = string.Empty;
		dataNumber = 0;
		imageName = string.Empty;
		imageNumber = 0;
		base.fastInit2();
		setImageNumber(1);
	}

	public virtual void  SetImage(BelraLor_Image _img) {
		base.SetImage(_img, 0);
	}
	
	/// <summary>
	/// Rejects action numbers outside 0..actionCounter-1 before the base class sees them, so the
	/// table lookups that use animeNumber stay in range.
	/// </summary>
	protected override bool  setAnime(int setA, bool loop, int pri) {
		if (setA >= actionCounter || setA < 0) {
			return false;
			} // 範囲外
		return base.setAnime(setA, loop, pri);
	}
	
	
	/// <summary>
	/// Only stores the names and indices; nothing is read until load is called.
	/// </summary>
	public virtual void  setLoadData(string dataName, int dataNumber, string imageName, int imageNumber) {
		this.dataName = dataName;
		this.dataNumber = dataNumber;
		this.imageName = imageName;
		this.imageNumber = imageNumber;
	}


	/// <summary>
	/// Loads the data resource, unpacks the block that starts at
	/// resourcePos[resDevNumber][dataNumber][0], and releases the resource before reusing the same
	/// slot for the image.
	/// </summary>
	public virtual void load(BelraLor_GSystem gSys, int resDevNumber) {
		// アニメーション読み込み
		gSys.loadResourceData(resDevNumber, dataName);
		this.SetAnimeData(gSys.resourceData[resDevNumber], gSys.resourcePos[resDevNumber][dataNumber][0]);
		gSys.resFree(resDevNumber);
		// 画像
		gSys.loadResourceData(resDevNumber, imageName);
		SetImage(gSys.createResImage(resDevNumber, imageNumber));
		gSys.resFree(resDevNumber);
	}


	/** アニメイメージ取得 */
	public virtual BelraLor_Image getImage() {
		return base.getImage(0);
	}
	
	/// <summary>
	/// アニメデータ読み込み
	/// </summary>
	public virtual bool SetAnimeData(byte[] data, int offset) {
		return SetAnimeData(data, offset, this);
	}
	
	/// <summary>
	/// Reads the stream strictly in order with a running offset, so each table's size depends on
	/// the count bytes read before it. Returns true whenever no exception is thrown.
	/// </summary>
	private static bool SetAnimeData(byte[] data, int offset, BelraLor_Animation ani) {
		// 一応解放しておこう
		freeAnime(ani);
	
		// モジュール
		ani.moduleCounter = (short) (BelraLor_Object.connectRead(data, offset++, 1) & 0xff);
		// Module values are single bytes; the exception list below adds high bytes where a value
		// needs more than 8 bits.
		ani.moduleData = new short[(ani.moduleCounter & 0xff)*4];
		for(int i=0; i<(ani.moduleCounter & 0xff)*4; i++) {
			ani.moduleData[i] = (short) BelraLor_Object.connectRead(data, offset++, 1);
		}
		ani.moduleExceptionCounter = (short) (BelraLor_Object.connectRead(data, offset++, 1) & 0xff);
		for(int i=0; i<ani.moduleExceptionCounter; i++) {
			int numModu = BelraLor_Object.connectRead(data, offset++, 1);
			int numCol = BelraLor_Object.connectRead(data, offset++, 1);
			// Each exception is (module, column, high byte). For example (1, 2, 0x01) turns
			// moduleData[6] from 0x20 into 0x120, which is 288.
			ani.moduleData[numModu*4+numCol] |= (short) (BelraLor_Object.connectRead(data, offset++, 1) << 8);
		}
		// 初期設定サイズ変更
		for(int i=0; i<(ani.moduleCounter & 0xff)*4; i++) {
			// Scaling runs after the high bytes are merged, so extended values are scaled too.
			// animeScale is cast to short first, so any fractional part is dropped.
			ani.moduleData[i] *= (short) ani.animeScale;
		}
		
		// フレーム
		ani.frameCounter = (short) (BelraLor_Object.connectRead(data, offset++, 1) & 0xff);
		// Each frame record is a 2-byte first-sprite index followed by nine single bytes. The
		// sprite count is cast to byte, and the eight rectangle bytes fill slots 2-9.
		ani.frameData = new short[ani.frameCounter*10];
		for(int i=0; i<ani.frameCounter; i++) {
			ani.frameData[i*10] = (short) BelraLor_Object.connectRead(data, offset, 2); offset += 2;
			ani.frameData[i*10+1] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+2] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+3] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+4] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+5] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+6] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+7] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+8] = (short) BelraLor_Object.connectRead(data, offset++, 1);
			ani.frameData[i*10+9] = (short) BelraLor_Object.connectRead(data, offset++, 1);
		}
		
		// スプライト
		ani.spriteCounter = (short) BelraLor_Object.connectRead(data, offset, 2);
		offset += 2;
		// Unlike the other counts, the sprite count takes two bytes. Each sprite is a module byte,
		// 2-byte x and y offsets scaled on read, and a flip byte.
		ani.spriteData = new short[ani.spriteCounter*4];
		for(int i=0; i<ani.spriteCounter; i++) {
			ani.spriteData[i*4] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
			ani.spriteData[i*4+1] = (short) ((short) BelraLor_Object.connectRead(data, offset, 2) * ani.animeScale);
			offset += 2;
			ani.spriteData[i*4+2] = (short) ((short) BelraLor_Object.connectRead(data, offset, 2) * ani.animeScale);
			offset += 2;
			ani.spriteData[i*4+3] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
		}
		
		// アクション
		ani.actionCounter = (short) (BelraLor_Object.connectRead(data, offset++, 1) & 0xff);
		// Each action record is 5 bytes: a 2-byte sequence start and three single bytes. Slots 4
		// and 5 stay 0.
		ani.actionData = new short[ani.actionCounter*6];
		for(int i=0; i<ani.actionCounter; i++) {
			ani.actionData[i*6] = (short) BelraLor_Object.connectRead(data, offset, 2) ; offset += 2;
			ani.actionData[i*6+1] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
			ani.actionData[i*6+2] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
			ani.actionData[i*6+3] = (byte) BelraLor_Object.connectRead(data, offset++, 1);
		}

		// シーケンス
		ani.sequenceCounter = (short) BelraLor_Object.connectRead(data, offset, 2);
		offset += 2;
		ani.sequenceData = new short[ani.sequenceCounter];
		{
			int j=0;
			// The stream stores (value, count) pairs, expanded until j reaches the total. For
			// example, a total of 3 with pairs (3,2) and (5,1) gives [3,3,5].
			while (j<ani.sequenceCounter) {
				int value = BelraLor_Object.connectRead(data, offset++, 1);
				int counter = BelraLor_Object.connectRead(data, offset++, 1);
				for(int i=0; i<counter; i++) {
					ani.sequenceData[j++] = (short) value;
				}
			}
		}
		// ループフラグの抽出
		ani.animeLoop = new short[ani.actionCounter];
		// Copies each action's loop byte into the inherited animeLoop array, one entry per action.
		for(int i=0; i<ani.actionCounter; i++) {
			ani.animeLoop[i] = ani.actionData[i*6+1];
		}

		return true;
	}
	
	/** アニメーションをメモリから除去する */
	public override void freeAnime() {
		// Clears this class's tables before the base class releases its own state.
		freeAnime(this);
		base.freeAnime();
	}
	
	/// <summary>
	/// アニメーションを解放する
	/// </summary>
	/// <param name="ani"></param>
	protected static void freeAnime(BelraLor_Animation ani) {
		// Resets every table and count to empty, so a failed or partial reload never mixes with
		// old tables.
		ani.moduleData = null;
		ani.moduleException = null;
		ani.frameData = null;
		ani.spriteData = null;
		ani.actionData = null;
		ani.sequenceData = null;
		ani.moduleExceptionCounter = 0;
		ani.moduleCounter  = 0;
		ani.spriteCounter  = 0;
		ani.frameCounter   = 0;
		ani.actionCounter  = 0;
		ani.sequenceCounter= 0;
	}
	
	
	/// <summary>
	/// 当たり判定
	/// 現在の判定四角を取得
	/// 無い場合はnull
	/// </summary>
	public virtual UnityRect GetFlameRect(int col) {
		// Returns null when no action is set or the timer is negative. The chosen frame is found
		// the same way as in drawing.
		if (animeNumber < 0 || animeTimer < 0) {
			return null;
			}
		UnityRect rect = new UnityRect();
		int flame = sequenceData[actionData[animeNumber*6]+animeTimer];
		// A rectangle counts as present only when both its first and second values are nonzero.
		// For flame 3 and col 1, it reads frameData[36..39].
		if (frameData[flame*10+2+col*4]!=0 && frameData[flame*10+3+col*4]!=0) {
			// 有
			rect.left = (int)(frameData[flame*10+2+col*4] * (animeScale));
			rect.top = (int)(frameData[flame*10+3+col*4] * (animeScale));
			rect.right = (int) (frameData[flame*10+4+col*4] * (animeScale));
			rect.bottom = (int) (frameData[flame*10+5+col*4] * (animeScale));
			return rect;
			}
		return null;
	}



	/// <summary>
	/// アニメーション描画
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, int offX, int offY) {
		// The four- and five-argument overloads check visibility and raise a negative timer to 0.
		// The overloads that take a scale skip these checks and draw directly.
		if (!disp || hide) {
			return;
		}
		if (animeTimer < 0) {
			animeTimer = 0;
		}
		
		DrawAnimetion(g, offX, offY, 1);
	}
	
	/// <summary>
	/// アニメーション描画(拡大)
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, int offX, int offY, float scale) {
		// Draws the whole animation at the object's own x and y using image slot 0.
		DrawAnimeImage(g, image[0], x, y, offX, offY, null, scale);
	}
	
	
	
	/// <summary>
	/// アニメーション描画
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, BelraLor_Image img, int offX, int offY) {
		if (!disp || hide) {
			return;
		}
		if (animeTimer < 0) {
			animeTimer = 0;
		}
		DrawAnimetion(g, img, offX, offY, 1);
	}
	
	/// <summary>
	/// アニメーション描画
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, BelraLor_Image img, int offX, int offY, float scale) {
		DrawAnimeImage(g, img, x, y, offX, offY, null, scale);
	}


	/// <summary>
	/// アニメーション描画
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, int dx, int dy, int offX, int offY) {
		if (!disp || hide) {
			return;
		}
		if (animeTimer < 0) {
			animeTimer = 0;
		}
		
		DrawAnimetion(g, dx, dy, offX, offY, 1);
	}
	
	/// <summary>
	/// アニメーション描画(拡大)
	/// </summary>
	public virtual void DrawAnimetion(BelraLor_Graphics g, int dx, int dy, int offX, int offY, float scale) {
		DrawAnimeImage(g, image[0], dx, dy, offX, offY, null, scale);
	}
	
	
	private void DrawAnimeImage(BelraLor_Graphics g, BelraLor_Image img, float dx, float dy, int offX, int offY, UnityRect rect, float scale) {
		DrawAnimeImage(g, img, dx, dy, offX, offY, rect, this, scale);
	}


	/// <summary>
	/// アニメーションイメージ描画
	/// </summary>
	private static void DrawAnimeImage(BelraLor_Graphics g, BelraLor_Image img, float dx, float dy, int offX, int offY, UnityRect rect, BelraLor_Animation ani, float scale) {
		// Sprites frameData[f*10] up to frameData[f*10]+frameData[f*10+1]-1 of frame f are drawn
		// in order, so later sprites overdraw earlier ones.
		int i, moduPos, flip;
		int flame = ani.sequenceData[ani.actionData[ani.animeNumber*6]+ani.animeTimer];
		
		for(i=ani.frameData[flame*10]; i<ani.frameData[flame*10]+ani.frameData[flame*10+1]; i++) {
			moduPos = ani.spriteData[i*4]*4;
			flip = ani.spriteData[i*4+3];
			
			// At scale 1 the plain region draw is used. At any other scale, the scaled call
			// receives the animation origin (dx-offX, dy-offY) as its last point, along with the
			// scale.
			if (scale != 1) {
				if (flip == 0) {
					g.drawRelativeScaleRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-offX,
							dy + ani.spriteData[i*4+2]-offY,
							g.LEFT | g.TOP,
							dx - offX,
							dy - offY,
							scale);
				} else if (flip == 1) {
					// For a horizontal flip, the module's horizontal extent is subtracted from x
					// so the mirrored image ends at the sprite's anchor instead of starting there.
					g.drawRelativeScaleRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-ani.moduleData[moduPos+2]-offX,
							dy + ani.spriteData[i*4+2]-offY,
							g.LEFT | g.TOP | g.HFLIP,
							dx - offX,
							dy - offY,
							scale);
				} else if (flip == 2) {
					// A vertical flip shifts y by the module's vertical extent in the same way.
					// Flip values other than 0, 1 and 2 draw nothing.
					g.drawRelativeScaleRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-offX,
							dy + ani.spriteData[i*4+2]-ani.moduleData[moduPos+3]-offY,
							g.LEFT | g.TOP | g.VFLIP,
							dx - offX,
							dy - offY,
							scale);
				}
				
			} else {
				if (flip == 0) {
					g.drawRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-offX,
							dy + ani.spriteData[i*4+2]-offY,
							g.LEFT | g.TOP );
				} else if (flip == 1) {
					g.drawRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-ani.moduleData[moduPos+2]-offX,
							dy + ani.spriteData[i*4+2]-offY,
							g.LEFT | g.TOP | g.HFLIP);
				} else if (flip == 2) {
					g.drawRegion(img, ani.moduleData[moduPos], ani.moduleData[moduPos+1],
							ani.moduleData[moduPos+2], ani.moduleData[moduPos+3],
							dx + ani.spriteData[i*4+1]-offX,
							dy + ani.spriteData[i*4+2]-ani.moduleData[moduPos+3]-offY,
							g.LEFT | g.TOP | g.VFLIP);
				}
			}
		}
		// Records the screen origin used for this draw, even when the frame has no sprites.
		ani.lastDrawX = (int) (dx - offX);
		ani.lastDrawY = (int) (dy - offY);
	}

}
