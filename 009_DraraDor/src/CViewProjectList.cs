/// <summary>
/// List view that draws through CExListView, ignores opening an item and reports list ID 1000011.
/// Whether an item can be deleted is left to the base class.
/// </summary>
public class CViewProjectList : CExListView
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
	public override uint GetListID()
	{
		return 1000011;
	}
}
