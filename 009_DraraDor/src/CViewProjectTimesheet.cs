/*
 * Timesheet form view that binds its previous, next and period controls by dialog ID and drives a
 * grid held in m_Grid. ClearGrid resets the grid to a single fixed cell, SetRowColor paints the
 * cells of one row, and OnRefreshGrid repaints the grid on request. The delete and insert menu
 * states both come from UpdateMenuItem with 129, differing only in the flag 4 or 8.
 */
using static Module;

public partial class CViewProjectTimesheet : CFormView
{
	//-------------------------------------------------------------------------
	public override void DoDataExchange(CDataExchange pDX)
	{
		DDX_Control(pDX, 1820, m_btnPrevious);
		DDX_Control(pDX, 1819, m_btnNext);
		DDX_Control(pDX, 1822, m_stcPeriod);
	}

	//-------------------------------------------------------------------------
	public void OnEditCopy()
	{
	}

	//-------------------------------------------------------------------------
	public void OnEditPaste()
	{
	}

	//-------------------------------------------------------------------------
	public void ClearGrid()
	{
		// Sizes, items, scroll limits and bar state are all reset, so nothing from the earlier
		// layout carries over into the next fill.
		m_Grid.m_arRowHeights.RemoveAll();
		m_Grid.m_arColWidths.RemoveAll();
		m_Grid.DeleteAllItems();

		m_Grid.m_nVScrollMax = 0;
		m_Grid.m_nHScrollMax = 0;
		m_Grid.m_nBarState = 0;

		// One row and one column, both fixed, leave only the top-left header cell.
		m_Grid.SetRowCount(1);
		m_Grid.SetColumnCount(1);
		m_Grid.SetFixedRowCount(1);
		m_Grid.SetFixedColumnCount(1);
	}

	//-------------------------------------------------------------------------
	public void SetRowColor(int iRowIndex, uint dwColor)
	{
		int iColumns = m_Grid.GetColumnCount();

		// Skip the fixed first column.
		for (int iColumn = 1; iColumn < iColumns; iColumn++)
		{
			// For example, a grid of 5 columns colours columns 1 to 4, and a grid holding only the
			// fixed column colours nothing.
			m_Grid.SetItemBkColour(iRowIndex, iColumn, dwColor);
		}
	}

	//-------------------------------------------------------------------------
	public int OnQueryNewPalette()
	{
		return base.OnQueryNewPalette();
	}

	//-------------------------------------------------------------------------
	public void OnUpdateEditDelete(CCmdUI pCmdUI)
	{
		UpdateMenuItem(pCmdUI, 129, 4, 0, 1);
	}

	//-------------------------------------------------------------------------
	public void OnUpdateEditInsert(CCmdUI pCmdUI)
	{
		UpdateMenuItem(pCmdUI, 129, 8, 0, 1);
	}

	//-------------------------------------------------------------------------
	public int OnRefreshGrid(uint wParam, int lParam)
	{
		m_Grid.Refresh();
		return 1;
	}
}
