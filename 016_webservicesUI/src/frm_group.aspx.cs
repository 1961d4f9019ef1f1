/*
 * Edits one group record, the first row of the GROUP table in m_dsCDataSet, along with its custom
 * fields. Page_Load picks a header image from m_sView and, on first load, sets the manager query
 * and the hide and archive boxes from that row. tempSave copies posted form values back into the
 * row and sets TYPE from the view, and saveRecord sends the GROUP and CUSTOMFIELDS tables as XML
 * to the GroupSave method. Choosing a manager reveals the as-of date picker, whose value tempSave
 * then writes to EFFDATE, while changeRecord hides it again for a new record.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using webservicesUI.classes;
using webservicesUI.controls;
using Privotia;
using Privotia.Shared.Xsd;
using Privotia.Shared.Resources;
using Privotia.Shared;
using System.Xml.Schema;
using Controls=Privotia.Shared.Controls;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_group.
	/// </summary>
	public class frm_group : CForm
	{
		#region Variables
		#region Controls
		protected CLabel	lblName;
		protected CTextBox txtName;		
		protected CLabel lblManager;
		protected webservicesUI.controls.CDropDownList	ddlManager;
		protected CLabel lblDescription;
		protected CTextBox txtDescription;
		protected System.Web.UI.WebControls.CheckBox	chkHide;
		protected webservicesUI.controls.CLabel			lblHide;
		protected webservicesUI.controls.CLabel			lblArchive;
		protected webservicesUI.controls.CCustomFields	ctrlCustomFields;
		protected webservicesUI.controls.CLabel lblAsOf;
		protected webservicesUI.controls.CDatePicker dpAsOf;
		protected System.Web.UI.WebControls.Image imgGroupName;
		protected System.Web.UI.WebControls.CheckBox chkARCHIVE;
		#endregion
		#endregion

		#region Event handling
		private void Page_Load(object sender, System.EventArgs e)
		{
		
			// A view not listed here leaves the image URL as the markup set it.
			switch(m_sView)
			{
				case "Project_Group":
					imgGroupName.ImageUrl = "images/forms/group_project.gif";
					break;
				case "Task_Group":
					imgGroupName.ImageUrl = "images/forms/group_task.gif";
					break;
				case "Teams":
					imgGroupName.ImageUrl = "images/forms/group_team.gif";
					break;
				case "Expense_Categories":
					imgGroupName.ImageUrl	= "images/forms/group_expense.gif";
					break;
			}

			if(!IsPostBack)
			{
				// Fill the ddlManager box
				DataRow	drRow;

				FillManagersList();
				// Only the first row is read, and HIDE and ARCHIVE are compared as strings with
				// DB_TRUE.
				if( m_dsCDataSet.Tables["GROUP"] != null )
				{
					drRow = m_dsCDataSet.Tables["GROUP"].Rows[0];

					chkHide.Checked = (string)drRow["HIDE"] == CONSTANTS.DB_TRUE;
					chkARCHIVE.Checked = (string)drRow["ARCHIVE"] == CONSTANTS.DB_TRUE;
				}
			}

			// If the user has limited access to task groups
			// then set 'Group Manager' to Read Only, its value will be set to the user.
			if(m_sView == "Task_Group" && m_esCurrentSecurity.HasLimitedAccess(CONSTANTS.TRACKIT_MODIFY_TASK_GROUP_MGR))
			{
				// This runs on postbacks too, so the lock holds after each reload; a disabled list
				// is not posted, so tempSave then leaves LEADER as it was.
				ddlManager.Enabled		=	false;
			}//endif
		}
		#endregion

		#region Overrides
		#region CreateAdditionalDatasetTables
		/******************************************************************************
			Function:			CreateAdditionalDatasetTables
			Description:		Adds additional information to the dataset
			Parameters:		    None
			Return:				None
		******************************************************************************/
		protected override void CreateAdditionalDatasetTables()
		{
			
		}
		#endregion

		#region FillManagersList
		private void FillManagersList()
		{
			// Only the query text is set here, for the list control to run; IDs below 100 are left
			// out and names show as "Last, First".
			ddlManager.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME " +
                "FROM EMPLOYEE WHERE ID >= 100 ORDER BY [LAST],[FIRST]";
		}
		#endregion

		#region tempSave(), saveRecord(), saveRec(string)
		protected override bool tempSave()
		{
			DataRow drRow	=	m_dsCDataSet.Tables["GROUP"].Rows[0];
			// Values come straight from the posted form by control name, not from the control
			// properties.
			NameValueCollection	nvParams		=	Request.Form;

			// Update Data
			drRow["NAME"]	=	nvParams["txtName"];
			drRow["DESC"]	=	nvParams["txtDescription"];
			// The picker is shown only after the manager selection changes, so EFFDATE is
			// rewritten only then.
			if(this.dpAsOf.Visible)
			{
				//update the effective date with the new managers
				string	iEffDate			=	CValidate.ConvertDate("As of",this.dpAsOf.TEXT);
				this.m_dsCDataSet.Tables["GROUP"].Rows[0]["EFFDATE"] = iEffDate;
			}
			string sLeader = nvParams["ddlManager"];
			// A missing ddlManager key keeps the stored leader rather than clearing it.
			if(sLeader != null)
				drRow["LEADER"]	= sLeader;

			switch(m_sView)
			{
				case "Project_Group":
					drRow["TYPE"]	=	CONSTANTS.GROUP_TYPE_PROJECT;
					break;
				case "Task_Group":
					drRow["TYPE"]	=	CONSTANTS.GROUP_TYPE_TASK;
					break;
				case "Teams":
					drRow["TYPE"]	=	CONSTANTS.GROUP_TYPE_EMPLOYEE;
					break;
				case "Expense_Categories":
					drRow["TYPE"]		=	CONSTANTS.GROUP_TYPE_EXPENSE;
					break;
			}
			// A checkbox posts "on" only when checked; an unchecked box is absent, which gives
			// DB_FALSE.
			drRow["HIDE"]	=	(nvParams["chkHide"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
			drRow["ARCHIVE"] = (nvParams["chkARCHIVE"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);


			// Custom field values are saved before the base save, and the method reports success
			// in every case.
			CustomFieldsSave();
			base.tempSave();
			return true;
		}

		/// <summary>
		/// Save the currently selected record
		/// </summary>
		public override void saveRecord()
		{
			string sMethodName = "GroupSave";

			CDataTable dt = m_dsCDataSet.Tables["GROUP"];

			// The GROUP table and the CUSTOMFIELDS table are wrapped under a Group:GROUPS root
			// with its namespace; the returned XML goes to the currID cookie and then to the base
			// save.
			string saveXML = CDataWrapper.ExecuteSaveMethod(sMethodName, 
				CXMLHelpers.BuildSaveXML(dt,
				new CDataTable[]{m_dsCDataSet.Tables["CUSTOMFIELDS"]},
				"Group:GROUPS xmlns:Group=\"http://www.privotia.com/schemas/group.xsd\"",
				"Group:GROUPS"),
				m_objSessionToken);

			CCookie.Set("currID", saveXML);
			base.saveRecord(saveXML);
		}
		#endregion

		#endregion

		#region Web Overrides
		protected override void OnInit(EventArgs e)
		{
			// Required for Web Form Designer support
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			ddlManager.SelectedIndexChanged += new EventHandler(ddlManager_SelectedIndexChanged);
			this.ddlManager.Load += new System.EventHandler(this.ddlManager_Load);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion

		#region ddlManager functions
		private void ddlManager_Load(object sender, System.EventArgs e)
		{
			// "[None]" with value 0 goes first unless the first item already has value 0, so
			// repeated loads do not add it twice.
			if(this.ddlManager.Items[0] == null || this.ddlManager.Items[0].Value != "0")
				//Insert a [None] listitem at the index 0
				this.ddlManager.Items.Insert(0, new ListItem("[None]", "0"));
		}

		private void ddlManager_SelectedIndexChanged(object sender, EventArgs e)
		{
			//make visible al the controls
			lblAsOf.Visible	= true;
			dpAsOf.Visible	= true;
		}
		#endregion

		#region changeRecord 
		/// <summary>
		/// Initializes the page for adding a new record
		/// </summary>
		protected override void changeRecord()
		{
			base.changeRecord();
			// An ID of "-1" marks a new record, so both boxes are cleared and the as-of date is
			// hidden.
			if(m_sCurrentID == (-1).ToString())
			{
				//uncheck all the checbox controls
				this.chkARCHIVE.Checked	= false;
				this.chkHide.Checked	= false;
				
				lblAsOf.Visible	= false;
				dpAsOf.Visible	= false;
			}
		}
		#endregion


	}//end class frm_group
}
