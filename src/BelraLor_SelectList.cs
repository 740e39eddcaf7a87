/*
 * Implements a touch-driven, scrollable grid of selectable items plus separately placed extra
 * buttons, and leaves all drawing to a subclass through abstract hooks. Items live in parallel
 * jagged arrays indexed by item number. They are laid out row-major across `column` columns and
 * shown `row` rows at a time, starting at dispRow and shifted by the pixel offset movedY. The
 * caller runs proc each frame for scrollbar dragging, page presses and flick scrolling with
 * inertia, then checkTouchSelect or checkExTouchSelect to read a selection, then draw, which also
 * resets the touch highlight. fastInit or setInit must run before any item call, because they
 * allocate the arrays.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/*
 * タッチパネル対応選択リスト・クラスです
*/

public abstract class BelraLor_SelectList
{
    /// <summary>
    /// Chooses which set of draw hooks draw calls; proc and checkTouchSelect treat both styles the
    /// same way.
    /// </summary>
    public const int DRAW_STYLE_BUTTON = 0;
    public const int DRAW_STYLE_LIST = 1;
    public const int COMMAND_CANCEL = 999;
    private const int ID_MAX = 100;

    /// <summary>
    /// Factor applied to moveSpeed on every frame without a drag; with 0.7, a speed of 10 becomes
    /// 7, then 4.9.
    /// </summary>
    public float slowDownRate;
    /// <summary>
    /// Speed magnitude below which inertia stops and row snapping starts; checkTouchSelect also
    /// accepts a press only while scrolling slower than this.
    /// </summary>
    public float minSpeed;

    /// <summary>
    /// Pixels per frame by which movedY is nudged toward a row boundary while snapping.
    /// </summary>
    public int slipSpeed;
    /// <summary>
    /// Largest overscroll in pixels allowed past the first or last page.
    /// </summary>
    public int edgeMovePoint;

    /// <summary>
    /// isActive gates input and isDisp gates drawing; startProc sets both, while endProc clears
    /// only isActive, so the list stays visible but ignores touches.
    /// </summary>
    public bool isActive;

    public bool isDisp;
    protected int pointX;
    protected int pointY;
    protected int buttonWidth;
    protected int buttonHeight;
    protected int wSpace;
    protected int hSpace;
    /// <summary>
    /// row is the number of visible rows, column the number of items per row.
    /// </summary>
    protected int row;
    protected int column;
    /// <summary>
    /// Derived by resetRect from the button size, the spacing and row/column.
    /// </summary>
    protected int listWidth;
    protected int listHeight;
    protected int rowHeight;
    /// <summary>
    /// Width of the scrollbar strip placed directly to the right of the list.
    /// </summary>
    protected int pinchWidth;
    /// <summary>
    /// dispRow is the index of the top visible row; allRow is the total row count, itemNumber
    /// divided by column rounded up.
    /// </summary>
    protected int dispRow;
    protected int allRow;
    /// <summary>
    /// The cursor's item index is cursorX + cursorY * column.
    /// </summary>
    protected int cursorX;
    protected int cursorY;
    private int drawStyle;
    private int style;
    /// <summary>
    /// setCursor resets the cursor and the scroll position when this changes.
    /// </summary>
    private int listID;
    /// <summary>
    /// itemNumber counts the used slots; itemMaxNumber is the capacity that entryItem enforces.
    /// </summary>
    private int itemNumber;
    private int itemMaxNumber;
    private int nameNumber;

    //2次元配列分
    private string[][] name_f;
    /// <summary>
    /// Per item, nameNumber x positions and flags that are handed unchanged, together with the
    /// names, to drawButton or drawList.
    /// </summary>
    private int[][] namePosX;
    private int[][] namePosFlag;
    private int dataNumber;
    /// <summary>
    /// Per-item integer values read and written only through setData and getData.
    /// </summary>
    private int[][] data;

    /// <summary>
    /// entryItem stores num / column in dataX and num % column in dataY.
    /// </summary>
    private int[] dataX;
    private int[] dataY;
    /// <summary>
    /// Enabled flag per item: disabled items are still drawn but are skipped when touched and never
    /// returned by checkTouchSelect.
    /// </summary>
    private bool[] aFlag;

    /// <summary>
    /// Extra buttons have their own fixed rectangles and do not scroll with the list.
    /// </summary>
    private string[] exName;
    private int exItemNumber;
    public bool cancelPermit;

    /// <summary>
    /// Set when a touch is over an item this frame; draw passes it as the highlight in button style
    /// and afterwards resets it to keySelect.
    /// </summary>
    private bool touchNow;
    public bool keySelect;

    /// <summary>
    /// Each entry holds x, y, width and height in that order.
    /// </summary>
    private int[][] exRect;
    /// <summary>
    /// Highlight flags that checkExTouchSelect clears and recomputes on each call.
    /// </summary>
    public bool[] exLight;
    private int[] exData;

    /// <summary>
    /// Equals itemMaxNumber + 1, the last allocated slot, which no item can occupy because
    /// entryItem rejects num &gt;= itemMaxNumber.
    /// </summary>
    private int TEMP_DATA; //中に物を入れるとき、一時退避用領域

    /// <summary>
    /// Index of the touch point dragging the scrollbar thumb, or -1; pinchY is the thumb top
    /// relative to pointY while that drag lasts.
    /// </summary>
    private int pinchDrugger;
    private int pinchY;
    /// <summary>
    /// Touch index holding the scrollbar track, or -1; pageUpDown is 1 for paging up and 2 for
    /// paging down; pageDrugTimer counts the frames held.
    /// </summary>
    private int pageDrugger;
    private int pageUpDown;
    private int pageDrugTimer;

    /// <summary>
    /// Scroll speed in pixels per frame; a positive value raises movedY, which moves items up and
    /// reveals later rows.
    /// </summary>
    private float moveSpeed;

    /// <summary>
    /// Pixel offset inside the top row, subtracted from every item's top; the modulo in proc keeps
    /// it within one rowHeight either way.
    /// </summary>
    private int movedY;
    /// <summary>
    /// Finger Y from the previous drag frame; -100 marks that no sample exists yet.
    /// </summary>
    private int drugOldY;

    /// <summary>
    /// Index of the item currently being drawn, exposed to the hooks through getDrawingNumber.
    /// </summary>
    private int drawNumNow;

    /// <summary>
    /// Stored for subclasses by setdrawBack.
    /// </summary>
    protected int listDrawback;

    /// <summary>
    /// For each style, draw calls Under once, the item hook per visible item, then Upper; touchFlag
    /// tells the item hook to highlight.
    /// </summary>
    public abstract void drawButtonUnder(int x, int y, int w, int h);
    public abstract void drawButton(int drawnum, string[] names, int[] posX, int[] posFlag, int x, int y, int w, int h, bool touchFlag);
    public abstract void drawButtonUpper(int x, int y, int w, int h);
    public abstract void drawListUnder(int x, int y, int w, int h);
    public abstract void drawList(int drawnum, string[] names, int[] posX, int[] posFlag, int x, int y, int w, int h, bool touchFlag);
    public abstract void drawListUpper(int x, int y, int w, int h);
    public abstract void drawExUnder(int x, int y, int w, int h);
    public abstract void drawEx(int drawnum, string _exName, int x, int y, int w, int h, bool touchFlag);
    public abstract void drawExUpper(int x, int y, int w, int h);

    protected BelraLor_SelectList()
    {
    }

    public void fastInit()
    {
    }

    /// <summary>
    /// Sets the scroll tuning and clears all drag state, then lets setInit allocate storage and
    /// reset the layout.
    /// </summary>
    public void fastInit(int itemMaxNumber, int nameNumber, int dataNumber)
    {
        this.slowDownRate = 0.7f;
        this.minSpeed = 4f;
        this.slipSpeed = 3;
        this.edgeMovePoint = 3;
        this.touchNow = false;
        this.keySelect = false;
        this.pinchDrugger = -1;
        this.pageDrugger = -1;
        this.pageUpDown = 0;
        this.pageDrugTimer = 0;
        this.moveSpeed = 0f;
        this.drugOldY = -100;
        this.setInit(itemMaxNumber, nameNumber, dataNumber);
    }

    /// <summary>
    /// Calls release, then allocates every per-item array with two extra slots; for example,
    /// itemMaxNumber 10 gives 12 slots, of which 0 to 9 hold items and 11 is TEMP_DATA. It resets
    /// the layout to 3 rows by 1 column of 50x30 buttons with 5 px spacing, and leaves the list
    /// empty, inactive and hidden.
    /// </summary>
    public virtual void setInit(int itemMaxNumber, int nameNumber, int dataNumber)
    {
        this.release();
        this.itemMaxNumber = itemMaxNumber;
        this.TEMP_DATA = itemMaxNumber + 1;
        this.nameNumber = nameNumber;
        this.dataNumber = dataNumber;
        this.name_f = new string[itemMaxNumber + 2][];
        this.namePosX = new int[itemMaxNumber + 2][];
        this.namePosFlag = new int[itemMaxNumber + 2][];
        this.data = new int[itemMaxNumber + 2][];
        for (int i = 0; i < itemMaxNumber + 2; i++)
        {
            this.name_f[i] = new string[nameNumber];
            this.namePosX[i] = new int[nameNumber];
            this.namePosFlag[i] = new int[nameNumber];
            this.data[i] = new int[dataNumber];
        }
        this.dataX = new int[itemMaxNumber + 2];
        this.dataY = new int[itemMaxNumber + 2];
        this.aFlag = new bool[itemMaxNumber + 2];
        this.exRect = null;
        this.exItemNumber = 0;
        this.exLight = null;
        this.exData = null;
        this.itemNumber = 0;
        this.pointX = 0;
        this.pointY = 0;
        this.row = 3;
        this.column = 1;
        this.buttonWidth = 50;
        this.buttonHeight = 30;
        this.wSpace = 5;
        this.hSpace = 5;
        this.listID = -1;
        this.dispRow = 0;
        this.cursorX = 0;
        this.cursorY = 0;
        this.drawStyle = BelraLor_SelectList.DRAW_STYLE_BUTTON;
        this.moveSpeed = 0f;
        this.movedY = 0;
        this.drugOldY = -100;
        this.pinchWidth = 80;
        this.resetRect();
        this.isActive = false;
        this.isDisp = false;
        this.cancelPermit = false;
        this.touchNow = false;
        this.keySelect = false;
        this.style = 0;
        // Ceiling division; with no items allRow is 0.
        this.allRow = (this.itemNumber + (this.column - 1)) / this.column;
    }

    /// <summary>
    /// Drops the array references; after this only a new setInit makes the list usable again.
    /// </summary>
    public virtual void release()
    {
        this.name_f = null;
        this.data = null;
        this.dataX = null;
        this.dataY = null;
        this.nameNumber = 0;
        this.dataNumber = 0;
        this.exRect = null;
        this.exLight = null;
        this.exData = null;
        this.exItemNumber = 0;
    }

    public virtual void setPosition(int _x, int _y)
    {
        this.pointX = _x;
        this.pointY = _y;
    }

    public virtual void setSize(int _w, int _h)
    {
        this.buttonWidth = _w;
        this.buttonHeight = _h;
        this.resetRect();
    }

    public virtual void setSpace(int _w, int _h)
    {
        this.wSpace = _w;
        this.hSpace = _h;
        this.resetRect();
    }

    /// <summary>
    /// Changing the column count changes how every item index maps to a row, so allRow is
    /// recomputed here.
    /// </summary>
    public virtual void setRowColumn(int row, int col)
    {
        this.row = row;
        this.column = col;
        this.resetRect();
        this.allRow = (this.itemNumber + (this.column - 1)) / this.column;
    }

    public virtual void setDrawStyle(int drawStyle)
    {
        this.drawStyle = drawStyle;
    }

    public virtual void setPinchWidth(int width)
    {
        this.pinchWidth = width;
    }

    /// <summary>
    /// Spacing follows every button except the last: with 1 column and 3 rows of 50x30 spaced 5,
    /// listWidth is 50, listHeight is 35*3-5 = 100 and rowHeight is 35.
    /// </summary>
    private void resetRect()
    {
        this.listWidth = (this.buttonWidth + this.wSpace) * this.column - this.wSpace;
        this.listHeight = (this.buttonHeight + this.hSpace) * this.row - this.hSpace;
        this.rowHeight = this.buttonHeight + this.hSpace;
    }

    public virtual void setStyle(int _style)
    {
        this.style = _style;
    }

    public virtual int getStyel()
    {
        return this.style;
    }

    /// <summary>
    /// Cursor and scroll reset to the top when the id differs from the current one or is not
    /// positive, so re-entering the same positive id keeps the position; always returns false.
    /// </summary>
    public virtual bool setCursor(int listID, bool loadset)
    {
        if (this.listID != listID || listID <= 0)
        {
            this.cursorX = 0;
            this.cursorY = 0;
            this.dispRow = 0;
        }
        this.listID = listID;
        return false;
    }

    public virtual int getItemNumber()
    {
        return this.itemNumber;
    }

    public virtual bool setListID(int listID)
    {
        return this.setCursor(listID, false);
    }

    public virtual int getListID()
    {
        return this.listID;
    }

    /// <summary>
    /// A negative num appends at itemNumber. Returns the slot used, or -1 once capacity is reached.
    /// Only name slot 0 is written, and the count is always incremented, which insertItem relies on
    /// after shifting.
    /// </summary>
    public virtual int entryItem(int num, string _name)
    {
        if (num < 0)
        {
            num = this.itemNumber;
        }
        if (num >= this.itemMaxNumber)
        {
            return -1;
        }
        this.name_f[num][0] = _name;
        this.dataX[num] = num / this.column;
        this.dataY[num] = num % this.column;
        this.aFlag[num] = true;
        this.itemNumber++;
        this.allRow = (this.itemNumber + (this.column - 1)) / this.column;
        return num;
    }

    public virtual void setActiveFlag(int num, bool flag)
    {
        this.aFlag[num] = flag;
    }

    public virtual void setName(int num, int pos, string _name)
    {
        this.name_f[num][pos] = _name;
    }

    public virtual void setNamePos(int num, int pos, int x, int flag)
    {
        this.namePosX[num][pos] = x;
        this.namePosFlag[num][pos] = flag;
    }

    public virtual void setData(int num, int pos, int valume)
    {
        this.data[num][pos] = valume;
    }

    public virtual int getData(int num, int pos)
    {
        return this.data[num][pos];
    }

    /// <summary>
    /// Shifts every later item down one slot; an empty list returns 0 at once. A cursor past the
    /// new end is moved to the last item: with 5 items in 2 columns and the cursor on item 4,
    /// deleting leaves 4 items and the cursor at x=1, y=1 (item 3).
    /// </summary>
    public virtual int deleteItem(int num)
    {
        if (this.itemNumber == 0)
        {
            return 0;
        }
        for (int i = num; i < this.itemNumber; i++)
        {
            this.copyData(i, i + 1);
        }
        this.itemNumber--;
        this.allRow = (this.itemNumber + (this.column - 1)) / this.column;
        if (this.cursorX + this.cursorY * this.column >= this.itemNumber)
        {
            this.cursorX = (this.itemNumber - 1) % this.column;
            this.cursorY = (this.itemNumber - 1) / this.column;
        }
        return this.itemNumber;
    }

    /// <summary>
    /// Copies names, name positions, data and the enabled flag; dataX and dataY stay with the slot.
    /// </summary>
    private void copyData(int dnum, int snum)
    {
        int i;
        for (i = 0; i < this.nameNumber; i++)
        {
            this.name_f[dnum][i] = this.name_f[snum][i];
            this.namePosX[dnum][i] = this.namePosX[snum][i];
            this.namePosFlag[dnum][i] = this.namePosFlag[snum][i];
        }
        for (i = 0; i < this.dataNumber; i++)
        {
            this.data[dnum][i] = this.data[snum][i];
        }
        this.aFlag[dnum] = this.aFlag[snum];
    }

    /// <summary>
    /// Copies from the end backwards so no item is overwritten, then entryItem writes the name into
    /// the freed slot and counts it; a full list stays as it is and gives -1.
    /// </summary>
    public virtual int insertItem(int num, string _name)
    {
        if (this.itemNumber >= this.itemMaxNumber)
        {
            return -1;
        }
        for (int i = this.itemNumber - 1; i >= num; i--)
        {
            this.copyData(i + 1, i);
        }
        return this.entryItem(num, _name);
    }

    /// <summary>
    /// Moves item snum to position dnum and shifts the items in between through TEMP_DATA; for A B
    /// C D, sortItem(0, 2) saves C, shifts A and B up, and gives C A B D.
    /// </summary>
    public virtual void sortItem(int dnum, int snum)
    {
        int i;
        if (dnum == snum)
        {
            return;
        }
        this.copyData(this.TEMP_DATA, snum);
        if (dnum < snum)
        {
            for (i = snum - 1; i >= dnum; i--)
            {
                this.copyData(i + 1, i);
            }
        }
        else
        {
            for (i = snum; i < dnum; i++)
            {
                this.copyData(i, i + 1);
            }
        }
        this.copyData(dnum, this.TEMP_DATA);
    }

    /// <summary>
    /// Swaps two items through TEMP_DATA; returns false without changes if either index is at or
    /// beyond itemNumber.
    /// </summary>
    public virtual bool changeItem(int numA, int numB)
    {
        if (numA >= this.itemNumber || numB >= this.itemNumber)
        {
            return false;
        }
        this.copyData(this.TEMP_DATA, numA);
        this.copyData(numA, numB);
        this.copyData(numB, this.TEMP_DATA);
        return true;
    }

    public virtual int getNames(string[] names, int pos)
    {
        for (int i = 0; i < this.itemNumber; i++)
        {
            names[i] = this.name_f[i][pos];
        }
        return this.itemNumber;
    }

    public virtual int getDatas(int[] datas, int pos)
    {
        for (int i = 0; i < this.itemNumber; i++)
        {
            datas[i] = this.data[i][pos];
        }
        return this.itemNumber;
    }

    /// <summary>
    /// Allocates all extra-button arrays; every entry needs entryExItem and setExRect before draw,
    /// which reads the name and the rectangle of each one.
    /// </summary>
    public virtual void setExItemNumber(int exItemNumber)
    {
        int i;
        this.exItemNumber = exItemNumber;
        this.exName = new string[this.exItemNumber];
        this.exLight = new bool[exItemNumber];
        this.exData = new int[this.exItemNumber];
        this.exRect = new int[this.exItemNumber][];
        for (i = 0; i < exItemNumber; i++)
        {
            this.exRect[i] = new int[4];
        }
    }

    public virtual void entryExItem(int num, string itemName)
    {
        this.exName[num] = itemName;
        this.exData[num] = num;
    }

    public virtual void entryExItem(int num, string itemName, int data)
    {
        this.exName[num] = itemName;
        this.exData[num] = data;
    }

    /// <summary>
    /// Screen rectangle used both for touch tests and for drawing the extra button.
    /// </summary>
    public virtual void setExRect(int num, int x, int y, int w, int h)
    {
        this.exRect[num][0] = x;
        this.exRect[num][1] = y;
        this.exRect[num][2] = w;
        this.exRect[num][3] = h;
    }

    public virtual int getExData(int num)
    {
        return this.exData[num];
    }

    public virtual void startProc()
    {
        this.isActive = true;
        this.isDisp = true;
    }

    public virtual void endProc()
    {
        this.isActive = false;
    }

    /// <summary>
    /// Handles three inputs, each only while there are more rows than fit, no other drag is active
    /// and the list is active: dragging the thumb, holding the track to page, and flicking inside
    /// the list. Movement then turns whole rows into dispRow changes and keeps the rest in movedY,
    /// with decay and snapping once the finger lifts.
    /// </summary>
    public virtual void proc(BelraLor_GSystem gSys)
    {
        bool dragging = false;
        switch (this.drawStyle)
        {
            case BelraLor_SelectList.DRAW_STYLE_BUTTON:
            case BelraLor_SelectList.DRAW_STYLE_LIST:
                // A thumb drag starts only when the touch begins inside the thumb rectangle on the
                // strip right of the list.
                if (this.allRow > this.row && this.pageDrugger < 0 && this.pinchDrugger < 0 && this.isActive && gSys.checkStartRect(this.pointX + this.listWidth, this.pointY + this.getPinchY(), this.pinchWidth, this.getPinchHeight()))
                {
                    this.pinchDrugger = gSys.ctPP;
                }
                if (this.pinchDrugger >= 0)
                {
                    // A nonzero ppTimer means the touch is still held; zero ends the drag.
                    if (gSys.ppTimer[this.pinchDrugger] != 0L)
                    {
                        int height = this.getPinchHeight();
                        this.moveSpeed = 0f;
                        this.pinchY = gSys.ppEy[this.pinchDrugger] - height / 2 - this.pointY;
                        if (this.pinchY < 0)
                        {
                            this.pinchY = 0;
                        }
                        if (this.pinchY > this.listHeight - height)
                        {
                            this.pinchY = this.listHeight - height;
                        }
                        // Maps the thumb position to a pixel scroll: with rowHeight 35, allRow 10,
                        // row 3, listHeight 100 and thumb height 28, pinchY 36 gives 35*7*36/72 =
                        // 122, which is 3 rows plus movedY 17.
                        int scrollY = (this.buttonHeight + this.hSpace) * (this.allRow - this.row) * this.pinchY / (this.listHeight - height);
                        int newDispRow = scrollY / (this.buttonHeight + this.hSpace);
                        if (newDispRow != this.dispRow)
                        {
                            this.listMove(newDispRow - this.dispRow);
                        }
                        this.movedY = scrollY % (this.buttonHeight + this.hSpace);
                    }
                    else
                    {
                        this.pinchDrugger = -1;
                    }
                }
                // A touch on the strip that is not a thumb drag pages toward the side of the thumb
                // centre it lands on: above pages up, below pages down.
                if (this.allRow > this.row && this.pageDrugger < 0 && this.pinchDrugger < 0 && this.isActive && gSys.checkTouchRect(this.pointX + this.listWidth, this.pointY, this.pinchWidth, this.listHeight))
                {
                    int pinchCenterY = this.pointY + this.getPinchY() + this.getPinchHeight() / 2;
                    this.pageDrugger = gSys.ctPP;
                    if (gSys.ppEy[gSys.ctPP] < pinchCenterY)
                    {
                        this.pageUpDown = 1;
                    }
                    else
                    {
                        this.pageUpDown = 2;
                    }
                    this.pageDrugTimer = 0;
                }
                if (this.pageDrugger >= 0)
                {
                    if (gSys.ppTimer[this.pageDrugger] != 0L)
                    {
                        // Pages once on the first frame, then every frame after half a second of
                        // holding, and only while the finger stays on the chosen side of the thumb
                        // centre.
                        if (this.pageDrugTimer == 0 || this.pageDrugTimer > (int)(gSys.fps * 0.5f))
                        {
                            int pinchCenterY = this.pointY + this.getPinchY() + this.getPinchHeight() / 2;
                            if (this.pageUpDown == 1)
                            {
                                if (gSys.ppEy[this.pageDrugger] < pinchCenterY)
                                {
                                    this.listMove(-this.row);
                                }
                            }
                            else if (gSys.ppEy[this.pageDrugger] > pinchCenterY)
                            {
                                this.listMove(this.row);
                            }
                        }
                        this.pageDrugTimer++;
                    }
                    else
                    {
                        this.pageDrugger = -1;
                    }
                }
                // While a touch inside the list is dragged, moveSpeed is the finger's Y change
                // since the last frame; the first frame uses ppOldY because no sample exists yet.
                if (this.allRow > this.row && this.pageDrugger < 0 && this.pinchDrugger < 0 && this.isActive && gSys.checkStartRect(this.pointX, this.pointY, this.listWidth, this.listHeight))
                {
                    if (this.drugOldY == -100)
                    {
                        this.drugOldY = gSys.ppOldY[gSys.ctPP];
                    }
                    this.moveSpeed = this.drugOldY - gSys.ppEy[gSys.ctPP];
                    this.drugOldY = gSys.ppEy[gSys.ctPP];
                    dragging = true;
                }
                else
                {
                    this.drugOldY = -100;
                }
                // Whole rows of the accumulated offset go to listMove; at either end, overscroll
                // is limited to edgeMovePoint. The C# remainder keeps the sign, so movedY 80 gives
                // 2 rows and 10, and -50 gives -1 row and -15.
                this.movedY += (int)this.moveSpeed;
                if (this.movedY != 0)
                {
                    if (this.listMove(this.movedY / this.rowHeight))
                    {
                        if (this.dispRow == (this.itemNumber + this.column - 1) / this.column - this.row && this.movedY > this.edgeMovePoint)
                        {
                            this.movedY = this.edgeMovePoint;
                        }
                        if (this.dispRow == 0 && this.movedY < -this.edgeMovePoint)
                        {
                            this.movedY = -this.edgeMovePoint;
                        }
                    }
                    this.movedY %= this.rowHeight;
                }
                // Without a drag the speed decays; once it is below minSpeed, movedY moves
                // slipSpeed per frame toward the nearer boundary. Adding rowHeight maps negative
                // offsets into range: with rowHeight 35, -10 becomes 25 > 17 and moves up to 0,
                // while 20 moves up to 35, which the next frame turns into the following row.
                if (!dragging)
                {
                    this.moveSpeed *= this.slowDownRate;
                    if (this.moveSpeed < this.minSpeed && this.moveSpeed > -this.minSpeed)
                    {
                        if (Math.Abs(this.movedY) < this.slipSpeed)
                        {
                            this.movedY = 0;
                        }
                        else if ((this.movedY + this.rowHeight) % this.rowHeight > this.rowHeight / 2)
                        {
                            this.movedY += this.slipSpeed;
                        }
                        else
                        {
                            this.movedY -= this.slipSpeed;
                        }
                        this.moveSpeed = 0f;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Scans only the visible items and puts the cursor on a touched, enabled one. When scrolling
    /// is slow and gSys.checkPushRect reports the cursor's rectangle, it returns the cursor index
    /// if that item is enabled; in every other case it returns -1.
    /// </summary>
    public virtual int checkTouchSelect(BelraLor_GSystem gSys)
    {
        if (!this.isActive) {
            return -1;
        }
        switch (this.drawStyle) {
            case BelraLor_SelectList.DRAW_STYLE_BUTTON:
            case BelraLor_SelectList.DRAW_STYLE_LIST:
                UnityRect unityRect;
                for (int i = this.dispRow * this.column; i < this.dispRow * this.column + this.row * this.column; i++) {
                    unityRect = this.getRectData(i);
                    if (unityRect == null) {
                        continue;
                    }
                    if (!this.aFlag[i]) {
                        continue;
                    }
                    if (gSys.checkTouchRect(unityRect.left, unityRect.top, unityRect.width(), unityRect.height())) {
                        this.cursorX = i % this.column;
                        this.cursorY = i / this.column;
                        this.touchNow = true;
                        break;
                    }
                }
                if (Math.Abs(this.moveSpeed) < this.minSpeed) {
                    unityRect = this.getRectData(this.cursorX + this.cursorY * this.column);
                    if (unityRect != null && gSys.checkPushRect(unityRect.left, unityRect.top, unityRect.width(), unityRect.height())) {
                        int cursorNum = this.cursorX + this.cursorY * this.column;
                        if (this.aFlag[cursorNum]) {
                            return cursorNum;
                        }
                    }
                }
                break;
        }
        return -1;
    }

    public virtual int getCursorPos()
    {
        return this.cursorX + this.cursorY * this.column;
    }

    /// <summary>
    /// Clears all highlights, then sets one for a checkTouchTapRect result of 1 and, for 2, also
    /// returns itemMaxNumber + i and disables touch. Results therefore never clash with item
    /// indices: with itemMaxNumber 20, extra button 1 returns 21. If several report 2, the last one
    /// wins.
    /// </summary>
    public virtual int checkExTouchSelect(BelraLor_GSystem gSys)
    {
        int result = -1;
        for (int i = 0; i < this.exItemNumber; i++) {
            this.exLight[i] = false;
        }
        for (int i = 0; i < this.exItemNumber; i++) {
            switch (gSys.checkTouchTapRect(this.exRect[i][0], this.exRect[i][1], this.exRect[i][2], this.exRect[i][3])) {
                case 1:
                    this.exLight[i] = true;
                    break;
                case 2:
                    result = this.itemMaxNumber + i;
                    gSys.disableTouch();
                    this.exLight[i] = true;
                    break;
            }
        }
        return result;
    }

    public virtual int checkExTouchSelect()
    {
        return -1;
    }

    /// <summary>
    /// Shifts dispRow, clamped between 0 and allRow - row, and moves cursorY by the same amount so
    /// the cursor keeps its place on screen. With 10 rows, row 3 and dispRow 6, listMove(3) clamps
    /// to 7 and moves the cursor down one row. Returns true when the result lies at either end.
    /// </summary>
    public virtual bool listMove(int count)
    {
        int oldDispRow = this.dispRow;
        this.dispRow += count;
        if (this.dispRow > (this.itemNumber + this.column - 1) / this.column - this.row) {
            this.dispRow = (this.itemNumber + this.column - 1) / this.column - this.row;
        }
        if (this.dispRow < 0) {
            this.dispRow = 0;
        }
        this.cursorY += this.dispRow - oldDispRow;
        if (this.cursorY * this.column + this.cursorX >= this.itemNumber) {
            this.cursorY--;
        }
        if (this.cursorY < 0) {
            this.cursorY = 0;
            this.cursorX = 0;
        }
        if (this.dispRow == 0 || this.dispRow == (this.itemNumber + this.column - 1) / this.column - this.row) {
            return true;
        }
        return false;
    }

    public virtual int getDrawingNumber()
    {
        return this.drawNumNow;
    }

    /// <summary>
    /// When partly scrolled, one extra row is drawn above for a negative movedY or below for a
    /// positive one. Indices outside the item range are skipped. Button style highlights the cursor
    /// item only while touchNow is set; list style always highlights it. Extra buttons are drawn
    /// after the list.
    /// </summary>
    public virtual void draw()
    {
        int topNum = this.dispRow * this.column;
        int startRow = 0;
        int endRow = this.row;
        if (this.movedY < 0) {
            startRow--;
        } else if (this.movedY > 0) {
            endRow++;
        }
        if (!this.isDisp)
        {
            return;
        }

        UnityRect rectData;
        switch (this.drawStyle) {
            case BelraLor_SelectList.DRAW_STYLE_BUTTON:
                this.drawButtonUnder(this.pointX, this.pointY, this.listWidth, this.listHeight);
                for (int j = startRow; j < endRow; j++) {
                    for (int k = 0; k < this.column; k++) {
                        this.drawNumNow = topNum + k + j * this.column;
                        if (this.drawNumNow >= 0 && this.drawNumNow < this.itemNumber) {
                            rectData = this.getRectData(this.drawNumNow);
                            this.drawButton(this.drawNumNow, this.name_f[this.drawNumNow], this.namePosX[this.drawNumNow], this.namePosFlag[this.drawNumNow], rectData.left, rectData.top, rectData.width(), rectData.height(), this.drawNumNow == this.cursorY * this.column + this.cursorX && this.touchNow);
                        }
                    }
                }
                this.drawButtonUpper(this.pointX, this.pointY, (this.buttonWidth + this.wSpace) * this.column - this.wSpace, (this.buttonHeight + this.hSpace) * this.row - this.hSpace);
                break;
            case BelraLor_SelectList.DRAW_STYLE_LIST:
                this.drawListUnder(this.pointX, this.pointY, this.listWidth, this.listHeight);
                for (int j = startRow; j < endRow; j++) {
                    for (int k = 0; k < this.column; k++) {
                        this.drawNumNow = topNum + k + j * this.column;
                        if (this.drawNumNow >= 0 && this.drawNumNow < this.itemNumber) {
                            rectData = this.getRectData(this.drawNumNow);
                            this.drawList(this.drawNumNow, this.name_f[this.drawNumNow], this.namePosX[this.drawNumNow], this.namePosFlag[this.drawNumNow], rectData.left, rectData.top, rectData.width(), rectData.height(), this.drawNumNow == this.cursorY * this.column + this.cursorX);
                        }
                    }
                }
                this.drawListUpper(this.pointX, this.pointY, (this.buttonWidth + this.wSpace) * this.column - this.wSpace, (this.buttonHeight + this.hSpace) * this.row - this.hSpace);
                break;
        }
        if (this.exItemNumber > 0) {
            for (int i = 0; i < this.exItemNumber; i++) {
                rectData = this.getRectExData(i);
                this.drawExUnder(rectData.left, rectData.top, rectData.width(), rectData.height());
                this.drawEx(i, this.exName[i], rectData.left, rectData.top, rectData.width(), rectData.height(), this.exLight[i]);
                this.drawExUpper(rectData.left, rectData.top, rectData.width(), rectData.height());
            }
        }
        // The highlight lasts for only one frame unless keySelect keeps it on.
        this.touchNow = this.keySelect;
    }

    /// <summary>
    /// Item rectangle in screen pixels, or null for an index out of range; with 2 columns, 50x30
    /// buttons, 5 px spacing, origin 0,0, dispRow 1 and movedY 10, item 5 has left 55 and top
    /// 35*(2-1)-10 = 25.
    /// </summary>
    public virtual UnityRect getRectData(int _inum)
    {
        UnityRect result;
        if (_inum >= this.itemNumber || _inum < 0) {
            result = null;
        } else {
            UnityRect unityRect = new UnityRect();
            unityRect.left = this.pointX + (this.buttonWidth + this.wSpace) * (_inum % this.column);
            unityRect.top = this.pointY + (this.buttonHeight + this.hSpace) * (_inum / this.column - this.dispRow) - this.movedY;
            unityRect.right = unityRect.left + this.buttonWidth;
            unityRect.bottom = unityRect.top + this.buttonHeight;
            result = unityRect;
        }
        return result;
    }

    /// <summary>
    /// During a thumb drag the finger's position is used; otherwise the thumb top is proportional
    /// to the scroll position, (listHeight*dispRow + movedY) / allRow.
    /// </summary>
    public virtual int getPinchY()
    {
        if (this.pinchDrugger >= 0) {
            return this.pinchY;
        }
        return (this.listHeight * this.dispRow + this.movedY) / this.allRow;
    }

    /// <summary>
    /// Thumb height is the visible share of the total content height: 100*100/(35*10-5) = 28 for 10
    /// rows of 35 px in a 100 px list.
    /// </summary>
    public virtual int getPinchHeight()
    {
        return this.listHeight * this.listHeight / ((this.buttonHeight + this.hSpace) * this.allRow - this.hSpace);
    }

    public virtual UnityRect getRectExData(int _inum)
    {
        UnityRect result;
        if (_inum >= this.exItemNumber || _inum < 0) {
            result = null;
        } else {
            UnityRect unityRect = new UnityRect();
            unityRect.left = this.exRect[_inum][0];
            unityRect.top = this.exRect[_inum][1];
            unityRect.right = unityRect.left + this.exRect[_inum][2];
            unityRect.bottom = unityRect.top + this.exRect[_inum][3];
            result = unityRect;
        }
        return result;
    }

    /// <summary>
    /// Returns name slot 0 of the cursor item.
    /// </summary>
    public virtual string getTargetName()
    {
        return this.name_f[this.cursorX + this.cursorY * this.column][0];
    }

    public virtual void setdrawBack(int _back)
    {
        this.listDrawback = _back;
    }

    public virtual bool getActiveFlag(int num)
    {
        return this.aFlag[num];
    }

    /// <summary>
    /// Centres the list on _X using the current listWidth, so it belongs after setSize, setSpace
    /// and setRowColumn.
    /// </summary>
    public virtual void SetPotionCenter_X(int _X)
    {
        this.pointX = _X - this.listWidth / 2;
    }

    /// <summary>
    /// Changes the count without reallocating; it must stay within the size given to
    /// setExItemNumber, because draw and checkExTouchSelect index the arrays up to this count.
    /// </summary>
    public virtual void ChangeexItemNumber(int num)
    {
        this.exItemNumber = num;
    }

    /// <summary>
    /// Number of items visible at once.
    /// </summary>
    public virtual int WRow()
    {
        return this.row * this.column;
    }
}
