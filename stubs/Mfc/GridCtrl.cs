// Stand-in for the MFC Grid Control (CGridCtrl, a CWnd-based grid compiled into the desktop
// client 009): only the members 009 uses. It does nothing; the real one is native code.
public class CGridCtrl : CWnd
{
	public CUIntArray m_arRowHeights, m_arColWidths;
	public int m_nVScrollMax, m_nHScrollMax, m_nBarState;
	public bool DeleteAllItems() => false;
	public bool SetRowCount(int nRows) => false;
	public bool SetColumnCount(int nCols) => false;
	public bool SetFixedRowCount(int nFixedRows) => false;
	public bool SetFixedColumnCount(int nFixedCols) => false;
	public int GetColumnCount() => 0;
	public void SetItemBkColour(int nRow, int nCol, uint cr) { }
	public void Refresh() { }
}
