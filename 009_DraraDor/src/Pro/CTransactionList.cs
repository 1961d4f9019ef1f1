/*
 * Keeps time entries in a pointer list. Load empties the list, adds one entry per record read from
 * a record set, and then closes that set.
 */
namespace Pro
{
	internal partial class CTransactionList : CPtrList
	{
		//-------------------------------------------------------------------------
		public POSITION FindTimeEntry(CTimeEntry pTimeEntry)
		{
			return Find(pTimeEntry);
		}

		//-------------------------------------------------------------------------
		public int Load(DraraDor.CRecSet gcRS)
		{
			// Start from an empty list.
			RemoveAllEntries();

			// Add one entry per record.
			while (gcRS.Read() != 0)
			{
				AddTimeEntry(gcRS);
			}

			// Load closes the record set itself once every row has been added.
			gcRS.Close();
			return 1;
		}

		//-------------------------------------------------------------------------
		public int IsModified()
		{
			return 0;
		}
	}
}
