// The BelraLor framework's example, for a caller of the framework to start from.
// It does the caller's part of each piece and prints what happens: a resource archive, a message
// window, an event with a talk, a flag, a variable and a select list, and an animation. The window
// and the list draw through a BelraLor_Graphics, which the stand-in records in GUI.drawLog.
using System;
using UnityEngine;
using E = BelraLor_EventHeader;

public static class FrameworkExample
{
	const int RES = BelraLor_Header.RESDEV_TEMP;
	static BelraLor_GSystem gs = new BelraLor_GSystem();
	static BelraLor_Graphics g = new BelraLor_Graphics();

	public static void Run()
	{
		gs.allInit(60);
		Archive();
		var win = NewWindow();
		Message(win);
		Event(win);
		Animation();
	}

	/// <summary>The window: 3 rows at (40, 860), centred on x 270, 36 px a row; colour 0 (the default) white, 2 red.</summary>
	public static Window NewWindow()
	{
		var win = new Window();
		win.fastInit(new BelraLor_Graphics(), 3, 40, 860, 270, 36);
		int[] rgb = { 255, 255, 255, 0, 0, 0, 255, 64, 64 };
		for (int i = 0; i < rgb.Length; i++) win.setColor(i, rgb[i]);
		return win;
	}

	// 1. A resource archive of four entries, read back by name.
	static void Archive()
	{
		Console.WriteLine("== 1. resource archive");
		string[] names = { "event.evt", "anime.dat", "chara.png", "挨拶.txt" };
		var note = new Writer();
		note.Str("ようこそ、村へ");
		byte[] archive = NamedArchive(names, VillageEvent(), AnimeData(), Texture2D.BlankPng(64, 32), note.ToArray());
		gs.setResourceData2(RES, archive);
		Console.WriteLine("written: " + archive.Length + " bytes, read back: " + gs.resourceNumber[RES] + " entries");
		foreach (string name in new[] { "挨拶.txt", "chara.png", "none.dat" }) {
			int n = gs.getResouceDataNumber(RES, name);
			byte[] data = n < 0 ? null : gs.getResourceDataBuffer(RES, n);
			Console.Write("  " + name + ": number " + n + (data == null ? "" : ", " + data.Length + " bytes"));
			Console.WriteLine(name.EndsWith(".txt") ? ", \"" + gs.ConnectReadString(data, 0) + "\"" : "");
		}
	}

	/// <summary>The archive layout setResourceData2 reads: the entry count (2), each name's length (1)
	/// and Shift_JIS bytes, the data size (4), each entry's place in the data and size (4 + 4), the data.</summary>
	public static byte[] NamedArchive(string[] names, params byte[][] files)
	{
		var w = new Writer();
		w.Num(names.Length, 2);
		foreach (string name in names) {
			byte[] sjis = gs.returnShiftJisBytes(name);
			w.Num(sjis.Length, 1);
			w.Bytes(sjis);
		}
		int size = 0;
		foreach (byte[] f in files) size += f.Length;
		w.Num(size, 4);
		for (int i = 0, at = 0; i < files.Length; at += files[i++].Length) {
			w.Num(at, 4);
			w.Num(files[i].Length, 4);
		}
		foreach (byte[] f in files) w.Bytes(f);
		return w.ToArray();
	}

	static byte[] Entry(string name)
	{
		return gs.getResourceDataBuffer(RES, gs.getResouceDataNumber(RES, name));
	}

	// 2. Text with % codes: %r line return, %is:N: ... %ie colour N, %w wait for a tap, %c new page,
	// %h centre the line.
	static void Message(Window win)
	{
		Console.WriteLine("== 2. message window");
		win.setMessage("", "%hはじめまして。%r%is:2:赤い字%ieと白い字。%r三行目です。%w%c次のページ、%r%hまんなかの行。%w");
		Talk(win);
	}

	// Runs the window with messageProc, two characters a frame, until its text is done; at each %w it
	// prints what drawMessage draws and taps the screen, which checkClick hands on as goNext.
	static void Talk(Window win)
	{
		for (int frame = 1; win.isActive; frame++) {
			gs.setClicked();
			win.messageProc(2, gs.checkClick());
			if (!win.isMessageWaiting()) continue;
			Console.WriteLine("frame " + frame + ", waiting:");
			PrintDrawn(win.drawMessage);
			gs.touchesBegan(0, 0, 270, 900);
			gs.touchesEnded(0, 0, 270, 900);
		}
		Console.WriteLine("message done");
	}

	static void PrintDrawn(Action draw)
	{
		GUI.drawLog.Clear();
		draw();
		foreach (var d in GUI.drawLog) {
			if (d.kind != "label") continue;
			Console.WriteLine("  \"" + d.text + "\" at " + d.position.x + "," + d.position.y + " #" + Hex(d.color.r) + Hex(d.color.g) + Hex(d.color.b));
		}
	}

	static string Hex(float c)
	{
		return ((int)Math.Round(c * 255)).ToString("X2");
	}

	// 3. An event of one eventer, 村人, in three blocks; each command is its number (2), then its
	// arguments (strings are ConnectWriteString's).
	static byte[] VillageEvent()
	{
		var c = new Writer();
		int[] block = new int[3];
		c.Num(E.EV_EF_ON, 2); c.Num(5, 2);
		c.Num(E.EV_SET_INT, 2); c.Num(BelraLor_Header.tempData0, 2); c.Num(100, 4);
		c.Num(E.EV_ADD_INT, 2); c.Num(BelraLor_Header.tempData0, 2); c.Num(50, 4); c.Num(0, 4); c.Num(999, 4);
		c.Num(E.EV_TALK, 2); c.Str("村人"); c.Str("旗を立てて、数を覚えたよ。%rどちらにする？%w");
		c.Num(E.EV_SELECT, 2); c.Num(0, 1); c.Num(0, 1); c.Num(0, 1);	// list 0, style 0, no cancel
		c.Num(170, 2); c.Num(560, 2); c.Num(200, 2); c.Num(2, 1); c.Num(1, 1);	// x, y, width, 2 rows, 1 column
		c.Num(2, 1); c.Str("はい"); c.Str("いいえ"); c.Num(0, 1);	// 2 items, no extra buttons
		c.Num(E.EV_ACTIVE_LIST, 2); c.Num(0, 1);
		c.Num(E.EV_DELETE_LIST, 2); c.Num(0, 1);
		c.Num(E.EV_CHECK_NUMBER, 2); c.Num(2, 2); c.Num(1, 1); c.Num(2, 1);	// choice 0 to block 1, 1 to block 2
		block[1] = c.pos;
		c.Num(E.EV_TALK, 2); c.Str("村人"); c.Str("「はい」だね。%w");
		c.Num(E.EV_FINISH, 2);
		block[2] = c.pos;
		c.Num(E.EV_TALK, 2); c.Str("村人"); c.Str("「%is:2:いいえ%ie」だね。またね。%w");
		c.Num(E.EV_FINISH, 2);
		return EventFile(("村人", block, c.ToArray()));
	}

	/// <summary>The event file layout setEventer reads: the eventer count (1), the names each ending in
	/// '\n', each eventer's place (4, counted as if the names were not there) and size (2); then for
	/// each eventer its block count (2), block addresses (2 each, from the start of its commands) and
	/// its commands.</summary>
	public static byte[] EventFile(params (string name, int[] blocks, byte[] code)[] eventers)
	{
		var f = new Writer();
		f.Num(eventers.Length, 1);
		foreach (var ev in eventers) f.Bytes(gs.returnShiftJisBytes(ev.name + "\n"));
		int place = 1 + 6 * eventers.Length;
		foreach (var ev in eventers) {
			int size = 2 + 2 * ev.blocks.Length + ev.code.Length;
			f.Num(place, 4);
			f.Num(size, 2);
			place += size;
		}
		foreach (var ev in eventers) {
			f.Num(ev.blocks.Length, 2);
			foreach (int b in ev.blocks) f.Num(b, 2);
			f.Bytes(ev.code);
		}
		return f.ToArray();
	}

	static void Event(Window win)
	{
		Console.WriteLine("== 3. event");
		var ev = new Eventer(win);
		var list = new Choices();
		list.fastInit(2, 1, 1);
		int[] t = new int[BelraLor_Header.INT_GT_LENGTH], p = new int[8], ef = new int[8];
		ev.fastInit(gs, 4, t, p, ef, new BelraLor_SelectList[] { list });
		ev.setSelectListStyle(0, BelraLor_SelectList.DRAW_STYLE_BUTTON, 60, 10, 15);	// 60 px high buttons 15 apart
		Console.WriteLine("openEventFile: " + ev.openEventFile("event.evt", Entry("event.evt")));
		int evt = ev.setEventer("event.evt", "村人");
		Console.WriteLine("setEventer: " + evt);
		while (ev.isEventActive[evt]) {
			if (win.isActive) {
				Talk(win);
				continue;
			}
			if (ev.activeList >= 0) {
				Console.WriteLine("list " + ev.activeList + " up; flag 5 " + ev.checkFlag_API(5) + ", t[tempData0] " + t[BelraLor_Header.tempData0]);
				gs.touchesBegan(0, 0, 270, 665);	// a finger on the second button, up the next frame
				Choose(list);
				gs.touchesEnded(0, 0, 270, 665);
				int chosen = Choose(list);
				Console.WriteLine("chosen: " + chosen);
				ev.setJumpNumber(chosen);
			}
			ev.play(evt);
		}
		Console.WriteLine("event done; flag 5 " + ev.checkFlag_API(5) + ", t[tempData0] " + t[BelraLor_Header.tempData0]);
	}

	static int Choose(Choices list)
	{
		gs.setClicked();
		list.proc(gs);
		int chosen = list.checkTouchSelect(gs);
		Console.WriteLine("frame: checkTouchSelect " + chosen + ", drawn:");
		PrintDrawn(list.draw);
		return chosen;
	}

	// 4. The anime data layout SetAnimeData reads: modules (count 1; x, y, w, h 1 each), module
	// exceptions (count 1; module, column, high byte), frames (count 1; first sprite 2, sprite count 1,
	// two hit rects 4 + 4), sprites (count 2; module 1, x 2, y 2, flip 1), actions (count 1; first step
	// 2, step count 1, two more bytes), steps (count 2; frame and repeat pairs, 1 + 1).
	static byte[] AnimeData()
	{
		var w = new Writer();
		w.Num(2, 1); w.Bytes(new byte[] { 0, 0, 32, 32, 32, 0, 32, 32 });	// two 32x32 cells of a 64x32 image
		w.Num(0, 1);
		w.Num(2, 1);
		w.Num(0, 2); w.Num(1, 1); w.Bytes(new byte[8]);	// frame 0: sprite 0
		w.Num(1, 2); w.Num(2, 1); w.Bytes(new byte[8]);	// frame 1: sprites 1 and 2
		w.Num(3, 2);
		w.Num(0, 1); w.Num(-16, 2); w.Num(-32, 2); w.Num(0, 1);
		w.Num(1, 1); w.Num(-16, 2); w.Num(-32, 2); w.Num(0, 1);
		w.Num(1, 1); w.Num(48, 2); w.Num(-32, 2); w.Num(1, 1);	// cell 1 again, mirrored
		w.Num(1, 1);
		w.Num(0, 2); w.Num(4, 1); w.Num(0, 1); w.Num(0, 1);	// action 0: steps 0 to 3
		w.Num(4, 2);
		w.Bytes(new byte[] { 0, 2, 1, 2 });	// frame 0 twice, frame 1 twice
		return w.ToArray();
	}

	static void Animation()
	{
		Console.WriteLine("== 4. animation");
		var ani = new BelraLor_Animation();
		ani.fastInit2();
		ani.SetAnimeData(Entry("anime.dat"), 0);
		byte[] png = Entry("chara.png");
		ani.SetImage(gs.createImage(png, 0, png.Length));
		ani.setPosition(270, 400);
		ani.setAnimeLoop(0);
		for (int frame = 1; frame <= 5; frame++) {
			GUI.drawLog.Clear();
			ani.DrawAnimetion(g, 0, 0);
			Console.WriteLine("frame " + frame + ", step " + ani.animeTimer + ":");
			foreach (var d in GUI.drawLog) Console.WriteLine("  image at " + d.position + " uv " + d.texCoords);
			ani.proc();
		}
	}

	// Writes big-endian numbers and strings with ConnectWrite and ConnectWriteString.
	public class Writer
	{
		public byte[] buf = new byte[4096];
		public int pos;

		public void Num(int value, int bytes) { gs.ConnectWrite(value, buf, pos, bytes); pos += bytes; }
		public void Str(string s) { pos += gs.ConnectWriteString(s, buf, pos); }
		public void Bytes(byte[] b) { Array.Copy(b, 0, buf, pos, b.Length); pos += b.Length; }
		public byte[] ToArray() { return buf.AsSpan(0, pos).ToArray(); }
	}

	public class Window : BelraLor_Message
	{
		// true: not a code of the game's own, so the built-in % codes run
		public override bool checkCustomScript(bool goNext) { return true; }
	}

	public class Eventer : BelraLor_Event
	{
		BelraLor_Message win;

		public Eventer(BelraLor_Message win) { this.win = win; }
		public override bool gameEvent(int nowEvent) { return true; }	// this file has no game commands

		public override void entryMessage(string title, string mes)
		{
			Console.WriteLine("entryMessage: " + title);
			win.setMessage(title, mes);
		}
	}

	public class Choices : BelraLor_SelectList
	{
		public override void drawButton(int drawnum, string[] names, int[] posX, int[] posFlag, int x, int y, int w, int h, bool touchFlag)
		{
			g.setColor(255, 255, touchFlag ? 0 : 255);	// yellow under the finger
			g.drawRect(x, y, w, h);
			g.drawString(names[0], x + 10, y + 16, g.LEFT | g.TOP);
		}
		public override void drawButtonUnder(int x, int y, int w, int h) { }
		public override void drawButtonUpper(int x, int y, int w, int h) { }
		public override void drawListUnder(int x, int y, int w, int h) { }
		public override void drawList(int drawnum, string[] names, int[] posX, int[] posFlag, int x, int y, int w, int h, bool touchFlag) { }
		public override void drawListUpper(int x, int y, int w, int h) { }
		public override void drawExUnder(int x, int y, int w, int h) { }
		public override void drawEx(int drawnum, string _exName, int x, int y, int w, int h, bool touchFlag) { }
		public override void drawExUpper(int x, int y, int w, int h) { }
	}
}
