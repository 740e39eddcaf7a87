// Tests of the BelraLor framework (src/BelraLor_*.cs) through its public calls: resource archives
// and images, byte and text helpers, touch, keys, save files, flags, AES, sprites, debug drawing,
// objects, animation and audio, then the rules and error paths they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests the framework classes one group per method. The tests share static state (EngineHost paths
/// and scene, GUI.drawLog, BelraLor_Audio.Instance), which is why the assembly attribute above runs
/// them one at a time.
/// </summary>
public class FrameworkTests
{
	/// <summary>
	/// Gives a new empty folder under the system temp path. The GUID name keeps tests from seeing
	/// each other's files, and callers delete the folder.
	/// </summary>
	static string FreshDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "belralor-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Runs the test with EngineHost.resourcePath on a fresh folder holding the given files (path without extension → bytes).</summary>
	internal static void WithResources(Action test, params (string file, byte[] data)[] files)
	{
		// The previous resource path is kept so the finally block can put it back even when the
		// test throws. The folder is then removed recursively with everything written into it.
		string dir = FreshDir(), old = EngineHost.resourcePath;
		foreach (var f in files) {
			// Names such as "bin/plain.bytes" hold a subfolder, which must exist before
			// WriteAllBytes.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, f.file)));
			File.WriteAllBytes(Path.Combine(dir, f.file), f.data);
		}
		EngineHost.resourcePath = dir;
		try { test(); } finally { EngineHost.resourcePath = old; Directory.Delete(dir, true); }
	}

	/// <summary>Archive, first format: data size (4), count (2), count × (offset 4, length 4), data.</summary>
	static byte[] Archive(BelraLor_GSystem gs, params byte[][] entries)
	{
		// The header is 6 bytes plus 8 per entry. For the png and 5-byte text of the first test
		// that is 6 + 16 = 22, so the data follows at offset 22.
		int head = 6 + 8 * entries.Length, size = entries.Sum(e => e.Length), pos = 0;
		var buf = new byte[head + size];
		// ConnectWrite stores big-endian (see ByteAndTextHelpers), so the archive is laid out the
		// way the framework reads it.
		gs.ConnectWrite(size, buf, 0, 4);
		gs.ConnectWrite(entries.Length, buf, 4, 2);
		for (int i = 0; i < entries.Length; i++) {
			// Offsets are counted from the start of the data block, not of the file: the first
			// entry is at 0 and the second at the first's length.
			gs.ConnectWrite(pos, buf, 6 + 8 * i, 4);
			gs.ConnectWrite(entries[i].Length, buf, 10 + 8 * i, 4);
			Array.Copy(entries[i], 0, buf, head + pos, entries[i].Length);
			pos += entries[i].Length;
		}
		return buf;
	}

	/// <summary>
	/// Each test builds its own initialised system, so touch, flag and resource state never carry
	/// over.
	/// </summary>
	internal static BelraLor_GSystem NewSystem()
	{
		var gs = new BelraLor_GSystem();
		gs.allInit(60);
		return gs;
	}

	/// <summary>
	/// The expected values are the x, y, width and height of the screen rect, then the u, v, width
	/// and height of the texture region.
	/// </summary>
	static void AssertDraw(GUI.DrawCall d, params float[] rectAndUv)
	{
		Assert.Equal("texture", d.kind);
		Assert.Equal(rectAndUv, new[] { d.position.x, d.position.y, d.position.width, d.position.height,
			d.texCoords.x, d.texCoords.y, d.texCoords.width, d.texCoords.height });
	}

	// ---------------------------------------------------------------- resource archives
	[Fact]
	public void ArchivesOfBothFormatsAreReadByIndexAndNameAndGiveImages()
	{
		var gs = NewSystem();
		byte[] png = Texture2D.BlankPng(3, 2), text = { 1, 2, 3, 4, 5 };
		WithResources(() => {
			// Slot 0 gets the first-format archive. Entries come back by index in the order they
			// were packed, and index 2, past the two entries, gives null.
			Assert.True(gs.loadResourceData(0, "plain"));
			Assert.Equal(text, gs.getResourceDataBuffer(0, 1));
			Assert.Equal(png, gs.getResourceDataBuffer(0, 0));
			Assert.Null(gs.getResourceDataBuffer(0, 2));
			Assert.Equal(-1, gs.getResouceDataNumber(0, "bg"));		// no names in the first format
			var img = gs.createResImage(0, 0);
			Assert.Equal((3, 2), (img.bg.width, img.bg.height));

			// loadResourceData2 reads the named format. Names are matched exactly, including
			// non-ASCII ones, and an unknown name gives -1.
			Assert.True(gs.loadResourceData2(1, "named"));
			Assert.Equal(1, gs.getResouceDataNumber(1, "画像"));
			Assert.Equal(-1, gs.getResouceDataNumber(1, "none"));
			Assert.Equal(png, gs.getResourceDataBuffer(1, gs.getResouceDataNumber(1, "画像")));
			Assert.Equal(text, gs.getResourceDataBuffer(1, gs.getResouceDataNumber(1, "txt")));
			Assert.Equal(3, gs.createResImage(1, 1).bg.width);

			// A missing file gives false. resFree empties the slot, so its buffers read as null.
			Assert.False(gs.loadResourceData(2, "missing"));
			gs.resFree(0);
			Assert.Null(gs.getResourceDataBuffer(0, 0));

			// createResIDImage and createRes2DIDImage read texture/<name>.png straight from the
			// resource folder rather than from a loaded archive. For an unknown name the image
			// object is still returned, with a null bg.
			var tex = gs.createResIDImage("pic");
			Assert.Equal((7, 5), (tex.bg.width, tex.bg.height));
			Assert.Equal(7, gs.createRes2DIDImage("pic").width);
			Assert.Null(gs.createResIDImage("none").bg);
		},
		("bin/plain.bytes", Archive(gs, png, text)),
		("bin/named.bytes", FrameworkExample.NamedArchive(new[] { "txt", "画像" }, text, png)),
		("texture/pic.png", Texture2D.BlankPng(7, 5)));

		// an image from the middle of a buffer; out of the buffer → null
		var buf = new byte[4].Concat(png).ToArray();
		// Offset 4 skips the leading zero bytes. At offset 5 the png's first byte is skipped and
		// its last would lie past the buffer, so no image is made.
		Assert.Equal(2, gs.createImage(buf, 4, png.Length).bg.height);
		Assert.Null(gs.createImage(buf, 5, png.Length));
	}

	// ---------------------------------------------------------------- byte and text helpers
	[Fact]
	public void ByteAndTextHelpers()
	{
		var gs = NewSystem();
		var buf = new byte[32];
		// 0x12345678 written at offset 1 lands most significant byte first in bytes 1 to 4,
		// leaving bytes 0 and 5 untouched.
		gs.ConnectWrite(0x12345678, buf, 1, 4);
		Assert.Equal(new byte[] { 0, 0x12, 0x34, 0x56, 0x78, 0 }, buf.Take(6));
		Assert.Equal(0x12345678, gs.ConnectRead(buf, 1, 4));
		// A two-byte read from offset 2 gives the middle pair, 0x3456.
		Assert.Equal(0x3456, gs.ConnectRead(buf, 2, 2));
		// Writing -2 in four bytes and reading it back gives -2 again, so full-width reads keep
		// the sign.
		gs.ConnectWrite(-2, buf, 0, 4);
		Assert.Equal(-2, gs.ConnectRead(buf, 0, 4));
		gs.ConnectWriteL(0x0123456789ABCDEFL, buf, 8, 8);
		Assert.Equal(0x0123456789ABCDEFL, gs.ConnectReadL(buf, 8, 8));
		// A one-byte read at offset 15 gives the lowest byte of the long, 0xEF, because the long
		// was written big-endian into bytes 8 to 15.
		Assert.Equal(0xEFL, gs.ConnectReadL(buf, 15, 1));

		// The string is stored as a two-byte length followed by its Shift_JIS bytes: two for each
		// kana and one for each ASCII letter. That makes 6 bytes and a return value of 8.
		Assert.Equal(2 + 6, gs.ConnectWriteString("あいab", buf, 16));
		Assert.Equal(new byte[] { 0, 6, 0x82, 0xA0 }, buf.Skip(16).Take(4));
		Assert.Equal("あいab", gs.ConnectReadString(buf, 16));
		// An empty or null string writes only the length, 0, and returns 2. Reading a zero length
		// gives null, not "".
		Assert.Equal(2, gs.ConnectWriteString("", buf, 16));
		Assert.Null(gs.ConnectReadString(buf, 16));
		Assert.Equal(2, gs.ConnectWriteString(null, buf, 16));

		// byteShiftJis reads the given count of bytes from the given offset, here skipping the
		// zeros on both sides.
		Assert.Equal(new byte[] { 0x93, 0xFA, 0x41 }, gs.returnShiftJisBytes("日A"));
		Assert.Equal("日A", gs.byteShiftJis(new byte[] { 0, 0x93, 0xFA, 0x41, 0 }, 1, 3));

		Assert.Equal("a+b+c", gs.strSwap("a--b--c", "--", "+"));
		Assert.Equal("abc", gs.strSwap("abc", "x", "y"));
		string swapped = null;		// the new text holds the searched one; an empty search text swaps nothing
		// The two calls run on a background thread joined for up to five seconds, so a call that
		// does not return fails the test instead of holding up the run.
		var swap = new System.Threading.Thread(() => swapped = gs.strSwap("a\nb", "\n", "\r\n") + "|" + gs.strSwap("ab", "", "x")) { IsBackground = true };
		swap.Start();
		Assert.True(swap.Join(5000) && swapped == "a\r\nb|ab");
		// "あ" counts as 2 bytes and "a" as 1, so two spaces make up the width of 5. Text already
		// longer than the width is left as it is.
		Assert.Equal("あa  ", gs.addSpace("あa", 5));		// pads to Shift_JIS bytes, not characters
		Assert.Equal("abcdef", gs.addSpace("abcdef", 3));
		// addSSpace pads a number with leading spaces and addZero with leading zeros. Neither cuts
		// a number that is wider than the width.
		Assert.Equal("   42", gs.addSSpace(42, 5));
		Assert.Equal("007", gs.addZero(7, 3));
		Assert.Equal("1234", gs.addZero(1234, 2));
		// The list forms return the text, a full-width '＠' marker and the width instead of padded
		// text. addSSpaceList puts the width first, with a minus sign.
		Assert.Equal("abc＠5", gs.addSpaceList("abc", 5));
		Assert.Equal("＠-5 42", gs.addSSpaceList(42, 5));
		// maxSave caps the first value at the second (5 becomes 3, 2 stays), and minSave raises it
		// to the second (1 becomes 3, 4 stays).
		Assert.Equal((3, 2), (gs.maxSave(5, 3), gs.maxSave(2, 3)));
		Assert.Equal((3, 4), (gs.minSave(1, 3), gs.minSave(4, 3)));
		// getReturnPos bounces t over 0..n-1 and back, repeating each end. For n = 3 the period is
		// 6, so t = 6 and 7 start again at 0 and 1.
		Assert.Equal(new[] { 0, 1, 2, 2, 1, 0, 0, 1 }, Enumerable.Range(0, 8).Select(t => gs.getReturnPos(t, 3)));
	}

	// ---------------------------------------------------------------- touch
	[Fact]
	public void TouchGivesTouchStartTapClickAndPush()
	{
		var gs = NewSystem();
		// touchesBegan takes the slot, a touch id and the position. getMTouch(slot) returns the
		// id.
		gs.touchesBegan(0, 7, 100, 100);
		Assert.Equal(7, gs.getMTouch(0));
		Assert.True(gs.checkTouch());
		Assert.True(gs.checkStartRect(90, 90, 20, 20));
		Assert.True(gs.checkTouchRect(90, 90, 20, 20));
		// checkTouchTapRect gives 1 while the finger is down inside the rect, and 2 once the touch
		// has ended there and setClicked has run.
		Assert.Equal(1, gs.checkTouchTapRect(90, 90, 20, 20));
		Assert.False(gs.checkClick());

		// ppMx and ppMy hold the move from the start: 105 - 100 and 110 - 100.
		gs.touchesMoved(0, 105, 110);
		Assert.Equal((5, 10), (gs.ppMx[0], gs.ppMy[0]));
		Assert.False(gs.checkTouchRect(90, 90, 20, 19));		// the touch is where the finger is now
		Assert.True(gs.checkStartRect(90, 90, 20, 19));		// the start is where it began

		// Ending the touch frees the slot, so getMTouch returns -1.
		gs.touchesEnded(0, 7, 105, 110);
		Assert.False(gs.checkTouch());
		Assert.Equal(-1, gs.getMTouch(0));
		Assert.False(gs.checkClick());		// seen from the next setClicked on
		gs.setClicked();
		Assert.True(gs.checkClick());
		// The click is checked at the end point (105,110), which lies in (100,105,10,10) but not
		// in (90,90,10,10).
		Assert.True(gs.checkClickRect(100, 105, 10, 10));
		Assert.False(gs.checkClickRect(90, 90, 10, 10));
		Assert.True(gs.checkPushRect(90, 90, 20, 20));
		Assert.False(gs.checkPushRect(95, 95, 5, 20));		// began inside, ended outside
		// Without the flag, the start point (100,100) lies left of and above the rect at
		// (105,110), so only the enlargement lets the push count.
		Assert.True(gs.checkPushRect(105, 110, 100, 100, true));		// enlarged by a tenth and 5 px on every side
		Assert.Equal(2, gs.checkTouchTapRect(90, 90, 20, 20));
		// ppFlicked is set for this touch, which moved before it ended. The later touch that
		// begins and ends at one point leaves it false.
		Assert.True(gs.ppFlicked[0]);

		gs.setClicked();		// one frame only
		Assert.False(gs.checkClick() || gs.checkPushRect(90, 90, 20, 20));
		gs.touchesBegan(0, 7, 100, 100);
		gs.touchesEnded(0, 7, 100, 100);
		gs.setClicked();
		Assert.False(gs.ppFlicked[0]);
		// ppClr drops the click just recorded, so nothing is left to check.
		gs.ppClr();
		Assert.False(gs.checkClick() || gs.checkPushRect(90, 90, 20, 20));
	}

	[Fact]
	public void TouchRules_SlideCancelHoldDisableAndMultiTouch()
	{
		var gs = NewSystem();
		// a slide of clickPremissible or more is no click, but still a push where it began and ended
		gs.touchesBegan(1, 3, 10, 10);
		gs.touchesMoved(1, 30, 10);
		gs.touchesEnded(1, 3, 30, 10);
		gs.setClicked();
		Assert.False(gs.checkClick());
		Assert.True(gs.checkPushRect(0, 0, 40, 40));
		// ctPP reads 1 after this single ended touch.
		Assert.Equal(1, gs.ctPP);

		// cancelled, or click cancelled while held: the end is neither click nor push
		gs.touchesBegan(0, 1, 10, 10);
		// touchesCancelled releases the touch at once, so checkTouch is false even before the end
		// arrives.
		gs.touchesCancelled(0);
		Assert.False(gs.checkTouch());
		gs.touchesEnded(0, 1, 10, 10);
		gs.touchesBegan(2, 1, 10, 10);
		// clickCancel, called while a finger is still down, has the same effect on that touch.
		gs.clickCancel();
		Assert.False(gs.checkTouch());
		gs.touchesEnded(2, 1, 10, 10);
		gs.setClicked();
		Assert.False(gs.checkClick() || gs.checkPushRect(0, 0, 40, 40));
		// held longer than clickTime: a push but no click; longer than tapTime: not even a push
		gs.clickTime = 0;
		gs.touchesBegan(3, 1, 10, 10);
		gs.touchesEnded(3, 1, 10, 10);
		gs.setClicked();
		Assert.False(gs.checkClick());
		Assert.True(gs.checkPushRect(0, 0, 40, 40));
		gs.tapTime = 0;
		gs.touchesBegan(3, 1, 10, 10);
		gs.touchesEnded(3, 1, 10, 10);
		gs.setClicked();
		Assert.False(gs.checkPushRect(0, 0, 40, 40));
		// The two times are set back so that the touches below count as clicks again.
		gs.clickTime = 500;
		gs.tapTime = 750;

		// touch disabled: nothing is seen
		gs.touchesBegan(0, 1, 10, 10);
		gs.touchesEnded(0, 1, 10, 10);
		gs.touchesBegan(1, 2, 10, 10);
		gs.setClicked();
		// setClicked recorded the click before touch was disabled. disableTouch hides both that
		// click and the touch still held in slot 1.
		gs.disableTouch();
		Assert.False(gs.checkClick() || gs.checkClickRect(0, 0, 20, 20) || gs.checkPushRect(0, 0, 20, 20)
			|| gs.checkTouch() || gs.checkStartRect(0, 0, 20, 20) || gs.checkTouchRect(0, 0, 20, 20));
		Assert.Equal(0, gs.checkTouchTapRect(0, 0, 20, 20) + gs.checkStartRectMulti(0, 0, 20, 20));
		gs.enableTouch();
		// enableTouch shows the recorded click and the held touch again, since neither was
		// cleared.
		Assert.True(gs.checkClickRect(0, 0, 20, 20) && gs.checkStartRect(0, 0, 20, 20));
		// TOUCH_MAX is one past the last slot, and a slot out of range gives false.
		Assert.False(gs.checkClickRectOne(BelraLor_GSystem.TOUCH_MAX, 0, 0, 20, 20));

		// several fingers in a rect, oldest first; a finger outside is not counted
		gs = NewSystem();
		gs.touchesBegan(3, 1, 50, 50);
		// The pause gives the two touches different start times, so the oldest-first order can be
		// checked.
		System.Threading.Thread.Sleep(40);
		gs.touchesBegan(0, 2, 60, 60);
		gs.touchesBegan(1, 3, 500, 500);
		Assert.Equal(2, gs.checkStartRectMulti(40, 40, 30, 30));
		// ppNow lists the slots found, with slot 3 (started first) before slot 0.
		Assert.Equal(new[] { 3, 0 }, gs.ppNow.Take(2));
	}

	// ---------------------------------------------------------------- keys
	[Fact]
	public void KeysLatchTheBackPressAndHoldIt()
	{
		var gs = NewSystem();
		Assert.Equal(0, gs.getKeyPadState());
		// The state is latched on press and stays set through repeated reads while the key is
		// held.
		gs.keyPressed(KeyCode.Escape);
		Assert.Equal(BelraLor_GSystem.pushBack, gs.getKeyPadState());
		Assert.Equal(BelraLor_GSystem.pushBack, gs.getKeyPadState());		// held
		gs.keyReleased(KeyCode.Escape);
		Assert.Equal(0, gs.getKeyPadState());
		// A press and release between two reads still gives one reading of pushBack, then 0.
		gs.keyPressed(KeyCode.Escape);
		gs.keyReleased(KeyCode.Escape);
		Assert.Equal(BelraLor_GSystem.pushBack, gs.getKeyPadState());		// a short press is not lost
		Assert.Equal(0, gs.getKeyPadState());
		// Keys other than Escape do not set the state.
		gs.keyPressed(KeyCode.Space);
		Assert.Equal(0, gs.getKeyPadState());
		gs.keyPressed(KeyCode.Escape);
		// flushKeyState drops a key that was pressed and is still held, so the next read is 0.
		gs.flushKeyState();
		Assert.Equal(0, gs.getKeyPadState());
	}

	// ---------------------------------------------------------------- save files
	[Fact]
	public void SaveFilesAreWrittenReadAndMadeWhenMissing()
	{
		var gs = NewSystem();
		string old = EngineHost.persistentDataPath;
		// Files go to <persistentDataPath>/<name>.sav, so pointing the path at a fresh folder
		// keeps other saves untouched. The path is restored and the folder deleted in finally.
		EngineHost.persistentDataPath = FreshDir();
		try {
			var buf = new byte[] { 9, 9, 9 };
			Assert.False(gs.CheckDataFile("save"));
			// With create false, a missing file returns false, leaves the buffer as it was and
			// writes no file.
			Assert.False(gs.LoadDataFile("save", buf, false));
			Assert.Equal(new byte[] { 9, 9, 9 }, buf);
			Assert.False(gs.CheckDataFile("save"));
			// With create true, the missing file is made: the buffer is zero-filled and saved, so
			// the file is as long as the buffer, 3 bytes.
			Assert.True(gs.LoadDataFile("save", buf, true));
			Assert.Equal(new byte[3], buf);
			Assert.True(gs.CheckDataFile("save"));
			Assert.Equal(3, new FileInfo(Path.Combine(EngineHost.persistentDataPath, "save.sav")).Length);

			Assert.True(gs.SaveDataFile("save", new byte[] { 1, 2, 3, 4 }));
			// The second write is shorter. Loading gives 5, 6, 9: only two bytes arrive and the
			// last 9 stays, which shows the file no longer holds the earlier 1, 2, 3, 4.
			Assert.True(gs.SaveDataFileSafe("save", new byte[] { 5, 6 }, true));		// replaces, not overwrites in place
			buf = new byte[] { 9, 9, 9 };
			Assert.True(gs.LoadDataFile("save", buf, true));
			Assert.Equal(new byte[] { 5, 6, 9 }, buf);
			// A path inside a missing folder gives false rather than throwing.
			Assert.False(gs.SaveDataFile("no/such/dir", buf));
		} finally {
			Directory.Delete(EngineHost.persistentDataPath, true);
			EngineHost.persistentDataPath = old;
		}
	}

	// ---------------------------------------------------------------- flags
	[Fact]
	public void FlagsAreSetClearedAndChecked()
	{
		var gs = NewSystem();
		// Four ints hold flags 0 to 127, 32 flags per int.
		var ef = new int[4];
		Assert.True(gs.checkFlag(ef, 0));		// flag 0 is always on
		Assert.False(gs.checkFlag(ef, 5));
		Assert.True(gs.checkFlag(ef, -5));		// negative: "is off"
		gs.flagOn(ef, 5);
		// Flag n is bit n % 32 of word n / 32. Flag 40 is bit 8 of word 1, and flag 63 is bit 31
		// of word 1, the sign bit, hence int.MinValue.
		gs.flagOn(ef, 40);
		gs.flagOn(ef, 63);
		Assert.True(gs.checkFlag(ef, 5) && gs.checkFlag(ef, 40) && gs.checkFlag(ef, 63));
		// Flag 8 is bit 8 of word 0 and flag 37 is bit 5 of word 1. Each shares a bit number with
		// a set flag in the other word, yet neither is set.
		Assert.False(gs.checkFlag(ef, -5) || gs.checkFlag(ef, 4) || gs.checkFlag(ef, 37) || gs.checkFlag(ef, 8));
		Assert.Equal(new[] { 1 << 5, (1 << 8) | int.MinValue, 0, 0 }, ef);
		gs.flagOFF(ef, 5);
		gs.flagOFF(ef, 40);		// leaves flag 63, bit 31 of the same word
		Assert.False(gs.checkFlag(ef, 5) || gs.checkFlag(ef, 40));
		Assert.True(gs.checkFlag(ef, -5) && gs.checkFlag(ef, 63));
		gs.flagOFF(ef, 63);
		Assert.Equal(new int[4], ef);
	}

	// ---------------------------------------------------------------- AES
	[Fact]
	public void AesEncodeThenDecodeGivesTheBytesBack()
	{
		var gs = NewSystem();
		// Lengths 0, 16 and 21 cover empty input, an exact block and a part block.
		foreach (int n in new[] { 0, 16, 21 }) {
			byte[] src = Enumerable.Range(0, n).Select(i => (byte)(i * 7)).ToArray();
			byte[] enc = gs.bytesToAESEncodeBytes(src, true);
			// The output is always one block longer than the input's whole blocks: 0 gives 16, 16
			// gives 32 and 21 gives 32.
			Assert.Equal((n / 16 + 1) * 16, enc.Length);
			if (n > 0) Assert.NotEqual(src, enc.Take(n).ToArray());
			Assert.Equal(enc, gs.bytesToAESEncodeBytes(src, true));		// same key every time
			// Passing false decodes, and the result comes back at the original length.
			Assert.Equal(src, gs.bytesToAESEncodeBytes(enc, false));
		}
	}

	// ---------------------------------------------------------------- sprites
	[Fact]
	public void ResourceSpritePivot_Type0Centre_Type1Corner()
	{
		WithResources(() => {
			// Type 0 puts the pivot at the image centre in pixels, so a 6 × 4 image gives (3, 2).
			// Type 1 puts it at the corner. The image is read from spr.bytes at the resource root,
			// and its texture uses point filtering.
			var centred = BelraLor_GSystem.createResourceSprite("spr", 0);
			var corner = BelraLor_GSystem.createResourceSprite("spr", 1);
			Assert.Equal((0f, 0f, 6f, 4f), (centred.rect.x, centred.rect.y, centred.rect.width, centred.rect.height));
			Assert.Equal((3f, 2f), (centred.pivot.x, centred.pivot.y));
			Assert.Equal((0f, 0f), (corner.pivot.x, corner.pivot.y));
			Assert.Equal(6, corner.texture.width);
			Assert.Equal(FilterMode.Point, corner.texture.filterMode);
		}, ("spr.bytes", Texture2D.BlankPng(6, 4)));
	}

	// ---------------------------------------------------------------- debug drawing
	[Fact]
	public void DebugPanelShowsFpsAndHitRectsAreDrawn()
	{
		// An empty scene is booted so that EngineHost.Frame can run between the DebugProc calls.
		EngineHost.RegisterScene("framework-empty", () => { });
		EngineHost.Boot("framework-empty");
		var gs = NewSystem();
		var g = new BelraLor_Graphics();
		GUI.drawLog.Clear();
		// With the panel off, DebugProc and DebugDraw draw nothing.
		gs.DebugInit(false);
		gs.DebugProc();
		gs.DebugDraw(g);
		Assert.Empty(GUI.drawLog);

		gs.DebugInit(true);
		// Forty frames let the panel gather its figures. It then draws one black label of four
		// lines matching the pattern below.
		for (int i = 0; i < 40; i++) { EngineHost.Frame(); gs.DebugProc(); }
		gs.DebugDraw(g);
		var label = Assert.Single(GUI.drawLog);
		Assert.Equal("label", label.kind);
		Assert.Matches(@"^\d+ / \d+mb \(last .*fps_debug\)\nrate \d+\.\dmb\nfreq .*s\n60\.00\n$", label.text);
		Assert.Equal((0f, 0f, 0f), (label.color.r, label.color.g, label.color.b));

		// hit rects recorded by the checks while on, in the colour of each check
		GUI.drawLog.Clear();
		gs.checkClickRect(1, 1, 1, 1);		// off: not recorded
		gs.setDebugRect(true);
		// Each rect is drawn as four 1 px edges: the top (10,20,30,1), the bottom at y 20 + 40 - 1
		// = 59, and the left and right at x 10 and 39, each 38 tall between them.
		gs.checkClickRect(10, 20, 30, 40);
		gs.checkPushRect(0, 0, 5, 5);
		gs.checkStartRect(0, 0, 5, 5);
		gs.checkTouchRect(0, 0, 5, 5);
		gs.drDraw(g);
		// Four recorded checks times four edges gives 16 draws.
		Assert.Equal(16, GUI.drawLog.Count);
		AssertDraw(GUI.drawLog[0], 10, 20, 30, 1, 0, 0, 1, 1);
		AssertDraw(GUI.drawLog[1], 10, 59, 30, 1, 0, 0, 1, 1);
		AssertDraw(GUI.drawLog[2], 10, 21, 1, 38, 0, 0, 1, 1);
		AssertDraw(GUI.drawLog[3], 39, 21, 1, 38, 0, 0, 1, 1);
		// Every fourth draw is the first edge of a rect. Its colour in 0-255 units identifies the
		// check, in call order: click, push, start, touch.
		var colours = GUI.drawLog.Where((d, i) => i % 4 == 0).Select(d => ((int)Math.Round(d.color.r * 255), (int)Math.Round(d.color.g * 255), (int)Math.Round(d.color.b * 255), (int)Math.Round(d.color.a * 255)));
		Assert.Equal(new[] { (255, 60, 60, 196), (200, 180, 0, 196), (0, 255, 90, 196), (0, 120, 255, 196) }, colours);
		GUI.drawLog.Clear();
		// drReset clears the recorded rects.
		gs.drReset();
		gs.drDraw(g);
		Assert.Empty(GUI.drawLog);
	}

	// ---------------------------------------------------------------- objects
	[Fact]
	public void ObjectMovesAndRunsItsAnimesByPriority()
	{
		var o = new BelraLor_Object();
		o.fastInit2();
		// After fastInit2 the object is inactive but shown, with priority -2 and move speed 10.
		Assert.True(!o.active && o.disp && o.nowPri == -2 && o.moveSpeed == 10);
		// animeLoop holds the frame count of each anime: 2, 3 and 5.
		o.animeLoop = new short[] { 2, 3, 5 };

		o.setImageNumber(2);
		var img = new BelraLor_Image { bg = new Texture2D(1, 1) };
		o.SetImage(img, 1);
		Assert.Same(img, o.getImage(1));

		// setAnimeLoop returns false when the anime is unchanged, but still activates the object.
		Assert.False(o.setAnimeLoop(0));		// already anime 0, but now active
		Assert.True(o.active);
		o.setPosition(0, 0);
		// The move covers 20 units per proc along the line. 20 of the 50-unit distance is 0.4,
		// giving (12,16) after one proc; the third proc would reach (36,48), so it stops at the
		// target.
		o.move(30, 40, 20);
		o.proc();
		Assert.Equal((12f, 16f), (o.x, o.y));
		o.proc(); o.proc();
		Assert.Equal((30f, 40f), (o.x, o.y));		// no overshoot
		o.move(0, 0, 0);		// speed 0: halves the way, then snaps
		for (int i = 0; i < 5; i++) o.proc();
		// Halving five times from (30,40) gives 30/32 = 0.9375 and 40/32 = 1.25.
		Assert.Equal((0.9375f, 1.25f), (o.x, o.y));
		o.proc(); o.proc();
		Assert.Equal((0f, 0f), (o.x, o.y));

		Assert.True(o.setAnime(1, 5));
		// setAnime starts the timer at -1, so the first proc shows frame 0.
		Assert.Equal(-1, o.animeTimer);
		Assert.False(o.setAnime(2, 3));		// lower priority: refused
		Assert.Equal(1, o.animeNumber);
		o.proc(); o.proc(); o.proc();
		// Three procs from -1 give frame 2, the last of anime 1's three frames.
		Assert.Equal((1, 2), (o.animeNumber, o.animeTimer));
		o.proc();		// the end of a one-shot anime goes back to the default loop
		Assert.Equal((0, -1, -1, true), (o.animeNumber, o.animeTimer, o.nowPri, o.autoLoop));
		Assert.True(o.setAnimeLoop(2));
		// Anime 2 has 5 frames. Six procs from -1 reach 5, which wraps to 0.
		for (int i = 0; i < 6; i++) o.proc();
		Assert.Equal((2, 0), (o.animeNumber, o.animeTimer));		// looped
		// SetAnimeTime returns the wrapped frame: 7 mod 5 = 2.
		Assert.Equal(2, o.SetAnimeTime(7));
		o.deadEnd = true;
		// With deadEnd set, the loop does not wrap at its end. From frame 2, procs show 3 and then
		// 4, and the third proc ends the object, making it inactive and hidden.
		o.proc(); o.proc();
		Assert.True(o.active);
		o.proc();
		Assert.False(o.active || o.disp);

		// freeImage frees the images held in the slots, which also nulls the texture of the shared
		// img.
		o.freeImage();
		Assert.Null(o.getImage(1));
		Assert.Null(img.bg);
		o.release();
		Assert.True(o.image == null && o.animeLoop == null && o.nowPri == -2);
	}

	// ---------------------------------------------------------------- animation
	// modules (x, y, w, h): 0 = (0, 0, 16, 8), 1 = (16 + 256 by an exception, 8, 8, 8)
	// frames: 0 = sprites 0-1, hit rect 0 (1, 2, 10, 12); 1 = sprite 2
	// sprites (module, x, y, flip): (0, 0, 0, none), (1, -4, 10, H), (0, 5, 6, V)
	// actions: 0 = sequence 0, 2 long; 1 = sequence 2, 1 long; sequence 0, 1, 1
	static readonly byte[] AnimeData = {
		2, 0, 0, 16, 8, 16, 8, 8, 8, 1, 1, 0, 1,
		2, 0, 0, 2, 1, 2, 10, 12, 0, 0, 0, 0, 0, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0,
		0, 3, 0, 0, 0, 0, 0, 0, 1, 0xFF, 0xFC, 0, 10, 1, 0, 0, 5, 0, 6, 2,
		2, 0, 0, 2, 0, 0, 0, 2, 1, 0, 0,
		0, 3, 0, 1, 1, 2,
	};

	/// <summary>
	/// The archive has a filler entry at 0, so the data comes from entry 1 as setLoadData asks. The
	/// image is 512 × 32, so a 16 × 8 module spans 0.03125 by 0.25 in texture units.
	/// </summary>
	[Fact]
	public void AnimationLoadsHitRectsAndDrawsItsRegionsFlipped()
	{
		var gs = NewSystem();
		var a = new BelraLor_Animation();
		a.fastInit2();
		WithResources(() => {
			a.setLoadData("anm", 1, "img", 0);
			// load reads the archives through slot 2 and frees the slot afterwards, as its null
			// value below shows.
			a.load(gs, 2);
		}, ("bin/anm.bytes", Archive(gs, new byte[] { 1, 2, 3 }, AnimeData)), ("bin/img.bytes", Archive(gs, Texture2D.BlankPng(512, 32))));
		Assert.Null(gs.resourceData[2]);
		// animeLoop gets the action lengths 2 and 1, and sequenceData the frame sequence 0, 1, 1.
		Assert.Equal(new short[] { 2, 1 }, a.animeLoop);
		Assert.Equal(new short[] { 0, 1, 1 }, a.sequenceData);
		Assert.Equal(512, a.getImage().bg.width);

		a.setPosition(100, 200);
		a.setAnimeLoop(0);
		// Only frame 0 has a hit rect, at index 0; index 1 gives null.
		var r = a.GetFlameRect(0);
		Assert.Equal((1, 2, 10, 12), (r.left, r.top, r.right, r.bottom));
		Assert.Null(a.GetFlameRect(1));

		var g = new BelraLor_Graphics();
		GUI.drawLog.Clear();
		a.DrawAnimetion(g, 10, 20);
		Assert.Equal(2, GUI.drawLog.Count);
		Assert.Same(a.getImage().bg, GUI.drawLog[0].texture);
		// The origin is the position less the given offset: (100 - 10, 200 - 20) = (90, 180). v is
		// measured from the bottom, so a module in the top 8 rows starts at 1 - 0.25 = 0.75.
		AssertDraw(GUI.drawLog[0], 90, 180, 16, 8, 0, 0.75f, 0.03125f, 0.25f);
		// Module 1 lies at x 16 + 256 = 272. Flipped, u starts at its right edge, (272 + 8) / 512
		// = 0.546875, and runs back -8/512. The sprite's right edge is at 90 - 4, so its left edge
		// is at 78.
		AssertDraw(GUI.drawLog[1], 78, 190, 8, 8, 0.546875f, 0.5f, -0.015625f, 0.25f);		// H flip: x is its right edge
		// lastDrawX and lastDrawY keep the origin used by the last draw.
		Assert.Equal((90, 180), (a.lastDrawX, a.lastDrawY));

		a.proc();		// frame 1
		Assert.Null(a.GetFlameRect(0));
		GUI.drawLog.Clear();
		// Frame 1's sprite is V-flipped, so v starts at 1 and runs back 0.25.
		a.DrawAnimetion(g, a.getImage(), 0, 0, 2f);		// V flip, scaled about (x, y)
		a.DrawAnimetion(g, 50, 60, 0, 0);		// at a given place
		// The 0.5 scale halves the module to 8 × 4 and the sprite's x offset of 5 to 2.5, giving x
		// = 50 + 2.5.
		a.DrawAnimetion(g, 50, 60, 0, 0, 0.5f);
		a.DrawAnimetion(g, a.getImage(), 0, 0);
		a.DrawAnimetion(g, 0, 0, 2f);
		Assert.Equal(5, GUI.drawLog.Count);
		AssertDraw(GUI.drawLog[0], 110, 196, 32, 16, 0, 1, 0.03125f, -0.25f);
		AssertDraw(GUI.drawLog[1], 55, 58, 16, 8, 0, 1, 0.03125f, -0.25f);
		AssertDraw(GUI.drawLog[2], 52.5f, 59, 8, 4, 0, 1, 0.03125f, -0.25f);
		AssertDraw(GUI.drawLog[3], 105, 198, 16, 8, 0, 1, 0.03125f, -0.25f);
		// The overload without an image draws with the animation's own image and gives the same
		// rect as the call that passes it.
		Assert.Equal(GUI.drawLog[0].position, GUI.drawLog[4].position);

		// setAnime returns false for an action past the two loaded. The new action has not started
		// yet, so there is no hit rect.
		Assert.True(a.setAnime(1, 0));
		Assert.False(a.setAnime(2, 0));		// no such action
		Assert.Null(a.GetFlameRect(0));		// not started
		a.hide = true;
		GUI.drawLog.Clear();
		// While hide is set, none of these overloads draws anything.
		a.DrawAnimetion(g, 0, 0);
		a.DrawAnimetion(g, a.getImage(), 0, 0);
		a.DrawAnimetion(g, 0, 0, 0, 0);
		Assert.Empty(GUI.drawLog);
		a.hide = false;
		a.DrawAnimetion(g, 0, 0);
		// The first draw after hide is cleared puts the timer at 0 and draws frame 1 at (105,198),
		// as before.
		Assert.Equal(0, a.animeTimer);
		AssertDraw(Assert.Single(GUI.drawLog), 105, 198, 16, 8, 0, 1, 0.03125f, -0.25f);
	}

	// ---------------------------------------------------------------- audio
	static BelraLor_Audio BootAudio(out AudioMixer mixer, int maxSe)
	{
		// A fresh mixer is made for each boot and handed back through out, so the test can read
		// the volumes set on it.
		var m = new AudioMixer();
		// The audio object is built in the scene's setup, and BelraLor_Audio.Instance is read
		// after Boot has run it.
		EngineHost.RegisterScene("framework-audio", () => {
			var a = new GameObject("Audio").AddComponent<BelraLor_Audio>();
			a.BGMList = new System.Collections.Generic.List<AudioClip> {
				AudioClip.Create("bgm01", 441000, 2, 44100, false), AudioClip.Create("bgm02", 441000, 2, 44100, false) };
			a.SEList = new System.Collections.Generic.List<AudioClip> {
				AudioClip.Create("se01", 4410, 1, 44100, false), AudioClip.Create("se02", 4410, 1, 44100, false) };
			// MaxSE limits how many SE sources the component creates.
			a.MaxSE = maxSe;
			// mixer is a non-public instance field, so reflection is used to give the component
			// this mixer.
			typeof(BelraLor_Audio).GetField("mixer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(a, m);
		});
		EngineHost.Boot("framework-audio");
		mixer = m;
		return BelraLor_Audio.Instance;
	}

	/// <summary>
	/// Reads a mixer parameter, asserting that it exists, rounded to two decimals for exact
	/// comparison.
	/// </summary>
	static float Db(AudioMixer m, string name) { Assert.True(m.GetFloat(name, out float v)); return (float)Math.Round(v, 2); }

	[Fact]
	public void BgmPlaysLoopsFadesAndStopsWithMixerVolumes()
	{
		var au = BootAudio(out var mixer, 10);
		var bgm = au.gameObject.GetComponents<AudioSource>()[0];
		// Before any setting, master is at 0 dB and both channels at -80 dB.
		Assert.Equal((0f, -80f, -80f), (Db(mixer, "MasterVolume"), Db(mixer, "BGMVolume"), Db(mixer, "SEVolume")));
		// A volume of v maps to 20·log10(v/100) dB: 50 gives -6.02 and 10 gives -20.
		au.SetBGMVolume(50);
		Assert.Equal(-6.02f, Db(mixer, "BGMVolume"));
		au.SetSEVolume(10);
		Assert.Equal(-20f, Db(mixer, "SEVolume"));

		// NowPlayMusic is true when the name differs from the BGM now playing, so it turns false
		// once bgm01 plays.
		Assert.True(au.NowPlayMusic("bgm01"));
		// A second argument of 0 loops and 1 plays once; the source plays at volume 0.5.
		au.PlayBGM("bgm01", 0);
		Assert.True(bgm.isPlaying && bgm.loop);
		Assert.Equal(("bgm01", 0.5f), (bgm.clip.name, bgm.volume));
		Assert.False(au.NowPlayMusic("bgm01"));
		Assert.True(au.NowPlayMusic("bgm02"));
		au.PlayBGM("bgm02", 1);
		Assert.Equal(("bgm02", false), (bgm.clip.name, bgm.loop));
		// Afterwards NowPlayMusic("bgm02") is true again, so the stopped track's name no longer
		// counts as playing.
		au.PlayBGM(" ", 0);		// a name with a space: silence
		Assert.False(bgm.isPlaying);
		Assert.True(au.NowPlayMusic("bgm02"));
		// An unknown name throws ArgumentException.
		Assert.Throws<ArgumentException>(() => au.PlayBGM("bgm99", 0));

		au.PlayBGM("bgm01", 0, 1500);		// from 1.5 s in (msec)
		Assert.Equal(1.5f, bgm.time, 3);
		// A fade-in starts the looped track from the beginning at volume 0 and raises it to 0.5
		// over 1000 ms.
		au.PlayBGMFadIn("bgm02", 1000);		// a fade of 1000 msec
		Assert.True(bgm.isPlaying && bgm.loop);
		Assert.Equal(("bgm02", 0f, 0f), (bgm.clip.name, bgm.volume, bgm.time));
		EngineHost.RunFrames(30);		// half a second
		// Thirty frames are half the fade, so the volume is half of 0.5.
		Assert.Equal(0.25f, bgm.volume, 3);
		EngineHost.RunFrames(31);
		// After the whole fade the volume is held at 0.5 and the step volumeFadAdd is back to 0.
		Assert.Equal((0.5f, 0f), (bgm.volume, au.volumeFadAdd));

		// The 500 ms fade-out halves the volume in 15 frames, then stops the source after 31
		// frames and clears nowPlayingBGM.
		au.StopBGMFadOut(500);
		EngineHost.RunFrames(15);
		Assert.Equal(0.25f, bgm.volume, 3);
		Assert.True(bgm.isPlaying);
		EngineHost.RunFrames(16);
		Assert.False(bgm.isPlaying);
		Assert.Null(au.nowPlayingBGM);
		au.PlayBGM("bgm01", 0);		// full volume again after a fade-out
		Assert.Equal(0.5f, bgm.volume);
		// A fade of 0 ms plays or stops at once. A space name with a fade plays nothing.
		au.PlayBGMFadIn("bgm01", 0);		// no fade: plays at once
		Assert.True(bgm.isPlaying);
		au.StopBGMFadOut(0);
		Assert.False(bgm.isPlaying);
		au.PlayBGMFadIn(" ", 4);
		Assert.False(bgm.isPlaying);
	}

	[Fact]
	public void SePlaysByNameOrIndexUpToMaxSE()
	{
		// MaxSE 2 allows two SE sources beside the BGM source, which comes first in GetComponents.
		var au = BootAudio(out _, 2);
		// After copyArraySe with these two names, index 1 plays se02.
		au.copyArraySe(new[] { "se01", "se02" });
		au.SetSEVolume(40);
		au.PlaySE("se01");
		au.PlaySE(1);
		var se = au.gameObject.GetComponents<AudioSource>().Skip(1).ToArray();
		Assert.Equal(new[] { "se01", "se02" }, se.Select(s => s.clip.name));
		// SE sources play once at the SE volume as a fraction: 40 gives 0.4.
		Assert.True(se.All(s => s.isPlaying && s.volume == 0.4f && !s.loop));
		au.PlaySE("se01");		// both busy and MaxSE reached: not played
		Assert.Equal(3, au.gameObject.GetComponents<AudioSource>().Length);
		Assert.Equal("se02", se[1].clip.name);
		// The clips are 4410 samples at 44100 Hz, 0.1 s. Seven frames pass that, so the first free
		// source takes the new SE.
		EngineHost.RunFrames(7);		// 0.1 s clips are over: a free source is reused
		au.PlaySE(1);
		Assert.Equal(3, au.gameObject.GetComponents<AudioSource>().Length);
		Assert.True(se[0].isPlaying && se[0].clip.name == "se02");
		au.StopSE();
		Assert.False(se[0].isPlaying);
		// An unknown SE name throws ArgumentException, as for BGM.
		Assert.Throws<ArgumentException>(() => au.PlaySE("se99"));
	}
}
