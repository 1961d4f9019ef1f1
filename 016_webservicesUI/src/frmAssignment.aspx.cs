namespace webservicesUI
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Privotia.Shared;
	using webservicesUI.classes;
	using webservicesUI.controls;

	public class frm_assignment : CPage
	{
		protected PlaceHolder				phProjects;
		protected CClientTreeItem			clProjects;
		protected CLabel					lblCLIENT;
		protected CDropDownList				ddlClients;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnPreRender(EventArgs eArgs)
		{
			// if this is the first load, select the "no client" setting
			// (faster than waiting for an event from a selection change)
			if(!IsPostBack)
			{
				// select the "ALL" option
				string sClient = "0";
				// IndexOf returns -1 when no item has the value "0". That -1 is then used as the
				// selected index unless a stored preference matches.
				int nIndex = ddlClients.Items.IndexOf(ddlClients.Items.FindByValue(sClient));

				// attempt to show the last client placed into focus instead
				if(CUserPrefCookie.GetPref("AssignmentsSelectedClient") != null)
				{
					string sPrefClient = CUserPrefCookie.GetPref("AssignmentsSelectedClient");
					int nPrefIndex = ddlClients.Items.IndexOf(ddlClients.Items.FindByValue(sPrefClient));
					// A stored client that is no longer in the list is ignored, and the default
					// "0" is used.
					if(nPrefIndex != -1)
					{
						nIndex = nPrefIndex;
						sClient = sPrefClient;
					}
				}

				// set the selected index
				ddlClients.SelectedIndex = nIndex;

				// pass the client ID
				clProjects.sClientID = sClient;
			}
			base.OnPreRender(eArgs);
		}
		
		#region Overridden Methods

		override protected void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			// if access is limited, show the list of clients who have assigned projects to the user, or who
			// have OPEN projects but no projects assigned to the user
			if(m_esCurrentSecurity.HasLimitedAccess(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
			{
				// The SQL is set before InitializeComponent, so it is in place before the list
				// loads its items.
				ddlClients.m_sSQL =
					"SELECT CLIENT.ID, CLIENT.NAME FROM CLIENT, PROJECT "
					+ "WHERE (PROJECT.LEADER = " + CDataWrapper.GetEmployeeID(m_objSessionToken) + " OR PROJECT.LEADER = 0) "
					+ "AND CLIENT.ID = PROJECT.CLIENT GROUP BY CLIENT.ID, CLIENT.NAME ORDER BY CLIENT.NAME ASC, CLIENT.ID ASC";
			}
			else
			{
				ddlClients.m_sSQL =
					"SELECT CLIENT.ID, CLIENT.NAME FROM CLIENT, PROJECT "
					+ "WHERE CLIENT.ID = PROJECT.CLIENT GROUP BY CLIENT.ID, CLIENT.NAME ORDER BY CLIENT.NAME ASC, CLIENT.ID ASC";
			}

			InitializeComponent();
		}

		#endregion

		#region Web Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddlClients.SelectedIndexChanged += new System.EventHandler(this.ddlClients_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Clears the current project list and pops up the project list based upon the retrieved
		/// Client ID.
		/// </summary>
		/// <param name="sender">The event's owner</param>
		/// <param name="e">The information associated with the event</param>
		private void ddlClients_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The tree's stored state is cleared before the new client ID is set, so projects from
			// the previous client are not kept.
			clProjects.ClearViewState();
			clProjects.sClientID = ((CDropDownList)sender).SelectedItem.Value;
			// set the preference
			CUserPrefCookie.SetPref("AssignmentsSelectedClient", clProjects.sClientID);
		}
	}
}
