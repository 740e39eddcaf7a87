/// <summary>
/// Types out a '%'-tagged message onto a fixed number of rows, a few characters per call, and keeps
/// logs of past pages and titles. setMessage resets the rows and the read cursor checkCount. Each
/// messageProc call then feeds characters through messageAnalyze, which appends plain text to the
/// current row and acts on tags. Each time a row starts, makeNextstringImage snapshots all row
/// state, runs the same analyzer in analyze-only mode to the end of that row, keeps the finished
/// row text for centring and the back log, and restores the snapshot. drawMessage paints the rows
/// with their colour and vibration spans.
/// </summary>
public abstract class BelraLor_Message
{
	public const int COLOR_CHANGE_MAX = 5;

	public BelraLor_Graphics g;

	/// <summary>
	/// Palette of RGB triples: palette index k uses colors[k*3] to colors[k*3+2], so the 64 entries
	/// cover indices 0 to 20. setColor writes a single component.
	/// </summary>
	public int[] colors = new int[64];

	public int rowMax;

	public string title;

	private string lastTitle;

	public string message;

	public string checkingMozi;

	/// <summary>
	/// Read cursor into message. Tags move it back to re-read themselves or forward past their
	/// arguments.
	/// </summary>
	public int checkCount;

	/// <summary>
	/// One string per row, plus a spare at index rowMax that scrolling pulls up and the look-ahead
	/// can write into.
	/// </summary>
	public string[] dispstring;

	/// <summary>
	/// Characters already on the current row. Colour and vibration spans record their positions in
	/// this count.
	/// </summary>
	public int entryedMoziCount;

	public int nowLineSize;

	public int lineSizeMax;

	/// <summary>
	/// Per row, up to COLOR_CHANGE_MAX triples of palette index, start character and end character.
	/// An end of 0 means the span runs to the row end, and a triple with index 0 ends the list.
	/// </summary>
	public byte[][] dispColor;

	public int[] changeColorCount;

	public bool isActive;

	public bool[] fCenter;

	public int[] vibCount;

	/// <summary>
	/// Per row, up to 5 vibrating spans stored as [start, end] character positions; vibCount says
	/// how many are in use.
	/// </summary>
	public int[][][] vibPos;

	public bool isDraw;

	public bool isKeepWindow;

	public bool isWaiting;

	public bool goNextWait;

	public bool isColorChange;

	/// <summary>
	/// Half a line height, set when the rows scroll; the next character read resets it to 0.
	/// </summary>
	public int addDrawY;

	public int nowLineNumber;

	private int keyWaitCount;

	/// <summary>
	/// Number of passes over a %w tag before a key press can release it. It is 5 by default and
	/// setWaitCount changes it.
	/// </summary>
	private int keyWaitSetCount;

	public int lineSize;

	public int defX;

	public int defY;

	public int centerX;

	public bool talkingNow;

	private bool talkStartNow;

	public int fontSize;

	public int defaultColor;

	private int shadowColor;

	private int shadowX;

	private int shadowY;

	private int shadowKind;

	private int vibDrawX;

	private int vibDrawCount;

	private int vibDrawW;

	private bool keepBackTalk;

	private int backMaxNumber;

	public int backTalkCount;

	public string[] backTalkTitle;

	/// <summary>
	/// Ring buffer holding the lines of finished messages. satBackLogCount is the next slot to
	/// write, and allBackLogNumber counts every message stored.
	/// </summary>
	private string[][] backLog;

	private string[] backLogTitle;

	protected int tempBackLogCount;

	private int logMaxNumber;

	protected int satBackLogCount;

	private int allBackLogNumber;

	/// <summary>
	/// Rows as completed by the look-ahead, so centred rows are measured at their final width.
	/// </summary>
	public string[] analyzed_dispstring;

	private string[] back_dispstring;

	private byte[][] back_dispColor;

	private int[] back_changeColorCount;

	private bool[] back_fCenter;

	private int[] back_vibCount;

	private int[][][] back_vibPos;

	/// <summary>
	/// Lines of the message now shown, one for each row started. makeNextstringImage doubles it
	/// when full, and entryBackLog copies it into backLog.
	/// </summary>
	protected string[] tempBackLog = new string[50];

	protected bool nowAnalyze;

	private bool isKill;

	/// <summary>
	/// Sees each tag letter after '%' first. Returning false skips the built-in tags, and the tag
	/// counts as no step.
	/// </summary>
	public abstract bool checkCustomScript(bool goNext);

	private void Start()
	{
	}

	/// <summary>
	/// Other methods index the arrays this allocates through setRowMax, so it runs first. It also
	/// sets font size 28 and a row width limit of 512.
	/// </summary>
	public void fastInit(BelraLor_Graphics g, int max, int x, int y, int center, int lineSize)
	{
		talkingNow = false;
		talkStartNow = false;
		keyWaitSetCount = 5;
		fontSize = 28;
		defaultColor = 0;
		shadowColor = 0;
		shadowKind = 0;
		vibDrawX = 0;
		vibDrawCount = 0;
		vibDrawW = 0;
		keepBackTalk = false;
		backMaxNumber = 0;
		backTalkCount = 0;
		tempBackLogCount = 0;
		logMaxNumber = 0;
		satBackLogCount = 0;
		allBackLogNumber = 0;
		nowAnalyze = false;
		isKill = false;
		this.g = g;
		title = string.Empty;
		message = string.Empty;
		isActive = false;
		setRowMax(max);
		lineSizeMax = 512;
		setPosition(x, y, center);
		setLineSize(lineSize);
	}

	public virtual void resume()
	{
	}

	/// <summary>
	/// True only when a %w tag holds the text and its keyWaitCount has run down to 0.
	/// </summary>
	public virtual bool isMessageWaiting()
	{
		if (!isWaiting)
		{
			return false;
		}
		if (keyWaitCount > 0)
		{
			return false;
		}
		return true;
	}

	public virtual void setPosition(int x, int y, int center)
	{
		defX = x;
		defY = y;
		centerX = center;
	}

	public virtual void setLineSize(int lineSize)
	{
		this.lineSize = lineSize;
	}

	/// <summary>
	/// Reallocates every row array, which drops the text on screen. When back talk is kept, it is
	/// reset first.
	/// </summary>
	public virtual void setRowMax(int max)
	{
		if (keepBackTalk)
		{
			setBackTalk(backMaxNumber, max);
		}
		rowMax = max;
		dispstring = new string[rowMax + 1];
		fCenter = new bool[rowMax];
		vibCount = new int[rowMax];
		changeColorCount = new int[rowMax + 1];
		analyzed_dispstring = new string[rowMax + 1];
		back_dispstring = new string[rowMax + 1];
		back_fCenter = new bool[rowMax];
		back_vibCount = new int[rowMax];
		back_changeColorCount = new int[rowMax + 1];
		dispColor = new byte[rowMax + 1][];
		back_dispColor = new byte[rowMax + 1][];
		int i = 0;
		for (; i < rowMax + 1; i++)
		{
			dispColor[i] = new byte[15];
			back_dispColor[i] = new byte[15];
		}
		vibPos = new int[rowMax][][];
		back_vibPos = new int[rowMax][][];
		i = 0;
		for (; i < rowMax; i++)
		{
			vibPos[i] = new int[5][];
			back_vibPos[i] = new int[5][];
			for (int j = 0; j < 5; j++)
			{
				vibPos[i][j] = new int[2];
				back_vibPos[i][j] = new int[2];
			}
		}
	}

	public virtual void setLineSizeMax(int max)
	{
		lineSizeMax = max;
	}

	public virtual void setColor(int index, int color)
	{
		colors[index] = color;
	}

	/// <summary>
	/// clearMessage runs before lastTitle changes, so the back-talk entry it pushes carries the
	/// previous message's title.
	/// </summary>
	public virtual void setMessage(string title, string message)
	{
		this.title = title;
		this.message = message;
		isDraw = true;
		isKeepWindow = true;
		checkCount = 0;
		clearMessage(true);
		lastTitle = title;
		isActive = true;
		talkStartNow = true;
	}

	/// <summary>
	/// One-shot flag: reports whether setMessage ran since the last call, then clears it.
	/// </summary>
	public virtual bool isTalkStart()
	{
		bool result = talkStartNow;
		talkStartNow = false;
		return result;
	}

	public virtual void setBackTalk(int backMaxNumber)
	{
		setBackTalk(backMaxNumber, rowMax);
	}

	private void setBackTalk(int backMaxNumber, int rowNewMax)
	{
		clearBackTalk();
		this.backMaxNumber = backMaxNumber;
		if (backMaxNumber > 0)
		{
			backTalkTitle = new string[backMaxNumber];
			keepBackTalk = true;
		}
		else
		{
			keepBackTalk = false;
		}
	}

	public virtual void clearBackTalk()
	{
		backTalkCount = 0;
	}

	public virtual void setBackLog(int logMaxNumber)
	{
		clearBackLog(false);
		this.logMaxNumber = logMaxNumber;
		if (logMaxNumber != 0)
		{
			backLog = new string[logMaxNumber][];
			backLogTitle = new string[logMaxNumber];
			satBackLogCount = 0;
		}
	}

	/// <summary>
	/// Number 0 gives the lines of the message now shown, or a single space when it has no title.
	/// Numbers 1 to logMaxNumber count back through stored messages. With logMaxNumber 10 and
	/// satBackLogCount 3, number 1 reads slot (3+10-1)%10 = 2, the latest one.
	/// </summary>
	public virtual string[] getBackLog(int backNumber)
	{
		if (backNumber < 0)
		{
			return null;
		}
		if (backNumber > logMaxNumber)
		{
			return null;
		}
		if (backNumber <= 0)
		{
			if (!Strcmp(lastTitle, string.Empty))
			{
				return new string[1]
				{
					" "
				};
			}
			string[] lines = new string[tempBackLogCount];
			for (int i = 0; i < tempBackLogCount; i++)
			{
				lines[i] = tempBackLog[i];
			}
			return lines;
		}
		return backLog[(satBackLogCount + logMaxNumber - backNumber) % logMaxNumber];
	}

	/// <summary>
	/// Stored messages up to logMaxNumber, plus one while a message is active, since getBackLog(0)
	/// returns that message.
	/// </summary>
	public virtual int getBackLogCount()
	{
		int n = allBackLogNumber < logMaxNumber ? allBackLogNumber : logMaxNumber;
		return isActive ? n + 1 : n;
	}

	public virtual string getBackLogTitle(int backNumber)
	{
		if (backNumber < 0)
		{
			return null;
		}
		if (backNumber > logMaxNumber)
		{
			return null;
		}
		if (backNumber <= 0)
		{
			return lastTitle;
		}
		return backLogTitle[(satBackLogCount + logMaxNumber - backNumber) % logMaxNumber];
	}

	public virtual void clearBackLog()
	{
		clearBackLog(true);
	}

	/// <summary>
	/// With make false, backLogTitle is left null; setBackLog allocates it right after.
	/// </summary>
	public virtual void clearBackLog(bool make)
	{
		for (int i = 0; i < logMaxNumber; i++)
		{
			backLog[i] = null;
		}
		backLogTitle = null;
		satBackLogCount = 0;
		tempBackLogCount = 0;
		allBackLogNumber = 0;
		if (make)
		{
			backLog = new string[logMaxNumber][];
			backLogTitle = new string[logMaxNumber];
		}
	}

	/// <summary>
	/// Runs when a message ends. A message with an empty title is not stored, and its lines are
	/// dropped.
	/// </summary>
	protected virtual void entryBackLog()
	{
		if (logMaxNumber != 0 && tempBackLogCount != 0)
		{
			if (!Strcmp(lastTitle, string.Empty))
			{
				tempBackLogCount = 0;
				return;
			}
			backLog[satBackLogCount] = new string[tempBackLogCount];
			for (int i = 0; i < tempBackLogCount; i++)
			{
				backLog[satBackLogCount][i] = tempBackLog[i];
			}
			backLogTitle[satBackLogCount] = lastTitle;
			satBackLogCount++;
			satBackLogCount %= logMaxNumber;
			allBackLogNumber++;
			tempBackLogCount = 0;
		}
	}

	/// <summary>
	/// While back talk is kept, each call shifts the saved titles down, puts lastTitle first and
	/// caps backTalkCount at backMaxNumber. makeNext starts the look-ahead for the new first row.
	/// </summary>
	public virtual void clearMessage(bool makeNext)
	{
		nowLineSize = 0;
		nowLineNumber = 0;
		entryedMoziCount = 0;
		int i = 0;
		for (; i < rowMax; i++)
		{
			fCenter[i] = false;
			vibCount[i] = 0;
		}
		int j;
		if (keepBackTalk)
		{
			j = backMaxNumber - 1;
			for (; j > 0; j--)
			{
				i = 0;
				for (; i < rowMax; i++)
				{
					backTalkTitle[j] = backTalkTitle[j - 1];
				}
			}
			backTalkTitle[0] = lastTitle;
			backTalkCount++;
			if (backTalkCount > backMaxNumber)
			{
				backTalkCount = backMaxNumber;
			}
		}
		i = 0;
		for (; i < rowMax + 1; i++)
		{
			j = 0;
			for (; j < COLOR_CHANGE_MAX; j++)
			{
				dispColor[i][j * 3] = 0;
				dispColor[i][j * 3 + 1] = 0;
				dispColor[i][j * 3 + 2] = 0;
			}
			changeColorCount[i] = 0;
			dispstring[i] = string.Empty;
		}
		checkingMozi = string.Empty;
		if (makeNext)
		{
			makeNextstringImage();
		}
	}

	private void freeMesImage(BelraLor_Image img)
	{
	}

	public virtual void messageProc(int procCount, bool goNext)
	{
		messageProc(procCount, goNext, false);
	}

	public virtual void messageProc(int procCount, bool goNext, bool goWaitNext)
	{
		if (isActive)
		{
			messageAnalyze(procCount, goNext, goWaitNext, false);
		}
	}

	/// <summary>
	/// procCount is the number of steps to take. goNext, or a procCount of 0 or less, sets
	/// goNextWait, and the loop then keeps running until something clears it: %w, the end of the
	/// text, or, in look-ahead, a row end, %c or %F. Tags that return false cost no step.
	/// analyzeOnly is the look-ahead mode, in which the message stays active and no back log is
	/// written.
	/// </summary>
	private void messageAnalyze(int procCount, bool goNext, bool goWaitNext, bool analyzeOnly)
	{
		int stepCount = 0;
		nowAnalyze = analyzeOnly;
		if (!isWaiting && (goNext || procCount <= 0))
		{
			goNextWait = true;
		}
		talkingNow = false;
		while (true)
		{
			if (checkCount >= message.Length || isKill)
			{
				checkingMozi = string.Empty;
				if (!analyzeOnly)
				{
					isActive = false;
				}
				isKill = false;
				// At the end of the text the window stays drawn only if isKeepWindow survived,
				// which a %F clears and a %k sets again.
				isDraw = isKeepWindow;
				if (goNextWait)
				{
					goNextWait = false;
				}
				if (!analyzeOnly)
				{
					entryBackLog();
				}
			}
			else
			{
				if (addDrawY != 0)
				{
					addDrawY = 0;
				}
				checkingMozi = getNextMozi(true);
				// Strcmp returns false on a match, so this branch handles '%'. The tag letter is
				// then read with the cursor advanced.
				if (!Strcmp(checkingMozi, "%"))
				{
					checkingMozi = getNextMozi(true);
					if (!checkCustomScript(goNext))
					{
						continue;
					}
					if (!checkScript(procCount, goNext | goWaitNext, analyzeOnly))
					{
						continue;
					}
				}
				else
				{
					normalTalkMoji(procCount, analyzeOnly);
				}
				// Only non-empty text is appended, and nowLineSize is recomputed from the width of
				// the whole row.
				if (checkingMozi != null && Strcmp(checkingMozi, string.Empty))
				{
					dispstring[nowLineNumber] += checkingMozi;
					entryedMoziCount++;
					nowLineSize = g.stringWidth(dispstring[nowLineNumber], fontSize);
				}
			}
			// Only the first step of a call can act on goNext, for example to release a %w.
			goNext = false;
			stepCount++;
			if (stepCount >= procCount && !goNextWait)
			{
				break;
			}
		}
		nowAnalyze = false;
	}

	/// <summary>
	/// Stops the message at once. Unlike reaching the end of the text, it writes no back log and
	/// always hides the window.
	/// </summary>
	public virtual void killMessage()
	{
		if (isActive)
		{
			isDraw = isKeepWindow;
			if (goNextWait)
			{
				goNextWait = false;
			}
			isActive = false;
			isDraw = false;
		}
	}

	/// <summary>
	/// Returns true when the tag counts as a step, in which case any non-empty checkingMozi is
	/// appended. Returns false when the tag is consumed silently.
	/// </summary>
	private bool checkScript(int procCount, bool goNext, bool analyzeOnly)
	{
		if (!Strcmp(checkingMozi, "r"))
		{
			lineReturn(procCount, analyzeOnly);
			checkingMozi = string.Empty;
			if (analyzeOnly)
			{
				return true;
			}
		}
		else if (!Strcmp(checkingMozi, "w"))
		{
			checkingMozi = string.Empty;
			if (analyzeOnly)
			{
				return true;
			}
			// The first pass rewinds checkCount by 2, so %w is read again on every later pass.
			// Each pass lowers keyWaitCount, and goNext is honoured only at 0. With the default of
			// 5, the fifth pass after the first can release it.
			if (keyWaitCount > 0)
			{
				keyWaitCount--;
			}
			if (!isWaiting)
			{
				goNextWait = false;
				checkCount -= 2;
				isWaiting = true;
				keyWaitCount = keyWaitSetCount;
				return true;
			}
			if (goNext && keyWaitCount <= 0)
			{
				isWaiting = false;
				return true;
			}
			isWaiting = true;
			checkCount -= 2;
			return true;
		}
		// Peeks the next letter without advancing. %is skips the 's' and the character after it,
		// reads a palette index up to ':', and opens a span at the current character, closing any
		// open span first.
		if (!Strcmp(checkingMozi, "i"))
		{
			checkingMozi = getNextMozi(false);
			if (!Strcmp(checkingMozi, "s"))
			{
				if (isColorChange)
				{
					dispColor[nowLineNumber][(changeColorCount[nowLineNumber] - 1) * 3 + 2] = (byte)entryedMoziCount;
				}
				checkCount += 2;
				dispColor[nowLineNumber][changeColorCount[nowLineNumber] * 3] = (byte)getNextInt();
				dispColor[nowLineNumber][changeColorCount[nowLineNumber] * 3 + 1] = (byte)entryedMoziCount;
				changeColorCount[nowLineNumber]++;
				isColorChange = true;
				checkingMozi = string.Empty;
				return false;
			}
			// Closes the last span at the current character; checkCount++ steps past the peeked
			// 'e'.
			if (!Strcmp(checkingMozi, "e"))
			{
				dispColor[nowLineNumber][(changeColorCount[nowLineNumber] - 1) * 3 + 2] = (byte)entryedMoziCount;
				checkCount++;
				isColorChange = false;
				checkingMozi = string.Empty;
				return false;
			}
		}
		else
		{
			if (!Strcmp(checkingMozi, "c"))
			{
				if (analyzeOnly)
				{
					checkingMozi = string.Empty;
					goNextWait = false;
					return true;
				}
				clearMessage(true);
				return false;
			}
			// %vs opens and %ve closes a vibrating span on the current row.
			if (!Strcmp(checkingMozi, "v"))
			{
				checkingMozi = getNextMozi(true);
				if (!Strcmp(checkingMozi, "s"))
				{
					vibPos[nowLineNumber][vibCount[nowLineNumber]][0] = entryedMoziCount;
					vibCount[nowLineNumber]++;
				}
				else if (!Strcmp(checkingMozi, "e"))
				{
					vibPos[nowLineNumber][vibCount[nowLineNumber] - 1][1] = entryedMoziCount;
				}
				return false;
			}
			if (!Strcmp(checkingMozi, "k"))
			{
				isKeepWindow = true;
				return false;
			}
			if (!Strcmp(checkingMozi, "F"))
			{
				if (analyzeOnly)
				{
					checkingMozi = string.Empty;
					goNextWait = false;
					return true;
				}
				return MessageFinish();
			}
			// %S runs on through the text without stopping until something clears goNextWait.
			if (!Strcmp(checkingMozi, "S"))
			{
				goNextWait = true;
				return false;
			}
			if (!Strcmp(checkingMozi, "h"))
			{
				fCenter[nowLineNumber] = true;
				return false;
			}
			// %% gives a literal percent sign, wrapping the row first if it would not fit.
			if (!Strcmp(checkingMozi, "%"))
			{
				normalTalkMoji(procCount, analyzeOnly);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Wraps before the character when the row plus the character's width would exceed lineSizeMax.
	/// checkCount and checkingMozi are restored afterwards, so the character is still appended, now
	/// on the new row.
	/// </summary>
	private void normalTalkMoji(int procCount, bool analyzeOnly)
	{
		if (nowLineSize + g.stringWidth(checkingMozi, fontSize) > lineSizeMax)
		{
			string mozi = checkingMozi;
			int savedCheckCount = checkCount;
			// The new row's look-ahead starts at the wrapping character ("%%" takes two).
			checkCount -= Strcmp(mozi, "%") ? 1 : 2;
			lineReturn(procCount, analyzeOnly);
			checkCount = savedCheckCount;
			checkingMozi = mozi;
		}
		if (!analyzeOnly)
		{
			talkingNow = true;
		}
	}

	public virtual void setWaitCount(int count)
	{
		keyWaitSetCount = count;
	}

	public virtual string getNextMozi(bool addCount)
	{
		return getNextMozi(0, 1, addCount);
	}

	public virtual string getNextMozi(int offset, int length, bool addCount)
	{
		// Advances by one even when length is greater than 1.
		string result = message.Substring(checkCount + offset, length);
		if (addCount)
		{
			checkCount++;
		}
		return result;
	}

	/// <summary>
	/// The value is cut to a byte, so "300" gives 44.
	/// </summary>
	public virtual int getNextInt()
	{
		return (byte)int.Parse(getNextstring());
	}

	/// <summary>
	/// Scans from the second character for ':' and returns the text before it, moving past the ':'.
	/// With "12:" next, it returns "12" and adds 3 to checkCount. Without a ':', Substring throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public virtual string getNextstring()
	{
		int length = 1;
		while (true)
		{
			checkingMozi = getNextMozi(length, 1, false);
			if (!Strcmp(checkingMozi, ":"))
			{
				checkingMozi = getNextMozi(0, length, false);
				checkCount += length + 1;
				break;
			}
			length++;
		}
		return checkingMozi;
	}

	/// <summary>
	/// An open colour span is closed at the row's last character and reopened in the same colour at
	/// position 0 of the next row. On the last row, normal mode scrolls the rows up instead of
	/// moving down.
	/// </summary>
	private void lineReturn(int procCount, bool analyzeOnly)
	{
		byte carryColor = 0;
		if (isColorChange)
		{
			dispColor[nowLineNumber][(changeColorCount[nowLineNumber] - 1) * 3 + 2] = (byte)entryedMoziCount;
			carryColor = dispColor[nowLineNumber][(changeColorCount[nowLineNumber] - 1) * 3];
		}
		if (nowLineNumber == rowMax - 1)
		{
			if (!analyzeOnly)
			{
				// Each row 0 to rowMax-1 takes the row below it, so the last one takes the spare
				// row. Centring and vibration shift only across real rows.
				int line = 0;
				for (; line < rowMax; line++)
				{
					dispstring[line] = dispstring[line + 1];
					System.Array.Copy(dispColor[line + 1], 0, dispColor[line], 0, 15);
					changeColorCount[line] = changeColorCount[line + 1];
				}
				line = 0;
				while (line < rowMax - 1)
				{
					fCenter[line] = fCenter[line + 1];
					vibCount[line] = vibCount[line + 1];
					for (int i = 0; i < 5; i++)
					{
						vibPos[line][i][0] = vibPos[line + 1][i][0];
						vibPos[line][i][1] = vibPos[line + 1][i][1];
					}
					line++;
				}
				fCenter[rowMax - 1] = false;
				vibCount[rowMax - 1] = 0;
				dispstring[rowMax] = string.Empty;
				addDrawY = lineSize / 2;
			}
			else
			{
				// The look-ahead puts what follows a wrap on the last row on the spare row.
				nowLineNumber++;
			}
		}
		else
		{
			nowLineNumber++;
		}
		nowLineSize = 0;
		entryedMoziCount = 0;
		if (isColorChange)
		{
			dispColor[nowLineNumber][changeColorCount[nowLineNumber] * 3] = carryColor;
			dispColor[nowLineNumber][changeColorCount[nowLineNumber] * 3 + 1] = (byte)entryedMoziCount;
			changeColorCount[nowLineNumber]++;
		}
		// A procCount of -2 marks the look-ahead, which stops at the first row end.
		if (procCount == -2)
		{
			goNextWait = false;
		}
		if (!analyzeOnly)
		{
			makeNextstringImage();
		}
	}

	/// <summary>
	/// Handles %F by hiding the window and clearing the title. Its false return means the tag takes
	/// no step.
	/// </summary>
	public virtual bool MessageFinish()
	{
		isKeepWindow = false;
		isDraw = false;
		title = string.Empty;
		return false;
	}

	/// <summary>
	/// Centred rows use the look-ahead text, so their x stays fixed while characters appear.
	/// </summary>
	public virtual int getDrawX(int dispLine)
	{
		if (fCenter[dispLine])
		{
			return centerX - (int)g.GUIGetRectStr_Notw(analyzed_dispstring[dispLine]) / 2;
		}
		return defX;
	}

	public virtual int getDrawY(int dispLine)
	{
		return defY + lineSize * dispLine;
	}

	/// <summary>
	/// Saves every row's centring, vibration, colour and text into the back_ arrays, runs the
	/// analyzer from the cursor to the end of the current row, then puts everything back. Only
	/// analyzed_dispstring and tempBackLog keep the result.
	/// </summary>
	private void makeNextstringImage()
	{
		int oldFontSize = g.fontSize;
		g.setFont(fontSize);
		int line = 0;
		for (; line < rowMax; line++)
		{
			back_fCenter[line] = fCenter[line];
			back_vibCount[line] = vibCount[line];
			for (int i = 0; i < 5; i++)
			{
				back_vibPos[line][i][0] = vibPos[line][i][0];
				back_vibPos[line][i][1] = vibPos[line][i][1];
			}
		}
		line = 0;
		for (; line < rowMax + 1; line++)
		{
			for (int i = 0; i < COLOR_CHANGE_MAX; i++)
			{
				back_dispColor[line][i * 3] = dispColor[line][i * 3];
				back_dispColor[line][i * 3 + 1] = dispColor[line][i * 3 + 1];
				back_dispColor[line][i * 3 + 2] = dispColor[line][i * 3 + 2];
			}
			back_changeColorCount[line] = changeColorCount[line];
			back_dispstring[line] = dispstring[line];
		}
		checkingMozi = string.Empty;
		int startLineNumber = nowLineNumber;
		int startCheckCount = checkCount;
		// messageAnalyze changes these two flags, so they are saved around it.
		bool nextWait = goNextWait, colorChange = isColorChange;
		messageAnalyze(-2, false, false, true);
		goNextWait = nextWait;
		isColorChange = colorChange;
		line = 0;
		for (; line < rowMax; line++)
		{
			analyzed_dispstring[line] = dispstring[line];
		}
		// The row where the look-ahead began is logged, or a single space when that row is empty.
		string lineText = dispstring[startLineNumber];
		if (!Strcmp(lineText, string.Empty))
		{
			lineText = " ";
		}
		if (logMaxNumber > 0)
		{
			// The log grows by doubling: the 51st line makes it 100 long.
			if (tempBackLogCount == tempBackLog.Length)
			{
				System.Array.Resize(ref tempBackLog, tempBackLogCount * 2);
			}
			tempBackLog[tempBackLogCount] = lineText;
			tempBackLogCount++;
		}
		int width = g.stringWidth(lineText, fontSize);
		int height = g.stringHeight();
		if (shadowKind == 1)
		{
			width += shadowX;
			height += shadowY;
		}
		line = 0;
		for (; line < rowMax; line++)
		{
			fCenter[line] = back_fCenter[line];
			vibCount[line] = back_vibCount[line];
			for (int i = 0; i < 5; i++)
			{
				vibPos[line][i][0] = back_vibPos[line][i][0];
				vibPos[line][i][0] = back_vibPos[line][i][0];
			}
		}
		line = 0;
		for (; line < rowMax + 1; line++)
		{
			for (int i = 0; i < COLOR_CHANGE_MAX; i++)
			{
				dispColor[line][i * 3] = back_dispColor[line][i * 3];
				dispColor[line][i * 3 + 1] = back_dispColor[line][i * 3 + 1];
				dispColor[line][i * 3 + 2] = back_dispColor[line][i * 3 + 2];
			}
			changeColorCount[line] = back_changeColorCount[line];
			dispstring[line] = back_dispstring[line];
		}
		nowLineSize = 0;
		entryedMoziCount = 0;
		checkingMozi = string.Empty;
		nowLineNumber = startLineNumber;
		checkCount = startCheckCount;
		g.setFont(oldFontSize);
	}

	/// <summary>
	/// Returns x moved right by the width of str, or x unchanged for an empty string.
	/// </summary>
	private int setCanvasText(string str, int color, int x, int addY)
	{
		if (Strcmp(str, string.Empty))
		{
			x += g.stringWidth(str, fontSize);
		}
		return x;
	}

	/// <summary>
	/// All three values zero turns the shadow off. Otherwise the offsets add to the width and
	/// height computed in makeNextstringImage.
	/// </summary>
	public virtual void setShadow(int color, int addX, int addY)
	{
		if (color == 0 && addX == 0 && addY == 0)
		{
			shadowKind = 0;
			return;
		}
		shadowKind = 1;
		shadowColor = color;
		shadowX = addX;
		shadowY = addY;
	}

	/// <summary>
	/// Rows with vibrating spans are drawn in pieces by drawVibstring, which moves vibDrawCount
	/// along the row: plain text up to each span's start, jittered text up to its end, then the
	/// rest.
	/// </summary>
	public virtual void drawMessage()
	{
		if (!isDraw)
		{
			return;
		}
		int oldFontSize = g.fontSize;
		g.setFont(fontSize);
		for (int i = 0; i < rowMax; i++)
		{
			if (vibCount[i] == 0)
			{
				DrawStringColor(dispstring[i], getDrawX(i), getDrawY(i), g.LEFT | g.TOP, dispColor[i]);
				continue;
			}
			vibDrawX = 0;
			vibDrawCount = 0;
			vibDrawW = 0;
			for (int j = 0; j < vibCount[i]; j++)
			{
				drawVibstring(i, vibPos[i][j][0], false);
				drawVibstring(i, vibPos[i][j][1], true);
			}
			if (vibDrawCount < dispstring[i].Length)
			{
				drawVibstring(i, dispstring[i].Length, false);
			}
		}
		g.setFont(oldFontSize);
	}

	/// <summary>
	/// Draws the row from vibDrawCount up to length, or to the end when length reaches the row
	/// length. Vibrating text is offset by 0 or 1 in both x and y.
	/// </summary>
	private void drawVibstring(int dispLine, int length, bool vib)
	{
		int oldFontSize = g.fontSize;
		g.setFont(fontSize);
		string part = ((length >= dispstring[dispLine].Length) ? dispstring[dispLine].Substring(vibDrawCount) : dispstring[dispLine].Substring(vibDrawCount, length - vibDrawCount));
		vibDrawW = g.stringWidth(part, fontSize);
		if (vibDrawW > 0)
		{
			if (vib)
			{
				g.drawString(part, getDrawX(dispLine) + vibDrawX + UnityEngine.Random.Range(0, 100) % 2, getDrawY(dispLine) + UnityEngine.Random.Range(0, 100) % 2, g.LEFT | g.TOP);
			}
			else
			{
				g.drawString(part, getDrawX(dispLine) + vibDrawX, getDrawY(dispLine), g.LEFT | g.TOP);
			}
		}
		vibDrawX += vibDrawW;
		vibDrawCount = length;
		g.setFont(oldFontSize);
	}

	/// <summary>
	/// Returns without drawing unless backNumber is from 1 to backMaxNumber. Otherwise draws that
	/// stored message's non-empty lines at the row positions, shifted by addX and addY.
	/// </summary>
	public virtual void drawBackMessage(int backNumber, int addX, int addY)
	{
		if (backNumber <= 0 || backNumber > backMaxNumber)
		{
			return;
		}
		int oldFontSize = g.fontSize;
		g.setFont(fontSize);
		string[] lines = getBackLog(backNumber);
		for (int i = 0; lines != null && i < rowMax && i < lines.Length; i++)
		{
			if (Strcmp(lines[i], string.Empty))
			{
				g.drawString(lines[i], getDrawX(i) + addX, getDrawY(i) + addY, g.LEFT | g.TOP);
			}
		}
		g.setFont(oldFontSize);
	}

	/// <summary>
	/// Returns true when the strings differ and false when they match, so !Strcmp reads as
	/// equality. A null moji1 throws.
	/// </summary>
	public virtual bool Strcmp(string moji1, string moji2)
	{
		if (moji1.Equals(moji2))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Walks the colour triples, with pos marking how far the row has been drawn. Text before a
	/// span is drawn in defaultColor, the span in its palette colour, and the rest after the last
	/// triple in defaultColor. For "abcdefghij" with one triple {2, 3, 7}: "abc" in the default
	/// colour, "defg" in colors[6..8], then "hij" in the default colour.
	/// </summary>
	private void DrawStringColor(string mozi, int x, int y, int anchor, byte[] dispColor)
	{
		string part;
		int pos = 0;
		float drawX = 0f;
		int changeNumber = 0;
		do
		{
			if (dispColor[changeNumber * 3] > 0)
			{
				if (dispColor[changeNumber * 3 + 1] != pos)
				{
					part = mozi.Substring(pos, dispColor[changeNumber * 3 + 1] - pos);
					pos = dispColor[changeNumber * 3 + 1];
					g.setColor(colors[defaultColor * 3], colors[defaultColor * 3 + 1], colors[defaultColor * 3 + 2]);
				}
				else
				{
					// An end of 0 marks a span left open, which runs to the row end.
					int endPos = dispColor[changeNumber * 3 + 2];
					if (endPos == 0)
					{
						endPos = mozi.Length;
					}
					int length = endPos;
					if (length < mozi.Length)
					{
						length = dispColor[changeNumber * 3 + 2] - dispColor[changeNumber * 3 + 1];
					}
					part = ((length != mozi.Length) ? mozi.Substring(dispColor[changeNumber * 3 + 1], length) : mozi.Substring(dispColor[changeNumber * 3 + 1]));
					pos = endPos;
					g.setColor(colors[dispColor[changeNumber * 3] * 3], colors[dispColor[changeNumber * 3] * 3 + 1], colors[dispColor[changeNumber * 3] * 3 + 2]);
					changeNumber++;
				}
			}
			else
			{
				part = mozi.Substring(pos);
				pos = mozi.Length;
				g.setColor(colors[defaultColor * 3], colors[defaultColor * 3 + 1], colors[defaultColor * 3 + 2]);
			}
			g.drawString(part, x + drawX, y, anchor);
			drawX += g.GUIGetRectStr_Notw(part);
		}
		while (pos < mozi.Length);
	}
}
