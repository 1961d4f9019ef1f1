/*
 * Lets a user pick projects, employees or teams, and tasks or task groups from three lists, then
 * sends the whole selection as one XML document to assign or unassign them in bulk. On the first
 * request OnInit sets the SQL each list loads, narrowing it to rows the current user leads (or
 * rows with leader 0) when the security object reports limited access. The two dropdowns swap a
 * list's SQL between individual and group sources and reload it. On a postback whose "action"
 * cookie holds "assign" or "unassign", Page_Load checks the matching right, builds the XML with
 * BuildAssignXml, calls the data wrapper and then clears the cookie, whether the call succeeds or
 * throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;

using Privotia.Shared;

using webservicesUI.classes;


namespace webservicesUI
{
    /// <summary>
    /// Summary description for frm_quickassign.
    /// </summary>
    public class frm_quickassign : CPage
    {
        /// <summary>
        /// Index 0 lists employees and index 1 lists teams; the same index later sets
        /// ASSIGNEMPLOYEE in the XML and picks the validation message.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlEmployees;
        /// <summary>
        /// Index 0 lists tasks and index 1 lists task groups; the same index later sets ASSIGNTASK
        /// in the XML.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlTasks;

        /// <summary>
        /// Each list loads the rows of its m_sSQL; the values of its selected items become the ID
        /// entries sent by BuildAssignXml.
        /// </summary>
        protected webservicesUI.controls.CListBox lstProjects;
        protected webservicesUI.controls.CListBox lstEmployees;
        protected webservicesUI.controls.CListBox lstTasks;
        
        protected webservicesUI.controls.CLabel lblProjects;
        protected System.Web.UI.WebControls.Literal literalHiddenMessage;

        protected System.Web.UI.HtmlControls.HtmlInputButton cmdAssign;
        protected System.Web.UI.HtmlControls.HtmlInputButton cmdUnassign;
        protected System.Web.UI.WebControls.Label lblWarning;

    #region WebForm Designer generated code
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The text is HTML-encoded before it goes into the value attribute, so a quote in the
            // terminology-embedded string cannot end the attribute early.
            string sHidden = classes.CCustomTerminology.EmbedTerminology(CResource.GetString("IDS_QUICK_ASSIGN_UNASSIGN_CONFIRM"));
            sHidden = HttpUtility.HtmlEncode(sHidden);

            // Written straight to the response during Load, so it comes out ahead of the rendered
            // form markup.
            Response.Write("<input type='hidden' id='hdnMessage' value=\"" + sHidden + "\">");

            // On the first request, when the ASSIGN preference equals DB_TRUE, the employee
            // dropdown is forced to teams and locked so that only teams can be chosen.
            if ((!IsPostBack) && (Privotia.Shared.CONSTANTS.DB_TRUE == CApplicationHandler.GetPreference("ASSIGN", m_objSessionToken)))
            {
                ddlEmployees.SelectedIndex = 1;
                // Setting SelectedIndex in code raises no SelectedIndexChanged event, so the
                // handler is called directly to load the team SQL now; it reads only the sender,
                // so null EventArgs is harmless.
                this.ddlEmployees_SelectedIndexChanged(ddlEmployees,null);
                ddlEmployees.Enabled = false;
            }
            


            // The buttons are disabled in the rendered HTML through the disabled attribute;
            // the posted action below checks these rights again.
            if(!m_esCurrentSecurity.HasModify((TRACKIT_ID)101))
                cmdAssign.Attributes.Add("disabled", "true");

            if(!m_esCurrentSecurity.HasDelete((TRACKIT_ID)101))
                cmdUnassign.Attributes.Add("disabled", "true");

            // A null or empty cookie means a postback with no pending action, such as a dropdown
            // change, so nothing is sent.
            if(IsPostBack && classes.CCookie.Get("action") != null && classes.CCookie.Get("action") != "")
            {
                try
                {
                    // The matching right is checked again here; if it is missing, no call is made
                    // and the cookie is still cleared below.
                    if(classes.CCookie.Get("action") == "assign" && m_esCurrentSecurity.HasModify((TRACKIT_ID)101))
                    {
                        classes.CDataWrapper.QuickAssign(BuildAssignXml(), m_objSessionToken);
                        CHelpers.dialogBox("Assign Complete", false);
                    }
                    else if (classes.CCookie.Get("action") == "unassign" && m_esCurrentSecurity.HasDelete((TRACKIT_ID)101))
                    {
                        classes.CDataWrapper.QuickUnassign(BuildAssignXml(), m_objSessionToken);
                        CHelpers.dialogBox("Unassign Complete", false);
                    }
            
                    // Clearing the cookie stops a later postback, such as a dropdown change, from
                    // running the same assign or unassign again.
                    classes.CCookie.Set("action","");
                }
                catch (Exception ex)
                {
                    // Validation messages from ValidateAssignment and errors from the data wrapper
                    // both end up here and are shown as an alert.
                    CClientScript.RegisterAlertScriptBlock("Exception", ex.Message, this, true);
                    classes.CCookie.Set("action","");
                }
            }
        }

		/// <summary>
		/// The base page is initialised first; then, on the first request only, the dropdown
		/// captions get custom terminology and each list is given its SQL.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//--------------------
			// Let the base page do any initing it may need.
			//--------------------
			base.OnInit(e);

			//---------------
			// The first this we do is populate the data sets for the items we will be listing, if this is the first time
			// they have hit this page.
			//---------------
			if(!IsPostBack)
			{	
				//populate the project dropdown lists with the custom terminology

				this.ddlEmployees.Items[0].Text = CCustomTerminology.EmbedTerminology(ddlEmployees.Items[0].Text);
				this.ddlEmployees.Items[1].Text = CCustomTerminology.EmbedTerminology(ddlEmployees.Items[1].Text);

				this.ddlTasks.Items[0].Text = CCustomTerminology.EmbedTerminology(ddlTasks.Items[0].Text);
				this.ddlTasks.Items[1].Text = CCustomTerminology.EmbedTerminology(ddlTasks.Items[1].Text);
				
				// With limited access, only projects the current user leads or projects with
				// leader 0 are listed; both variants leave out ID 0 and LINK 'T' and show the
				// trimmed client ACR joined to the project name.
				if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)114)))
					lstProjects.m_sSQL = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE  (LEADER = " + m_tidCurrentUserID.ToString() + " OR LEADER=0)  AND PROJECT.ID <> 0 AND PROJECT.LINK <> 'T' ORDER BY NAME ASC";
				else
                    lstProjects.m_sSQL = "SELECT PROJECT.ID,RTRIM(CLIENT.ACR)+PROJECT.NAME AS 'NAME' FROM PROJECT JOIN CLIENT ON CLIENT.ID = PROJECT.CLIENT WHERE PROJECT.ID <> 0 AND PROJECT.LINK <> 'T' ORDER BY NAME ASC";
					
				//----------------
				//-- we need to verify the rights if the employee has types of view security at all, we filter the list appropriately
				if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)106)))
					lstEmployees.m_sSQL = "SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS NAME FROM EMPLOYEE JOIN [GROUP] ON EMPLOYEE.[GROUP] = [GROUP].ID WHERE EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$) OR  (EMPLOYEE.[GROUP] = 0) ORDER BY [LAST],[FIRST]".Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
				else
					lstEmployees.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
				
				//-----------
				//-- Task Lists
				//-----------
				
				//--we need to verify the rights if the employee has types of view security at all, we filter the list appropriately
				if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)118)))
					lstTasks.m_sSQL = "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' AND (LEADER = " + m_tidCurrentUserID.ToString() + " OR LEADER = 0) ORDER BY NAME ASC;";
				else
					lstTasks.m_sSQL = "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND   RTRIM(OUTSIDE) = '' ORDER BY NAME ASC";
			}
			// Called on every request, not only the first, so the dropdown handlers and Page_Load
			// are attached on postbacks too.
			InitializeComponent();
		}


		private void InitializeComponent()
		{    
            ddlEmployees.SelectedIndexChanged += new System.EventHandler(this.ddlEmployees_SelectedIndexChanged);
            ddlTasks.SelectedIndexChanged += new System.EventHandler(this.ddlTasks_SelectedIndexChanged);

            this.ID = "frm_quickassign";
		    this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        /// <summary>
        /// m_bRefresh is set and the SQL is rebuilt for the chosen index before GetData reloads the
        /// list. Case 0 lists employees with ID 100 or more, and case 1 lists groups of TYPE 'T'.
        /// Any other index keeps the earlier SQL but still reloads.
        /// </summary>
        private void ddlEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lstEmployees.m_bRefresh = true;
            switch(((DropDownList)sender).SelectedIndex)
            {
                case 0: //employees
                    if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)106)))
                        lstEmployees.m_sSQL = "SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS NAME FROM EMPLOYEE JOIN [GROUP] ON EMPLOYEE.[GROUP] = [GROUP].ID WHERE EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$) OR  (EMPLOYEE.[GROUP] = 0) ORDER BY [LAST],[FIRST]".Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
                    else
                        lstEmployees.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
                    break;
                case 1: //teams
                    if (this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)106)))
                        lstEmployees.m_sSQL = "SELECT ID,NAME FROM [GROUP] WHERE TYPE= 'T' AND ID <> 0 AND (LEADER = 0 OR LEADER = " + m_tidCurrentUserID.ToString() + ") ORDER BY NAME ASC";
                    else
                        lstEmployees.m_sSQL = "SELECT ID, NAME FROM [GROUP] WHERE TYPE = 'T' AND ID <> 0 ORDER BY NAME ASC";
                    break;
            }
            lstEmployees.GetData();
        }

        /// <summary>
        /// Case 0 lists TASK rows with a blank OUTSIDE value, and case 1 lists GROUP rows of TYPE
        /// 'A'. The group case checks its own security id, not the one used for the task list.
        /// </summary>
        private void ddlTasks_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lstTasks.m_bRefresh = true;
            switch(((DropDownList)sender).SelectedIndex)
            {
                case 0: //Regular Task List Load
                    if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)118)))
                        lstTasks.m_sSQL = "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND RTRIM(OUTSIDE) = '' AND (LEADER = " + m_tidCurrentUserID.ToString() + " OR LEADER = 0) ORDER BY NAME ASC;";
                    else
                        lstTasks.m_sSQL =  "SELECT ID, NAME FROM TASK WHERE ID <> 0 AND   RTRIM(OUTSIDE) = '' ORDER BY NAME ASC";
                    break;
                case 1: //Task Group List Load
                    if(this.m_esCurrentSecurity.HasLimitedAccess(((TRACKIT_ID)108)))
				        lstTasks.m_sSQL = "SELECT ID, NAME FROM [GROUP] WHERE TYPE = 'A' AND RTRIM(OUTSIDE) = ''  AND (LEADER = $EMPLOYEEID$ OR LEADER = 0) ORDER BY NAME ASC".Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
                    else
                        lstTasks.m_sSQL = "SELECT ID, NAME FROM [GROUP] WHERE TYPE = 'A' AND RTRIM(OUTSIDE) = ''  ORDER BY NAME ASC";
                    break;
            }
            lstTasks.GetData();
        }

        /// <summary>
        /// The button caption drives the toggle and is compared case-insensitively. "Select All"
        /// selects every project and the caption becomes "Unselect All"; any other caption clears
        /// every selection and the caption goes back to "Select All".
        /// </summary>
        private void cmdSelectAllProjects_Click(object sender, System.EventArgs e)
        {
            if (((Button)sender).Text.ToLower() == "select all")
            {
                foreach (ListItem i in lstProjects.Items)
                {
                    i.Selected = true;
                }
                ((Button)sender).Text = "Unselect All";
            }
            else
            {
                foreach (ListItem i in lstProjects.Items)
                {
                    i.Selected = false;
                }
                ((Button)sender).Text = "Select All";
            }

        }

        /// <summary>
        /// Same caption-driven toggle as for projects, applied to the employee or team list.
        /// </summary>
        private void cmdSelectAllEmployees_Click(object sender, System.EventArgs e)
        {
            if (((Button)sender).Text.ToLower() == "select all")
            {
                foreach (ListItem i in lstEmployees.Items)
                {
                    i.Selected = true;
                }
                ((Button)sender).Text = "Unselect All";
            }
            else
            {
                foreach (ListItem i in lstEmployees.Items)
                {
                    i.Selected = false;
                }
                ((Button)sender).Text = "Select All";
            }
        }

        /// <summary>
        /// Same caption-driven toggle, applied to the task or task-group list.
        /// </summary>
        private void cmdSelectAllTasks_Click(object sender, System.EventArgs e)
        {
            if (((Button)sender).Text.ToLower() == "select all")
            {
                foreach (ListItem i in lstTasks.Items)
                {
                    i.Selected = true;
                }
                ((Button)sender).Text = "Unselect All";
            }
            else
            {
                foreach (ListItem i in lstTasks.Items)
                {
                    i.Selected = false;
                }
                ((Button)sender).Text = "Select All";
            }
        }

        /// <summary>
        /// Throws with resource text if no project is selected, or else if no employee or team is
        /// selected, picking the message by dropdown index. Tasks are not checked, so an empty task
        /// selection passes.
        /// </summary>
        protected void ValidateAssignment()
        {
            if(lstProjects.SelectedIndex == -1)
                throw (new Exception(CResource.GetString("IDS_QUICK_ASSIGN_SELECT_PROJECT")));
            else if((lstEmployees.SelectedIndex == -1))
                if(ddlEmployees.SelectedIndex == 0)
                    throw (new Exception(CResource.GetString("IDS_QUICK_ASSIGN_SELECT_EMPLOYEE")));
                else
                    throw (new Exception(CResource.GetString("IDS_QUICK_ASSIGN_SELECT_TEAM")));
        }


        /// <summary>
        /// Validation runs first, so a missing selection throws before any XML is built. Example:
        /// projects 5 and 9, team 12 with the dropdown on index 1, and no task give two ID entries
        /// under PROJECTS, one under EMPLOYEES, none under TASKS, and ASSIGNEMPLOYEE "F".
        /// </summary>
        protected string BuildAssignXml()
        {
            ValidateAssignment();

            CStringBuilderXML sbexQuickAssign = new CStringBuilderXML(false);


            sbexQuickAssign.Append("<QuickAssign:QUICKASSIGN xmlns:QuickAssign=\"http://www.privotia.com/schemas/quickassign.xsd\" ");
            // This attribute is always "T", whichever task source is selected.
            sbexQuickAssign.Append(" ASSIGNTASKSWITHTASKGROUP=\"T\" ");
            
            if(ddlEmployees.SelectedIndex==0)
                sbexQuickAssign.Append("ASSIGNEMPLOYEE=\"T\" ");
            else
                sbexQuickAssign.Append("ASSIGNEMPLOYEE=\"F\" ");

            // This attribute ends with ">", which closes the root start tag, so it must stay the
            // last attribute appended.
            if(ddlTasks.SelectedIndex==0)    
                sbexQuickAssign.Append("ASSIGNTASK=\"T\">");
            else
                sbexQuickAssign.Append("ASSIGNTASK=\"F\">");

            sbexQuickAssign.AppendStartTag("PROJECTS");
            // Items are visited in list order, and each selected value is appended exactly as
            // stored in the list item.
            for (int i = 0 ; i <= lstProjects.Items.Count-1 ; i++ )
            {
                if(lstProjects.Items[i].Selected)
                {
                    sbexQuickAssign.AppendStartTag("ID");
                    sbexQuickAssign.Append(lstProjects.Items[i].Value);
                    sbexQuickAssign.AppendEndTag("ID");
                }
            }
            sbexQuickAssign.AppendEndTag("PROJECTS");

            sbexQuickAssign.AppendStartTag("EMPLOYEES");
            for (int i = 0 ; i <= lstEmployees.Items.Count-1 ; i++ )
            {
                if(lstEmployees.Items[i].Selected)
                {
                    sbexQuickAssign.AppendStartTag("ID");
                    sbexQuickAssign.Append(lstEmployees.Items[i].Value);
                    sbexQuickAssign.AppendEndTag("ID");
                }
            }
            sbexQuickAssign.AppendEndTag("EMPLOYEES");

            sbexQuickAssign.AppendStartTag("TASKS");
            for (int i = 0 ; i <= lstTasks.Items.Count-1 ; i++ )
            {
                if(lstTasks.Items[i].Selected)
                {
                    sbexQuickAssign.AppendStartTag("ID");
                    sbexQuickAssign.Append(lstTasks.Items[i].Value);
                    sbexQuickAssign.AppendEndTag("ID");
                }
            }
            sbexQuickAssign.AppendEndTag("TASKS");


            // The closing tag must match the prefixed root name opened at the start.
            sbexQuickAssign.Append("</QuickAssign:QUICKASSIGN>");
            return sbexQuickAssign.ToString();
        }
    }
}
