public partial class CPaging
{
	//-------------------------------------------------------------------------
	public void SetSQLFrom(string sSQLFrom)
	{
		// A null argument is stored as an empty string, so the SQL text never holds null after
		// this call.
		m_sSQLFrom = sSQLFrom ?? string.Empty;
	}

	//-------------------------------------------------------------------------
	public void SetSQLSelect(string sSQLSelect)
	{
		m_sSQLSelect = sSQLSelect ?? string.Empty;
	}
}
