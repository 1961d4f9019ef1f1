/*
 * Shows one client's projects as a list of project tree items and keeps the fetched project rows
 * in a data set held in session, so postbacks reuse them. OnInit replaces that data set on each
 * first request. CreateChildControls reads or fills the table for this client and adds one
 * CProjectTreeItem per row. Render emits only those children, with no wrapping tag. ClearViewState
 * drops the cached tables so a later build queries again.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;

using webservicesUI.classes;

[assembly:TagPrefix("controls", "controls")]

namespace webservicesUI.controls
{
	[ToolboxData("<{0}:CClientList runat=server></{0}:CClientList>")]
	[Category("Appearance")]
	[DefaultValue("")]
	public class CClientTreeItem : WebControl, INamingContainer
	{
		protected CConfigReader.CViewConfig m_vcViewConfig;
		protected string m_sView;
		protected CEmployeeSecurity m_esCurrentSecurity;
		/// <summary>
		/// Kept in view state so the client survives postbacks; it reads as "0" until assigned,
		/// which gives the cache key "Projects0".
		/// </summary>
		internal string sClientID
		{
			get
			{
				if (ViewState["sClientID"] == null)
					return "0";
				else
					return ViewState["sClientID"].ToString();
			}
			set
			{
				ViewState["sClientID"] = value;
			}
		}

		public CClientTreeItem()
		{
		}

		/// <summary>
		/// A fresh request or a lost session gets an empty data set, so cached project tables last
		/// only across the postbacks of one page visit.
		/// </summary>
		protected override void OnInit(EventArgs eArgs)
		{
			if(Page.Session["ASSIGNMENTDATASET"] == null || Page.IsPostBack == false)
				Page.Session["ASSIGNMENTDATASET"] = new CDataSet();

		}

		protected override void CreateChildControls()
		{
			m_sView = Page.Request.QueryString["currView"];
			m_vcViewConfig = (CConfigReader.CViewConfig) ((CConfigReader) Page.Application["ConfigReader"]).View[m_sView];
			m_esCurrentSecurity = Global.GetSecurity();
			object oSessionToken = ((CPage) Page).GetSessionToken();
			// The ASSIGN preference is fetched once per visit and cached in session as a string.
			if(!Page.IsPostBack)
				Page.Session["PREFASSIGN"] = CApplicationHandler.GetPreference("ASSIGN", oSessionToken).ToString();
			CDataSet dsAssignmentData = ((CDataSet) Page.Session["ASSIGNMENTDATASET"]);
			CDataTable dtProjectData;
			Privotia.Shared.TRACKIT_ID lngEmployeeID = CDataWrapper.GetEmployeeID(oSessionToken);
			// Children are built once; the project list is queried only when this client's cached projects
			// table is absent or empty, so an empty result is fetched again on the next request.
			if( sClientID != null && this.HasControls() == false)
			{
				// One cache table per client: client 12, for example, uses the table "Projects12"
				// in the shared data set.
				string sProjectsTable = "Projects" + sClientID;
				if(dsAssignmentData.Tables.Contains(sProjectsTable) == false ||
					dsAssignmentData.Tables.Contains(sProjectsTable) == true &&
					dsAssignmentData.Tables[sProjectsTable].Rows.Count == 0)
				{
					dtProjectData = new CDataTable();
					Privotia.Shared.CStringBuilderSQL sbXMLQuery = new Privotia.Shared.CStringBuilderSQL();
					sbXMLQuery.Append("SELECT ID, NAME, LINK FROM PROJECT WHERE");
					// With limited access, the list is narrowed to projects led by the current
					// employee or with leader 0. Otherwise every project of the client with an ID
					// above 0 is listed. Both queries sort by name.
					if( ((CEmployeeSecurity) m_esCurrentSecurity).HasLimitedAccess((Privotia.Shared.TRACKIT_ID) 114L))
					{
						sbXMLQuery.Append(" (LEADER = ", (Int64)lngEmployeeID);
						sbXMLQuery.Append(" OR LEADER = 0) AND CLIENT=" , sClientID);
						sbXMLQuery.Append(" AND ID > 0 ORDER BY NAME ASC");
						dtProjectData.ReadMultipleXmlElements(CDataWrapper.ExecuteQuery(sbXMLQuery.ToString(), oSessionToken));
					}
					else
					{
						sbXMLQuery.Append(" CLIENT=", sClientID);
						sbXMLQuery.Append(" AND ID > 0 ORDER BY NAME ASC");
						dtProjectData.ReadMultipleXmlElements(CDataWrapper.ExecuteQuery(sbXMLQuery.ToString(), oSessionToken));
					}
					dsAssignmentData.Tables.Add(dtProjectData, sProjectsTable);
				}
				else
					dtProjectData = dsAssignmentData.Tables[sProjectsTable];

                 for(int i=0; i<=dtProjectData.Rows.Count-1; i++)
                 {
					 DataRow drRow = dtProjectData.Rows[i];
                     // Only the name is HTML-encoded; the ID and the link are passed on as they
                     // were read from the row.
                     Controls.Add(new CProjectTreeItem(drRow["ID"].ToString(), HttpUtility.HtmlEncode(drRow["NAME"].ToString()), drRow["LINK"].ToString()));
                 }
			}
		}


		/// <summary>
		/// Without the session data set, the next build of children finds no cached table and
		/// queries the projects again.
		/// </summary>
		internal void ClearViewState()
		{
			Page.Session["ASSIGNMENTDATASET"] = new CDataSet();
			base.ClearChildViewState();
		}

		protected override void Render(HtmlTextWriter htwWriter)
		{
			RenderChildren(htwWriter);
		}
	}
}
