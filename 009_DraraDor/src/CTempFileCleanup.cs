using static Module;

/// <summary>
/// A file that is already missing counts as a successful delete.
/// </summary>
public class CTempFileCleanup
{
	//-------------------------------------------------------------------------
	public int DeleteTempFile(string sFileName)
	{
		// Nothing to do if the file is already gone.
		if (FileExists(sFileName) == 0)
		{
			return 1;
		}

		// The result of DeleteFile is passed straight back to the caller.
		return DeleteFile(sFileName);
	}
}
