/*
 * Fills a project list whose query is chosen at init from the current employee's security.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace webservicesUI.controls
{
	using webservicesUI.classes;
	using Privotia.Shared;

	/// <summary>
	///		Summary description for CProjectDropDownList.
	/// </summary>
 	[DefaultProperty("Text"), ToolboxData("<{0}:CProjectDropDownList runat=server></{0}:CProjectDropDownList>")]
	public class CProjectDropDownList : CDropDownList
	{
		protected override void OnInit(EventArgs eArgs)
		{
			base.OnInit (eArgs);
						
			CEmployeeSecurity objSecurity = Global.GetSecurity();
			// When HasLimitedAccess(114) is true, the limited query is used with $EMPLOYEEID$
			// replaced by this ID. Otherwise every project except ID 0 is listed, named by client
			// acronym plus project name and sorted by that name.
			TRACKIT_ID lngEmployeeID = Global.GetEmployeeID();

			// Check the employee's project access security level
			if (objSecurity.HasLimitedAccess((TRACKIT_ID)114L))
			{
				// Limited Access
				this.m_sSQL = WSCONSTANTS.SQL_LIST_PROJECT_LIMITED.Replace("$EMPLOYEEID$", lngEmployeeID.ToString());
			}
			else
				this.m_sSQL = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 ORDER BY NAME ASC";
		}
	}
}
