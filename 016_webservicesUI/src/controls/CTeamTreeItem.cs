namespace webservicesUI.controls
{
	using System;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using webservicesUI.classes;

	/// <summary>
	/// Extends CEmployeeTreeItem to work for teams
	/// </summary>
	public class CTeamTreeItem : CEmployeeTreeItem, INamingContainer
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CTeamTreeItem()
		{
		}
		/// <summary>
		/// Constructor with the team/project id params
		/// </summary>
		public CTeamTreeItem(string sID, string sPID, string sTitle) : base(sID, sPID, sTitle)
		{
		}
		/// <summary>
		/// Init Event. Assigns SQL to use
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnInit(EventArgs e)
		{
			// Base init runs first so its SQL and fields are set, then the image and employee ID
			// are overwritten for a team.
			base.OnInit(e);
			m_sFolderImage = "group_team.gif";
			m_sProjectID = m_sItemParentID;
			m_sEmployeeID = this.GetEmployeeID();
		}
		/// <summary>
		/// The team is stood in for by one of its employees; a team with no employees yields an
		/// empty string.
		/// </summary>
		protected virtual string GetEmployeeID()
		{
			// The team ID is normalised to a plain number before it is placed in the SQL text.
			string sGroupID = decimal.Parse(m_sItemID, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			CDataTable dt = new CDataTable(CDataWrapper.ExecuteQuery("SELECT TOP 1 ID FROM EMPLOYEE WHERE [GROUP]="+sGroupID, ((CPage) this.Page).GetSessionToken()));
			if (dt.Rows.Count == 0)
				return string.Empty;
			return dt.Rows[0]["ID"].ToString();
		}
	}
}
