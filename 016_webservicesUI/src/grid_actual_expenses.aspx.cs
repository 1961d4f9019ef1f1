/*
 * Shows a grid of actual expenses. On postback, OnInit reads the "GridAction" cookie as
 * "action:argument". For "reject" with a current record id cookie, it rejects that expense entry
 * through the approval workflow and removes its row from the table kept in session under "GRID".
 * OnPreRender writes a hidden formurl input for the view named by the "currView" query string, and
 * Page_Load puts the saved find text back into the search box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using webservicesUI.classes;
using webservicesUI.configuration;
using webservicesUI.controls;
using Privotia.Shared;

namespace webservicesUI 
{
	/// <summary>
	/// Summary description for grid.
	/// </summary>
	public class grid_actual_expenses : CPage
	{

		#region vars...
		protected System.Web.UI.WebControls.PlaceHolder formurlspace;
		protected System.Web.UI.WebControls.PlaceHolder phTitle;
		protected System.Web.UI.WebControls.TextBox txtFind;
		protected webservicesUI.controls.CGrid CGrid1;
		#endregion

		protected override void OnPreRender(EventArgs eArgs)
		{
			base.OnPreRender (eArgs);
			ControlCollection ctrlColl = this.formurlspace.Controls;
			// The value joins the view's form source with the view's name as the currview
			// parameter, and the view config is looked up by the same key both times.
			ctrlColl.Add(new LiteralControl("	<input type=hidden id=formurl name=formurl value='" + ((CConfigReader.CViewConfig)((CConfigReader)this.Page.Application["ConfigReader"]).View[Request.QueryString["currView"]]).Form.sSrc + "?currview=" + ((CConfigReader.CViewConfig)((CConfigReader)this.Page.Application["ConfigReader"]).View[Request.QueryString["currView"]]).sName + "'>"));
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			

			if(IsPostBack == true)
			{
				//handle save actions server side
				string sGridAction = HttpUtility.UrlDecode(CCookie.Get("GridAction"));
				string sCurrID = CCookie.Get("currID");
				string sGridArg = "";
				// IndexOf(":") > 0 needs a non-empty action before the colon, and "blank" or "-1"
				// as the current id means no record is selected.
				if (sGridAction != null && sGridAction.IndexOf(":") > 0 && sCurrID != "blank" && sCurrID != "-1")
				{
					int iLen;
					int iEnd = sGridAction.IndexOf(":");
					iLen = sGridAction.Length - 1;
					// For "reject:too high", iEnd is 6 and iLen is 14, so the argument is
					// Substring(7, 8) = "too high" and the action becomes "reject".
					sGridArg = sGridAction.Substring(iEnd+1,iLen - iEnd);
					sGridAction = sGridAction.Substring(0, iEnd);   

					if (sGridAction == "reject")
					{
						if((Request.Cookies["currID"] != null) && (Request.Cookies["currID"].Value != "blank"))
						{
							if(Request.Cookies["currID"].Value != "-1")
							{
								CApprove.RejectEntry(Request.Cookies["currID"].Value, sGridArg, CONSTANTS.WORKFLOW_TYPE_EXPENSES, m_objSessionToken);
								CDataTable vcUnapprovedList = (CDataTable)Session["GRID"];
								// The row is found by its ID, with single quotes doubled so an
								// apostrophe in the id stays inside the filter's string literal.
								DataRow[] vcRows = vcUnapprovedList.Select("ID='" + (CCookie.Get("currID") ?? "").Replace("'", "''") + "'");
								vcUnapprovedList.Rows.Remove(vcRows[0]);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	
		#region Event handlers
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["find"] != null && Request.Cookies["find"].Value != null)
			{
				string sFind = CCookie.Get("find");
				//M03621 fix: fixes crashing is user tries to type a percent and nothing else
				if (sFind.IndexOf("%") != -1 && sFind.Length == 1)
				{
					sFind = "";
				}
				if (sFind.Length > 0)
				{
					txtFind.Text = sFind;
				}
			}	
		}

		#endregion
	}

}
