/*
 * A bulk editor that applies chosen property changes to several selected employees at once. Each
 * property control is enabled on the client only when it should change; disabled inputs are not
 * posted, so the presence of a form key signals the change. The Apply button calls saveRecord,
 * which runs tempSave to build one EMPLOYEES XML batch and sends it to EmployeeSave. For each
 * selected employee, tempSave fetches the current record via EmployeeGetInfo, trims it, and
 * overwrites only the chosen attributes through RemoveXmlNode and UpdateAttribute, which share
 * m_xdoc and m_node. OnPreRender then either resets the controls after a successful save or
 * re-enables the ones whose values were posted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_employee_properties.
	/// </summary>
	public class frm_employee_properties : CPage
	{		
		protected CLabel lblEmployeePropertiesAccruals;
		protected CLabel lblEmployeePropertiesTimeApproval;
		protected CLabel lblEmployeePropertiesExpenseApproval;
		protected CLabel lblEmployeePropertiesAccrueStart;
		protected CLabel lblEmployeeProperties;
		protected CLabel lblEmployeePropertiesSecurity;
		protected CLabel lblEmployeePropertiesSecurityGroup;
		protected CLabel lblEmployeePropertiesEmployee;
		protected CLabel lblEmployeePropertiesWorkflow;
		protected HtmlInputCheckBox chkEmployeePropertiesAccrueStart;
		protected CDatePicker dtpEmployeePropertiesStartDate;
		protected CTextBox txtEmployeePropertiesAdjustment;
		protected CDropDownList ddlEmployeePropertiesSecurityGroup;
		protected CDropDownList ddlEmployeePropertiesTimeSheetApproval;
		protected CDropDownList ddlEmployeePropertiesExpenseApproval;
		protected CNestedListBox lstEmployeePropertiesEmployees;

		/// <summary>
		/// Set once for each employee inside tempSave; RemoveXmlNode and UpdateAttribute act on
		/// these, so they are only valid during that loop.
		/// </summary>
		protected XmlDocument m_xdoc;
		protected XmlNode m_node;
		protected CStringBuilderXML m_sbEmployeesXML;
		protected bool m_bValidIDs = false;
		/// <summary>
		/// Set by saveRecord and read by OnPreRender to decide whether to reset the controls.
		/// </summary>
		protected bool m_bSave;

		protected HtmlButton cmdApply;

		protected System.Collections.ArrayList m_arrlstEnabledControls;
		
		#region PageEvents
		/// <summary>
		/// Runs after the Apply click handler, so m_bSave already reflects this postback's save
		/// result.
		/// </summary>
		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender (eArgs);
			if (IsPostBack)
			{
				if (m_bSave)
				{
					// if a save occured, then blank out the controls
					ddlEmployeePropertiesExpenseApproval.SelectedIndex = 0;
					ddlEmployeePropertiesExpenseApproval.Enabled = false;					
					ddlEmployeePropertiesSecurityGroup.SelectedIndex = 0;
					ddlEmployeePropertiesSecurityGroup.Enabled = false;
					ddlEmployeePropertiesTimeSheetApproval.SelectedIndex = 0;
					ddlEmployeePropertiesTimeSheetApproval.Enabled = false;					
					lstEmployeePropertiesEmployees.SelectedIndex = 0;
					txtEmployeePropertiesAdjustment.Enabled = false;
					// Parses "0.00" with the US culture, then formats with "F" in the current
					// culture, so the box shows e.g. "0,00" where comma is the decimal separator.
					txtEmployeePropertiesAdjustment.Text = (double.Parse("0.00", CONSTANTS.CULTURE_US_ENGLISH)).ToString("F");
					dtpEmployeePropertiesStartDate.TEXT = DateTime.Now.ToShortDateString();
					dtpEmployeePropertiesStartDate.Enabled = false;					
				}
				else
				{
					//Capturing the controls that are checked.
					for ( int iIndex = 0; iIndex < Request.Form.Keys.Count; iIndex++)
					{
						// Disabled inputs are not posted, so finding a control's key means it was
						// enabled on the client and is re-enabled here to keep that state; the
						// date picker posts under its inner textbox's ID, hence
						// GetTextboxUniqueID.
						string strkey = Request.Form.Keys[iIndex].ToString();
						if( strkey == "ddlEmployeePropertiesTimeSheetApproval" )
						{
							//if the timesheet approval dropdown has the postback value, that means is checked.
							ddlEmployeePropertiesTimeSheetApproval.Enabled = true;
						}
						else if( strkey == "ddlEmployeePropertiesExpenseApproval" )
						{
							//if the expense approval dropdown has the postback value, that means is checked.
							ddlEmployeePropertiesExpenseApproval.Enabled = true;
						}
						else if( strkey == "ddlEmployeePropertiesSecurityGroup" )
						{
							//if the security group dropdown has the postback value, that means is checked.
							ddlEmployeePropertiesSecurityGroup.Enabled = true;
						}
						else if( strkey == "txtEmployeePropertiesAdjustment" )
						{
							//if the adjustment textbox has the postback value, that means is checked.
							txtEmployeePropertiesAdjustment.Enabled = true;
						}
						else if( strkey == (dtpEmployeePropertiesStartDate.GetTextboxUniqueID()) )
						{
							//if the date picker has the postback value, that means is checked.
							dtpEmployeePropertiesStartDate.Enabled = true;
						}
					}					
				}
			}
			else
			{				
				// On the first request the start-date picker starts disabled; the accrual checkbox
				// governs it on the client.
				dtpEmployeePropertiesStartDate.Enabled = false;
			
			}
		}
		#endregion
		#region Save
		/// <summary>
		/// Builds m_sbEmployeesXML for saveRecord; throws with the no-employee warning if nothing
		/// is selected or no property is chosen.
		/// </summary>
		protected void tempSave()
		{
			string			sMessage			= CResource.GetString("IDS_WARNING_NO_EMPLOYEE_FOR_PROPERTY");		
			string			sIDs				= "";
			string			sWorkFlowEmployeeID	= "";
			string			sWorkFlowManagerID	= "";
			string			sSecurity			= "";
			string			sAdjustment			= "";
			string			sStartDate			= "";			
			bool			bValidate			= false;			
			sIDs = Request.Form["lstEmployeePropertiesEmployees"];
			// A multi-select list with nothing selected posts no key, giving null here.
			if( sIDs == null )		
				throw new Exception( sMessage );
			// Several selected values posted under one name arrive comma-joined, e.g. "101,102"
			// becomes two IDs.
			string[] sEmployeeIds = sIDs.Split(',');
			//WorkFlow Employee
			if (Request.Form["ddlEmployeePropertiesTimeSheetApproval"] != null)
			{
				sWorkFlowEmployeeID = Request.Form["ddlEmployeePropertiesTimeSheetApproval"];
				// bValidate becomes true once any property is chosen; if none is, no employee is
				// processed and the method throws further down.
				bValidate = true;
			}
			//Work Flow Manager
			if (Request.Form["ddlEmployeePropertiesExpenseApproval"] != null)
			{
				sWorkFlowManagerID = Request.Form["ddlEmployeePropertiesExpenseApproval"];
				bValidate = true;
			}

			//Security Group
			if (Request.Form["ddlEmployeePropertiesSecurityGroup"] != null)
			{
				sSecurity = Request.Form["ddlEmployeePropertiesSecurityGroup"];
				bValidate = true;
			}			
			
			//StartDate
			if (chkEmployeePropertiesAccrueStart.Checked)
			{
				// The accrual start date is controlled by the checkbox rather than by the presence
				// of a form key.
				sStartDate = CValidate.ConvertDate("Accrue Start", dtpEmployeePropertiesStartDate.TEXT);
				bValidate = true;
			}

			//Adjustment
			if (Request.Form["txtEmployeePropertiesAdjustment"] != null)
			{
				// ConvertDouble returns the validated text, which is later written as-is into each
				// accrual row.
				sAdjustment = CValidate.ConvertDouble("Adjustment", Request.Form["txtEmployeePropertiesAdjustment"]);
				bValidate = true;
			}

			//Form Employee XML String	
			m_sbEmployeesXML = new CStringBuilderXML(false);
			// The wrapper element carries the employee schema namespace; the end tag is appended
			// only if at least one employee was processed.
			m_sbEmployeesXML.AppendStartTag("Employee:EMPLOYEES xmlns:Employee=\"http://www.privotia.com/schemas/employee.xsd\"");
			for( int iIndex = 0; iIndex < sEmployeeIds.Length; iIndex++)
			{
				// An entry posted as -100 is skipped and does not count towards m_bValidIDs.
				if( sEmployeeIds[ iIndex ] != "-100" )
				{
					if( bValidate )
					{
						m_bValidIDs = true;
						// The full current record is fetched so that unchanged attributes are
						// resent with their existing values.
						string sSingleResult = CDataWrapper.ExecuteMethod( "EmployeeGetInfo", CHelpers.BuildGetInfoIdXML( sEmployeeIds[ iIndex ] ), m_objSessionToken );
						//Parse String After it is returned from the EmployeeGetInfo
						m_xdoc = new XmlDocument();
						m_xdoc.LoadXml( sSingleResult );
						// m_node is the root element, so the paths passed to RemoveXmlNode must
						// name its direct children.
						m_node =  m_xdoc.FirstChild;

						//Remove extremeous Data
						RemoveXmlNode("/EMPLOYEE/CUSTOMFIELDS");
						RemoveXmlNode("/EMPLOYEE/NOTES");
						RemoveXmlNode("/EMPLOYEE/ADDRESSES");
						RemoveXmlNode("/EMPLOYEE/PHONES");


						//Changing Fields - Only update the information required;

						//Time Sheet Approval
						if(sWorkFlowEmployeeID != "")
						{
							UpdateAttribute( "TRAWORKFLOW", sWorkFlowEmployeeID );
						}

						//Expense Approval
						if(sWorkFlowManagerID!= "")
						{
							UpdateAttribute( "EXPWORKFLOW", sWorkFlowManagerID );
						}

						//Security Group
						if(sSecurity != "")
						{
							UpdateAttribute( "SECURITY", sSecurity);
						}

						// Every accrual row gets the same start date and adjustment when they are
						// set.
						XmlNodeList nodeList = m_xdoc.SelectNodes("/EMPLOYEE/EMPLOYEETIMATTACCS/EMPLOYEETIMATTACC");
						if( nodeList.Count > 0)
						{
							for( int iStep = 0; iStep < nodeList.Count; iStep++)
							{
								//Remove Nodes that are not in the schema
								nodeList[iStep].Attributes.Remove(nodeList[iStep].Attributes["TASNAME"]);
								nodeList[iStep].Attributes.Remove(nodeList[iStep].Attributes["ACCRUED"]);
								if(sStartDate!= "")
								{
									//Update starting date;
									nodeList[iStep].Attributes.GetNamedItem( "START" ).Value = CValidate.ConvertDate("StartDate", sStartDate);
								}
								if(sAdjustment != "")
								{
									//Update Accrue Adjustment Date;
									nodeList[iStep].Attributes.GetNamedItem( "ADJUSTMENT" ).Value = sAdjustment;
								}

							}
						}

						else
						{
							// With no accrual rows, the empty container element is removed from
							// the save.
							RemoveXmlNode("/EMPLOYEE/EMPLOYEETIMATTACCS");
						}
						// Each employee's trimmed document is appended whole inside the shared
						// wrapper.
						m_sbEmployeesXML.Append( m_xdoc.InnerXml);	

					}//End Validated
				}
			}
			// break out
			if( m_bValidIDs)
				m_sbEmployeesXML.AppendEndTag("Employee:EMPLOYEES");
			else
				throw new Exception( sMessage );
		}

		/// <summary>
		/// Any exception from building the batch or from the service is shown as a client alert
		/// instead of propagating.
		/// </summary>
		protected void saveRecord()
		{
			try
			{
				tempSave();
				CDataWrapper.ExecuteMethod( "EmployeeSave", m_sbEmployeesXML.ToString(), m_objSessionToken  );
				// on save clear controls
				this.m_bSave = true;
			}
			catch(Exception e)
			{
				//alert that no proper error.
				CClientScript.RegisterAlertScriptBlock( "alertbox", e.Message, this.Page, true);
				// Leaves m_bSave false so OnPreRender keeps the controls as posted.
				this.m_bSave = false;
				return;
			}

		}

		/// <summary>
		/// Removes the matching node from the root element, so the node must be a direct child of
		/// the root.
		/// </summary>
		protected void RemoveXmlNode(string sXpathQuery)
		{
			XmlNode Node = m_xdoc.SelectSingleNode(sXpathQuery);
			m_node.RemoveChild(Node);
		}

		/// <summary>
		/// The attribute must already exist on the root element; GetNamedItem returns null
		/// otherwise and setting Value would throw.
		/// </summary>
		protected void UpdateAttribute(string sAttribute, string sValue)
		{
			m_node.Attributes.GetNamedItem( sAttribute ).Value = sValue;
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit( EventArgs e )
		{
			// Substring test against the joined names, e.g. "opera" is found at index 14, so the
			// page renders for an uplevel browser.
			if( "netscape|gecko|opera".IndexOf( Request.Browser.Browser.ToLower() ) >= 0 )
			{
				ClientTarget = "Uplevel";
			}
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			
			base.OnInit( e );
			if( !IsPostBack )
			{
				// Users with limited team-leader access see only employees in groups they lead or
				// in group 0; $EMPLOYEEID$ is replaced by the current user's ID.
				if(m_esCurrentSecurity.HasLimitedAccess(TRACKIT_ID.TEAM_LEADER))
				{
					lstEmployeePropertiesEmployees.m_sSQL = ("SELECT [GROUP].NAME, FULLNAME=RTRIM(EMPLOYEE.LAST) + ', ' + RTRIM(EMPLOYEE.FIRST), EMPLOYEE.ID FROM [GROUP],EMPLOYEE WHERE EMPLOYEE.[GROUP]=[GROUP].ID AND [GROUP].HIDE='F' AND EMPLOYEE.ID>=100 AND ([GROUP].LEADER = $EMPLOYEEID$ OR EMPLOYEE.[GROUP] = 0)  ORDER BY [GROUP].NAME, EMPLOYEE.LAST, EMPLOYEE.FIRST").Replace("$EMPLOYEEID$", m_tidCurrentUserID.ToString());
				}
				else 
				{
					lstEmployeePropertiesEmployees.m_sSQL = "SELECT [GROUP].NAME, FULLNAME=RTRIM(EMPLOYEE.LAST) + ', ' + RTRIM(EMPLOYEE.FIRST), EMPLOYEE.ID FROM [GROUP],EMPLOYEE WHERE EMPLOYEE.[GROUP]=[GROUP].ID AND [GROUP].HIDE='F' AND EMPLOYEE.ID>=100 ORDER BY [GROUP].NAME, EMPLOYEE.LAST, EMPLOYEE.FIRST"; 
				}
				// Data sources and defaults are set only on the first request.
				lstEmployeePropertiesEmployees.Prefix = CCustomTerminology.GetTerminology( "<EG>" ) + ": ";	
				lstEmployeePropertiesEmployees.SelectionMode = ListSelectionMode.Multiple;
				
				ddlEmployeePropertiesSecurityGroup.m_sSQL = "SELECT ID, NAME FROM [GROUP] WHERE TYPE='S' AND ID<>0 ORDER BY NAME ASC";
				// Approval workflows are limited to non-template, non-project ones with ID 100 or
				// more, "T" for timesheets and "E" for expenses.
				ddlEmployeePropertiesTimeSheetApproval.m_sSQL = "SELECT [ID],[NAME] FROM [WORKFLOW] WHERE [ID]>=100 AND ([PROJECT]=0 AND [TEMPLATE]=-1)\tAND [TYPE]='T' ORDER BY [NAME]";
				ddlEmployeePropertiesExpenseApproval.m_sSQL = "SELECT [ID],[NAME] FROM [WORKFLOW] WHERE [ID]>=100 AND ([PROJECT]=0 AND [TEMPLATE]=-1)\tAND [TYPE]='E' ORDER BY [NAME]";
				txtEmployeePropertiesAdjustment.Text = "0.00";
				dtpEmployeePropertiesStartDate.DEFAULTDATE = DateTime.Now;	
			}
		}
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlEmployeePropertiesTimeSheetApproval.Load += new System.EventHandler(this.ddlEmployeePropertiesTimeSheetApproval_Load);
			this.ddlEmployeePropertiesExpenseApproval.Load += new System.EventHandler(this.ddlEmployeePropertiesExpenseApproval_Load);
			this.cmdApply.ServerClick += new System.EventHandler(this.cmdApply_ServerClick);

		}
		#endregion

		private void ddlEmployeePropertiesTimeSheetApproval_Load(object sender, System.EventArgs e)
		{
			// A "[None]" item with value "0" is inserted at index 0 on the first request only;
			// this is the entry OnPreRender selects after a save.
			if( !IsPostBack )
			{
				// insert a first item
				this.ddlEmployeePropertiesTimeSheetApproval.Items.Insert( 0, new ListItem( "[None]", 0L.ToString( CONSTANTS.CULTURE_US_ENGLISH ) ) );				
			}			
		}

		private void ddlEmployeePropertiesExpenseApproval_Load(object sender, System.EventArgs e)
		{
			if( !IsPostBack )
			{
				// insert a first item
				this.ddlEmployeePropertiesExpenseApproval.Items.Insert( 0, new ListItem( "[None]", 0L.ToString( CONSTANTS.CULTURE_US_ENGLISH ) ) );				
			}		
		}

		/// <summary>
		/// Entry point for a save; the result is reflected later in OnPreRender through m_bSave.
		/// </summary>
		private void cmdApply_ServerClick(object sender, System.EventArgs e)
		{
			saveRecord();		
		}
	}
}
