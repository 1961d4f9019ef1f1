public partial class CViewReport
{
	//-------------------------------------------------------------------------
	public int OnSetReport(uint wParam, int lParam)
	{
		// Only the ID is stored here; nothing is reloaded or redrawn.
		m_nReportID = (int)wParam;
		return 1;
	}

	//-------------------------------------------------------------------------
	public void CalcMessageRect()
	{
		GetClientRect(m_rectMessage);

		// Center a fixed size area horizontally.
		int iLeft = (m_rectMessage.right - m_rectMessage.left) / 2 - 275;
		// For example, a client width of 800 gives left 125 and right 675, a box 550 wide from y
		// 75 to y 275. A width under 550 makes the left edge negative.
		m_rectMessage.left = iLeft;
		m_rectMessage.right = iLeft + 550;
		m_rectMessage.top = 75;
		m_rectMessage.bottom = 275;
	}
}
