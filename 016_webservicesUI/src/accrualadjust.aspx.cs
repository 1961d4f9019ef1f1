using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI
{
	/// <summary>
	/// Lets the user adjust the accrued hours of a task from a given date.
	/// </summary>
	public class frm_accrualadjust : CPage
	{
		#region Custom Controls

		protected CDatePicker dteAccrueFrom;
		protected CTextBox txtAdjustment;
		protected System.Web.UI.WebControls.Button cmdOK;

		#endregion

		#region Variables
		
		private string sStartDate;

		private string sAdjustment;

		private string sTask;

		/// <summary>
		/// Used to collect the error messages before displaying them on the client side.
		/// </summary>
		public CStringBuilderEx sbexMessage;

		#endregion

		#region Event Handlers
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reads the start date, adjustment and task from the query string and sets up the controls.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			sStartDate = Request.QueryString["StartDate"];
			sAdjustment = Request.QueryString["Adjustment"];
			sTask = Request.QueryString["Task"];

			// Convert.ToDateTime returns DateTime.MinValue when StartDate is absent, and throws
			// FormatException when it cannot be parsed.
			dteAccrueFrom.DEFAULTDATE = Convert.ToDateTime(sStartDate);
			txtAdjustment.Text = sAdjustment;
			dteAccrueFrom.TOP = "43";
			dteAccrueFrom.LEFT = "70";
			dteAccrueFrom.TEXTWIDTH = Unit.Pixel(182);

			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		#endregion

		#region Web Form Designer generated code
		
		private void InitializeComponent()
		{    
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.ID = "frm_accrualadjust";
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		
		/// <summary>
		/// Sends the user back to the accrued date change window
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveRecord();			
			}
			catch(Exception ex)
			{
				// Any failure, including a missing currID cookie or a bad date or number, becomes
				// an alert, and the opener is left untouched.
				CClientScript.RegisterAlertScriptBlock("accrualadjusterror",ex.Message,Page,true);
			}
		}

		/// <summary> 
		/// Updates the accrued hours on the task.
		/// </summary>
		protected void SaveRecord()
		{
			CStringBuilderXML sbXML;
			sbXML = new CStringBuilderXML(false);
			sbXML.AppendStartTag("AdjustAccrual:ADJUSTACCRUALS xmlns:AdjustAccrual=\"http://www.privotia.com/schemas/adjustaccrual.xsd\"");
			sbXML.AppendStartTagNoClose("ADJUSTACCRUAL");
			sbXML.Append(" EMPLOYEE=\"",Request.Cookies["currID"].Value);
			sbXML.Append("\" TASK=\"",sTask);
			sbXML.Append("\" START=\"",CValidate.ConvertDate("Date",dteAccrueFrom.TEXT));
			sbXML.Append("\" ADJUSTMENT=\"",CValidate.ConvertDouble("Adjustment",txtAdjustment.Text));
			sbXML.Append("\"/>");
			sbXML.AppendEndTag("AdjustAccrual:ADJUSTACCRUALS");

			string sResult = CDataWrapper.ExecuteMethod("EmployeeAdjustAccrual", sbXML, m_objSessionToken);
			// Recalculate and show values with XMLResult from AdjustEmployeeAccrual
			CDataTable dtAccrued = new CDataTable(sResult);
			// The result table is given this name before it reaches AccrualChange.
			dtAccrued.TableName = "EMPLOYEETIMATTACC";
			CHelpers.AccrualChange(dtAccrued);
			
			// This runs only when the save and the recalculation did not throw. It resubmits the
			// opener's first form so it redisplays, then closes this popup.
			Response.Write("<script lanuage=\"JavaScript\">");
			Response.Write("window.opener.document.forms[0].submit();");
			Response.Write("this.close();");
			Response.Write("</script>");
		}

		private void ValidateForm()
		{
			sbexMessage = new CStringBuilderEx();
			
			// Validate the date and the amount from the user.
			if(!((CTextBox)dteAccrueFrom.Controls[0]).Validate())
			{
				sbexMessage.Append("Please make sure the Date is in yyyy-mm-dd format");
				sbexMessage.Append("\n");
			}
			if(!txtAdjustment.Validate())
			{
				sbexMessage.Append("Adjustment must be Numeric");
				sbexMessage.Append("\n");
			}

			// If there are any error then provide an alert box to inform the user.
			if(sbexMessage.Length > 0)
			{
				// All messages are joined by newlines into a single alert, shown only when at
				// least one check failed.
				CClientScript.RegisterAlertScriptBlock("alertbox" , sbexMessage.ToJScriptString(), Page, true);
			}

		}

	}
}
