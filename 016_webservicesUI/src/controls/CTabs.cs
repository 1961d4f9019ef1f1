/*
 * Writes a tab-strip table for the view named by the currView query value, using the tab flags
 * from the application's ConfigReader. The Data tab is drawn selected, with pipe images on both
 * sides, and each further enabled tab is drawn unselected by AddUnselectedTab or AddAdvancedTab.
 * All helpers share one cell counter passed by reference, which numbers the cells cell1, cell2 and
 * so on. A hidden cellCount input ends the strip with the last number used, and every tab's click
 * passes the current query string on to its page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using Privotia.Shared;

namespace webservicesUI.controls
{
	/// <summary>
	///		Summary description for CTabs.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CTabs runat=server></{0}:CTabs>")]
	public class CTabs : WebControl
	{
		public string sHtmlOutput;

		protected override void Render(HtmlTextWriter output) 
		{
			CStringBuilderEx sbHtmlOutput = new CStringBuilderEx();
			// Needs Application["ConfigReader"] to hold a view entry for the currView query value.
			classes.CConfigReader.CTabsConfig tabCon = ((classes.CConfigReader.CViewConfig)((classes.CConfigReader)Page.Application["ConfigReader"]).View[Page.Request.QueryString["currView"]]).Tabs;

			// Cell numbers start at 1; the Data section uses three of them and each other tab uses
			// two.
			int iCellCounter = 1;

			sbHtmlOutput.Append("\n<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\">\n\t<tr\n>");

			if (tabCon.Data)
			{
				// Data Tab

				// Starting left pipe
				sbHtmlOutput.Append("\t\t<td id=\"cell");
				sbHtmlOutput.Append("", iCellCounter);
				sbHtmlOutput.Append("\" class=\"unselected\"><IMG id=\"image");
				sbHtmlOutput.Append("", iCellCounter++);
				sbHtmlOutput.Append("\" src=\"images/tabs/1L.gif\"></td>\n");

				// Data Tab
				sbHtmlOutput.Append("\t\t<td id=\"cell");
				sbHtmlOutput.Append("", iCellCounter);
				sbHtmlOutput.Append("\" class=\"selected\" style=\"BORDER-BOTTOM: #000000 2px solid;cursor:pointer;cursor:hand;\" onclick=\"javascript:SelectTab('");
				// The Data tab reopens the view's own form page with the current query string.
				sbHtmlOutput.Append(((classes.CConfigReader.CViewConfig)((classes.CConfigReader)Page.Application["ConfigReader"]).View[Page.Request.QueryString["currView"]]).Form.sSrc);
				sbHtmlOutput.Append("?");
				sbHtmlOutput.Append(QueryStringForScript());
				sbHtmlOutput.Append("',");
				sbHtmlOutput.Append("", iCellCounter++);
				sbHtmlOutput.Append(");\">&nbsp;Data&nbsp;</td>\n");

				// Ending right pipe
				sbHtmlOutput.Append("\t\t<td id=\"cell");
				sbHtmlOutput.Append("", iCellCounter);
				sbHtmlOutput.Append("\" class=\"unselected\"><IMG id=\"image");
				sbHtmlOutput.Append("", iCellCounter++);
				sbHtmlOutput.Append("\" src=\"images/tabs/1CR.gif\"></td>");
			}

			string sClickURL = "";
			// CustomFields_Template gets an Advanced tab that calls MoveToAdvancedTab; every other
			// view's Advanced tab goes to frm_employees_advanced.aspx.
			if (tabCon.Advanced == true)
			{
				string sView = ((classes.CConfigReader.CViewConfig)((classes.CConfigReader)Page.Application["ConfigReader"]).View[Page.Request.QueryString["currView"]]).sName;
				if (sView == "CustomFields_Template")
				{
					sClickURL = "frm_customfields_template_advanced.aspx";
					AddAdvancedTab("Advanced", ref iCellCounter, sClickURL, sbHtmlOutput);
				}
				else
				{
					sClickURL = "frm_employees_advanced.aspx";
					AddUnselectedTab("Advanced", ref iCellCounter, sClickURL, sbHtmlOutput);
				}
			}

			// The remaining tabs are appended in this fixed order, each only when its flag is set.
			if(tabCon.MatrixApproval == true)
			{
				sClickURL = "frm_matrixapproval.aspx";
				AddUnselectedTab("Matrix Approval", ref iCellCounter, sClickURL, sbHtmlOutput);
			}

			if(tabCon.NotesAndRisks == true)
			{
				sClickURL = "frm_notesandrisks.aspx";
				AddUnselectedTab("Notes and Risks", ref iCellCounter, sClickURL, sbHtmlOutput);
			}

			if(tabCon.PhoneNumbers == true)
			{
				sClickURL = "frm_phonenumbers.aspx";
				AddUnselectedTab("Phone Numbers", ref iCellCounter, sClickURL, sbHtmlOutput);
			}

			if(tabCon.Addresses == true)
			{
				sClickURL = "frm_address.aspx";
				AddUnselectedTab("Addresses", ref iCellCounter, sClickURL, sbHtmlOutput);
			}

			// Now remove tab counter by one
			iCellCounter--;
			// After the last tab the counter is one past the last cell, so it is reduced first.
			// For example, Data plus two tabs use cells 1 to 7, the counter reaches 8 and
			// cellCount gets 7; with no tabs at all it gets 0.
			sbHtmlOutput.Append("</tr></table><input id=\"cellCount\" type=\"hidden\" value=\"");
			sbHtmlOutput.Append("", iCellCounter);
			sbHtmlOutput.Append("\">");
			
			output.Write(sbHtmlOutput.ToString());
		}

		// Query string as a JavaScript string literal body inside an HTML attribute
		private string QueryStringForScript()
		{
			// JavaScriptStringEncode escapes quotes and backslashes for the single-quoted script
			// literal, then HtmlAttributeEncode escapes the result for the double-quoted onclick
			// attribute. This order matches the browser, which decodes the attribute before it
			// runs the script.
			return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Page.Request.QueryString.ToString()));
		}

		// Cell counter has to be a reference, because we are not incrementing the actual cell
		internal void AddUnselectedTab(string sText, ref int iCellCounter, string sClickURL, CStringBuilderEx sbHtmlOutput)
		{
			// Starting Right Pipe
			sbHtmlOutput.Append("\t\t<td id=\"cell");
			sbHtmlOutput.Append("", iCellCounter);
			sbHtmlOutput.Append("\" class=\"unselected\" style=\"BORDER-BOTTOM: #000000 2px solid;cursor:pointer;cursor:hand;\" onclick=\"javascript:SelectTab('");
			sbHtmlOutput.Append(sClickURL);
			sbHtmlOutput.Append("?");
			sbHtmlOutput.Append(QueryStringForScript());
			sbHtmlOutput.Append("',");
			// The tab cell and its pipe cell each take a number, so the caller's counter moves on
			// by two.
			sbHtmlOutput.Append("", iCellCounter++);
			sbHtmlOutput.Append(");\">&nbsp;" + sText + "&nbsp;</td>\n");

			// Ending Right Pipe
			sbHtmlOutput.Append("\t\t<td id=\"cell");
			sbHtmlOutput.Append("", iCellCounter);
			sbHtmlOutput.Append("\" class=\"unselected\"><IMG id=\"image");
			sbHtmlOutput.Append("", iCellCounter++);
			sbHtmlOutput.Append("\" src=\"images/tabs/2CL.gif\"></td>");
		}

		/// <summary>
		/// Draws the same two cells as AddUnselectedTab, but the click calls MoveToAdvancedTab with
		/// only "?" and the query string, not with a page address.
		/// </summary>
		internal void AddAdvancedTab(string sText, ref int iCellCounter, string sClickURL, CStringBuilderEx sbHtmlOutput)
		{
			// Starting Right Pipe
			sbHtmlOutput.Append("\t\t<td id=\"cell");
			sbHtmlOutput.Append("", iCellCounter);
			sbHtmlOutput.Append("\" class=\"unselected\" style=\"BORDER-BOTTOM: #000000 2px solid;cursor:pointer;cursor:hand;\" onclick=\"javascript:MoveToAdvancedTab('");
			sbHtmlOutput.Append("?");
			sbHtmlOutput.Append(QueryStringForScript());
			sbHtmlOutput.Append("',");
			sbHtmlOutput.Append("", iCellCounter++);
			sbHtmlOutput.Append(");\">&nbsp;" + sText + "&nbsp;</td>\n");

			// Ending Right Pipe
			sbHtmlOutput.Append("\t\t<td id=\"cell");
			sbHtmlOutput.Append("", iCellCounter);
			sbHtmlOutput.Append("\" class=\"unselected\"><IMG id=\"image");
			sbHtmlOutput.Append("", iCellCounter++);
			sbHtmlOutput.Append("\" src=\"images/tabs/2CL.gif\"></td>");
		}
	}
}
