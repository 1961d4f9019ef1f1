/*
 * Base record-set class that CDataSet overrides; its constructor does nothing.
 */
namespace DraraDor
{
	internal partial class CRecSet
	{
		public CRecSet()
		{
		}
	}
}
