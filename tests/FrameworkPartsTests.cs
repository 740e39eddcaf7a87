// Tests of the BelraLor message window, select list and event interpreter: each
// part as a caller uses it, then the rules it rests on. They join the abstract classes as a
// caller does, through the framework example's subclasses (FrameworkExample.Window, .Choices,
// .Eventer, NewWindow, and its Writer and EventFile for event files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using E = BelraLor_EventHeader;

public class FrameworkPartsTests
{
	/// <summary>The labels drawn by draw, as "text@x,y" and the colour's hex when not white.</summary>
	static string[] Labels(Action draw)
	{
		GUI.drawLog.Clear();
		draw();
		return GUI.drawLog.Where(d => d.kind == "label").Select(d => {
			string hex = string.Concat(new[] { d.color.r, d.color.g, d.color.b }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
			return d.text + "@" + d.position.x + "," + d.position.y + (hex == "FFFFFF" ? "" : "#" + hex);
		}).ToArray();
	}

	/// <summary>A finger at (x, y): put down, or lifted where it is; then the frame's setClicked.</summary>
	static void Down(BelraLor_GSystem gs, int x, int y) { gs.touchesBegan(0, 1, x, y); gs.setClicked(); }
	static void Up(BelraLor_GSystem gs, int x, int y) { gs.touchesEnded(0, 1, x, y); gs.setClicked(); }

	// ---------------------------------------------------------------- message window
	/// <summary>Runs a whole message, tapping at each wait once it may be passed.</summary>
	static void Talk(BelraLor_Message w, string title, string text)
	{
		w.setMessage(title, text);
		for (int i = 0; i < 200 && w.isActive; i++) w.messageProc(0, w.isMessageWaiting());
	}

	[Fact]
	public void MessageTypesItsCodesWaitsForATapAndDraws()
	{
		var w = FrameworkExample.NewWindow();
		w.setMessage("村人", "%hab%r%is:2:RED%ie=x%%%w%cnext%w");
		Assert.True(w.isTalkStart());
		Assert.False(w.isTalkStart());
		w.messageProc(1, false);
		Assert.Equal(new[] { "a@256,860" }, Labels(w.drawMessage));		// centred on the whole line already
		for (int i = 1; i < 9; i++) w.messageProc(1, false);		// a step a character; codes but %% and %w take none
		Assert.Equal(new[] { "ab", "RED=x%", "", "" }, w.dispstring);
		Assert.True(w.isWaiting);
		for (int i = 0; i < 4; i++) w.messageProc(1, true);		// taps too soon after the wait are not taken
		Assert.False(w.isMessageWaiting());
		w.messageProc(1, false);
		Assert.True(w.isMessageWaiting());
		Assert.Equal(new[] { "ab@256,860", "RED@40,896#FF4040", "=x%@82,896" }, Labels(w.drawMessage));

		w.messageProc(1, true);
		Assert.False(w.isWaiting);
		w.messageProc(1, false);		// %c: a new page
		Assert.Equal(new[] { "n", "", "", "" }, w.dispstring);
		for (int i = 0; i < 20 && w.isActive; i++) w.messageProc(1, w.isMessageWaiting());
		Assert.False(w.isActive);
		Assert.Equal(new[] { "next@40,860" }, Labels(w.drawMessage));		// the window stays up
		Talk(w, "", "x%vsab%vey");		// %v: each part drawn on its own, the middle one shaking
		Assert.Equal(new[] { "x", "ab", "y" }, Labels(w.drawMessage).Select(s => s.Split('@')[0]));
		var v = FrameworkExample.NewWindow();		// part-way through a shaking part
		v.setMessage("", "x%vsab%vey");
		for (int i = 0; i < 2; i++) v.messageProc(1, false);
		Assert.Equal(new[] { "x", "a" }, Labels(v.drawMessage).Select(s => s.Split('@')[0]));
	}

	[Fact]
	public void MessageRules_WrapScrollSkipWaitCountFinishAndKill()
	{
		var w = FrameworkExample.NewWindow();
		w.setLineSizeMax(100);		// 3 kana of 28 px
		Talk(w, "", "あいうえお");
		Assert.Equal("あいう", w.dispstring[0]);
		Assert.EndsWith("えお", w.dispstring[1]);
		var t = FrameworkExample.NewWindow();		// ten characters wide: each row logged as shown, from the character that wrapped
		t.setLineSizeMax(140);
		t.setBackLog(1);
		Talk(t, "t", "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcd");
		Assert.Equal(new[] { "ABCDEFGHIJ", "KLMNOPQRST", "UVWXYZ0123", "456789abcd" }, t.getBackLog(1));
		t.setMessage("", "a%rb%r%hUVWXYZ0123%w456");		// a centred last row that wraps: centred on its own width
		t.messageProc(0, false);
		Assert.Equal("UVWXYZ0123@200,932", Labels(t.drawMessage)[2]);

		Talk(w, "", "1%r2%r3%r4");		// a 4th line scrolls the rows up
		Assert.Equal(new[] { "2", "3", "4" }, w.dispstring.Take(3));

		w.setWaitCount(0);
		w.setMessage("", "abc%wd%Sef%w");
		w.messageProc(1, true);		// a tap while typing shows the line up to the wait
		Assert.Equal("abc", w.dispstring[0]);
		Assert.True(w.isMessageWaiting());
		w.messageProc(1, true);		// no guard: the next tap goes on
		w.messageProc(1, false);
		Assert.Equal("abcd", w.dispstring[0]);
		w.messageProc(1, false);		// %S: the rest up to the wait at once
		Assert.Equal("abcdef", w.dispstring[0]);
		w.messageProc(1, true);
		w.setMessage("", "a%is:2:b%rcd%ie%w");		// a tap goes on past a line return to the wait; a colour runs on across it
		w.messageProc(1, true);
		Assert.Equal(new[] { "a@40,860", "b@54,860#FF4040", "cd@40,896#FF4040" }, Labels(w.drawMessage));

		Talk(w, "t", "x%F");		// %F: the window closes at the end
		Assert.True(!w.isActive && !w.isDraw && w.title == "");
		Assert.Empty(Labels(w.drawMessage));
		w.setMessage("t", "long text");
		w.messageProc(1, false);
		w.killMessage();
		Assert.False(w.isActive || w.isDraw);
	}

	[Fact]
	public void BackLogKeepsPastMessagesAndBackTalkThePageTitles()
	{
		var w = FrameworkExample.NewWindow();
		w.setBackLog(3);
		w.setBackTalk(3);
		w.setMessage("A", "a1%ra2%w%ca3");
		w.messageProc(0, false);
		w.messageProc(0, false);
		Assert.Equal(new[] { "a1", "a2" }, w.getBackLog(0));		// the message now shown, so far
		Assert.Equal(("A", 1), (w.getBackLogTitle(0), w.getBackLogCount()));
		for (int i = 0; i < 20 && w.isActive; i++) w.messageProc(0, w.isMessageWaiting());
		Assert.Equal(new[] { "a1", "a2", "a3" }, w.getBackLog(1));
		Assert.Equal(("A", 1), (w.getBackLogTitle(1), w.getBackLogCount()));
		Assert.Equal(new[] { "a1@45,867", "a2@45,903", "a3@45,939" }, Labels(() => w.drawBackMessage(1, 5, 7)).Select(s => s.Split('#')[0]));
		Assert.Empty(Labels(() => w.drawBackMessage(2, 5, 7)));		// not logged yet

		Talk(w, "", "untitled");		// no title: not logged
		Assert.Equal(new[] { " " }, w.getBackLog(0));
		Talk(w, "B", "b1");
		Talk(w, "C", "c1");
		Assert.Equal(new[] { new[] { "c1" }, new[] { "b1" }, new[] { "a1", "a2", "a3" } }, new[] { w.getBackLog(1), w.getBackLog(2), w.getBackLog(3) });
		Assert.Equal("B", w.getBackLogTitle(2));
		Assert.Null(w.getBackLog(4));		// past the log's size
		Talk(w, "D", "d1");		// the oldest goes
		Assert.Equal(new[] { new[] { "d1" }, new[] { "c1" }, new[] { "b1" } }, new[] { w.getBackLog(1), w.getBackLog(2), w.getBackLog(3) });
		Assert.Equal(3, w.getBackLogCount());		// full: the log's size
		Assert.Equal(new[] { "c1@45,867" }, Labels(() => w.drawBackMessage(2, 5, 7)).Select(s => s.Split('#')[0]));

		// each page's title, newest first, up to 3: C, B, the untitled one
		Assert.Equal(3, w.backTalkCount);
		Assert.Equal(new[] { "C", "B", "" }, w.backTalkTitle);
		w.clearBackTalk();
		Assert.Equal(0, w.backTalkCount);
		w.clearBackLog();
		Assert.Null(w.getBackLog(1));
		w.setBackLog(0);		// the log turned off: a message still ends
		Talk(w, "E", "e1");
		Assert.Equal((false, 0, null), (w.isActive, w.getBackLogCount(), w.getBackLog(1)));
	}

	// ---------------------------------------------------------------- select list
	/// <summary>The example's list, with the hooks it leaves empty recorded (drawButton stays its own).</summary>
	class Hooks : FrameworkExample.Choices
	{
		public readonly List<string> log = new List<string>();
		void L(string s, int x, int y, int w, int h) { log.Add(s + " " + x + "," + y + "," + w + "," + h); }
		public override void drawButtonUnder(int x, int y, int w, int h) { L("BU", x, y, w, h); }
		public override void drawButtonUpper(int x, int y, int w, int h) { L("BP", x, y, w, h); }
		public override void drawListUnder(int x, int y, int w, int h) { L("LU", x, y, w, h); }
		public override void drawList(int n, string[] names, int[] posX, int[] posFlag, int x, int y, int w, int h, bool touch) { L("L" + n + names[0] + touch, x, y, w, h); }
		public override void drawListUpper(int x, int y, int w, int h) { L("LP", x, y, w, h); }
		public override void drawExUnder(int x, int y, int w, int h) { L("EU", x, y, w, h); }
		public override void drawEx(int n, string name, int x, int y, int w, int h, bool touch) { L("E" + n + name + touch, x, y, w, h); }
		public override void drawExUpper(int x, int y, int w, int h) { L("EP", x, y, w, h); }
	}

	static string Names(BelraLor_SelectList l) { return string.Concat(Labels(l.draw).Select(s => s.Split('@')[0])); }

	[Fact]
	public void ListIsLaidOutTouchedAndChosen()
	{
		var gs = FrameworkTests.NewSystem();
		var l = new FrameworkExample.Choices();
		l.fastInit(4, 1, 1);
		foreach (string n in new[] { "A", "B", "C", "D" }) l.entryItem(-1, n);
		l.setPosition(100, 200);
		l.setSize(80, 40);
		l.setSpace(10, 5);
		l.setRowColumn(2, 2);
		Assert.Empty(Labels(l.draw));		// hidden until started
		l.startProc();
		Assert.Equal(new[] { "A@110,216", "B@200,216", "C@110,261", "D@200,261" }, Labels(l.draw));

		Down(gs, 230, 270);		// on D
		l.proc(gs);
		Assert.Equal(-1, l.checkTouchSelect(gs));
		Assert.Equal("D@200,261#FFFF00", Labels(l.draw)[3]);		// under the finger
		Assert.Equal("D@200,261", Labels(l.draw)[3]);		// for that frame only
		Up(gs, 230, 270);
		l.proc(gs);
		Assert.Equal(3, l.checkTouchSelect(gs));
		Assert.Equal("D", l.getTargetName());

		l.SetPotionCenter_X(270);		// 170 wide
		Assert.Equal("A@195,216", Labels(l.draw)[0]);
	}

	[Fact]
	public void ItemsAreEnteredDeletedInsertedSortedAndSwapped()
	{
		var gs = FrameworkTests.NewSystem();
		var l = new FrameworkExample.Choices();
		l.fastInit(5, 2, 1);
		l.setRowColumn(5, 1);
		l.startProc();
		foreach (string n in new[] { "A", "B", "C", "D" }) l.entryItem(-1, n);
		for (int i = 0; i < 4; i++) l.setData(i, 0, i + 1);
		Assert.Equal(4, l.entryItem(-1, "E"));
		Assert.Equal(-1, l.entryItem(-1, "F"));		// full
		Assert.Equal("ABCDE", Names(l));

		Assert.Equal(4, l.deleteItem(1));
		Assert.Equal(("ACDE", 3), (Names(l), l.getData(1, 0)));
		Assert.Equal(0, l.insertItem(0, "Z"));
		Assert.Equal(("ZACDE", 3, 5), (Names(l), l.getData(2, 0), l.getItemNumber()));
		Assert.Equal((-1, "ZACDE", 5), (l.insertItem(0, "Y"), Names(l), l.getItemNumber()));		// full: nothing moves
		l.sortItem(0, 3);		// D to the front
		Assert.Equal(("DZACE", 4), (Names(l), l.getData(0, 0)));
		l.sortItem(3, 0);		// and back
		Assert.Equal(("ZACDE", 4), (Names(l), l.getData(3, 0)));
		Assert.True(l.changeItem(1, 3));
		Assert.Equal(("ZDCAE", 1, 4), (Names(l), l.getData(3, 0), l.getData(1, 0)));
		Assert.False(l.changeItem(0, 5));
		string[] names = new string[5];
		int[] datas = new int[5];
		Assert.Equal((5, 5), (l.getNames(names, 0), l.getDatas(datas, 0)));
		Assert.Equal(("ZDCAE", "4,3,1,0"), (string.Concat(names), string.Join(",", datas.Skip(1))));		// the caller's arrays filled

		Down(gs, 10, 150);		// the cursor on the last item, E
		l.checkTouchSelect(gs);
		Up(gs, 10, 150);
		Assert.Equal(4, l.deleteItem(4));
		Assert.Equal((3, "A"), (l.getCursorPos(), l.getTargetName()));		// moved to the new last
	}

	[Fact]
	public void ListScrollsByDragWithInertiaThumbAndPage()
	{
		var gs = FrameworkTests.NewSystem();
		var l = new FrameworkExample.Choices();
		l.fastInit(10, 1, 1);		// 3 rows of 50 x 30, 35 apart; the thumb strip is x 50 to 130
		for (int i = 0; i < 10; i++) l.entryItem(-1, "i" + i);
		l.startProc();
		Action<int> frames = n => { for (int i = 0; i < n; i++) { gs.setClicked(); l.proc(gs); } };

		Down(gs, 10, 10);		// pulled down at the top: 3 px at most, then back
		l.proc(gs);
		gs.touchesMoved(0, 10, 60);
		frames(1);
		Assert.Equal(3, l.getRectData(0).top);
		Up(gs, 10, 60);
		frames(10);
		Assert.Equal(0, l.getRectData(0).top);

		Down(gs, 10, 90);		// pushed up 20 px a frame, let go, slows down and settles on a row
		l.proc(gs);
		gs.touchesMoved(0, 10, 70);
		frames(1);
		Assert.Equal(-20, l.getRectData(0).top);
		Assert.Equal(4, Labels(l.draw).Length);		// a row more while between rows
		gs.touchesMoved(0, 10, 50);
		frames(1);
		gs.touchesMoved(0, 10, 30);
		frames(1);
		Up(gs, 10, 30);
		frames(10);
		Assert.Equal((0, 3), (l.getRectData(3).top, l.getCursorPos()));

		Down(gs, 60, 40);		// the thumb (y 30 to 58, 28 high) centres on the finger, dragged to the bottom: the last page
		l.proc(gs);
		Assert.Equal((26, 28), (l.getPinchY(), l.getPinchHeight()));
		gs.touchesMoved(0, 60, 300);
		frames(1);
		Assert.Equal((72, 0), (l.getPinchY(), l.getRectData(7).top));
		Up(gs, 60, 300);
		frames(1);
		Down(gs, 60, 5);		// the strip above the thumb: a page up
		l.proc(gs);
		Up(gs, 60, 5);
		frames(1);
		Assert.Equal(0, l.getRectData(4).top);

		l.setPosition(40, 300);		// moved down the screen, at row 2: the strip above the thumb still pages up
		l.listMove(-2);
		Down(gs, 100, 305);
		l.proc(gs);
		Up(gs, 100, 305);
		frames(1);
		Assert.Equal(300, l.getRectData(0).top);

		l.listMove(7);		// held above the thumb at the last page while another finger is tested: pages up to the top
		Down(gs, 100, 305);
		gs.touchesBegan(1, 2, 10, 390);
		for (int i = 0; i < 40; i++) {
			gs.setClicked();
			gs.checkTouchRect(0, 380, 30, 30);		// the caller's own test, on the other finger
			l.proc(gs);
		}
		Assert.Equal(300, l.getRectData(0).top);

		var s = new FrameworkExample.Choices();		// fewer rows of items than shown: the top stays at row 0
		s.fastInit(2, 1, 1);
		s.entryItem(-1, "a");
		s.entryItem(-1, "b");
		s.listMove(1);
		Assert.Equal(0, s.getRectData(0).top);
	}

	[Fact]
	public void SelectionSkipsDisabledItems_ExtraButtonsAndDrawHooks()
	{
		var gs = FrameworkTests.NewSystem();
		var l = new Hooks();
		l.fastInit(10, 1, 1);
		for (int i = 0; i < 5; i++) l.entryItem(-1, "" + (char)('A' + i));
		l.setExItemNumber(1);
		l.entryExItem(0, "OK", 77);
		l.setExRect(0, 300, 10, 60, 30);
		l.startProc();
		l.setActiveFlag(1, false);

		Down(gs, 20, 50);		// B is disabled
		Assert.Equal(-1, l.checkTouchSelect(gs));
		Up(gs, 20, 50);
		Assert.Equal((-1, 0), (l.checkTouchSelect(gs), l.getCursorPos()));
		Down(gs, 20, 85);
		l.checkTouchSelect(gs);
		Assert.Equal(-1, l.checkExTouchSelect(gs));
		Assert.Equal(new[] { "A@10,16", "B@10,51", "C@10,86#FFFF00" }, Labels(l.draw));
		Assert.Equal(new[] { "BU 0,0,50,100", "BP 0,0,50,100", "EU 300,10,60,30", "E0OKFalse 300,10,60,30", "EP 300,10,60,30" }, l.log);

		Down(gs, 320, 20);		// the extra button: lit while touched, chosen as itemMaxNumber + 0
		Assert.Equal(-1, l.checkExTouchSelect(gs));
		Assert.True(l.exLight[0]);
		Up(gs, 320, 20);
		Assert.Equal(10, l.checkExTouchSelect(gs));
		Assert.Equal(77, l.getExData(0));
		Assert.False(gs.checkClick());		// touch is off after a choice
		gs.enableTouch();

		l.setDrawStyle(BelraLor_SelectList.DRAW_STYLE_LIST);		// list style: the cursor always lit
		l.log.Clear();
		l.draw();
		Assert.Equal(new[] { "LU 0,0,50,100", "L0AFalse 0,0,50,30", "L1BFalse 0,35,50,30", "L2CTrue 0,70,50,30", "LP 0,0,50,100" }, l.log.Take(5));
		l.endProc();		// still drawn, but takes no touch
		Down(gs, 20, 85);
		Up(gs, 20, 85);
		Assert.Equal(-1, l.checkTouchSelect(gs));
		l.isDisp = false;
		l.log.Clear();
		l.draw();
		Assert.Empty(l.log);
		l.insertItem(0, "Z");		// the flags move with the items: B, disabled, to 2 and E to a slot never used
		Assert.Equal(new[] { true, true, false, true, true, true }, Enumerable.Range(0, 6).Select(l.getActiveFlag));
	}

	// ---------------------------------------------------------------- event interpreter
	static readonly object Block = new object();

	/// <summary>
	/// An event file of the given eventers, in the example's layout. In each eventer's code an int is
	/// written in 2 bytes, a long in 4, a byte in 1, a string as ConnectWriteString does; Block starts
	/// the next block (block 0 is the start).
	/// </summary>
	static byte[] EventFile(params (string name, object[] code)[] eventers)
	{
		return FrameworkExample.EventFile(eventers.Select(ev => {
			var c = new FrameworkExample.Writer();
			var blocks = new List<int> { 0 };
			foreach (object o in ev.code) {
				if (o is byte b) c.Num(b, 1);
				else if (o is long v) c.Num((int)v, 4);
				else if (o is int n) c.Num(n, 2);
				else if (o is string s) c.Str(s);
				else blocks.Add(c.pos);
			}
			return (ev.name, blocks.ToArray(), c.ToArray());
		}).ToArray());
	}

	/// <summary>The example's eventer, recording game commands: 300 and up stop the frame.</summary>
	class Ev : FrameworkExample.Eventer
	{
		public readonly List<int> game = new List<int>();
		public Ev(BelraLor_Message win) : base(win) { }
		public override bool gameEvent(int n) { game.Add(n); return n >= 300; }
	}

	static Ev NewEventer(int slots, out int[] t, out int[] p, out int[] ef, BelraLor_Message win = null, params BelraLor_SelectList[] lists)
	{
		var ev = new Ev(win);
		t = new int[BelraLor_Header.INT_GT_LENGTH];
		p = new int[8];
		ef = new int[8];
		ev.fastInit(FrameworkTests.NewSystem(), slots, t, p, ef, lists);
		return ev;
	}

	[Fact]
	public void EventTalksSetsAFlagAndAVariableAndBranchesOnAListChoice()
	{
		var gs = FrameworkTests.NewSystem();
		var win = FrameworkExample.NewWindow();
		var list = new FrameworkExample.Choices();
		list.fastInit(2, 1, 1);
		var ev = NewEventer(4, out int[] t, out _, out _, win, list);
		ev.setSelectListStyle(0, BelraLor_SelectList.DRAW_STYLE_BUTTON, 60, 10, 20);
		Assert.Equal(0, ev.openEventFile("村.evt", EventFile(("村人", new object[] {
			E.EV_EF_ON, 5, E.EV_SET_INT, 30, 100L, E.EV_ADD_INT, 30, 50L, 0L, 120L,
			E.EV_TALK, "村人", "どちら？%w",
			E.EV_SELECT, (byte)0, (byte)0, (byte)1, 170, 560, 200, (byte)2, (byte)1, (byte)2, "はい", "いいえ", (byte)1, "戻る",
			E.EV_ACTIVE_LIST, (byte)0, E.EV_OFF_LIST, (byte)0, E.EV_ON_LIST, (byte)0, E.EV_DELETE_LIST, (byte)0,
			E.EV_CHECK_NUMBER, 2, (byte)1, (byte)2,
			Block, E.EV_TALK, "村人", "はい%w", E.EV_FINISH,
			Block, 200, E.EV_FINISH }))));
		int evt = ev.setEventer("村.evt", "村人");
		Assert.True(ev.play(evt));
		Assert.True(ev.checkFlag_API(5) && t[30] == 120);
		Assert.True(win.isActive);
		Assert.Equal(("村人", "どちら？%w"), (win.title, win.message));
		while (win.isActive) win.messageProc(0, win.isMessageWaiting());

		ev.play(evt);		// the list is built and up
		Assert.Equal((0, true, true), (ev.activeList, list.isActive, list.cancelPermit));
		Assert.Equal(new[] { "はい@180,576", "いいえ@180,656" }, Labels(list.draw));
		Assert.Equal(0, list.getExData(0));
		ev.play(evt);
		Assert.False(list.isDisp);
		ev.play(evt);
		Assert.True(list.isDisp);
		Down(gs, 270, 665);
		list.checkTouchSelect(gs);
		Up(gs, 270, 665);
		ev.setJumpNumber(list.checkTouchSelect(gs));
		ev.play(evt);		// the list goes
		Assert.Equal((-1, false, false), (ev.activeList, list.isActive, list.isDisp));
		ev.play(evt);		// to block 2: the game's own command, then the end
		Assert.Equal(new[] { 200 }, ev.game);
		Assert.False(ev.isEventActive[evt]);
		Assert.False(ev.play(evt));
	}

	[Fact]
	public void BlocksJumpsCallsChecksWaitsAndVariables()
	{
		var ev = NewEventer(2, out int[] t, out int[] p, out int[] ef);
		ev.openEventFile("f", EventFile(("other", new object[] { E.EV_FINISH }), ("main", new object[] {
			E.EV_CALL_BLOCK, (byte)1, 0, E.EV_CALL_BLOCK, (byte)1, 9, E.EV_CALL_BLOCK, (byte)1, -9,	// flag 9 is off
			E.EV_JUMP, (byte)2, 9, E.EV_SET_INT, 32, 1L, E.EV_JUMP, (byte)2, 0, E.EV_SET_INT, 33, 1L,
			Block, E.EV_ADD_INT, 31, 5L, 0L, 7L, E.EV_BACK_BLOCK,
			Block, E.EV_ADD_INT, 37, -5L, -2L, 9L, E.EV_SET_PLAYER, 1, 3L, E.EV_SET_ITOP, 2, 31, E.EV_SET_PTOP, 3, 1,
			E.EV_SET_PTOI, 34, 2, E.EV_SET_ITOI, 35, 34, E.EV_ADD_PLAYER, 4, -10L, 0L, 9L, E.EV_ADD_PLAYER, 1, 10L, 0L, 9L,
			E.EV_EF_ON, 40, E.EV_EF_ON, 60, E.EV_EF_OFF, 40,
			E.EV_CHECK_INT, 35, 8L, 9L, (byte)5, E.EV_CHECK_INT, 35, 7L, 7L, (byte)3, E.EV_SET_INT, 36, 1L,
			Block, E.EV_CHECK_PLAYER, 4, 1L, 9L, (byte)5, E.EV_CHECK_PLAYER, 1, 9L, 9L, (byte)4, E.EV_SET_INT, 36, 1L,
			Block, E.EV_WAIT, 2, 300, 200, E.EV_FINISH,
			Block, E.EV_SET_INT, 36, 9L, E.EV_FINISH })));		// block 5: a check gone wrong
		int evt = ev.setEventer("f", "main");
		Assert.Equal((1, -1), (ev.setEventer("f", "other"), ev.setEventer("f", "other")));		// both slots in use: none
		ev.play(evt);
		Assert.Equal(new[] { 7, 1, 0, 7, 7, 0, -2 }, t.Skip(31).Take(7));		// blocks 1 (twice), 2, 3 and 4 were run
		Assert.Equal(new[] { 0, 9, 7, 3, 0 }, p.Take(5));
		Assert.Equal(1 << 28, ef[1]);
		ev.play(evt);
		ev.play(evt);		// two frames of waiting and the frame it ends
		Assert.Empty(ev.game);
		ev.play(evt);
		Assert.Equal(new[] { 300 }, ev.game);		// a game command that stops the frame
		ev.play(evt);
		Assert.Equal(new[] { 300, 200 }, ev.game);
		Assert.False(ev.isEventActive[evt]);
	}

	[Fact]
	public void EventersStartChangeAndWaitForSubEvents()
	{
		FrameworkTests.WithResources(() => {
			var ev = NewEventer(4, out int[] t, out _, out _);
			ev.openEventFile("f", EventFile(
				("main", new object[] { E.EV_START_EVENT, "", "side", 9, E.EV_START_EVENT, "r", "res", 0,
					E.EV_START_SUB_EVENT, "", "sub", 0, E.EV_START_SUB_EVENT, "", "sub", 0, E.EV_CHANGE_EVENT, "", "next", 0, E.EV_SET_INT, 42, 1L }),
				("sub", new object[] { E.EV_CALL_BLOCK, (byte)1, 0, E.EV_FINISH, Block, E.EV_ADD_INT, 40, 1L, 0L, 99L, E.EV_WAIT, 1, E.EV_BACK_BLOCK }),
				("side", new object[] { E.EV_SET_INT, 42, 1L, E.EV_FINISH }),
				("next", new object[] { E.EV_SET_INT, 41, 1L, E.EV_FINISH })));
			Assert.Equal(-1, ev.setEventer("f", "none"));
			Assert.Equal(0, ev.setEventer("f", "main"));
			Assert.Equal(3, ev.playAll());		// main starts res (from Resources) and sub, which run in the frame
			Assert.Equal(new[] { "main", "res", "sub" }, Enumerable.Range(0, 3).Select(ev.getEventerName));
			Assert.Equal((2, 1, 1), (ev.nowSubEvent, t[40], t[43]));
			Assert.Equal((0, 1), (ev.getDeep(0), ev.getDeep(2)));		// sub waits in the block it called
			Assert.Equal(2, ev.playAll(1 << 1));		// res left out; main waits for sub
			Assert.Equal(3, ev.playAll());		// sub ends
			Assert.Equal((2, -1, 2, 0), (ev.getPlayingCount(), ev.nowSubEvent, t[43], t[41]));
			Assert.Equal(3, ev.playAll());		// main goes on, changes to next, which runs in the frame
			Assert.Equal(new[] { 1, 1, 0, 3 }, new[] { t[40], t[41], t[42], t[43] });
			Assert.Equal(new[] { false, true, false, false }, ev.isEventActive);
			ev.deleteAllEventer();		// r, loaded for res, is let go; f, opened by the caller, stays
			Assert.Equal(1, ev.openEventFile("x", new byte[0]));
		}, ("bin/r.bytes", EventFile(("res", new object[] { E.EV_ADD_INT, 43, 1L, 0L, 99L, 300, E.EV_BACK_BLOCK }))));
	}
}
