/// <summary>
/// List view that draws through CExListView and ignores opening an item. It allows any item to be
/// deleted by returning 1 and reports list ID 1000013.
/// </summary>
public class CViewRegionList : CExListView
{
	//-------------------------------------------------------------------------
	public override void OnDraw(CDC pDC)
	{
		base.OnDraw(pDC);
	}

	//-------------------------------------------------------------------------
	public override void OnOpenItem(int iIndex)
	{
	}

	//-------------------------------------------------------------------------
	public override int CanDeleteItem(int iIndex)
	{
		return 1;
	}

	//-------------------------------------------------------------------------
	public override uint GetListID()
	{
		return 1000013;
	}
}
