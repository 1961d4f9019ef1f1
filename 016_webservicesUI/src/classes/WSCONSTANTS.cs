namespace webservicesUI
{
	/// <summary>
	/// The site's own constants: the lowest Internet Explorer version given the IE page layout, and shared list queries.
	/// </summary>
	public class WSCONSTANTS
	{
		public const int BROWSER_IE_MIN_VERSION = 5;
		public const string SQL_LIST_PROJECT_GROUP = "SELECT ID, NAME FROM [GROUP] WHERE TYPE='P' OR ID=0 ORDER BY NAME ASC";
		// the projects an employee of limited project access leads ($EMPLOYEEID$)
		public const string SQL_LIST_PROJECT_LIMITED = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 AND PROJECT.LEADER = $EMPLOYEEID$ ORDER BY NAME ASC";
	}
}
