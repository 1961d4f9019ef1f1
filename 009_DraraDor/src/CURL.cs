/*
 * Loads a cursor from the application's resource module and shows it whenever the window gets a
 * set-cursor message. SetLinkCursor must run first to fill the handle.
 */
using static Module;

public partial class CURL
{
	//-------------------------------------------------------------------------
	public void SetLinkCursor(uint iResourceID)
	{
		m_hLinkCursor = LoadCursor(AfxGetResourceHandle(), iResourceID);
	}

	//-------------------------------------------------------------------------
	public int OnSetCursor(CWnd pWnd, uint nHitTest, uint message)
	{
		SetCursor(m_hLinkCursor);
		return 0;
	}
}
