/*
 * Static helpers work on raw object pointers by reading and writing fields at fixed byte offsets.
 * They cover a grid control and its cells, device-context drawing, array serialization, in-place
 * editing, combo boxes, list cleanup and main-frame command state. The grid routines share the row
 * and column counts at offsets 168 and 176 and the leading counts at offsets 172 and 180. Cell
 * accessors look the cell up through jka and return a fallback value when it yields null. Most CDC
 * routines pass the handle at offset 4 of the CDC straight to a GDI or User32 call, and window
 * handles are read from offset 28.
 */
using System;

partial class Module
{
    /// <summary>
    /// Returns 1 and never touches pDC, so nothing is drawn here.
    /// </summary>
    public static unsafe int jko(CGridCtrl* d, CDC* pDC)
    {
        return 1;
    }
    public static unsafe void jkq(CGridCtrl* d, uint nType, int cx, int cy)
    {
        // cxw guards against re-entry for every call of jkq. It is set to 1 before mgi, mfb and
        // jlw run and cleared after them, so a nested call that reaches this method sees it
        // nonzero and skips the work. The body also runs only while IsWindow reports the handle at
        // offset 28 as a live window.
        if (cxw == 0 && IsWindow(*(int*)(((nint)(d) + 28))) != 0)
        {
            cxw = 1;
            mgi((( CWnd*)(d)));
            mfb((( CWnd*)(d)));
            jlw(d);
            cxw = 0;
        }
    }
    public static unsafe uint jkr(CGridCtrl* d)
    {
        // The default is 129. It becomes 131 (129 plus bit value 2) only when the flag at offset
        // 156 is set and Ctrl is not held.
        uint code = 129U;
        // GetKeyState(17) queries the Ctrl key, and bit 0x8000 of its result is set while that key
        // is down.
        if (*(int*)(((nint)(d) + 156)) != 0 && ((int)(( ushort)(GetKeyState(17))) & 32768) == 0)
        {
            code = 131U;
        }
        return code;
    }
    /// <summary>
    /// Each of the five colour fields at offsets 80–96 is compared with the system-colour snapshot
    /// at offsets 104–116. A field that still equals its snapshot is treated as following the
    /// system colour and is refreshed from GetSysColor, while a field holding any other value is
    /// kept. The snapshots are rewritten last, because rewriting them first would make every
    /// comparison against the new colours. Example: field 80 equal to the old value at 104 picks up
    /// the current COLOR_WINDOWTEXT (index 8).
    /// </summary>
    public static unsafe void jks(CGridCtrl* d)
    {
        mma((( CWnd*)(d)));
        if (*(int*)(((nint)(d) + 80)) == *(int*)(((nint)(d) + 104)))
        {
            *(int*)(((nint)(d) + 80)) = (int)(GetSysColor(8));
        }
        if (*(int*)(((nint)(d) + 84)) == *(int*)(((nint)(d) + 108)))
        {
            *(int*)(((nint)(d) + 84)) = (int)(GetSysColor(5));
        }
        if (*(int*)(((nint)(d) + 88)) == *(int*)(((nint)(d) + 116)))
        {
            *(int*)(((nint)(d) + 88)) = (int)(GetSysColor(16));
        }
        // Field 92 is checked against the same snapshot slot at offset 104 as field 80 and is
        // refreshed from the same index 8.
        if (*(int*)(((nint)(d) + 92)) == *(int*)(((nint)(d) + 104)))
        {
            *(int*)(((nint)(d) + 92)) = (int)(GetSysColor(8));
        }
        if (*(int*)(((nint)(d) + 96)) == *(int*)(((nint)(d) + 112)))
        {
            *(int*)(((nint)(d) + 96)) = (int)(GetSysColor(15));
        }
        *(int*)(((nint)(d) + 104)) = (int)(GetSysColor(8));
        *(int*)(((nint)(d) + 108)) = (int)(GetSysColor(5));
        *(int*)(((nint)(d) + 112)) = (int)(GetSysColor(15));
        *(int*)(((nint)(d) + 116)) = (int)(GetSysColor(16));
    }
    /// <summary>
    /// When pWnd is a different window from this grid (a null pWnd counts as handle 0), the timer
    /// whose id is stored at offset 388 is killed on the grid's own window. The id is then reset to
    /// 0, so later checks of offset 388 see no timer. For the same window nothing changes.
    /// </summary>
    public static unsafe void jkt(CGridCtrl* d, CWnd* pWnd)
    {
        int newWindow;
        if (pWnd == null)
        {
            newWindow = 0;
        }
        else
        {
            newWindow = *(int*)(((nint)(pWnd) + 28));
        }
        int timerId;
        int ownWindow;
        if (d == null)
        {
            ownWindow = 0;
        }
        else
        {
            ownWindow = *(int*)(((nint)(d) + 28));
        }
        if (newWindow != ownWindow)
        {
            timerId = *(int*)(((nint)(d) + 388));
            if (timerId != 0)
            {
                KillTimer(*(int*)(((nint)(d) + 28)), ( uint)(timerId));
                *(int*)(((nint)(d) + 388)) = 0;
            }
        }
    }
    /// <summary>
    /// The row must lie in 0 to the row count at offset 168 minus one, and the column in 0 to the
    /// column count at offset 176 minus one. Example: with 5 rows and 3 columns, (4,2) gives 1,
    /// while (5,0) and (0,-1) give 0.
    /// </summary>
    public static unsafe int jlb(CGridCtrl* d, int nRow, int nCol)
    {
        int valid;
        if (nRow >= 0 && nRow < *(int*)(((nint)(d) + 168)) && nCol >= 0 && nCol < *(int*)(((nint)(d) + 176)))
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }
        return valid;
    }
    /// <summary>
    /// Reads the row at offset 0 and the column at offset 4 of the cell and applies the row and
    /// column check above.
    /// </summary>
    public static unsafe int jlb(CGridCtrl* d, CCellID* cell)
    {
        return jlb(d, *(int*)(( CCellID*)(cell)), *(int*)(((byte*)(cell) + 4)));
    }
    /// <summary>
    /// The range holds the minimum row, minimum column, maximum row and maximum column at offsets
    /// 0, 4, 8 and 12. All four must be nonnegative, the maxima must be below the counts, and each
    /// minimum must not exceed its maximum, which also keeps the minima in bounds. Example: with 5
    /// rows and 3 columns, rows 1–4 by columns 0–2 is valid, while rows 2–1 fail the minRow &lt;=
    /// maxRow test.
    /// </summary>
    public static unsafe int jlb(CGridCtrl* d, CCellRange* range)
    {
        int valid = 0;
        int minRow = *(int*)(( CCellRange*)(range));
        if (minRow >= 0)
        {
            int minCol = *(int*)(((byte*)(range) + 4));
            if (minCol >= 0)
            {
                int maxRow = *(int*)(((byte*)(range) + 8));
                if (maxRow >= 0)
                {
                    int maxCol = *(int*)(((byte*)(range) + 12));
                    if (maxCol >= 0 && maxRow < *(int*)(((nint)(d) + 168)) && maxCol < *(int*)(((nint)(d) + 176)) && minRow <= maxRow && minCol <= maxCol)
                    {
                        valid = 1;
                    }
                }
            }
        }
        return valid;
    }
    /// <summary>
    /// Passes the cell's row and column to the integer overload of jlc with the same device
    /// context.
    /// </summary>
    public static unsafe int jlc(CGridCtrl* d, CCellID* cell, CDC* pDC)
    {
        return jlc(d, *(int*)(( CCellID*)(cell)), *(int*)(((byte*)(cell) + 4)), pDC);
    }
    /// <summary>
    /// When the flag at offset 148 is nonzero, jle receives a block that starts at the leading row
    /// and column counts (offsets 172 and 180) and ends at the last row and column, which is count
    /// minus one; the last argument is 0. Example: 10 rows with 2 leading and 6 columns with 1
    /// leading gives rows 2–9 by columns 1–5.
    /// </summary>
    public static unsafe void jlf(CGridCtrl* d)
    {
        if (*(int*)(((nint)(d) + 148)) != 0)
        {
            jle(d, *(int*)(((nint)(d) + 172)), *(int*)(((nint)(d) + 180)), *(int*)(((nint)(d) + 168)) - 1, *(int*)(((nint)(d) + 176)) - 1, 0);
        }
    }
    public static unsafe void jlj(CGridCtrl* d, CCellID* currentCell)
    {
        if (*(int*)(((nint)(d) + 148)) != 0)
        {
            // The mode at offset 344 picks the routine: 1 goes to jlf, 2 to jlg, 3 to jlh and 4 to
            // jli, and the last three receive a copy of currentCell. Any other mode, 0 included,
            // does nothing.
            switch (*(int*)(((nint)(d) + 344)) - 1)
            {
                case 0:
                    jlf(d);
                    break;
                case 1:
                    jlg(d, *(CCellID*)(currentCell));
                    break;
                case 2:
                    jlh(d, *(CCellID*)(currentCell));
                    break;
                case 3:
                    jli(d, *(CCellID*)(currentCell));
                    break;
            }
        }
    }
    /// <summary>
    /// Delegates to jlf, so the same flag check at offset 148 applies.
    /// </summary>
    public static unsafe void jlk(CGridCtrl* d)
    {
        jlf(d);
    }
    /// <summary>
    /// Finds the row and column reached by walking forward from the first cell past the leading
    /// rows and columns. Column widths from jnf are summed against the extent from mfd(d, 0), and
    /// row heights from jne against mfd(d, 1). Each walk stops once the sum reaches the extent,
    /// leaving the index one past the crossing cell, or at count minus one. Example: 1 leading
    /// column, widths of 50 and extent 120 give sums 50, 100 and 150, ending at column 4. A
    /// nonpositive extent leaves the index at the leading count.
    /// </summary>
    public static unsafe CCellID* jlp(CGridCtrl* d, CCellID* e)
    {
        int row;
        int col;
        int height;
        int width;
        int horizontalExtent;
        int verticalExtent;
        int lastRow;
        int lastCol;
        verticalExtent = mfd((( CWnd*)(d)), 1);
        horizontalExtent = mfd((( CWnd*)(d)), 0);
        col = *(int*)(((nint)(d) + 180));
        width = 0;
        if (0 < horizontalExtent)
        {
            lastCol = *(int*)(((nint)(d) + 176)) - 1;
            while (col < lastCol)
            {
                width = jnf(d, col) + width;
                col = col + 1;
                if (width >= horizontalExtent)
                {
                    break;
                }
            }
        }
        row = *(int*)(((nint)(d) + 172));
        height = 0;
        if (0 < verticalExtent)
        {
            lastRow = *(int*)(((nint)(d) + 168)) - 1;
            while (row < lastRow)
            {
                height = jne(d, row) + height;
                row = row + 1;
                if (height >= verticalExtent)
                {
                    break;
                }
            }
        }
        *(int*)(( CCellID*)(e)) = row;
        *(int*)(((byte*)(e) + 4)) = col;
        return e;
    }
    public static unsafe int jlx(CGridCtrl* d, CCellID* cell, tagPOINT* p)
    {
        return jlx(d, *(int*)(( CCellID*)(cell)), *(int*)(((byte*)(cell) + 4)), p);
    }
    public static unsafe int jly(CGridCtrl* d, CCellID* cell, tagRECT* pRect)
    {
        return jly(d, *(int*)(( CCellID*)(cell)), *(int*)(((byte*)(cell) + 4)), pRect);
    }
    /// <summary>
    /// Returns the integer at offset 4 of the object embedded at offset 312 of the grid; hFont and
    /// lParam are ignored.
    /// </summary>
    public static unsafe int jma(CGridCtrl* d, uint hFont, int lParam)
    {
        CGridCtrl* font = ( CGridCtrl*)(((nint)(d) + 312));
        int handle;
        if (font == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)(((nint)(font) + 4));
        }
        return handle;
    }
    /// <summary>
    /// For hit-test code 1 (HTCLIENT) the cursor follows the mode at offset 344: 6 loads 32645
    /// (IDC_SIZENS), 8 loads 32644 (IDC_SIZEWE), and any other mode loads 32512 (IDC_ARROW). In
    /// that case the method returns 1 without calling mfb. Every other hit-test code goes to mfb,
    /// whose result is returned. The results of the AfxGetModuleState calls are discarded.
    /// </summary>
    public static unsafe int jmb(CGridCtrl* d, CWnd* pWnd, uint nHitTest, uint message)
    {
        int mode;
        if (nHitTest == 1)
        {
            mode = *(int*)(((nint)(d) + 344));
            switch (mode)
            {
                case 6:
                    AfxGetModuleState();
                    SetCursor(LoadCursorA(0, 32645));
                    break;
                case 8:
                    AfxGetModuleState();
                    SetCursor(LoadCursorA(0, 32644));
                    break;
                default:
                    AfxGetModuleState();
                    SetCursor(LoadCursorA(0, 32512));
                    break;
            }
            return 1;
        }
        return mfb((( CWnd*)(d)));
    }
    public static unsafe void jmg(ka* d)
    {
        mly((( CObArray*)(d)));
    }
    /// <summary>
    /// Calls jmu with state 0 for nRow, nCol, then calls gki on the member at offset 12 of pCell.
    /// </summary>
    public static unsafe void jml(CGridCtrl* d, CGridCell* pCell, int nRow, int nCol)
    {
        jmu(d, nRow, nCol, 0);
        gki(( ATL.h*)(((nint)(pCell) + 12)));
    }
    /// <summary>
    /// Returns 0 when jka finds no cell at nRow, nCol. Otherwise it hands the string and its strlen
    /// length to gkh on the member at offset 12 and returns 1. A null str is passed on with length
    /// 0.
    /// </summary>
    public static unsafe int jmq(CGridCtrl* d, int nRow, int nCol, sbyte* str)
    {
        int length;
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        if (str == null)
        {
            length = 0;
        }
        else
        {
            length = ( int)(strlen(str));
        }
        gkh(( ATL.h*)(((nint)(cell) + 12)), str, length);
        return 1;
    }
    /// <summary>
    /// Stores lParam at offset 88 of the cell; returns 1 on success and 0 when the cell does not
    /// exist.
    /// </summary>
    public static unsafe int jmr(CGridCtrl* d, int nRow, int nCol, int lParam)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        *(int*)(((nint)(cell) + 88)) = lParam;
        return 1;
    }
    /// <summary>
    /// Returns the value at offset 88, or 0 for a missing cell, so a caller cannot tell a missing
    /// cell from a stored 0.
    /// </summary>
    public static unsafe int jms(CGridCtrl* d, int nRow, int nCol)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        return *(int*)(((nint)(cell) + 88));
    }
    /// <summary>
    /// Returns the value at offset 16 of the cell, with -1 marking a missing cell.
    /// </summary>
    public static unsafe int jmt(CGridCtrl* d, int nRow, int nCol)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return -1;
        }
        return *(int*)(((nint)(cell) + 16));
    }
    /// <summary>
    /// Returns the state bits at offset 4 of the cell, or 0 for a missing cell; jnn uses bit 32 of
    /// these and jnp uses bit 8.
    /// </summary>
    public static unsafe uint jmv(CGridCtrl* d, int nRow, int nCol)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        return ( uint)(*(int*)(((nint)(cell) + 4)));
    }
    /// <summary>
    /// Writes the format to offset 8 of the cell, which jmx reads back; returns 0 when the cell
    /// does not exist.
    /// </summary>
    public static unsafe int jmw(CGridCtrl* d, int nRow, int nCol, uint nFormat)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        *(int*)(((nint)(cell) + 8)) = ( int)(nFormat);
        return 1;
    }
    public static unsafe uint jmx(CGridCtrl* d, int nRow, int nCol)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        return ( uint)(*(int*)(((nint)(cell) + 8)));
    }
    /// <summary>
    /// jmy writes a colour to offset 20 and jmz writes one to offset 24; each returns 1 on success
    /// and 0 for a missing cell.
    /// </summary>
    public static unsafe int jmy(CGridCtrl* d, int nRow, int nCol, uint cr)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        *(int*)(((nint)(cell) + 20)) = ( int)(cr);
        return 1;
    }
    public static unsafe int jmz(CGridCtrl* d, int nRow, int nCol, uint cr)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return 0;
        }
        *(int*)(((nint)(cell) + 24)) = ( int)(cr);
        return 1;
    }
    /// <summary>
    /// Returns the LOGFONT at offset 28 of the cell when the cell exists, and otherwise the grid's
    /// own LOGFONT at offset 244, so a non-null grid pointer never yields null.
    /// </summary>
    public static unsafe tagLOGFONTA* jnb(CGridCtrl* d, int nRow, int nCol)
    {
        CGridCell* cell;
        cell = jka(d, nRow, nCol);
        if (cell == null)
        {
            return ( tagLOGFONTA*)(((nint)(d) + 244));
        }
        return ( tagLOGFONTA*)(((nint)(cell) + 28));
    }
    /// <summary>
    /// Adds the heights from jne for rows 0 up to but not including the count at offset 172; a
    /// count of zero or less gives 0. Example: a count of 2 with heights 20 and 25 gives 45.
    /// </summary>
    public static unsafe int jni(CGridCtrl* d)
    {
        int row;
        int total = 0;
        row = 0;
        int fixedRows = *(int*)(((nint)(d) + 172));
        if (0 < fixedRows)
        {
            do
            {
                total = jne(d, row) + total;
                row = row + 1;
            }
            while (row < fixedRows);
        }
        return total;
    }
    /// <summary>
    /// Adds the widths from jnf for columns 0 up to but not including the count at offset 180; a
    /// count of zero or less gives 0.
    /// </summary>
    public static unsafe int jnj(CGridCtrl* d)
    {
        int col;
        int total = 0;
        col = 0;
        int fixedCols = *(int*)(((nint)(d) + 180));
        if (0 < fixedCols)
        {
            do
            {
                total = jnf(d, col) + total;
                col = col + 1;
            }
            while (col < fixedCols);
        }
        return total;
    }
    /// <summary>
    /// Calls jnk on every column from 0 up to the column count at offset 176, which is read once
    /// before the loop.
    /// </summary>
    public static unsafe void jnm(CGridCtrl* d)
    {
        int col;
        int colCount;
        colCount = *(int*)(((nint)(d) + 176));
        col = 0;
        if (0 < colCount)
        {
            do
            {
                jnk(d, col);
                col = col + 1;
            }
            while (col < colCount);
        }
    }
    /// <summary>
    /// When nRow and nCol are both greater than 0, one cell is targeted. Setting bModified turns on
    /// bit 32 of that cell's state and sets the grid flag at offset 128 to 1. Clearing it turns the
    /// bit off (4294967263 is every bit except 32) and leaves the flag as it was. Any other row or
    /// column, 0 and -1 included, writes bModified straight into the flag. Whenever the flag ends
    /// up 0, bit 32 is cleared on every cell. Example: jnn(d, 0, -1, -1) clears the flag and every
    /// cell's mark.
    /// </summary>
    public static unsafe void jnn(CGridCtrl* d, int bModified, int nRow, int nCol)
    {
        if (nRow > 0 && nCol > 0)
        {
            if (bModified != 0)
            {
                jmu(d, nRow, nCol, jmv(d, nRow, nCol) | 32);
                *(int*)(((nint)(d) + 128)) = 1;
            }
            else
            {
                jmu(d, nRow, nCol, jmv(d, nRow, nCol) & 4294967263);
            }
        }
        else
        {
            *(int*)(((nint)(d) + 128)) = bModified;
        }
        if (*(int*)(((nint)(d) + 128)) == 0)
        {
            int col;
            int row;
            row = 0;
            if (0 < *(int*)(((nint)(d) + 168)))
            {
                do
                {
                    col = 0;
                    if (0 < *(int*)(((nint)(d) + 176)))
                    {
                        do
                        {
                            jmu(d, row, col, jmv(d, row, col) & 4294967263);
                            col = col + 1;
                        }
                        while (col < *(int*)(((nint)(d) + 176)));
                    }
                    row = row + 1;
                }
                while (row < *(int*)(((nint)(d) + 168)));
            }
        }
    }
    /// <summary>
    /// Returns 1 only when the flag at offset 124 is nonzero and bit 8 of the cell's state is
    /// clear. A missing cell has state 0, so it counts as editable whenever the flag is set.
    /// </summary>
    public static unsafe int jnp(CGridCtrl* d, int nRow, int nCol)
    {
        int editable;
        if (*(int*)(((nint)(d) + 124)) != 0 && (jmv(d, nRow, nCol) & 8) != 8)
        {
            editable = 1;
        }
        else
        {
            editable = 0;
        }
        return editable;
    }
    /// <summary>
    /// zDelta counts 120 per wheel notch. With -1 at offset 408, each whole notch posts one
    /// WM_VSCROLL (277) to the handle at offset 28: SB_PAGEUP (2) when positive, SB_PAGEDOWN (3)
    /// when negative. Otherwise notches times the value at 408 posts SB_LINEUP (0) or SB_LINEDOWN
    /// (1). Example: zDelta 120 with 3 at offset 408 posts three SB_LINEUP messages. Because the
    /// messages are posted, the scrolling happens after this method returns.
    /// </summary>
    public static unsafe int jns(CGridCtrl* d, uint nFlags, short zDelta, CPoint pt)
    {
        int lines;
        int pages;
        uint remaining;
        int scrollLines = *(int*)(((nint)(d) + 408));
        CGridCtrl* window;
        if (scrollLines == -1)
        {
            // Integer division truncates toward zero, so zDelta 60 in page mode posts nothing,
            // while in line mode with 3 lines it gives 60*3/120 = 1.
            pages = ( int)(zDelta) / 120;
            if (pages > 0)
            {
                if (0 < pages)
                {
                    window = ( CGridCtrl*)(((nint)(d) + 28));
                    remaining = ( uint)(pages);
                    do
                    {
                        PostMessageA(*(int*)(window), 277, 2, 0);
                        remaining = remaining - 1;
                    }
                    while (remaining > 0);
                }
            }
            else
            {
                if (0 > pages)
                {
                    window = ( CGridCtrl*)(((nint)(d) + 28));
                    remaining = ( uint)(-pages);
                    do
                    {
                        PostMessageA(*(int*)(window), 277, 3, 0);
                        remaining = remaining - 1;
                    }
                    while (remaining > 0);
                }
            }
        }
        else
        {
            lines = ( int)(zDelta) * scrollLines / 120;
            if (lines > 0)
            {
                if (0 < lines)
                {
                    window = ( CGridCtrl*)(((nint)(d) + 28));
                    remaining = ( uint)(lines);
                    do
                    {
                        PostMessageA(*(int*)(window), 277, 0, 0);
                        remaining = remaining - 1;
                    }
                    while (remaining > 0);
                }
            }
            else
            {
                if (0 > lines)
                {
                    window = ( CGridCtrl*)(((nint)(d) + 28));
                    remaining = ( uint)(-lines);
                    do
                    {
                        PostMessageA(*(int*)(window), 277, 1, 0);
                        remaining = remaining - 1;
                    }
                    while (remaining > 0);
                }
            }
        }
        // The result always comes from jpv, whatever number of messages was posted.
        return jpv((( CWnd*)(d)), nFlags, zDelta, pt);
    }
    public static unsafe void jnx(CPrintDialog* d)
    {
        mfs((( CDialog*)(d)));
    }
    /// <summary>
    /// Passes the GDI object embedded at offset 304 to mgb; pDC and pInfo are not used.
    /// </summary>
    public static unsafe void jod(CGridCtrl* d, CDC* pDC, CPrintInfo* pInfo)
    {
        mgb(( CGdiObject*)(((nint)(d) + 304)));
    }
    /// <summary>
    /// Puts the node at the front of the singly linked list whose head is at offset 16: the node's
    /// link at offset 12 takes the old head, and the node becomes the head. The count at offset 12
    /// of d is then decremented, and jos runs when it reaches 0.
    /// </summary>
    public static unsafe void joy(jz* d, jz.CAssoc* __unnamed000)
    {
        *(int*)(((nint)(__unnamed000) + 12)) = *(int*)(((nint)(d) + 16));
        *(int*)(((nint)(d) + 16)) = (int)(__unnamed000);
        *(int*)(((nint)(d) + 12)) = *(int*)(((nint)(d) + 12)) + -1;
        if (*(int*)(((nint)(d) + 12)) == 0)
        {
            jos(d);
        }
    }
    /// <summary>
    /// Returns 1 when the two 32-bit values are equal and 0 otherwise.
    /// </summary>
    public static unsafe int CompareElements(uint* pElement1, uint* pElement2)
    {
        return *(uint*)(( uint*)(pElement1)) == *(uint*)(( uint*)(pElement2)) ? 1 : 0;
    }
    /// <summary>
    /// Bit 1 of the word at offset 24 of the archive selects the call: when it is clear the
    /// elements go to mfp, and when it is set they go to mfo. Work is done in chunks of at most
    /// 536870911 elements, so the byte count (4 per element, at most 2147483644) stays below 2^31
    /// and fits the int cast that advances the cursor. Example: nCount 3 is one chunk of 12 bytes,
    /// and nCount 0 skips the loop.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, uint* pElements, int nCount)
    {
        uint readRemaining;
        uint writeRemaining;
        uint writeChunk;
        uint readChunk;
        uint* readCursor;
        if ((~*(int*)(((nint)(ar) + 24)) & 1) != 0)
        {
            writeRemaining = ( uint)(nCount);
            uint* writeCursor;
            writeCursor = ( uint*)(pElements);
            if (( uint)(nCount) > 0)
            {
                do
                {
                    if (writeRemaining < 536870911)
                    {
                        writeChunk = writeRemaining;
                    }
                    else
                    {
                        writeChunk = 536870911;
                    }
                    mfp(ar, ( void*)(writeCursor), writeChunk * 4);
                    writeRemaining = writeRemaining - writeChunk;
                    writeCursor = ( uint*)(( int)(writeChunk * 4) + (nint)(writeCursor));
                }
                while (writeRemaining > 0);
            }
        }
        else
        {
            readRemaining = ( uint)(nCount);
            readCursor = ( uint*)(pElements);
            if (( uint)(nCount) > 0)
            {
                do
                {
                    if (readRemaining < 536870911)
                    {
                        readChunk = readRemaining;
                    }
                    else
                    {
                        readChunk = 536870911;
                    }
                    uint readBytes;
                    readBytes = readChunk * 4;
                    mfo(ar, ( void*)(readCursor), readBytes);
                    readRemaining = readRemaining - readChunk;
                    readCursor = ( uint*)(( int)(readBytes) + (nint)(readCursor));
                }
                while (readRemaining > 0);
            }
        }
    }
    /// <summary>
    /// Uses the same scheme as the uint overload for 8-byte cells. Here the chunk limit is
    /// 268435455 elements, and 268435455 × 8 = 2147483640 stays below 2^31.
    /// </summary>
    public static unsafe void SerializeElements(CArchive* ar, CCellID* pElements, int nCount)
    {
        uint readRemaining;
        uint writeRemaining;
        uint writeChunk;
        uint readChunk;
        CCellID* readCursor;
        if ((~*(int*)(((nint)(ar) + 24)) & 1) != 0)
        {
            writeRemaining = ( uint)(nCount);
            CCellID* writeCursor;
            writeCursor = ( CCellID*)(pElements);
            if (( uint)(nCount) > 0)
            {
                do
                {
                    if (writeRemaining < 268435455)
                    {
                        writeChunk = writeRemaining;
                    }
                    else
                    {
                        writeChunk = 268435455;
                    }
                    mfp(ar, ( void*)(writeCursor), writeChunk * 8);
                    writeRemaining = writeRemaining - writeChunk;
                    writeCursor = ( CCellID*)(( int)(writeChunk * 8) + (nint)(writeCursor));
                }
                while (writeRemaining > 0);
            }
        }
        else
        {
            readRemaining = ( uint)(nCount);
            readCursor = ( CCellID*)(pElements);
            if (( uint)(nCount) > 0)
            {
                do
                {
                    if (readRemaining < 268435455)
                    {
                        readChunk = readRemaining;
                    }
                    else
                    {
                        readChunk = 268435455;
                    }
                    uint readBytes;
                    readBytes = readChunk * 8;
                    mfo(ar, ( void*)(readCursor), readBytes);
                    readRemaining = readRemaining - readChunk;
                    readCursor = ( CCellID*)(( int)(readBytes) + (nint)(readCursor));
                }
                while (readRemaining > 0);
            }
        }
    }
    /// <summary>
    /// This and the following CDC wrappers pass the device-context handle at offset 4 to the
    /// matching GDI or User32 call and return its result unchanged.
    /// </summary>
    public static unsafe int jpc(CDC* d, int nEscape, int nCount, sbyte* lpszInData, void* lpOutData)
    {
        return Escape(*(int*)(((nint)(d) + 4)), nEscape, nCount, lpszInData, lpOutData);
    }
    public static unsafe int jpe(CDC* d, sbyte* lpszString, int nCount, tagRECT* lpRect, uint nFormat, tagDRAWTEXTPARAMS* lpDTParams)
    {
        return DrawTextExA(*(int*)(((nint)(d) + 4)), lpszString, nCount, lpRect, nFormat, lpDTParams);
    }
    public static unsafe int gvs(CDC* d, sbyte* lpszString, int nCount, tagRECT* lpRect, uint nFormat)
    {
        return DrawTextA(*(int*)(((nint)(d) + 4)), lpszString, nCount, lpRect, nFormat);
    }
    /// <summary>
    /// TabbedTextOutA packs the text extent into one value, with the width in the low 16 bits and
    /// the height in the high 16. Each half is cast to short, so it is sign-extended, and stored as
    /// the cx and cy of e. Example: 0x00140064 gives width 100 and height 20.
    /// </summary>
    public static unsafe CSize* jpf(CDC* d, CSize* e, int x, int y, sbyte* lpszString, int nCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin)
    {
        uint extent;
        extent = ( uint)(TabbedTextOutA(*(int*)(((nint)(d) + 4)), x, y, lpszString, nCount, nTabPositions, lpnTabStopPositions, nTabOrigin));
        *(int*)(( CSize*)(e)) = ( short)(extent);
        *(int*)(((nint)(e) + 4)) = ( short)((extent >> 16));
        return e;
    }
    public static unsafe int jpg(CDC* d, int x, int y, uint nOptions, tagRECT* lpRect, sbyte* lpszString, uint nCount, int* lpDxWidths)
    {
        return ExtTextOutA(*(int*)(((nint)(d) + 4)), x, y, nOptions, lpRect, lpszString, nCount, lpDxWidths);
    }
    public static unsafe int jph(CDC* d, int x, int y, sbyte* lpszString, int nCount)
    {
        return TextOutA(*(int*)(((nint)(d) + 4)), x, y, lpszString, nCount);
    }
    public static unsafe int jpi(CDC* d, tagRECT* lpRect)
    {
        return RectVisible(*(int*)(((nint)(d) + 4)), lpRect);
    }
    public static unsafe int jpj(CDC* d, int x, int y)
    {
        return PtVisible(*(int*)(((nint)(d) + 4)), x, y);
    }
    /// <summary>
    /// Ignores d and passes the integer at offset 4 of the current module state to mhf.
    /// </summary>
    public static unsafe void jpm(CWaitCursor* d)
    {
        mhf(*(int*)(((nint)(AfxGetModuleState()) + 4)));
    }
    public static unsafe void jpt(CCommonDialog* d)
    {
        mfs((( CDialog*)(d)));
    }
    public static unsafe int jpv(CWnd* d, uint nFlags, short zDelta, CPoint pt)
    {
        return mfb(d);
    }
    /// <summary>
    /// Uses the handle stored at offset 52 when it is nonzero; only otherwise does it ask GetParent
    /// for the parent of the window at offset 28. Either handle is passed to mfa, whose result is
    /// returned.
    /// </summary>
    public static unsafe CWnd* jpw(CWnd* d)
    {
        uint parentHandle;
        CWnd* parent;
        parentHandle = ( uint)(*(int*)(((nint)(d) + 52)));
        if (parentHandle != 0)
        {
            parent = mfa(parentHandle);
        }
        else
        {
            parent = mfa(GetParent(*(int*)(((nint)(d) + 28))));
        }
        return parent;
    }
    /// <summary>
    /// A null source CDC becomes handle 0 in the BitBlt call, which BitBlt accepts only for raster
    /// operations that do not read a source.
    /// </summary>
    public static unsafe int jpx(CDC* d, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        int sourceDc;
        if (pSrcDC == null)
        {
            sourceDc = 0;
        }
        else
        {
            sourceDc = *(int*)(((nint)(pSrcDC) + 4));
        }
        return BitBlt(*(int*)(((nint)(d) + 4)), x, y, nWidth, nHeight, sourceDc, xSrc, ySrc, dwRop);
    }
    /// <summary>
    /// Passes the DC handle and the bitmap's handle at offset 4 (0 for a null pBitmap) to mmh and
    /// casts its result to a CBitmap pointer.
    /// </summary>
    public static unsafe CBitmap* jpy(CDC* d, CBitmap* pBitmap)
    {
        int bitmapHandle;
        if (pBitmap == null)
        {
            bitmapHandle = 0;
        }
        else
        {
            bitmapHandle = *(int*)(((nint)(pBitmap) + 4));
        }
        return ( CBitmap*)(mmh(*(int*)(((nint)(d) + 4)), bitmapHandle));
    }
    /// <summary>
    /// Creates a bitmap of nWidth by nHeight that is compatible with pDC's handle and passes it to
    /// mhj with this object. pDC must not be null, because its handle is read directly.
    /// </summary>
    public static unsafe int jpz(CBitmap* d, CDC* pDC, int nWidth, int nHeight)
    {
        return mhj(( CGdiObject*)(d), ( void*)(CreateCompatibleBitmap(*(int*)(((nint)(pDC) + 4)), nWidth, nHeight)));
    }
    /// <summary>
    /// A null pDC becomes handle 0, for which CreateCompatibleDC makes a memory DC compatible with
    /// the screen; the new handle goes to mgl.
    /// </summary>
    public static unsafe int jqa(CDC* d, CDC* pDC)
    {
        int sourceDc;
        if (pDC == null)
        {
            sourceDc = 0;
        }
        else
        {
            sourceDc = *(int*)(((nint)(pDC) + 4));
        }
        return mgl(d, CreateCompatibleDC(sourceDc));
    }
    public static unsafe void jqe(CGripDialog* d, CDataExchange* pDX)
    {
        gmb((( CContextHelpDialog*)(d)), pDX);
    }
    /// <summary>
    /// After mfb, calls jqk only when the byte at offset 124 is 1 and the dialog has a nonzero
    /// window handle at offset 28.
    /// </summary>
    public static unsafe void jqh(CGripDialog* d, uint nType, int cx, int cy)
    {
        mfb((( CWnd*)(d)));
        if (*(byte*)(((nint)(d) + 124)) == 1 && *(int*)(((nint)(d) + 28)) != 0)
        {
            jqk(d);
        }
    }
    /// <summary>
    /// Stores the flag at offset 124. If the object at offset 128 already has a window (a nonzero
    /// handle at its offset 28), mfk receives 5 when the dialog is resizable and 0 when it is not.
    /// Because that object is embedded, its address is non-null whenever d is.
    /// </summary>
    public static unsafe void jql(CGripDialog* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bResizable)
    {
        CGripDialog* grip;
        *(bool*)(((nint)(d) + 124)) = bResizable;
        grip = ( CGripDialog*)(((nint)(d) + 128));
        if (( CGripDialog*)(grip) != null && *(int*)(((nint)(( CGripDialog*)(grip)) + 28)) != 0)
        {
            if (!bResizable)
            {
                mfk((( CWnd*)(grip)), 0);
            }
            else
            {
                mfk((( CWnd*)(grip)), 5);
            }
        }
    }
    /// <summary>
    /// Calls jqu, then resets the field at offset 84 to 0.
    /// </summary>
    public static unsafe void jqr(CHScrollCombo* d)
    {
        jqu(d);
        *(int*)(((nint)(d) + 84)) = 0;
    }
    /// <summary>
    /// Sets the flag at offset 80 before sending CB_ADDSTRING (323) to the handle at offset 28. It
    /// returns the message result, which is the new item's index or a negative error code.
    /// </summary>
    public static unsafe int jqs(CHScrollCombo* d, sbyte* lpszString)
    {
        *(int*)(((nint)(d) + 80)) = 1;
        return SendMessageA(*(int*)(((nint)(d) + 28)), 323, 0, lpszString);
    }
    /// <summary>
    /// Sets the same flag at offset 80, then sends CB_INSERTSTRING (330) with nIndex as the
    /// position.
    /// </summary>
    public static unsafe int jqt(CHScrollCombo* d, int nIndex, sbyte* lpszString)
    {
        *(int*)(((nint)(d) + 80)) = 1;
        return SendMessageA(*(int*)(((nint)(d) + 28)), 330, ( uint)(nIndex), lpszString);
    }
    /// <summary>
    /// Page Up, Page Down and the four arrow keys (virtual keys 33, 34 and 37–40) are diverted when
    /// the flag at offset 96 is set or Ctrl is down; a negative GetKeyState means the key is down.
    /// A diverted key is saved at offset 92, and mgi is called on the parent's wrapper from mfa.
    /// Every other key goes to mfb.
    /// </summary>
    public static unsafe void jra(CInPlaceEdit* d, uint nChar, uint nRepCnt, uint nFlags)
    {
        bool navigationKey = nChar == 33 || nChar == 34 || (nChar >= 37 && nChar <= 40);
        if (navigationKey && (*(int*)(((nint)(d) + 96)) != 0 || GetKeyState(17) < 0))
        {
            *(int*)(((nint)(d) + 92)) = ( int)(nChar);
            mgi(mfa(GetParent(*(int*)(((nint)(d) + 28)))));
        }
        else
        {
            mfb((( CWnd*)(d)));
        }
    }
    /// <summary>
    /// mfb runs before jrg.
    /// </summary>
    public static unsafe void jrb(CInPlaceEdit* d, CWnd* pNewWnd)
    {
        mfb((( CWnd*)(d)));
        jrg(d);
    }
    public static unsafe uint jrd(CInPlaceEdit* d)
    {
        return 4;
    }
    /// <summary>
    /// A message whose code at offset 4 of the MSG is 262 (WM_CHAR) returns 1 without reaching mgu;
    /// every other message is passed to mgu.
    /// </summary>
    public static unsafe int jre(CInPlaceEdit* d, tagMSG* pMsg)
    {
        if (*(int*)(((nint)(pMsg) + 4)) == 262)
        {
            return 1;
        }
        return mgu((( CWnd*)(d)), pMsg);
    }
    /// <summary>
    /// Passes the list straight to mfx, as jrm, jsi, jsj, jth and jtj also do.
    /// </summary>
    public static unsafe void jrl(kh* d)
    {
        mfx((( CPtrList*)(d)));
    }
    public static unsafe void jrm(fh* d)
    {
        mfx((( CPtrList*)(d)));
    }
    /// <summary>
    /// Clears the field at offset 40 and frees the list at offset 4 before loading. ct equal to 0
    /// selects jrr, and any other value selects jrs.
    /// </summary>
    public static unsafe int jrq(CIniInfo* d, ATL.g* sLocation, int ct)
    {
        *(int*)(((nint)(d) + 40)) = 0;
        FreeListMemory(( kh*)(((nint)(d) + 4)));
        if (ct == 0)
        {
            return jrr(d, sLocation);
        }
        return jrs(d, sLocation);
    }
    /// <summary>
    /// Walks the nodes from the head at offset 4; each node holds its next pointer at offset 0 and
    /// its value at offset 8. The next pointer is read before the value is released, so the walk
    /// never reads freed data. Each nonzero value goes to jrx and then delete, and zero values are
    /// skipped. mgn is called on the list afterwards, including when the list was empty.
    /// </summary>
    public static unsafe void FreeListMemory(kh* lst)
    {
        __POSITION* position;
        __POSITION* next;
        int entry;
        position = ( __POSITION*)(*(int*)(((nint)(lst) + 4)));
        if (position != null)
        {
            do
            {
                next = ( __POSITION*)(*(int*)(position));
                entry = *(int*)(((nint)(position) + 8));
                position = next;
                if (entry != 0)
                {
                    jrx(entry);
                    delete(entry);
                }
            }
            while (next != null);
        }
        mgn((( CPtrList*)(lst)));
    }
    /// <summary>
    /// Allocates nBytes with malloc and stores the pointer in the first field. On a null result it
    /// calls gke with -2147024882, the HRESULT E_OUTOFMEMORY (0x8007000E). jrz does the same for
    /// the byte-sized variant.
    /// </summary>
    public static unsafe void jry(ATL.kj* d, uint nBytes)
    {
        ushort* buffer;
        buffer = ( ushort*)(malloc(nBytes));
        if (buffer == null)
        {
            gke(-2147024882);
        }
        *(int*)(( ATL.kj*)(d)) = ( int)(buffer);
    }
    public static unsafe void jrz(ATL.ki* d, uint nBytes)
    {
        sbyte* buffer;
        buffer = ( sbyte*)(malloc(nBytes));
        if (buffer == null)
        {
            gke(-2147024882);
        }
        *(int*)(( ATL.ki*)(d)) = ( int)(buffer);
    }
    /// <summary>
    /// The first field is passed to free only when it points somewhere other than offset 4 of the
    /// same object. A pointer to that inline storage is left alone because it does not come from
    /// malloc. jsc applies the same rule.
    /// </summary>
    public static unsafe void jsa(ATL.kj* d)
    {
        if (*(int*)(( ATL.kj*)(d)) != ((nint)(d) + 4))
        {
            jsb(d);
        }
    }
    public static unsafe void jsb(ATL.kj* d)
    {
        free(*(int*)(( ATL.kj*)(d)));
    }
    public static unsafe void jsc(ATL.ki* d)
    {
        if (*(int*)(( ATL.ki*)(d)) != ((nint)(d) + 4))
        {
            jsd(d);
        }
    }
    public static unsafe void jsd(ATL.ki* d)
    {
        free(*(int*)(( ATL.ki*)(d)));
    }
    public static unsafe void jsi(kk* d)
    {
        mfx((( CPtrList*)(d)));
    }
    public static unsafe void jsj(eh* d)
    {
        mfx((( CPtrList*)(d)));
    }
    /// <summary>
    /// Empties two lists: one with its list object at offset 0 and its head at offset 4, and one
    /// with its list object at offset 28 and its head at offset 32. Each nonzero stored value goes
    /// to jsf and then delete, and each list then gets mgn.
    /// </summary>
    public static unsafe void jsl(CListViewColumns* d)
    {
        __POSITION* secondPosition;
        __POSITION* position;
        int secondColumn;
        position = ( __POSITION*)(*(int*)(((nint)(d) + 4)));
        if (position != null)
        {
            do
            {
                __POSITION* current;
                int column;
                current = position;
                position = ( __POSITION*)(*(int*)(current));
                column = *(int*)(((nint)(current) + 8));
                if (column != 0)
                {
                    jsf(column);
                    delete(column);
                }
            }
            while (position != null);
        }
        mgn((( CPtrList*)(d)));
        secondPosition = ( __POSITION*)(*(int*)(((nint)(d) + 32)));
        if (secondPosition != null)
        {
            do
            {
                __POSITION* current;
                current = secondPosition;
                secondPosition = ( __POSITION*)(*(int*)(current));
                secondColumn = *(int*)(((nint)(current) + 8));
                if (secondColumn != 0)
                {
                    jsf(secondColumn);
                    delete(secondColumn);
                }
            }
            while (secondPosition != null);
        }
        mgn((( CPtrList*)(((nint)(d) + 28))));
    }
    /// <summary>
    /// Allocates 12 bytes and constructs them with jse. If jse throws, constructed stays false and
    /// the finally block deletes the raw memory before the exception propagates. The width is then
    /// stored at offset 0, the name at offset 4 through gkh (a null name gets length 0) and the
    /// compare type at offset 8.
    /// </summary>
    public static unsafe CListViewColumn* jsp(CListViewColumns* d, int iWidth, sbyte* sName, int ctCompareType)
    {
        CListViewColumn* column;
        int memory;
        bool constructed;
        constructed = false;
        memory = (int)@new(12);
        try
        {
            if (memory != 0)
            {
                column = jse(memory);
            }
            else
            {
                column = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        *(int*)(( CListViewColumn*)(column)) = iWidth;
        int length;
        if (sName == null)
        {
            length = 0;
        }
        else
        {
            length = ( int)(strlen(sName));
        }
        gkh(( ATL.h*)(((nint)(column) + 4)), sName, length);
        *(int*)(((nint)(column) + 8)) = ctCompareType;
        return column;
    }
    /// <summary>
    /// Copies sPath byte by byte into the buffer at offset 4 of the log, including the terminating
    /// zero. The distance from source to destination is computed once, so one pointer walks both
    /// strings. Example: "ab" copies three bytes.
    /// </summary>
    public static unsafe void jsv(CLog* d, sbyte* sPath)
    {
        sbyte* source;
        sbyte ch;
        nint offset;
        offset = ((nint)(d) + 4) - (nint)(sPath);
        source = sPath;
        do
        {
            ch = *source;
            *(sbyte*)(offset + (nint)(source)) = ch;
            source = source + 1;
        }
        while (ch != 0);
    }
    public static unsafe void jtf(kl* d)
    {
        mht((( CObList*)(d)));
    }
    public static unsafe void jtg(CReBar* d)
    {
        mnz((( CControlBar*)(d)));
    }
    public static unsafe void jth(km* d)
    {
        mfx((( CPtrList*)(d)));
    }
    public static unsafe void jti(kn* d)
    {
        mht((( CObList*)(d)));
    }
    public static unsafe void jtj(ko* d)
    {
        mfx((( CPtrList*)(d)));
    }
    /// <summary>
    /// Maps iGroup and iView to a character code and returns 32 when no pair matches. Group 2
    /// subtracts 2 from the view, so its cases cover views 2–5 and 7. Example: iGroup 2 with iView
    /// 5 reaches case 3 and returns 84. In group 1, view 10 is handled after the inner switch and
    /// returns the same value as view 1.
    /// </summary>
    public static unsafe sbyte jty(CMainFrame* d, int iView, int iGroup)
    {
        switch (iGroup - 1)
        {
            case 0:
                switch (iView)
                {
                    case 1:
                        return 77;
                    case 3:
                        return 88;
                }
                if (iView == 10)
                {
                    return 77;
                }
                break;
            case 1:
                switch (iView - 2)
                {
                    case 0:
                        return 71;
                    case 1:
                        return 80;
                    case 2:
                        return 71;
                    case 3:
                        return 84;
                    case 5:
                        return 83;
                }
                break;
            case 2:
                switch (iView)
                {
                    case 1:
                        return 67;
                    case 2:
                        return 78;
                    case 3:
                        return 73;
                }
                break;
            case 3:
                switch (iView)
                {
                    case 1:
                        return 69;
                    case 2:
                        return 71;
                    case 3:
                        return 82;
                }
                break;
            case 4:
                switch (iView)
                {
                    case 2:
                        return 71;
                    case 4:
                        return 79;
                }
                break;
        }
        return 32;
    }
    /// <summary>
    /// The item is enabled unless the value at offset 1756 is 5 and the value at offset 1752 is 1;
    /// UpdateMenuItem then receives kbj(d), 4 and 0.
    /// </summary>
    public static unsafe void jue(CMainFrame* d, CCmdUI* pCmdUI)
    {
        int enabled;
        enabled = 1;
        if (*(int*)(((nint)(d) + 1756)) == 5 && *(int*)(((nint)(d) + 1752)) == 1)
        {
            enabled = 0;
        }
        UpdateMenuItem(pCmdUI, kbj(d), 4, 0, enabled);
    }
    /// <summary>
    /// Uses the same enable rule as jue but passes 8. When offset 1756 is 2 and offset 1752 is 1,
    /// pCmdUI first goes to kul on the object that mjs returns for the handle at offset 212.
    /// </summary>
    public static unsafe void juf(CMainFrame* d, CCmdUI* pCmdUI)
    {
        int enabled;
        int group;
        enabled = 1;
        group = *(int*)(((nint)(d) + 1756));
        if (group == 5 && *(int*)(((nint)(d) + 1752)) == 1)
        {
            enabled = 0;
        }
        if (group == 2 && *(int*)(((nint)(d) + 1752)) == 1)
        {
            kul(( CTVAssignment*)(mjs(*(int*)(((nint)(d) + 212)), 0, 0)), pCmdUI);
        }
        UpdateMenuItem(pCmdUI, kbj(d), 8, 0, enabled);
    }
    /// <summary>
    /// When the field at offset 100 is nonzero, the object at offset 1432 is bypassed and moa
    /// decides. Otherwise kdn is called first, and a nonzero result marks the message handled
    /// without calling moa.
    /// </summary>
    public static unsafe int juu(CMainFrame* d, tagMSG* pMsg)
    {
        int handled;
        if (*(int*)(((nint)(d) + 100)) != 0)
        {
            return moa((( CFrameWnd*)(d)), pMsg);
        }
        if (kdn(( CMenuBar*)(((nint)(d) + 1432)), pMsg) != 0)
        {
            handled = 1;
        }
        else
        {
            handled = moa((( CFrameWnd*)(d)), pMsg);
        }
        return handled;
    }
    public static unsafe int jux(CMainFrame* d, uint message, uint wParam, int lParam)
    {
        return mlm((( CWnd*)(d)), message, wParam, lParam);
    }
    public static unsafe void juz(CMainFrame* d, int nCmdShow)
    {
        mob((( CFrameWnd*)(d)), nCmdShow);
    }
    /// <summary>
    /// Calls jvf only when juw(d) is not 3, jve(d, 0) is nonzero, and the values at offsets 1756
    /// and 1752 are both 3.
    /// </summary>
    public static unsafe void jvc(CMainFrame* d)
    {
        if (juw(d) != 3 && jve(d, 0) != 0)
        {
            switch (*(int*)(((nint)(d) + 1756)))
            {
                case 3:
                    switch (*(int*)(((nint)(d) + 1752)))
                    {
                        case 3:
                            jvf(d);
                            break;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Sets the flag at offset 1960 before calling jtx(d, 7, 5) and then jyd.
    /// </summary>
    public static unsafe void jvg(CMainFrame* d)
    {
        *(int*)(((nint)(d) + 1960)) = 1;
        jtx(d, 7, 5);
        jyd(d);
    }
    /// <summary>
    /// Updates item 10011 with the same fixed arguments on every call, leaving it enabled.
    /// </summary>
    public static unsafe void jvl(CMainFrame* d, CCmdUI* pCmdUI)
    {
        UpdateMenuItem(pCmdUI, ( long)(10011), ( long)(1), 0, 1);
    }
    /// <summary>
    /// Maps the value at offset 1756 (groups 1–5) and the value at offset 1752 to a command number,
    /// or -1 when no pair matches. Groups 2 and 5 subtract 2 from the view before switching. For
    /// groups 1–4 the matched pairs are the same as in jty. Example: 1756 = 5 with 1752 = 8 reaches
    /// case 6 and gives 20070.
    /// </summary>
    public static unsafe long jvm(CMainFrame* d)
    {
        long commandId;
        commandId = ( long)(-1);
        switch (*(int*)(((nint)(d) + 1756)) - 1)
        {
            case 0:
                switch (*(int*)(((nint)(d) + 1752)))
                {
                    case 1:
                    case 10:
                        commandId = ( long)(20078);
                        break;
                    case 3:
                        commandId = ( long)(20065);
                        break;
                }
                break;
            case 1:
                switch (*(int*)(((nint)(d) + 1752)) - 2)
                {
                    case 0:
                    case 2:
                        commandId = ( long)(20070);
                        break;
                    case 1:
                        commandId = ( long)(20072);
                        break;
                    case 3:
                        commandId = ( long)(20075);
                        break;
                    case 5:
                        commandId = ( long)(20069);
                        break;
                }
                break;
            case 2:
                switch (*(int*)(((nint)(d) + 1752)))
                {
                    case 1:
                        commandId = ( long)(20066);
                        break;
                    case 2:
                        commandId = ( long)(20074);
                        break;
                    case 3:
                        commandId = ( long)(20079);
                        break;
                }
                break;
            case 3:
                switch (*(int*)(((nint)(d) + 1752)))
                {
                    case 1:
                        commandId = ( long)(20068);
                        break;
                    case 2:
                        commandId = ( long)(20070);
                        break;
                    case 3:
                        commandId = ( long)(20073);
                        break;
                }
                break;
            case 4:
                switch (*(int*)(((nint)(d) + 1752)) - 2)
                {
                    case 0:
                    case 6:
                        commandId = ( long)(20070);
                        break;
                    case 1:
                        commandId = ( long)(20067);
                        break;
                    case 2:
                        commandId = ( long)(20071);
                        break;
                    case 3:
                        commandId = ( long)(20076);
                        break;
                    case 4:
                        commandId = ( long)(20077);
                        break;
                }
                break;
        }
        return commandId;
    }
}
