/*
 * Unpacks packed resource archives into numbered byte-array slots, decodes entries into Unity
 * textures and sprites, and turns raw touch and key events into per-frame click, push, flick and
 * held states. It also provides big-endian byte packing, Shift_JIS string helpers, padding and
 * clamping, bit-flag arrays, save-file IO, AES-128 transformation and an FPS and GC debug overlay.
 * setResourceData or setResourceData2 fill the resource* arrays, and later lookups read each
 * entry's offset and length from resourcePos. The input layer expects touchesBegan, touchesMoved
 * and touchesEnded from the platform, then setClicked once per frame to latch pending events, then
 * the check* queries. allInit must run first to set thresholds and allocate the debug rectangles.
 */
using System;
using System.IO;

using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;

public class BelraLor_GSystem {
    /// <summary>
    /// Button bits share one int, so several can be combined with | and tested with &amp;.
    /// getKeyPadState returns such a mask.
    /// </summary>
    public const int pushLeft = 0x00010000;
    public const int pushUp = 0x00020000;
    public const int pushRight = 0x00040000;
    public const int pushDown = 0x00080000;
    public const int pushStart = 0x00100000;
    public const int pushBack = 0x01000000;
    public const int pushMenu = 0x02000000;

    /*----------------------------------------------------------------------------*/
    //リソースデバイス関係
    private const int RESDEV_MAX = 30;
    /// <summary>
    /// Each of the 30 slots holds one unpacked archive. resourceData is its data block, and
    /// resourcePos[slot][i] is {offset, length} of entry i within that block.
    /// </summary>
    public byte[][] resourceData = new byte[RESDEV_MAX][];
    public int[] resourceNumber = new int[RESDEV_MAX];
    public int[][][] resourcePos = new int[RESDEV_MAX][][];
    /// <summary>
    /// Entry names are filled only by setResourceData2, and getResouceDataNumber searches them.
    /// </summary>
    public string[][] resourceName = new string[RESDEV_MAX][];
    public int[] resourceFileSize = new int[RESDEV_MAX];

    //画像関係
    private void Start() {
    }

    /*----------------------------------------------------------------------------*/
    //タッチ関係
    public const int TOUCH_MAX = 5;
    /// <summary>
    /// Platform touch id held in each slot, or -1 when the slot is free. touchesEnded and
    /// touchesCancelled ignore slots that are already -1.
    /// </summary>
    protected int[] mTouch = new int[TOUCH_MAX];
    /// <summary>
    /// Pending per-slot events raised by touchesEnded between frames. setClicked moves them into
    /// the public ppClicked, ppFlicked and ppReleased copies, which then stay stable for one frame.
    /// </summary>
    private bool[] ppClick = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    private bool[] ppFlick = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    private bool[] ppRelease = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    public bool[] ppClicked = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    public bool[] ppFlicked = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    public bool[] ppReleased = new bool[TOUCH_MAX];                            //指をクリックした（離した）瞬間のフラグ
    /// <summary>
    /// Press time from Environment.TickCount in milliseconds. Zero means no finger is down in that
    /// slot, which the start, touch and tap checks rely on.
    /// </summary>
    public long[] ppTimer = new long[TOUCH_MAX];                            //各指の押下時間
    public int[] ppSx = new int[TOUCH_MAX];                                    //押した場所
    public int[] ppSy = new int[TOUCH_MAX];
    public int[] ppEx = new int[TOUCH_MAX];                                    //離した場所
    public int[] ppEy = new int[TOUCH_MAX];
    public int[] ppOldX = new int[TOUCH_MAX];
    public int[] ppOldY = new int[TOUCH_MAX];
    public int[] ppClickX = new int[TOUCH_MAX];                                //クリックしたときの位置を入れる
    public int[] ppClickY = new int[TOUCH_MAX];                                //クリックしたときの位置を入れる
    /// <summary>
    /// Slot indices filled by checkStartRectMulti, ordered by press time. ppNowNumber tells how
    /// many are valid.
    /// </summary>
    public int[] ppNow = new int[TOUCH_MAX];
    /// <summary>
    /// Total movement since the press, summed from each move's delta.
    /// </summary>
    public int[] ppMx = new int[TOUCH_MAX];
    public int[] ppMy = new int[TOUCH_MAX];
    /// <summary>
    /// Set by every successful check to the slot index that matched, so the caller can read that
    /// finger's coordinates afterwards.
    /// </summary>
    public int ctPP;                                                    //現在どの指がタッチされているか
    public int ppNowNumber;

    private float[] tapCheckTime = new float[TOUCH_MAX];

    public float fps;
    protected int libVersion;
    /// <summary>
    /// Thresholds in milliseconds (clickTime, tapTime) and pixels (clickPremissible) used by
    /// touchesEnded. allInit sets them to 500, 750 and 20.
    /// </summary>
    public int clickTime;
    public int clickPremissible;
    public int tapTime;

    /// <summary>
    /// When false, every check returns false or 0, while touch events are still recorded.
    /// </summary>
    public bool isEnableTouch;

    //主に当たり判定デバッグ用表示フラグ
    private bool drCheck;
    private int drRectNumber;
    /// <summary>
    /// Debug rectangles recorded by drSet as {color index, x, y, w, h}. Rows are allocated in
    /// allInit, and drRectNumber counts the used ones.
    /// </summary>
    private int[][] drRect = new int[256][];

    private bool isGrayScale;                                                //グレースケールで描画するかどうか
    /// <summary>
    /// Debug colors indexed by drSet's first argument: 0 for touch, 1 for click, 2 for push and 3
    /// for start checks.
    /// </summary>
    private int[][] drCol = new int[][]{
            new int[]{ 0, 120, 255 },
            new int[]{ 255, 60, 60 },
            new int[]{ 200, 180, 0 },
            new int[]{ 0, 255, 90 }
    };
    /// <summary>
    /// button is a one-shot bit mask consumed by getKeyPadState, while pressing keeps its bits
    /// while a key stays down.
    /// </summary>
    private int button;
    private int pressing;
    private bool fPBtn;

    /*----------------------------------------------------------------------------*/
    public void allInit(int _fps) {
        // Must run before any touch or debug call: it allocates the 256 drRect rows and marks all
        // touch slots free with -1.
        ctPP = 0;
        ppNowNumber = 0;
        drCheck = false;
        for (int i = 0; i < drRect.Length; i++) {
            drRect[i] = new int[5];
        }

        fps = 20;
        fps = _fps;
        // A press counts as a click when it lasts under 500 ms and moves under 20 pixels on each
        // axis. A release is reported when the press lasted under 750 ms.
        clickTime = 500;
        clickPremissible = 20;
        tapTime = 750;
        isEnableTouch = true;
        for (int i = 0; i < TOUCH_MAX; i++) {
            mTouch[i] = -1;
        }
        isGrayScale = false;
        FPScheckFlag = false;
    }

    /// <summary>
    /// Returns the platform id held in slot idnum, or -1 if that slot is free.
    /// </summary>
    public int getMTouch(int idnum) {
        return mTouch[idnum];
    }

    public void setLibVersion(int version) {
        libVersion = version;
    }

    /*----------------------------------------------------------------------------*/
    public byte[] getLoadResourceBuffer(string fileName) {
        // Loads Resources/bin/<fileName> as a TextAsset. A missing asset makes the cast yield null
        // and the .bytes access throw, which the catch turns into a null return.
        try {
            string path = "bin/" + fileName;
            TextAsset textAsset = Resources.Load(path) as TextAsset;
            return textAsset.bytes;
        } catch {
        }
        return null;
    }

    /*----------------------------------------------------------------------------*/
    public byte[] getLoadMountBuffer(string fileName) {
        return null;
    }
    /*----------------------------------------------------------------------------*/
    public bool loadMountData(int resdevNumber, string mountPath, string fileName) {
        // Returns false when no buffer comes back, leaving the slot's previous contents untouched.
        byte[] buffer = getLoadMountBuffer(mountPath + "/" + fileName);
        if (buffer == null) {
            return false;
        }
        return setResourceData(resdevNumber, buffer);
    }
    /*----------------------------------------------------------------------------*/
    public bool loadResourceData(int resdevNumber, string fileName) {
        // Parses the buffer in the unnamed layout of setResourceData into slot resdevNumber.
        byte[] buffer = getLoadResourceBuffer(fileName);
        if (buffer == null) {
            return false;
        }
        return setResourceData(resdevNumber, buffer);
    }
    /*----------------------------------------------------------------------------*/
    public bool loadResourceData2(int resdevNumber, string fileName) {
        // Same as loadResourceData, but parses the named layout of setResourceData2.
        byte[] buffer = getLoadResourceBuffer(fileName);
        if (buffer == null) {
            return false;
        }
        return setResourceData2(resdevNumber, buffer);
    }
    /*----------------------------------------------------------------------------*/
    public bool setResourceData(int _resdevNumber, byte[] buffer) {
        resFree(_resdevNumber);

        // Layout: a 4-byte big-endian data size, a 2-byte entry count, then count pairs of 4-byte
        // offset and 4-byte length, then the data block. For 3 entries the table ends at 6 + 8*3 =
        // 30, so data begins at byte 30, and table offsets count from that point.
        resourceFileSize[_resdevNumber] = ConnectRead(buffer, 0, 4);
        resourceData[_resdevNumber] = new byte[resourceFileSize[_resdevNumber]];

        // Masking keeps the count in 0..65535.
        resourceNumber[_resdevNumber] = ConnectRead(buffer, 4, 2) & 0xffff;
        resourcePos[_resdevNumber] = new int[resourceNumber[_resdevNumber]][];

        for (int i = 0; i < resourceNumber[_resdevNumber]; i++) {
            resourcePos[_resdevNumber][i] = new int[2];
            resourcePos[_resdevNumber][i][0] = ConnectRead(buffer, (i * 8) + 6, 4);
            resourcePos[_resdevNumber][i][1] = ConnectRead(buffer, (i * 8) + 6 + 4, 4);
        }
        // Copies everything after the table into the data block, so the offsets in resourcePos
        // index resourceData directly.
        Array.Copy(buffer, 6 + 8 * resourceNumber[_resdevNumber], resourceData[_resdevNumber], 0, buffer.Length - (6 + 8 * resourceNumber[_resdevNumber]));
        buffer = null;
        GC.Collect();

        return true;
    }
    /*----------------------------------------------------------------------------*/
    public bool setResourceData2(int resdevNumber, byte[] buffer) {
        int i,j;
        int readpos = 0;
        resFree(resdevNumber);

        // Layout: a 2-byte count, then count names (each a 1-byte length and that many Shift_JIS
        // bytes), a 4-byte data size, the offset/length table, and the data block. readpos walks
        // this in order, so the name lengths decide where the table starts.
        resourceNumber[resdevNumber] = ConnectRead(buffer, readpos, 2) & 0xffff;
        readpos += 2;
        resourcePos[resdevNumber] = new int[resourceNumber[resdevNumber]][];
        resourceName[resdevNumber] = new String[resourceNumber[resdevNumber]];

        for (i = 0; i < resourceNumber[resdevNumber]; i++) {
            // A one-byte length limits each name to 255 bytes.
            int datanamecount = ConnectRead(buffer, readpos++, 1);
            byte[] cnvbuf = new byte[datanamecount];
            for (j = 0; j < datanamecount; j++) {
                cnvbuf[j] = (byte) ConnectRead(buffer, readpos++, 1);
            }
            resourceName[resdevNumber][i] = pri_byteShiftJis(cnvbuf);
        }
        resourceFileSize[resdevNumber] = ConnectRead(buffer, readpos, 4);
        readpos += 4;
        resourceData[resdevNumber] = new byte[resourceFileSize[resdevNumber]];

        for (i = 0; i < resourceNumber[resdevNumber]; i++) {
            resourcePos[resdevNumber][i] = new int[2];
            resourcePos[resdevNumber][i][0] = ConnectRead(buffer, readpos, 4);
            resourcePos[resdevNumber][i][1] = ConnectRead(buffer, readpos + 4, 4);
            readpos += 8;
        }
        // Unlike setResourceData, this copies exactly resourceFileSize bytes from the current read
        // position.
        Array.Copy(buffer, readpos, resourceData[resdevNumber], 0, resourceFileSize[resdevNumber]);
        buffer = null;
        GC.Collect();

        return true;
    }
    /*-----------------------------------------------------------------------*/
    public void resFree(int fileNumber) {
        // Drops the slot's data, table and size, so the lookups then treat the slot as empty.
        resourceData[fileNumber] = null;
        resourceNumber[fileNumber] = 0;
        resourcePos[fileNumber] = null;
        resourceFileSize[fileNumber] = 0;
    }
    /*-----------------------------------------------------------------------*/
    public int getResouceDataNumber(int resdevNumber, string resDataName) {
        // Returns the index of the first entry whose name equals resDataName, or -1 if the slot
        // has no names or no match. Strcmp returns false on equality, hence the negation.
        if (resourceName[resdevNumber] == null) {
            return -1;
        }

        for (int i = 0; i < resourceNumber[resdevNumber]; i++) {
            if (!Strcmp(resourceName[resdevNumber][i], resDataName)) {
                return i;
            }
        }
        return -1;
    }

    /*-----------------------------------------------------------------------*/
    public byte[] getResourceDataBuffer(int resdevNumber, int dataNumber) {
        if (resourceData[resdevNumber] == null) {
            return null;
        }
        if (dataNumber >= resourceNumber[resdevNumber]) {
            return null;
        }

        // Returns a new array holding a copy of entry dataNumber, sized by its stored length, so
        // callers may change it without touching the slot.
        byte[] buffer = new byte[resourcePos[resdevNumber][dataNumber][1]];
        Array.Copy(resourceData[resdevNumber], resourcePos[resdevNumber][dataNumber][0], buffer, 0, resourcePos[resdevNumber][dataNumber][1]);
        return buffer;
    }

    /*-----------------------------------------------------------------------*/
    public int ConnectRead(byte[] buffer, int pos, int readByte) {
        // Reads readByte bytes as a big-endian value: 0x01 0x02 gives (1<<8)+2 = 258. With
        // readByte 4 the top byte lands in the sign bit, so a top byte of 0x80 or more gives a
        // negative int.
        int i;
        int result = 0;
        for (i = 0; i < readByte; i++) {
            result <<= 8;
            // The & 0xff widens the byte to an int in 0..255 before adding.
            result += Math.Abs(buffer[pos + i] & 0xff);

        }
        return (result);
    }
    /*-----------------------------------------------------------------------*/
    public long ConnectReadL(byte[] buffer, int pos, int readByte) {
        // Same big-endian read into a long, allowing up to 8 bytes. Four bytes of 0xFF give
        // 4294967295 here instead of -1.
        int i;
        long result = 0;
        for (i = 0; i < readByte; i++) {
            result <<= 8;
            result += Math.Abs(buffer[pos + i] & 0xff);
        }
        return (result);
    }
    /*-----------------------------------------------------------------------*/
    public String ConnectReadString(byte[] buffer, int pos) {
        // Strings are stored as a 2-byte big-endian byte count followed by Shift_JIS bytes. A
        // count of zero returns null, so an empty string written by ConnectWriteString reads back
        // as null.
        int datanamecount = ConnectRead(buffer, pos, 2);
        if (datanamecount == 0) return null;
        byte[] cnvbuf = new byte[datanamecount];
        Array.Copy(buffer, (pos + 2), cnvbuf, 0, datanamecount);
        return pri_byteShiftJis(cnvbuf);
    }

    /*-----------------------------------------------------------------------*/
    public void ConnectWrite(int src, byte[] buffer, int pos, int writeByte) {
        // Writes the low writeByte bytes of src big-endian, the inverse of ConnectRead: src 258
        // with writeByte 2 stores 0x01 at pos and 0x02 at pos+1.
        for (int i = 0; i < writeByte; i++) {
            buffer[pos + i] = (byte) (src >> ((writeByte - (i + 1)) * 8) & 0xff);
        }
    }
    /*-----------------------------------------------------------------------*/
    public void ConnectWriteL(long src, byte[] buffer, int pos, int writeByte) {
        // Long version of ConnectWrite for up to 8 bytes.
        for (int i = 0; i < writeByte; i++) {
            buffer[pos + i] = (byte) ((src >> ((writeByte - (i + 1)) * 8)) & 0xff);
        }
    }
    /*-----------------------------------------------------------------------*/
    public int ConnectWriteString(String str, byte[] buffer, int pos) {
        // Returns the number of bytes written so the caller can advance its position. Null or
        // empty writes only a zero length and returns 2. The destination needs room for 2 plus the
        // encoded length.
        if (str == null || !Strcmp(str, String.Empty)) {
            ConnectWrite(0, buffer, pos, 2);
            return 2;
        }

        var sjisenc = Encoding.GetEncoding("shift_jis");
        byte[] workBuffer = sjisenc.GetBytes(str);
        ConnectWrite(workBuffer.Length, buffer, pos, 2);
        Array.Copy(workBuffer, 0, buffer, pos + 2, workBuffer.Length);
        return workBuffer.Length + 2;
    }
    /*----------------------------------------------------------------------------*/
    public String strSwap(String baseString, String swapString, String setString) {
        // Replaces every occurrence of swapString with setString. The search resumes past the
        // inserted text, so a setString containing swapString does not loop: "aXbX" with X
        // replaced by XX gives "aXXbXX". An empty swapString leaves baseString unchanged.
        int strPos = 0;
        while (swapString.Length > 0 && 0 <= (strPos = baseString.IndexOf(swapString, strPos))) {
            baseString = baseString.Substring(0, strPos) + setString + baseString.Substring(strPos + swapString.Length);
            strPos += setString.Length;
        }
        return baseString;
    }
    /*----------------------------------------------------------------------------*/
    public String addSpace(string mozi, int num) {
        int i;
        var sjisenc = Encoding.GetEncoding("shift_jis");
        // Pads on the right until the Shift_JIS byte length reaches num, so a full-width character
        // counts as two columns: "あ" with num 5 gets three spaces. Strings already at or over num
        // come back unchanged.
        byte[] workBuffer = sjisenc.GetBytes(mozi);

        int wDownZone;
        wDownZone = num - workBuffer.Length;
        for (i = 0; i < wDownZone; i++) {
            mozi += " ";
        }
        return mozi;
    }
    /*----------------------------------------------------------------------------*/
    public String addSSpace(int mozis, int num) {
        int i;
        // Right-aligns the decimal text of mozis to num characters with leading spaces: 42 with
        // num 5 gives "   42".
        String work = mozis + "";

        int wDownZone;
        wDownZone = num - work.Length;
        for (i = 0; i < wDownZone; i++) {
            work = " " + work;
        }
        return work;
    }
    /*----------------------------------------------------------------------------*/
    public String addZero(int mozis, int num) {
        int i;
        // Pads with leading zeros to num characters: 42 with num 4 gives "0042", and longer
        // numbers are unchanged.
        String work = mozis + "";

        int wDownZone;
        wDownZone = num - work.Length;
        for (i = 0; i < wDownZone; i++) {
            work = "0" + work;
        }
        return work;
    }
    /*----------------------------------------------------------------------------*/
    public int maxSave(int valume, int max) {
        // Clamps from above: maxSave(120, 100) is 100 and maxSave(80, 100) is 80.
        if (valume <= max) {
            return valume;
        }
        return max;
    }
    /*----------------------------------------------------------------------------*/
    public int minSave(int valume, int min) {
        // Clamps from below: minSave(-3, 0) is 0.
        if (valume >= min) {
            return valume;
        }
        return min;
    }

    //画像

    /*----------------------------------------------------------------------------*/
    public BelraLor_Image createImage(byte[] buffer, int index, int size) {
        // Decodes size bytes starting at index, using the default kind 0.
        return createImage(buffer, index, size, 0);
    }
    /*----------------------------------------------------------------------------*/
    public BelraLor_Image createImage(byte[] buffer, int index, int size, int kind) {
        // オブジェクト生成
        BelraLor_Image image = new BelraLor_Image();

        // イメージオブジェクトの生成失敗
        try {
            // The texture starts at 0x0, and LoadImage replaces its size with that of the decoded
            // image data.
            image.bg = new Texture2D(0, 0, TextureFormat.ARGB32, false);                    //とりあえず初期化Jpg固定

            // The slice is copied out because LoadImage takes a whole array.
            byte[] workImage = new byte[size];
            Array.Copy(buffer, index, workImage, 0, size);
            image.bg.LoadImage(workImage);
            return image;

        } catch {
        }

        // Any exception while copying or decoding, such as a range past the buffer's end, yields
        // null.
        return null;
    }
    /*----------------------------------------------------------------------------*/
    public BelraLor_Image createResImage(int resnum, int datanum) {
        // Decodes entry datanum of slot resnum straight from the data block, using its stored
        // offset and length.
        BelraLor_Image image = createImage(resourceData[resnum], resourcePos[resnum][datanum][0], resourcePos[resnum][datanum][1]);
        return image;
    }
    /*----------------------------------------------------------------------------*/
    public BelraLor_Image createResIDImage(string fileName) {
        BelraLor_Image image = new BelraLor_Image();
        try {
            // Loads a Texture2D from Resources/texture/<fileName>. The as cast yields null when
            // the asset is missing or of another type.
            string path = "texture/" + fileName;
            Texture2D tex2d = Resources.Load(path) as Texture2D;
            image.bg = tex2d;
            return image;
        } catch {
        }
        return null;
    }

    /*----------------------------------------------------------------------------*/
    public Texture2D createRes2DIDImage(string fileName) {
        try {
            // Same lookup as createResIDImage, but returns the bare texture.
            string path = "texture/" + fileName;
            Texture2D tex2d = Resources.Load(path) as Texture2D;
            return tex2d;
        } catch {
        }
        return null;
    }

    /*----------------------------------------------------------------------------*/
    private void makeResourceImage(BelraLor_Image image, int id, bool saveID) {
    }
    /*----------------------------------------------------------------------------*/
    public void freeImage(BelraLor_Image image) {
        // Null is ignored; otherwise the image's own release does the freeing.
        if (image == null) {
            return;
        }
        image.release();
        image = null;
    }
    /*----------------------------------------------------------------------------*/
    protected void remakeImage() {
        return;
    }
    /*----------------------------------------------------------------------------*/
    // 全画像を開放
    /*----------------------------------------------------------------------------*/
    protected void freeAllImage() {
    }
    /*----------------------------------------------------------------------------*/
    protected void releaseAllImage() {
    }
    /*----------------------------------------------------------------------------*/
    public void setGrayScale(bool grayScale) {
        isGrayScale = grayScale;
    }
    /*----------------------------------------------------------------------------*/
    protected void initImageList() {
    }
    /*----------------------------------------------------------------------------*/
    /**
	 * 復元用に画像保持リスト登録
	 * @param image
	 * @return ret=0(成功)
	 * -1=追加失敗1(画像Numが超えた)
	 * -2=追加失敗2(既に登録がある)
	 */
    private int entryImageList(BelraLor_Image image) {
        return -1;
    }
    /*----------------------------------------------------------------------------*/
    protected void deleteImageList(BelraLor_Image image) {
    }

    //タッチ系

    /*----------------------------------------------------------------------------*/
    public void ppClr() {
        // Clears the latched click and release flags for every slot, so later checks in the same
        // frame see none. Flick flags are kept.
        for (int i = 0; i < TOUCH_MAX; i++) {
            ppClicked[i] = false;
            ppReleased[i] = false;
        }
    }
    /*--------------------------------------------------------------------------*/
    public void touchesBegan(int pos, int id, int x, int y) {
        // Start, previous and end positions all begin at the touch point and the movement totals
        // at zero, so a press with no moves has zero displacement. The nonzero timer marks the
        // slot as held.
        mTouch[pos] = id;
        ppSx[pos] = x;
        ppSy[pos] = y;
        ppOldX[pos] = x;
        ppOldY[pos] = y;
        ppEx[pos] = x;
        ppEy[pos] = y;
        ppMx[pos] = 0;
        ppMy[pos] = 0;
        ppTimer[pos] = Environment.TickCount;
    }
    /*--------------------------------------------------------------------------*/
    public void clickCancel() {
        // Zeroing the timers makes every slot read as not held to checkTouch and the start and
        // touch checks. In touchesEnded the elapsed time becomes the raw tick count, which
        // normally exceeds the click and tap thresholds.
        for (int i = 0; i < TOUCH_MAX; i++) {
            ppTimer[i] = 0;
        }
    }
    /*--------------------------------------------------------------------------*/
    public void touchesEnded(int pos, int id, int x, int y) {
        // Ends for slots that were cancelled or never began are ignored.
        if (mTouch[pos] < 0) return;

        // The click test runs before ppEx is updated, so it compares the start point with the last
        // moved position. Example: pressed at (100,100), moved to (110,105), lifted after 300 ms.
        // 300 < 500 and offsets 10 and 5 are under 20, so it is a click recorded at the lift
        // point.
        if ((Environment.TickCount - ppTimer[pos] < clickTime) && (Math.Abs(ppEx[pos] - ppSx[pos]) < clickPremissible) && (Math.Abs(ppEy[pos] - ppSy[pos]) < clickPremissible)) {
            ppClick[pos] = true;
            ppClickX[pos] = x;
            ppClickY[pos] = y;
        }

        // Folds the lift point into the movement totals the same way touchesMoved does.
        ppOldX[pos] = ppEx[pos];
        ppOldY[pos] = ppEy[pos];
        ppEx[pos] = x;
        ppEy[pos] = y;
        ppMx[pos] += (ppEx[pos] - ppOldX[pos]);
        ppMy[pos] += (ppEy[pos] - ppOldY[pos]);

        // A release within tapTime raises the pending release flag, which the push checks later
        // read together with both endpoints.
        if ((Environment.TickCount - ppTimer[pos]) < tapTime) {
            ppRelease[pos] = true;
            tapCheckTime[0] = ppTimer[pos];
            tapCheckTime[1] = Environment.TickCount;
        }

        // A flick is a lift under clickTime at any point different from the start, whatever the
        // distance, so a slightly moved click also counts as a flick.
        if ((Environment.TickCount - ppTimer[pos]) < clickTime) {
            if (ppEx[pos] != ppSx[pos] || ppEy[pos] != ppSy[pos]) {
                ppFlick[pos] = true;
            }
        }

        // Clearing the timer and id frees the slot for the next touchesBegan.
        ppTimer[pos] = 0;
        mTouch[pos] = -1;
    }
    /*--------------------------------------------------------------------------*/
    public void touchesMoved(int pos, int x, int y) {
        // Keeps the previous end point and adds this step's delta to ppMx and ppMy.
        ppOldX[pos] = ppEx[pos];
        ppOldY[pos] = ppEy[pos];
        ppEx[pos] = x;
        ppEy[pos] = y;
        ppMx[pos] += (ppEx[pos] - ppOldX[pos]);
        ppMy[pos] += (ppEy[pos] - ppOldY[pos]);
    }
    /*--------------------------------------------------------------------------*/
    public void touchesCancelled(int pos) {
        // A cancelled touch produces no click, flick or release; it only frees the slot.
        if (mTouch[pos] < 0) return;
        mTouch[pos] = -1;
        ppTimer[pos] = 0;
    }
    /*--------------------------------------------------------------------------*/
    public void setClicked() {
        // Run once per frame before the checks. It copies each pending flag into its public
        // latched copy and clears the pending one, so an event from touchesEnded is seen by every
        // check for exactly one frame.
        for (int i = 0; i < TOUCH_MAX; i++) {
            ppFlicked[i] = false;
            if (ppFlick[i]) ppFlicked[i] = true;
            ppFlick[i] = false;

            ppClicked[i] = false;
            if (ppClick[i]) ppClicked[i] = true;
            ppClick[i] = false;

            ppReleased[i] = false;
            if (ppRelease[i]) ppReleased[i] = true;
            ppRelease[i] = false;
        }
    }
    /*--------------------------------------------------------------------------*/
    public void enableTouch() {
        isEnableTouch = true;
    }
    /*--------------------------------------------------------------------------*/
    public void disableTouch() {
        isEnableTouch = false;
    }
    /*--------------------------------------------------------------------------*/
    public bool checkClickRect(int x, int y, int w, int h) {
        // Records the rectangle for the debug overlay before testing, then returns true for the
        // first slot with a latched click inside it.
        if (drCheck) drSet(1, x, y, w, h);

        for (int i = 0; i < TOUCH_MAX; i++) {
            if (checkClickRectOne(i, x, y, w, h))
                return true;
        }
        return false;
    }
    /*--------------------------------------------------------------------------*/
    public bool checkClickRectOne(int pos, int x, int y, int w, int h) {
        // Edges are inclusive, so a click counts from x to x+w and from y to y+h. Touch disabled,
        // an out-of-range slot or no latched click gives false.
        if (!isEnableTouch) return false;
        if (pos < 0 || pos >= TOUCH_MAX) return false;
        if (!ppClicked[pos]) return false;
        if (ppClickX[pos] < x) return false;
        if (ppClickX[pos] > x + w) return false;
        if (ppClickY[pos] < y) return false;
        if (ppClickY[pos] > y + h) return false;
        ctPP = pos;
        return true;

    }
    /*--------------------------------------------------------------------------*/
    public bool checkClick() {
        // True for the first slot with a latched click anywhere, storing that slot in ctPP.
        if (!isEnableTouch) return false;
        for (int i = 0; i < TOUCH_MAX; i++) {
            if (!ppClicked[i]) continue;
            ctPP = i;
            return true;
        }
        return false;
    }
    /*--------------------------------------------------------------------------*/
    public bool checkTouch() {
        // True while any finger is held, judged by nonzero press timers.
        if (!isEnableTouch) return false;
        for (int i = 0; i < TOUCH_MAX; i++) {
            if (ppTimer[i] != 0) return true;
        }
        return false;
    }
    /*--------------------------------------------------------------------------*/
    public bool checkPushRect(int x, int y, int w, int h, bool bigCheck) {
        // bigCheck widens the hit area by w/10+5 on the left and right and by h/10+5 on the top
        // and bottom. x 10, y 20, w 100, h 50 becomes x -5, y 10, w 130, h 70.
        if (bigCheck) {
            x -= w / 10 + 5;
            y -= h / 10 + 5;
            w += (w * 2) / 10 + 10;
            h += (h * 2) / 10 + 10;
        }
        return checkPushRect(x, y, w, h);
    }

    /*--------------------------------------------------------------------------*/
    public bool checkPushRect(int x, int y, int w, int h) {
        // A push is a latched release whose start and end points both fall inside the rectangle.
        // The first matching slot wins.
        if (drCheck) drSet(2, x, y, w, h);

        for (int i = 0; i < TOUCH_MAX; i++) {
            if (checkPushRectOne(i, x, y, w, h)) return true;
        }
        return false;
    }
    /*--------------------------------------------------------------------------*/
    public bool checkPushRectOne(int pos, int x, int y, int w, int h) {
        if (!isEnableTouch) return false;
        if (pos < 0 || pos >= TOUCH_MAX) return false;
        if (!ppReleased[pos]) return false;
        if (ppSx[pos] < x) return false;
        if (ppSx[pos] > x + w) return false;
        if (ppSy[pos] < y) return false;
        if (ppSy[pos] > y + h) return false;
        if (ppEx[pos] < x) return false;
        if (ppEx[pos] > x + w) return false;
        if (ppEy[pos] < y) return false;
        if (ppEy[pos] > y + h) return false;

        ctPP = pos;
        return true;
    }

    /*--------------------------------------------------------------------------*/
    public bool checkStartRect(int x, int y, int w, int h) {
        // Start checks ask whether a finger still held was first pressed inside the rectangle,
        // wherever it is now.
        if (drCheck) drSet(3, x, y, w, h);
        if (!isEnableTouch) return false;

        for (int i = 0; i < TOUCH_MAX; i++) {
            if (!checkStartRectOne(i, x, y, w, h)) continue;
            ctPP = i;
            return true;
        }
        return false;
    }

    /*--------------------------------------------------------------------------*/
    public bool checkStartRectOne(int pos, int x, int y, int w, int h) {
        if (!isEnableTouch) return false;
        if (pos < 0 || pos >= TOUCH_MAX) return false;
        // A ppTimer of zero means the slot is not held.
        if (ppTimer[pos] == 0) return false;
        if (ppSx[pos] < x) return false;
        if (ppSx[pos] > x + w) return false;
        if (ppSy[pos] < y) return false;
        if (ppSy[pos] > y + h) return false;
        ctPP = pos;
        return true;
    }

    /*--------------------------------------------------------------------------*/
    public bool checkTouchRect(int x, int y, int w, int h) {
        // Touch checks use the current position of a held finger, so dragging onto the rectangle
        // counts.
        if (drCheck) drSet(0, x, y, w, h);

        for (int i = 0; i < TOUCH_MAX; i++) {
            if (!checkTouchRectOne(i, x, y, w, h)) continue;
            ctPP = i;
            return true;
        }
        return false;
    }

    /*--------------------------------------------------------------------------*/
    public bool checkTouchRectOne(int pos, int x, int y, int w, int h) {
        if (!isEnableTouch) return false;
        if (pos < 0 || pos >= TOUCH_MAX) return false;
        if (ppTimer[pos] == 0) return false;
        if (ppEx[pos] < x) return false;
        if (ppEx[pos] > x + w) return false;
        if (ppEy[pos] < y) return false;
        if (ppEy[pos] > y + h) return false;
        ctPP = pos;
        return true;
    }
    /*--------------------------------------------------------------------------*/
    public int checkTouchTapRect(int x, int y, int w, int h) {
        // Returns 2 for a latched click inside the rectangle, else 1 if a held finger is currently
        // inside it, else 0. With the overlay on, the rectangle is recorded twice, because
        // checkClickRect records it as well.
        if (drCheck) drSet(0, x, y, w, h);
        if (!isEnableTouch) return 0;

        if (checkClickRect(x, y, w, h)) {
            return 2;
        }

        for (int i = 0; i < TOUCH_MAX; i++) {
            if (ppTimer[i] == 0) continue;
            if (ppEx[i] < x) continue;
            if (ppEx[i] > x + w) continue;
            if (ppEy[i] < y) continue;
            if (ppEy[i] > y + h) continue;

            ctPP = i;
            return 1;
        }
        return 0;
    }
    /*--------------------------------------------------------------------------*/
    public int checkStartRectMulti(int x, int y, int w, int h) {
        int i, j;

        if (!isEnableTouch) {
            return 0;
        }

        // Collects every held slot whose press started inside the rectangle into ppNow, sorted by
        // press time with the earliest first, and returns the count.
        ppNowNumber = 0;

        for (i = 0; i < TOUCH_MAX; i++) {
            if (ppTimer[i] == 0) continue;
            if (ppSx[i] < x) continue;
            if (ppSx[i] > x + w) continue;
            if (ppSy[i] < y) continue;
            if (ppSy[i] > y + h) continue;
            int swap = i;

            // Insertion by swapping: each stored entry with a later press time is exchanged with
            // the carried slot, which moves on toward the end. Timers of 300 for slot 0 and 100
            // for slot 1 give ppNow [1, 0].
            for (j = 0; j < ppNowNumber; j++) {
                if (ppTimer[ppNow[j]] > ppTimer[swap]) {
                    int workInt = ppNow[j];
                    ppNow[j] = swap;
                    swap = workInt;
                }
            }
            ppNow[j] = swap;
            ppNowNumber++;
        }
        return ppNowNumber;
    }
    /*-----------------------------------------------------------------------*/
    private void drSet(int color, int x, int y, int w, int h) {
        // drReset must run each frame so drRectNumber stays within the 256 rows allocated by
        // allInit.
        drRect[drRectNumber][0] = color;
        drRect[drRectNumber][1] = x;
        drRect[drRectNumber][2] = y;
        drRect[drRectNumber][3] = w;
        drRect[drRectNumber][4] = h;
        drRectNumber++;
    }
    /*-----------------------------------------------------------------------*/
    public void drReset() {
        drRectNumber = 0;
    }
    /*-----------------------------------------------------------------------*/
    public void drDraw(BelraLor_Graphics g) {
        for (int i = 0; i < drRectNumber; i++) {
            // Draws each recorded outline in its check color at alpha 196, then restores full
            // opacity for later drawing.
            g.setColor(drCol[drRect[i][0]][0], drCol[drRect[i][0]][1], drCol[drRect[i][0]][2], 196);
            g.drawRect(drRect[i][1], drRect[i][2], drRect[i][3], drRect[i][4]);
        }
        g.setAlpha(255);
    }
    /*-----------------------------------------------------------------------*/
    public void setDebugRect(bool onoff) {
        drCheck = onoff;
    }

    //キー入力

    /*-----------------------------------------------------------------------*/
    public int getKeyPadState() {
        // button is reported once and then cleared, while pressing stays set until keyReleased.
        // The result therefore holds both a one-time press and the held state.
        int result = 0;
        if (fPBtn) {
            result |= button;
            button = 0;
        }
        result |= pressing;
        return result;
    }
    /*-----------------------------------------------------------------------*/
    public void flushKeyState() {
        button = 0;
        pressing = 0;
    }
    /*-----------------------------------------------------------------------*/
    public void keyPressed(KeyCode keyCode) {
        // Only Escape is mapped, to pushBack. Other keys return before fPBtn is set.
        switch (keyCode) {
            case KeyCode.Escape:
                Debug.Log("keyPressed -----------------Escape");
                button = pushBack;
                pressing |= pushBack;
                break;
            default:
                return;
        }
        fPBtn = true;
    }
    /*-----------------------------------------------------------------------*/
    public void keyReleased(KeyCode keyCode) {
        switch (keyCode) {
            case KeyCode.Escape:
                // Clears only the held bit. A pending one-shot press in button is still reported.
                pressing &= ~pushBack;
                break;
        }
    }
    /*****************************************************************************/
    /*
        汎用処理
    */
    /*****************************************************************************/
    public int getReturnPos(int timer, int max) {
        // Turns a rising counter into a ping-pong index in 0..max-1, counting up on even passes
        // and down on odd ones. With max 4, timers 0..9 give 0,1,2,3,3,2,1,0,0,1. Timer 5 is 5%4=1
        // on pass 1, giving 4-1-1=2.
        return ((timer % max) * (1 - ((timer / max) % 2)) + (max - 1 - (timer % max)) * ((timer / max) % 2));
    }

    //Chipviewer・MemAccessViewer用データファイルセーブ

    /*****************************************************************************/
    public bool SaveDataFile(String fileName, byte[] buffer) {
        // Writes without an explicit flush.
        return SaveDataFileSafe(fileName, buffer, false);
    }
    /*****************************************************************************/
    public bool SaveDataFileSafe(String fileName, byte[] buffer, bool flashFlag) {
        bool retFlag = false;
        FileStream stream = null;

        try {
            // FileMode.Create truncates an existing file, so afterwards the file holds exactly
            // buffer. The path is persistentDataPath/<fileName>.sav.
            stream = new FileStream(Application.persistentDataPath + "/" + fileName + ".sav", FileMode.Create, FileAccess.Write);

            stream.Seek(0, SeekOrigin.Begin);
            stream.Write(buffer, 0, buffer.Length);
            if (flashFlag) stream.Flush();
            // Any exception leaves retFlag false, and the stream is closed in finally either way.
            retFlag = true;
        } catch {
        } finally {
            if (stream != null) {
                try {
                    stream.Close();
                } catch {
                }
                stream = null;
            }
        }

        return retFlag;
    }
    /*****************************************************************************/
    public bool LoadDataFile(String fileName, byte[] buffer, bool doCreate) {
        bool retFlag = false;
        FileStream stream = null;

        try {
            // Reads up to buffer.Length bytes from the start of the file. If the file is shorter,
            // the rest of buffer keeps its previous contents.
            stream = new FileStream(Application.persistentDataPath + "/" + fileName + ".sav", FileMode.Open, FileAccess.Read);

            stream.Seek(0, SeekOrigin.Begin);
            stream.Read(buffer, 0, buffer.Length);
            retFlag = true;
        } catch {
            // On any failure, such as a missing file, the stream is closed. With doCreate the
            // buffer is zeroed and saved as a new file, and the result is that save's outcome.
            try {
                if (stream != null) {
                    stream.Close();
                }
                stream = null;

            } catch (Exception) {
            }

            if (doCreate) {
                for (int i = 0; i < buffer.Length; i++) {
                    buffer[i] = 0;
                }
                retFlag = SaveDataFile(fileName, buffer);
            }
        } finally {
            if (stream != null) {
                try {
                    stream.Close();
                } catch {
                }
                stream = null;
            }
        }

        return retFlag;
    }
    /*****************************************************************************/
    public bool WWSaveDataFile(String fileName, byte[] buffer, String key) {
        return false;
    }
    /*****************************************************************************/
    public bool WWLoadDataFile(String fileName, byte[] buffer, String key) {
        return false;
    }
    /*****************************************************************************/
    public bool CheckDataFile(String fileName) {
        // Checks for the same .sav path that the save and load methods use.
        if (System.IO.File.Exists(Application.persistentDataPath + "/" + fileName + ".sav"))
            return true;
        return false;
    }
    /*****************************************************************************/
    // ネットワーク通信可能状態かどうか
    /*****************************************************************************/
    public int reachable(AndroidJavaObject context) {
        return 0;
    }

    /*****************************************************************************/
    public BelraLor_Image createPalPatImage(int palFile, int palNum, int patFile, int patNum) {
        int plen = 0;
        int olen = 0;
        int palPos = 0;
        // The palette entry's first byte is the offset in the pattern where the palette goes, and
        // its remaining length-1 bytes are the palette itself.
        plen = resourcePos[palFile][palNum][1] - 1;
        olen = resourcePos[patFile][patNum][1];
        palPos = resourceData[palFile][resourcePos[palFile][palNum][0]];

        exBuffer[0] = null;
        // The output is the pattern with the palette inserted at palPos. With palPos 20, an
        // 11-byte palette entry and a 100-byte pattern, bytes 0..19 come from the pattern, 20..29
        // are the palette and 30..109 are pattern bytes 20..99.
        exBuffer[0] = new byte[olen + plen];
        Array.Copy(resourceData[patFile], resourcePos[patFile][patNum][0], exBuffer[0], 0, palPos);
        Array.Copy(resourceData[patFile], resourcePos[patFile][patNum][0] + palPos, exBuffer[0], palPos + plen, resourcePos[patFile][patNum][1] - palPos);
        Array.Copy(resourceData[palFile], resourcePos[palFile][palNum][0] + 1, exBuffer[0], palPos, resourcePos[palFile][palNum][1] - 1);
        return createImage(exBuffer[0], 0, olen + plen);
    }
    /// <summary>
    /// Scratch buffers. Slot 0 holds the last spliced image data and is replaced on each
    /// createPalPatImage call.
    /// </summary>
    private byte[][] exBuffer = new byte[3][];
    /*-----------------------------------------------------------------------*/
    public String addSpaceList(String mozi, int num) {
        // Appends a full-width ＠ marker and num: "abc" with 3 gives "abc＠3".
        mozi += "＠" + num;
        return mozi;
    }
    /*-----------------------------------------------------------------------*/
    public String addSSpaceList(int mozis, int num) {
        // Builds "＠-", num, a space and mozis: mozis 7 with num 3 gives "＠-3 7".
        return "＠-" + num + " " + mozis;
    }

    /*****************************************************************************/
    public String byteShiftJis(byte[] buffer, int pos, int readCount) {
        // Decodes readCount bytes from pos as Shift_JIS.
        byte[] cnvbuf = new byte[readCount];
        Array.Copy(buffer, pos, cnvbuf, 0, readCount);

        var sjisenc = Encoding.GetEncoding("shift_jis");
        return sjisenc.GetString(cnvbuf);
    }
    public String pri_byteShiftJis(byte[] buffer) {
        return byteShiftJis(buffer, 0, buffer.Length);
    }
    /*****************************************************************************/
    public byte[] returnShiftJisBytes(String str) {
        var sjisenc = Encoding.GetEncoding("shift_jis");
        return sjisenc.GetBytes(str);
    }
    /*****************************************************************************/
    private bool Strcmp(String moji1, String moji2) {
        // Returns false when the strings are equal and true otherwise, like C's strcmp returning
        // zero for a match, so callers test equality with !Strcmp. moji1 must not be null.
        if (moji1.Equals(moji2)) {
            return false;
        }
        return true;
    }

    /***************************/
    //特許対応（テクスチャー２枚目登録？）
    public void SetJixtuki() {
    }
    /***************************/
    //特許対応（テクスチャー２枚目登録？）
    public bool returnJixtuki() {
        return true;
    }
    /***************************/
    public void ReleaseResouce() {
        // Asks Unity to unload assets no longer referenced; the unload runs asynchronously.
        Resources.UnloadUnusedAssets();
    }
    /***************************/
    public String httpGetData(String sUrl) {
        return String.Empty;
    }
    public void MeshChange(GameObject target, Mesh meshsh) {
        // Null targets are ignored, and the mesh is assigned to the renderer's sharedMesh.
        if (target == null) return;

        SkinnedMeshRenderer targetRenderer = target.GetComponent<SkinnedMeshRenderer>();
        targetRenderer.sharedMesh = meshsh;
    }

    /***************************/

    public long retuCurTimeMill() {
        // Milliseconds from Environment.TickCount, the same clock the touch timers use.
        return Environment.TickCount;
    }
    /***************************/

    public void InitService(AndroidJavaObject context) {
    }

    public void startSetup() {
    }
    public void unbind() {
    }

    /// <summary>
    /// Debug overlay state. DebugInit, DebugProc and DebugDraw all return at once while
    /// FPScheckFlag is false.
    /// </summary>
    private bool FPScheckFlag = false;
    public float updateInterval;
    private float accum = 0;
    private float frames = 0;
    private float timeleft;
    private float fps_debug = 0;
    private float lastCollect = 0;
    private float lastCollectNum = 0;
    private float delta = 0;
    private float lastDeltaTime = 0;
    private int allocRate = 0;
    private int lastAllocMemory = 0;
    private float lastAllocSet;
    private int allocMem = 0;
    private int collectAlloc = 0;
    private int peakAlloc = 0;

    /// <summary>
    /// The counters are reset only when flag is true. A lastAllocSet of -9999 makes the first
    /// DebugProc take an allocation sample at once.
    /// </summary>
    public void DebugInit(bool flag) {
        FPScheckFlag = flag;
        if (!FPScheckFlag) return;

        updateInterval = 0.5F;
        accum = 0; frames = 0; fps_debug = 0;
        lastCollect = 0;
        lastCollectNum = 0;
        delta = 0;
        lastDeltaTime = 0;
        allocRate = 0;
        lastAllocMemory = 0;
        lastAllocSet = -9999;
        allocMem = 0;
        collectAlloc = 0;
        peakAlloc = 0;
        timeleft = updateInterval;
    }

    public void DebugProc() {
        if (!FPScheckFlag) return;

        // Averages instantaneous frame rates (timeScale / deltaTime) over each 0.5 s interval.
        // Frames of 0.02 s and 0.025 s give 50 and 40, which average to 45.
        timeleft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0) {
            fps_debug = accum / frames;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }

        // A change in the generation-0 collection count marks a new collection. The code records
        // the time since the previous one, that frame's delta, and the allocation sampled just
        // before it.
        var newcollcount = GC.CollectionCount(0);
        if (lastCollectNum != newcollcount) {
            lastCollectNum = newcollcount;
            delta = Time.realtimeSinceStartup - lastCollect; // ガベコレの間隔[s]
            lastCollect = Time.realtimeSinceStartup;
            lastDeltaTime = Time.deltaTime;
            collectAlloc = allocMem;
        }

        // GetTotalMemory(false) reads the managed heap size without forcing a collection, and
        // peakAlloc keeps the highest value seen.
        allocMem = (int) GC.GetTotalMemory(false);
        peakAlloc = (allocMem > peakAlloc) ? allocMem : peakAlloc;
        // 300msおきに更新  
        if (Time.realtimeSinceStartup - lastAllocSet > 0.3f) {
            // Every 0.3 s the growth since the last sample becomes allocRate. A drop, as after a
            // collection, leaves the previous rate in place.
            var diff = allocMem - lastAllocMemory;
            lastAllocMemory = allocMem;
            lastAllocSet = Time.realtimeSinceStartup;
            if (diff >= 0) allocRate = diff;
        }
    }

    public void DebugDraw(BelraLor_Graphics g) {
        if (!FPScheckFlag) return;

        string msg = "";
        string addMsg = "";
        msg = "";

        addMsg = "";

        // Builds lines for current and peak memory in MB, memory and frame time at the last
        // collection, allocation rate, collection interval and averaged FPS. They are drawn in
        // black at the top-left.
        addMsg += "" + (allocMem / (float) (1024 * 1024)).ToString("0") + " / " + (peakAlloc / (float) (1024 * 1024)).ToString("0");
        addMsg += "mb";
        addMsg += " (last ";
        addMsg += (collectAlloc / (float) (1024 * 1024)).ToString("0");
        addMsg += "mb:" + (lastDeltaTime).ToString("0.000") + "s:";
        addMsg += (1F / lastDeltaTime).ToString("0.0");
        addMsg += "fps_debug)\n";

        msg = msg + addMsg;

        addMsg = "rate ";
        addMsg += (allocRate / (float) (1024 * 1024)).ToString("0.0");
        addMsg += "mb\n";
        msg = msg + addMsg;
        addMsg = "freq ";
        addMsg += delta.ToString("0.00");
        addMsg += "s\n";
        addMsg += fps_debug.ToString("f2") + "\n";
        msg = msg + addMsg;

        g.setColor(0, 0, 0);
        g.drawString(msg, 0F, 0F, g.LEFT | g.TOP);
    }
    /*****************************************************************************/
    public byte[] bytesToAESEncodeBytes(byte[] src, bool encodeFlag) {
        // AES with a 128-bit key and block, in the default CBC mode with PKCS7 padding. encodeFlag
        // picks encryption or decryption.
        RijndaelManaged rijndael = new RijndaelManaged();
        rijndael.KeySize = 128;
        rijndael.BlockSize = 128;

        const string SA_Key_strPass = "<AES_PASSWORD>";
        const string SA_Key_strSalt = "<AES_SALT>";

        byte[] salt = Encoding.UTF8.GetBytes(SA_Key_strSalt);
        // Key and IV both come from PBKDF2 over a constant password and salt with 1000 iterations:
        // the first 16 bytes form the key and the next 16 the IV. The same input therefore always
        // gives the same output.
        Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes(SA_Key_strPass, salt);
        rfc2898.IterationCount = 1000;
        rijndael.Key = rfc2898.GetBytes(rijndael.KeySize / 8);
        // IVを生成
        rijndael.IV = rfc2898.GetBytes(rijndael.BlockSize / 8);

        // Paddingモードを変更
        rijndael.Padding = PaddingMode.PKCS7;

        byte[] dest = null;
        ICryptoTransform transform = null;

        if (encodeFlag) {
            transform = rijndael.CreateEncryptor();
            // Encryption pads to the next multiple of 16, so 20 bytes become 32 and 16 bytes also
            // become 32. Decrypting data that is not a valid ciphertext for this key throws.
            dest = transform.TransformFinalBlock(src, 0, src.Length);
        } else {
            transform = rijndael.CreateDecryptor();
            dest = transform.TransformFinalBlock(src, 0, src.Length);
        }

        if (transform != null) {
            transform.Dispose();
        }

        return dest;
    }
    /*****************************************************************************/
    public bool checkFlag(int[] h_ef, int h_num) {
        // h_num picks bit h_num&31 of word h_num>>5, so 37 tests bit 5 of h_ef[1]. A positive
        // number is true when the bit is set, a negative one is true when that bit is clear, and
        // zero is always true.
        if (h_num == 0) {
            return true;
        } else if (h_num > 0) {
            if ((h_ef[h_num >> 5] & (1 << (h_num & 0x1F))) != 0) {
                return true;
            }
            return false;
        } else {
            h_num *= -1;
            if ((h_ef[h_num >> 5] & (1 << (h_num & 0x1F))) != 0) {
                return false;
            }
            return true;
        }
    }
    /*****************************************************************************/
    public bool flagOn(int[] h_ef, int h_num) {
        // Sets the bit that checkFlag reads for a positive h_num. The return value is always
        // false.
        h_ef[h_num / 32] |= 1 << (h_num & 0x1F);
        return false;
    }
    /*****************************************************************************/
    public bool flagOFF(int[] h_ef, int h_num) {
        // Clears that same bit, and also always returns false.
        h_ef[h_num / 32] &= ~(1 << (h_num & 0x1F));
        return false;
    }

    /*****************************************************************************/
    // serialize to downloaded other texture load
    public static UnityEngine.Sprite createResourceSprite(string filePath, int type) {
        // テクスチャ（Texture2D<ImageConversion>）を作成
        var textAsset = Resources.Load(filePath) as TextAsset;

        // Decodes image bytes stored as a TextAsset under Resources/<filePath>. A missing asset
        // makes textAsset null, and this access then throws.
        byte[] buf = textAsset.bytes;

        // The 2x2 size is replaced by the decoded image's size.
        Texture2D RctTexture2D = new Texture2D(2, 2);
        RctTexture2D.LoadImage(buf);

        // Point filtering keeps pixel edges sharp when the sprite is scaled.
        RctTexture2D.filterMode = FilterMode.Point;

        UnityEngine.Sprite sprite;

        // Type 0 pivots the sprite on its center, and any other type pivots on its bottom-left
        // corner.
        if (type == 0) {
            sprite = UnityEngine.Sprite.Create(RctTexture2D, new Rect(0.0f, 0.0f, RctTexture2D.width, RctTexture2D.height), new Vector2(0.5f, 0.5f));
        } else {
            sprite = UnityEngine.Sprite.Create(RctTexture2D, new Rect(0.0f, 0.0f, RctTexture2D.width, RctTexture2D.height), Vector2.zero);
        }
        return sprite;
    }
}
