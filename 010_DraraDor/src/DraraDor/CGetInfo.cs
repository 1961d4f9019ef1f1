namespace DraraDor
{
	/// <summary>
	/// The rest of CGetInfo: each GetInfo reply type parses its own XML (CCustomFieldGetInfo
	/// collects the text values), so the parse is left to the derived class.
	/// </summary>
	internal abstract partial class CGetInfo
	{
		protected abstract void ParseGetInfo();
	}
}
