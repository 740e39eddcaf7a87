/*
 * Runs byte-coded event scripts in up to eventMaxNumber slots, each holding one named eventer
 * copied out of a shared file buffer. fastInit must run first, since it allocates every per-slot
 * array. setEventer then fills a free slot, and play interprets that slot one 2-byte opcode at a
 * time: known opcodes go to the ms_EV_ handlers and the rest go to the subclass's gameEvent.
 * Handlers read operands through readEvent and readEventString, which advance the readPosition of
 * playingNumber. File buffers are shared and tracked by a per-file slot bit mask.
 */
using System;
using UnityEngine;

public abstract class BelraLor_Event
{
	private const int evnterMaxNumberMax = 30;

	/// <summary>
	/// Number of file entries in openFileName, openFileData and openFileUse; opening fails with -1
	/// once all are taken.
	/// </summary>
	private const int openEventMax = 62;

	protected BelraLor_GSystem gSys;

	protected GameObject targetObj;

	public int[] t;

	public int[] p;

	/// <summary>
	/// Event flags packed 32 per int: flag n is bit n % 32 of ef[n / 32]. t, p and ef are the
	/// caller's arrays, stored by reference in fastInit.
	/// </summary>
	public int[] ef;

	public BelraLor_SelectList[] sList;

	public int eventMaxNumber;

	private int playingCount;

	protected string[] eventerFileName;

	protected string[] eventerEventerName;

	public bool[] isEventActive;

	protected int[] blockNumber;

	/// <summary>
	/// Per slot, offsets into eventerData that jumps, block calls and checks copy into
	/// readPosition.
	/// </summary>
	protected int[][] blockAdress;

	protected byte[][] eventerData;

	/// <summary>
	/// Per-slot read offset into eventerData; every readEvent, readBuffer and readEventString call
	/// advances it.
	/// </summary>
	public int[] readPosition;

	/// <summary>
	/// Return offsets pushed by ms_EV_CALL_BLOCK, 16 per slot, indexed by subBlockDeep.
	/// </summary>
	private int[][] backupAddressFromSubEvent;

	protected int[] subBlockDeep;

	protected int[] waitTimer;

	/// <summary>
	/// Operand scratch shared by all handlers; values only live until the next handler runs.
	/// </summary>
	protected int[] exdata = new int[20];

	protected string[] exmoji = new string[10];

	public byte[] jumpAdress;

	public int jumpNumber;

	public int playingNumber;

	/// <summary>
	/// -2 after fastInit, -1 after deleteAllEventer or once the sub-event finishes, otherwise the
	/// slot number of the running sub-event.
	/// </summary>
	public int nowSubEvent;

	/// <summary>
	/// Written by getEventerName(byte[], int) and compared by setEventer against the requested
	/// name.
	/// </summary>
	protected string checkEventerName;

	public int selected;

	public int lastListNumber;

	public bool isExSelect;

	public int listNum;

	public int listStyle;

	public bool listCancelPermit;

	public int listX;

	public int listY;

	public int listWidth;

	public int listRow;

	public int listColumn;

	public int listItemNumber;

	public int activeList;

	public int listButtonid;

	public int listDrawback;

	public int listID;

	/// <summary>
	/// Style tables indexed by style number, filled with defaults in fastInit or by
	/// setSelectListStyle and createCustomList; createSelectList reads them via listStyle.
	/// </summary>
	public int[] listWSpace = new int[257];

	public int[] listHSpace = new int[257];

	public int[] listHeight = new int[257];

	public int[] listKind = new int[257];

	private string[] openFileName = new string[openEventMax];

	protected byte[][] openFileData = new byte[openEventMax][];

	/// <summary>
	/// Bit i is set while event slot i uses the file; the public openEventFile overloads set bit
	/// 31.
	/// </summary>
	private int[] openFileUse = new int[openEventMax];

	private int[] ex2 = new int[10];

	/// <summary>
	/// Must be called before any other method; the per-slot arrays are sized here by
	/// eventMaxNumber, and the first 256 style entries get default height 80, spacing 10 and 15,
	/// kind 0.
	/// </summary>
	public void fastInit(BelraLor_GSystem gSys, int eventMaxNumber, int[] t, int[] p, int[] ef, BelraLor_SelectList[] sList)
	{
		jumpNumber = 0;
		activeList = -1;
		checkEventerName = string.Empty;
		isExSelect = false;
		this.gSys = gSys;
		this.t = t;
		this.p = p;
		this.ef = ef;
		this.sList = sList;
		t[3] = 22;
		this.eventMaxNumber = eventMaxNumber;
		playingCount = 0;
		nowSubEvent = -2;
		eventerFileName = new string[eventMaxNumber];
		eventerEventerName = new string[eventMaxNumber];
		isEventActive = new bool[eventMaxNumber];
		blockNumber = new int[eventMaxNumber];
		blockAdress = new int[eventMaxNumber][];
		eventerData = new byte[eventMaxNumber][];
		readPosition = new int[eventMaxNumber];
		backupAddressFromSubEvent = new int[eventMaxNumber][];
		for (int i = 0; i < eventMaxNumber; i++)
		{
			backupAddressFromSubEvent[i] = new int[16];
		}
		subBlockDeep = new int[eventMaxNumber];
		waitTimer = new int[eventMaxNumber];
		for (int j = 0; j < 256; j++)
		{
			listKind[j] = 0;
			listHeight[j] = 80;
			listWSpace[j] = 10;
			listHSpace[j] = 15;
		}
	}

	public virtual int openEventFile(string fileName)
	{
		byte[] buffer = gSys.getLoadResourceBuffer(fileName);
		return openEventFile(fileName, buffer);
	}

	public virtual int openEventFile(string fileName, byte[] buffer)
	{
		return openEventFile(fileName, buffer, 31);
	}

	private int openEventFile(string fileName, byte[] buffer, int eventNumber)
	{
		if (fileName == null)
		{
			return -1;
		}
		// Strcmp returns false for equal strings, so this rejects an empty name.
		if (!Strcmp(fileName, string.Empty))
		{
			return -1;
		}
		for (int i = 0; i < openEventMax; i++)
		{
			// Takes the first free entry; a freed entry has a null name.
			if (openFileName[i] == null || !Strcmp(openFileName[i], string.Empty))
			{
				openFileName[i] = fileName;
				openFileData[i] = buffer;
				// Records which event slot now depends on this buffer.
				openFileUse[i] |= 1 << eventNumber;
				return i;
			}
		}
		return -1;
	}

	public virtual void releaseEventFile(string fileName)
	{
		for (int i = 0; i < openEventMax; i++)
		{
			if (openFileName[i] != null && !Strcmp(openFileName[i], fileName))
			{
				releaseEventFile(i);
				break;
			}
		}
	}

	public virtual void releaseEventFile(int fileNumber)
	{
		openFileName[fileNumber] = null;
		openFileData[fileNumber] = null;
		openFileUse[fileNumber] = 0;
	}

	/// <summary>
	/// Finds an open file by name. With doMake the caller's slot bit is added, and a missing file
	/// is loaded through gSys; without doMake a missing file gives -1.
	/// </summary>
	protected virtual int getEventFileData(string fileName, int eventNumber, bool doMake)
	{
		for (int i = 0; i < openEventMax; i++)
		{
			if (openFileName[i] == null || Strcmp(openFileName[i], fileName))
			{
				continue;
			}
			if (doMake)
			{
				openFileUse[i] |= 1 << eventNumber;
			}
			return i;
		}
		if (!doMake)
		{
			return -1;
		}
		byte[] buffer = gSys.getLoadResourceBuffer(fileName);
		return openEventFile(fileName, buffer, eventNumber);
	}

	/// <summary>
	/// Fills the first inactive slot with the named eventer from fileName and returns that slot, or
	/// -1 when every slot is active or any step throws.
	/// </summary>
	public virtual int setEventer(string fileName, string eventerName)
	{
		int[] eventerHeader = new int[5];
		try
		{
			int i;
			for (i = 0; i < eventMaxNumber; i++)
			{
				if (isEventActive[i])
				{
					continue;
				}
				int fileNumber = getEventFileData(fileName, i, true);
				byte[] buffer = openFileData[fileNumber];
				eventerFileName[i] = fileName;
				eventerEventerName[i] = eventerName;
				int pos = 0;
				// The file starts with a 1-byte eventer count followed by that many names, each
				// ending in byte 10; the index of the matching name is kept.
				int eventerCount = gSys.ConnectRead(buffer, pos++, 1);
				int eventerIndex = -1;
				for (int j = 0; j < eventerCount; j++)
				{
					pos = getEventerName(buffer, pos);
					if (!Strcmp(eventerName, checkEventerName))
					{
						eventerIndex = j;
					}
				}
				// Steps to this eventer's 6-byte record: 4 bytes read into eventerHeader[1] and 2
				// bytes into eventerHeader[2].
				pos += 6 * eventerIndex;
				eventerHeader[1] = gSys.ConnectRead(buffer, pos, 4);
				pos += 4;
				eventerHeader[2] = gSys.ConnectRead(buffer, pos, 2) & 0xFFFF;
				pos += 2;
				pos += 6 * eventerHeader[0] - 6 * eventerIndex - 6;
				pos += eventerHeader[1] - (1 + eventerHeader[0] * 6);
				// The eventer body opens with a signed 2-byte block count, then one signed 2-byte
				// offset per block.
				blockNumber[i] = (short)gSys.ConnectRead(buffer, pos, 2);
				pos += 2;
				blockAdress[i] = null;
				blockAdress[i] = new int[blockNumber[i]];
				for (int j = 0; j < blockNumber[i]; j++)
				{
					blockAdress[i][j] = (short)gSys.ConnectRead(buffer, pos, 2);
					pos += 2;
				}
				eventerData[i] = null;
				// eventerHeader[2] covers the block table plus script bytes; e.g. 100 with 3
				// blocks leaves 100 - (2 + 6) = 92 script bytes.
				eventerData[i] = new byte[eventerHeader[2] - (2 + 2 * blockNumber[i])];
				Array.Copy(buffer, pos, eventerData[i], 0, eventerHeader[2] - (2 + 2 * blockNumber[i]));
				readPosition[i] = 0;
				isEventActive[i] = true;
				subBlockDeep[i] = 0;
				waitTimer[i] = 0;
				break;
			}
			// i only stays below eventMaxNumber if the loop broke after filling a slot.
			return (i < eventMaxNumber) ? i : -1;
		}
		catch
		{
			return -1;
		}
	}

	/// <summary>
	/// Scans from pos to the next byte 10, stores the bytes before it in checkEventerName and
	/// returns the offset just past the terminator.
	/// </summary>
	protected virtual int getEventerName(byte[] buffer, int pos)
	{
		int readPos = 0;
		try
		{
			readPos = pos;
			while (Math.Abs(buffer[readPos++] & 0xFF) != 10)
			{
			}
			checkEventerName = gSys.byteShiftJis(buffer, pos, readPos - pos - 1);
			return readPos;
		}
		catch
		{
		}
		return readPos;
	}

	public virtual void deleteAllEventer()
	{
		nowSubEvent = -1;
		for (int i = 0; i < eventMaxNumber; i++)
		{
			deleteEventer(i);
		}
	}

	/// <summary>
	/// Clears the slot, drops its bit from the file's use mask and releases the file when no slot
	/// bit remains.
	/// </summary>
	public virtual void deleteEventer(int evtNumber)
	{
		blockNumber[evtNumber] = 0;
		blockAdress[evtNumber] = null;
		eventerData[evtNumber] = null;
		isEventActive[evtNumber] = false;
		int fileNumber = getEventFileData(eventerFileName[evtNumber], evtNumber, false);
		if (fileNumber >= 0)
		{
			openFileUse[fileNumber] &= ~(1 << evtNumber);
			if (openFileUse[fileNumber] == 0)
			{
				releaseEventFile(fileNumber);
			}
		}
	}

	public virtual string getFileName(int evtNumber)
	{
		return eventerFileName[evtNumber];
	}

	public virtual string getEventerName(int evtNumber)
	{
		return eventerEventerName[evtNumber];
	}

	/// <summary>
	/// Big-endian unsigned bytes: 0x01 0x02 gives 258. Callers cast 2-byte values to short to get
	/// signs, so 0xFFFF becomes -1.
	/// </summary>
	public virtual int readEvent(int readByte)
	{
		int result = 0;
		for (int i = 0; i < readByte; i++)
		{
			result <<= 8;
			result |= eventerData[playingNumber][readPosition[playingNumber] + i] & 0xFF;
		}
		readPosition[playingNumber] += readByte;
		return result;
	}

	public virtual void readBuffer(byte[] dst, int pos, int length)
	{
		Array.Copy(eventerData[playingNumber], readPosition[playingNumber], dst, pos, length);
		readPosition[playingNumber] += length;
	}

	/// <summary>
	/// A 2-byte length then that many bytes decoded by gSys.byteShiftJis; on a decode exception "-"
	/// is returned and the position still skips the length.
	/// </summary>
	public virtual string readEventString()
	{
		string result = null;
		int length = readEvent(2);
		try
		{
			result = gSys.byteShiftJis(eventerData[playingNumber], readPosition[playingNumber], length);
		}
		catch
		{
			result = "-";
		}
		readPosition[playingNumber] += length;
		return result;
	}

	public virtual int playAll()
	{
		return playAll(0);
	}

	/// <summary>
	/// Bit n of stopFlag skips slot n; e.g. 5 skips slots 0 and 2. Returns how many slots were
	/// played.
	/// </summary>
	public virtual int playAll(int stopFlag)
	{
		int evtNumber;
		int result = 0;
		for (evtNumber = 0; evtNumber < eventMaxNumber; evtNumber++)
		{
			if (isEventActive[evtNumber] && (stopFlag & (1 << evtNumber)) == 0)
			{
				play(evtNumber);
				result++;
			}
		}
		return result;
	}

	public virtual int getPlayingCount()
	{
		playingCount = 0;
		for (int i = 0; i < eventMaxNumber; i++)
		{
			if (isEventActive[i])
			{
				playingCount++;
			}
		}
		return playingCount;
	}

	/// <summary>
	/// Runs opcodes of one slot until a handler returns true; returns false only for an inactive
	/// slot.
	/// </summary>
	public virtual bool play(int evtNumber)
	{
		int nowEvent = 0;
		if (!isEventActive[evtNumber])
		{
			return false;
		}
		playingNumber = evtNumber;
		while (true)
		{
			nowEvent = readEvent(2);
			Debug.Log("goevent~~~~~~~^^^^^^^^^^^^^^^^^^ " + nowEvent + ":" + getEventerName(evtNumber));
			bool stop;
			switch (nowEvent)
			{
			// Opcode 0 ends this call with readPosition already past it, so the next play
			// continues after it.
			case BelraLor_EventHeader.EV_NULL:
				stop = true;
				break;
			case BelraLor_EventHeader.EV_FINISH:
				stop = ms_EV_FINISH();
				break;
			case BelraLor_EventHeader.EV_JUMP:
				stop = ms_EV_JUMP();
				break;
			case BelraLor_EventHeader.EV_CALL_BLOCK:
				stop = ms_EV_CALL_BLOCK();
				break;
			case BelraLor_EventHeader.EV_BACK_BLOCK:
				stop = ms_EV_BACK_BLOCK();
				break;
			case BelraLor_EventHeader.EV_START_EVENT:
				stop = ms_EV_START_EVENT();
				break;
			case BelraLor_EventHeader.EV_CHANGE_EVENT:
				stop = ms_EV_CHANGE_EVENT();
				break;
			case BelraLor_EventHeader.EV_START_SUB_EVENT:
				stop = ms_EV_START_SUB_EVENT();
				break;
			case BelraLor_EventHeader.EV_WAIT:
				stop = ms_EV_WAIT();
				break;
			case BelraLor_EventHeader.EV_EF_ON:
				exdata[0] = (short)readEvent(2);
				stop = ms_EV_EF_ON(exdata[0]);
				break;
			case BelraLor_EventHeader.EV_EF_OFF:
				exdata[0] = (short)readEvent(2);
				stop = ms_EV_EF_OFF(exdata[0]);
				break;
			case BelraLor_EventHeader.EV_CHECK_NUMBER:
				stop = ms_EV_CHECK_NUMBER();
				break;
			case BelraLor_EventHeader.EV_SET_INT:
				stop = ms_EV_SET_INT();
				break;
			case BelraLor_EventHeader.EV_SET_PLAYER:
				stop = ms_EV_SET_PLAYER();
				break;
			case BelraLor_EventHeader.EV_CHECK_INT:
				stop = ms_EV_CHECK_INT();
				break;
			case BelraLor_EventHeader.EV_CHECK_PLAYER:
				stop = ms_EV_CHECK_PLAYER();
				break;
			case BelraLor_EventHeader.EV_SET_PTOI:
				stop = ms_EV_SET_PTOI();
				break;
			case BelraLor_EventHeader.EV_SET_ITOP:
				stop = ms_EV_SET_ITOP();
				break;
			case BelraLor_EventHeader.EV_SET_ITOI:
				stop = ms_EV_SET_ITOI();
				break;
			case BelraLor_EventHeader.EV_SET_PTOP:
				stop = ms_EV_SET_PTOP();
				break;
			case BelraLor_EventHeader.EV_ADD_INT:
				stop = ms_EV_ADD_INT();
				break;
			case BelraLor_EventHeader.EV_ADD_PLAYER:
				stop = ms_EV_ADD_PLAYER();
				break;
			case BelraLor_EventHeader.EV_TALK:
				stop = ms_EV_TALK();
				break;
			case BelraLor_EventHeader.EV_SELECT:
				stop = ms_EV_SELECT();
				break;
			case BelraLor_EventHeader.EV_ACTIVE_LIST:
				ex2[0] = readEvent(1);
				stop = ms_EV_ACTIVE_LIST(ex2[0]);
				break;
			case BelraLor_EventHeader.EV_DELETE_LIST:
				ex2[0] = readEvent(1);
				stop = ms_EV_DELETE_LIST(ex2[0]);
				break;
			case BelraLor_EventHeader.EV_ON_LIST:
				stop = ms_EV_ON_LIST();
				break;
			case BelraLor_EventHeader.EV_OFF_LIST:
				stop = ms_EV_OFF_LIST();
				break;
			// Any unlisted opcode, including values from EV_BASE_EVENT_LENGTH upward, is left to
			// the subclass.
			default:
				stop = gameEvent(nowEvent);
				break;
			}
			if (stop)
			{
				break;
			}
		}
		return true;
	}

	public abstract bool gameEvent(int nowEvent);

	public virtual bool ms_EV_TALK()
	{
		exmoji[0] = readEventString();
		exmoji[1] = readEventString();
		return ms_EV_TALK(exmoji[0], exmoji[1]);
	}

	public abstract void entryMessage(string title, string mes);

	public virtual bool ms_EV_TALK(string title, string mes)
	{
		entryMessage(title, mes);
		return true;
	}

	/// <summary>
	/// Frees the slot and, if it was the sub-event, marks the sub-event as finished so a waiting
	/// caller can resume.
	/// </summary>
	public virtual bool ms_EV_FINISH()
	{
		if (playingNumber == nowSubEvent)
		{
			nowSubEvent = -1;
		}
		deleteEventer(playingNumber);
		return true;
	}

	/// <summary>
	/// Jumps to block jump when flag passes checkFlag_API; returns false so play keeps running in
	/// the same call.
	/// </summary>
	public virtual bool ms_EV_JUMP(int jump, int flag)
	{
		if (checkFlag_API(flag))
		{
			readPosition[playingNumber] = blockAdress[playingNumber][jump];
		}
		return false;
	}

	/// <summary>
	/// Operands: 1-byte block index, signed 2-byte flag. The saved return offset is the position
	/// after the operands, so ms_EV_BACK_BLOCK resumes there.
	/// </summary>
	public virtual bool ms_EV_CALL_BLOCK()
	{
		exdata[0] = readEvent(1);
		exdata[1] = (short)readEvent(2);
		if (exdata[1] == 0 || checkFlag_API(exdata[1]))
		{
			backupAddressFromSubEvent[playingNumber][subBlockDeep[playingNumber]] = readPosition[playingNumber];
			subBlockDeep[playingNumber]++;
			readPosition[playingNumber] = blockAdress[playingNumber][exdata[0]];
		}
		return false;
	}

	/// <summary>
	/// At depth 0 there is nothing to return to, and the script restarts from offset 0.
	/// </summary>
	public virtual bool ms_EV_BACK_BLOCK()
	{
		if (subBlockDeep[playingNumber] <= 0)
		{
			readPosition[playingNumber] = 0;
			return false;
		}
		subBlockDeep[playingNumber]--;
		readPosition[playingNumber] = backupAddressFromSubEvent[playingNumber][subBlockDeep[playingNumber]];
		return false;
	}

	public virtual int getDeep(int evtNumber)
	{
		return subBlockDeep[evtNumber];
	}

	/// <summary>
	/// Returns -1 without starting when checkFlag is nonzero and fails; an empty file name means
	/// the file of the playing slot.
	/// </summary>
	public int startSetEventer(string fileName, string jumpEventerName, int checkFlag)
	{
		if (checkFlag != 0 && !checkFlag_API(checkFlag))
		{
			return -1;
		}
		if (!Strcmp(fileName, string.Empty))
		{
			fileName = eventerFileName[playingNumber];
		}
		return setEventer(fileName, jumpEventerName);
	}

	public virtual bool ms_EV_START_EVENT()
	{
		exmoji[0] = readEventString();
		exmoji[1] = readEventString();
		exdata[0] = (short)readEvent(2);
		startSetEventer(exmoji[0], exmoji[1], exdata[0]);
		return false;
	}

	/// <summary>
	/// Starts the named eventer, hands the sub-event role to it if the current slot held it, then
	/// frees the current slot and stops.
	/// </summary>
	public virtual bool ms_EV_CHANGE_EVENT()
	{
		exmoji[0] = readEventString();
		exmoji[1] = readEventString();
		exdata[0] = (short)readEvent(2);
		int newEvtNumber = startSetEventer(exmoji[0], exmoji[1], exdata[0]);
		if (nowSubEvent == playingNumber)
		{
			nowSubEvent = newEvtNumber;
		}
		deleteEventer(playingNumber);
		return true;
	}

	/// <summary>
	/// While a sub-event runs, the opcode is rewound so it is retried on the next play. At -1 its
	/// operands are skipped, and only the other negative states start one.
	/// </summary>
	public virtual bool ms_EV_START_SUB_EVENT()
	{
		if (nowSubEvent >= 0)
		{
			readPosition[playingNumber] -= 2;
			return true;
		}
		if (nowSubEvent == -1)
		{
			readEventString();
			readEventString();
			readEvent(2);
			return false;
		}
		exmoji[0] = readEventString();
		exmoji[1] = readEventString();
		exdata[0] = (short)readEvent(2);
		nowSubEvent = startSetEventer(exmoji[0], exmoji[1], exdata[0]);
		return false;
	}

	/// <summary>
	/// The first visit loads the 2-byte count and rewinds over operand and opcode. Each later visit
	/// decrements it; on reaching 0 it skips the operand. A count of 3 stops play on four calls,
	/// and the next instruction runs on the fifth.
	/// </summary>
	public virtual bool ms_EV_WAIT()
	{
		if (waitTimer[playingNumber] > 0)
		{
			waitTimer[playingNumber]--;
			if (waitTimer[playingNumber] <= 0)
			{
				readPosition[playingNumber] += 2;
				return true;
			}
		}
		else
		{
			waitTimer[playingNumber] = readEvent(2);
			readPosition[playingNumber] -= 2;
		}
		readPosition[playingNumber] -= 2;
		return true;
	}

	/// <summary>
	/// Flag 37 sets bit 5 of ef[1].
	/// </summary>
	public virtual bool ms_EV_EF_ON(int flagNumber)
	{
		ef[flagNumber / 32] |= 1 << (flagNumber & 0x1F);
		return false;
	}

	public virtual bool ms_EV_EF_OFF(int flagNumber)
	{
		ef[flagNumber / 32] &= ~(1 << (flagNumber & 0x1F));
		return false;
	}

	/// <summary>
	/// Reads a table of block indexes and jumps to entry jumpNumber; e.g. table 4, 7, 2 with
	/// jumpNumber 1 goes to block 7.
	/// </summary>
	public virtual bool ms_EV_CHECK_NUMBER()
	{
		int jumpCount = readEvent(2);
		jumpAdress = new byte[jumpCount];
		for (int i = 0; i < jumpCount; i++)
		{
			jumpAdress[i] = (byte)readEvent(1);
		}
		readPosition[playingNumber] = blockAdress[playingNumber][jumpAdress[jumpNumber] & 0xFF];
		jumpAdress = null;
		return false;
	}

	/// <summary>
	/// Chooses the table entry the next EV_CHECK_NUMBER jumps through.
	/// </summary>
	public virtual void setJumpNumber(int number)
	{
		jumpNumber = number;
	}

	public virtual void setSelected(int actNum, bool isExSelect, int number)
	{
		selected = number;
		lastListNumber = actNum;
		this.isExSelect = isExSelect;
	}

	public virtual bool ms_EV_SET_INT()
	{
		exdata[0] = (short)readEvent(2);
		t[exdata[0]] = readEvent(4);
		return false;
	}

	public virtual bool ms_EV_SET_PLAYER()
	{
		exdata[0] = (short)readEvent(2);
		p[exdata[0]] = readEvent(4);
		return false;
	}

	/// <summary>
	/// Jumps to the 1-byte block operand when t[index] lies within min..max inclusive; otherwise
	/// that operand is consumed and execution falls through.
	/// </summary>
	public virtual bool ms_EV_CHECK_INT()
	{
		exdata[0] = (short)readEvent(2);
		exdata[1] = readEvent(4);
		exdata[2] = readEvent(4);
		if (t[exdata[0]] >= exdata[1] && t[exdata[0]] <= exdata[2])
		{
			readPosition[playingNumber] = blockAdress[playingNumber][readEvent(1)];
			return false;
		}
		readEvent(1);
		return false;
	}

	public virtual bool ms_EV_CHECK_PLAYER()
	{
		exdata[0] = (short)readEvent(2);
		exdata[1] = readEvent(4);
		exdata[2] = readEvent(4);
		if (p[exdata[0]] >= exdata[1] && p[exdata[0]] <= exdata[2])
		{
			readPosition[playingNumber] = blockAdress[playingNumber][readEvent(1)];
			return false;
		}
		readEvent(1);
		return false;
	}

	/// <summary>
	/// Both indexes here are unsigned 2-byte values, unlike the signed index of EV_SET_INT.
	/// </summary>
	public virtual bool ms_EV_SET_PTOI()
	{
		exdata[0] = readEvent(2);
		t[exdata[0]] = p[readEvent(2)];
		return false;
	}

	public virtual bool ms_EV_SET_ITOP()
	{
		exdata[0] = readEvent(2);
		p[exdata[0]] = t[readEvent(2)];
		return false;
	}

	public virtual bool ms_EV_SET_ITOI()
	{
		exdata[0] = readEvent(2);
		t[exdata[0]] = t[readEvent(2)];
		return false;
	}

	public virtual bool ms_EV_SET_PTOP()
	{
		exdata[0] = readEvent(2);
		p[exdata[0]] = p[readEvent(2)];
		return false;
	}

	/// <summary>
	/// Adds, then clamps to min..max: t = 8, add 5, range 0 to 10 gives 10.
	/// </summary>
	public virtual bool ms_EV_ADD_INT()
	{
		exdata[0] = readEvent(2);
		t[exdata[0]] += readEvent(4);
		exdata[1] = readEvent(4);
		exdata[2] = readEvent(4);
		if (t[exdata[0]] < exdata[1])
		{
			t[exdata[0]] = exdata[1];
		}
		if (t[exdata[0]] > exdata[2])
		{
			t[exdata[0]] = exdata[2];
		}
		return false;
	}

	public virtual bool ms_EV_ADD_PLAYER()
	{
		exdata[0] = readEvent(2);
		p[exdata[0]] += readEvent(4);
		exdata[1] = readEvent(4);
		exdata[2] = readEvent(4);
		if (p[exdata[0]] < exdata[1])
		{
			p[exdata[0]] = exdata[1];
		}
		if (p[exdata[0]] > exdata[2])
		{
			p[exdata[0]] = exdata[2];
		}
		return false;
	}

	public virtual void setSelectListStyle(int stylenum, int kind, int height, int wSpace, int hSpace)
	{
		listKind[stylenum] = kind;
		listHeight[stylenum] = height;
		listWSpace[stylenum] = wSpace;
		listHSpace[stylenum] = hSpace;
	}

	/// <summary>
	/// Reads the list layout, builds sList[listNum] through createSelectList, then adds the item
	/// strings followed by the extra items.
	/// </summary>
	public virtual bool ms_EV_SELECT()
	{
		listNum = readEvent(1);
		listStyle = readEvent(1);
		if (readEvent(1) == 1)
		{
			listCancelPermit = true;
		}
		else
		{
			listCancelPermit = false;
		}
		listX = (short)readEvent(2);
		listY = (short)readEvent(2);
		listWidth = (short)readEvent(2);
		listRow = readEvent(1);
		listColumn = readEvent(1);
		listID = 0;
		listDrawback = 0;
		listItemNumber = readEvent(1);
		createSelectList(1, 1);
		for (int i = 0; i < listItemNumber; i++)
		{
			sList[listNum].entryItem(-1, readEventString());
		}
		exdata[0] = readEvent(1);
		sList[listNum].setExItemNumber(exdata[0]);
		for (int i = 0; i < exdata[0]; i++)
		{
			sList[listNum].entryExItem(i, readEventString(), i);
		}
		return false;
	}

	/// <summary>
	/// Applies the current list fields to sList[listNum]; height, spacing and draw kind come from
	/// the style tables at listStyle.
	/// </summary>
	public virtual void createSelectList(int nameNumber, int dataNumber)
	{
		sList[listNum].setInit(listItemNumber, nameNumber, dataNumber);
		sList[listNum].setStyle(listStyle);
		sList[listNum].setPosition(listX, listY);
		sList[listNum].setSize(listWidth, listHeight[listStyle]);
		sList[listNum].setRowColumn(listRow, listColumn);
		sList[listNum].setSpace(listWSpace[listStyle], listHSpace[listStyle]);
		sList[listNum].setDrawStyle(listKind[listStyle]);
		sList[listNum].cancelPermit = listCancelPermit;
		sList[listNum].setListID(listID);
		sList[listNum].setdrawBack(listDrawback);
	}

	/// <summary>
	/// Stores the given style under stylenum and builds list listNumber without reading script
	/// bytes.
	/// </summary>
	public virtual void createCustomList(int listNumber, int max, int nameNum, int dataNum, int x, int y, int width, int height, int row, int column, int wSpace, int hSpace, int kind, bool cancel, int stylenum)
	{
		listNum = listNumber;
		listKind[stylenum] = kind;
		listHeight[stylenum] = height;
		listWSpace[stylenum] = wSpace;
		listHSpace[stylenum] = hSpace;
		listStyle = stylenum;
		listItemNumber = max;
		listX = x;
		listY = y;
		listWidth = width;
		listRow = row;
		listColumn = column;
		listCancelPermit = cancel;
		createSelectList(nameNum, dataNum);
	}

	/// <summary>
	/// Makes the list the active one, starts it and stops play.
	/// </summary>
	public virtual bool ms_EV_ACTIVE_LIST(int listNum)
	{
		activeList = listNum;
		sList[activeList].startProc();
		return true;
	}

	/// <summary>
	/// Ends and hides the list, and clears activeList only when it pointed at this list.
	/// </summary>
	public virtual bool ms_EV_DELETE_LIST(int listNum)
	{
		sList[listNum].endProc();
		sList[listNum].isDisp = false;
		if (activeList == listNum)
		{
			activeList = -1;
		}
		return true;
	}

	/// <summary>
	/// 0 always passes; a positive n passes when flag n is set, a negative n when flag -n is clear.
	/// </summary>
	public virtual bool checkFlag_API(int flagNumber)
	{
		if (flagNumber == 0)
		{
			return true;
		}
		if (flagNumber > 0)
		{
			if ((ef[flagNumber / 32] & (1 << (flagNumber & 0x1F))) != 0)
			{
				return true;
			}
			return false;
		}
		flagNumber *= -1;
		if ((ef[flagNumber / 32] & (1 << (flagNumber & 0x1F))) != 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Starts the named eventer from the current file; returns true, stopping play, when no slot
	/// was started.
	/// </summary>
	public bool ms_EV_CALL_EVENT()
	{
		exmoji[1] = readEventString();
		exdata[0] = (short)readEvent(2);
		if (startSetEventer(string.Empty, exmoji[1], exdata[0]) < 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// While a sub-event runs, rewinds over the 2-byte opcode so it is retried on the next play.
	/// </summary>
	public bool ms_EV_WAIT_SUB_EVENT()
	{
		if (nowSubEvent >= 0)
		{
			readPosition[playingNumber] -= 2;
		}
		else
		{
			return false;
		}
		return true;
	}

	public bool ms_EV_JUMP()
	{
		exdata[0] = readEvent(1);
		exdata[1] = (short)readEvent(2);
		return ms_EV_JUMP(exdata[0], exdata[1]);
	}

	public bool ms_EV_ON_LIST()
	{
		exdata[0] = readEvent(1);
		return ms_EV_ON_LIST(exdata[0]);
	}

	public bool ms_EV_ON_LIST(int listNum)
	{
		sList[listNum].isDisp = true;
		return true;
	}

	public bool ms_EV_OFF_LIST()
	{
		exdata[0] = readEvent(1);
		return ms_EV_OFF_LIST(exdata[0]);
	}

	public bool ms_EV_OFF_LIST(int listNum)
	{
		sList[listNum].isDisp = false;
		return true;
	}

	/// <summary>
	/// Returns true when the strings differ and false when they are equal.
	/// </summary>
	public virtual bool Strcmp(string moji1, string moji2)
	{
		if (moji1.Equals(moji2))
		{
			return false;
		}
		return true;
	}
}
