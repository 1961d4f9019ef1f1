/*
 * Writes the HTML toolbar for the view named by the currView query-string value, checking the
 * current employee's rights for each button. Render looks up that view's settings in the
 * ConfigReader kept in application state and gets the rights from Global.GetSecurity, storing both
 * in the protected fields before any markup is written. A button appears only when its Toolbar
 * flag is set. The rights then decide whether it is a link that calls a client-side script
 * function or a plain disabled image. JsString escapes the view name wherever it is placed inside
 * a generated script call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI.controls{
	/// <summary>
	/// Renders the toolbar for the current view.
	/// </summary>
	[ToolboxData("<{0}:CToolBar runat=server></{0}:CToolBar>"), DefaultProperty("Text")]
	public class CToolBar : WebControl
	{			
		private string text;

		[DefaultValue(""), Bindable(true), Category("Appearance")] 
		public string Text
		{
			get 
			{
				return text;
			}

			set 
			{
				text = value;
			}
		}

		protected override void OnInit(EventArgs eArgs)
		{
            base.OnInit(eArgs);
		}

		private static string JsString(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in value)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Both fields are reassigned at the start of every Render call, so they describe only the
		/// request being rendered.
		/// </summary>
		protected CConfigReader.CViewConfig m_vcViewConfig;
		protected CEmployeeSecurity m_esCurrentSecurity;

		protected override void Render(HtmlTextWriter output)
		{
			m_esCurrentSecurity = Global.GetSecurity();
			string currview;
			// This one value selects the configuration entry, the Reject tooltip, the
			// view-specific buttons in the switch, and the argument passed to the custom-field
			// script.
			currview = this.Page.Request.QueryString["currView"];

			// Requires an object stored under "ConfigReader" in application state whose View
			// collection holds a CViewConfig for this key. Every Toolbar flag and sSecurity read
			// below depends on it.
			m_vcViewConfig = (CConfigReader.CViewConfig)((CConfigReader)Page.Application["ConfigReader"]).View[currview];

			// Opens an outer one-row table. Its first cell holds an inner table of record buttons,
			// and later sections close the current cell and open new grooved-border cells in the
			// same row.
			output.Write("<table cellSpacing=\"1\" cellPadding=\"1\" border=\"0\"><tr><td>");

			output.WriteLine("\n<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\">\n\t<tr align=\"left\" valign=\"top\"\n>");

			// Modify rights on the view's sSecurity id choose between linked Save/New icons and
			// disabled images. When a button's config flag is off, neither branch emits anything
			// for it.
			if(m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))  
			{		
				if( m_vcViewConfig.Toolbar.bSave)
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<a name=\"saverecord\" href ='javascript:SaveRecord();'><img name=\"saverecord\" src=\"images/toolbar/save.gif\" alt=\"Save a record\"  title=\"Save a record\"></a>\t");
					output.Write("</td>");
				}

				if(m_vcViewConfig.Toolbar.bNew)
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<a name=\"newrecord\" href ='javascript:NewRecord()'><img name=\"imgnewrecord\"  id=\"imgnewrecord\"  src=\"images/toolbar/add.gif\" alt=\"Add a record\" title=\"Add a record\"></a>\t");
					output.Write("</td>");
				}
			}
			else
			{
				if( m_vcViewConfig.Toolbar.bSave )
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img name=\"saverecord\" src=\"images/toolbar/save_disabled.gif\" alt=\"Save a record\" title=\"Save a record\">\t");
					output.Write("</td>");
				}

				if( m_vcViewConfig.Toolbar.bNew)
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img name=\"saverecord\" src=\"images/toolbar/add_disabled.gif\"alt=\"Add a record\" title=\"Add a record\">\t");
					output.Write("</td>");
				}
			}


			// Delete is governed by its own right, so a user may have Delete without Modify or the
			// reverse.
			if(m_esCurrentSecurity.HasDelete(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity))) 
			{		
				if(  m_vcViewConfig.Toolbar.bDelete)	
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<a name=\"deleterecord\" href ='javascript:DeleteRecord()'><img name=\"deleterecord\" src=\"images/toolbar/delete.gif\" alt=\"Delete a record\"  title=\"Delete a record\"></a>\t");
					output.Write("</td>");
				}
			}
			else
			{
				if( m_vcViewConfig.Toolbar.bDelete)	
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img name=\"deleterecord\" src=\"images/toolbar/delete_disabled.gif\" alt=\"Delete\" title=\"Delete a record\">\t");
					output.Write("</td>");
				}
			}


			// Approval actions call functions through this.parent.frames["grid"], so the live
			// links only work when the page is loaded inside a frameset that has a frame named
			// grid.
			if(m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
			{
			
				if( m_vcViewConfig.Toolbar.bApprove ) 
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<a href ='javascript:this.parent.frames[\"grid\"].Approve()'><img src=\"images/toolbar/approve.gif\" alt=\"Approve Timesheet/Expenses\" title=\"Approve Timesheet/Expenses\"></a>\t");
					output.Write("</td>");
				}

				if( m_vcViewConfig.Toolbar.bReject)
				{
					// Only the layout and tooltip differ by view. ActExp and Timesheets get a
					// right-aligned cell with a grooved left border and specific wording, and any
					// other view gets a plain cell with a combined label.
					if(currview == "ActExp")
					{
						output.Write("<td align=\"right\" style='BORDER-LEFT: 3px groove;' valign=\"top\"\n>");
                        output.WriteLine("<a href ='javascript:this.parent.frames[\"grid\"].Reject()'><img src=\"images/toolbar/decline.gif\" name=\"imgreject\" id=\"imgreject\" alt=\"Reject Expenses\"  title=\"Reject Expenses\" ></a>\t");
					}
					else if(currview == "Timesheets")
					{
						output.Write("<td align=\"right\"  style='BORDER-LEFT: 3px groove;' valign=\"top\"\n>");
                        output.WriteLine("<a href ='javascript:this.parent.frames[\"grid\"].Reject()'><img src=\"images/toolbar/decline.gif\" name=\"imgreject\" id=\"imgreject\" alt=\"Reject Timesheet\"  title=\"Reject Timesheet\" ></a>\t");
					}
					else
					{
						output.Write("<td valign=\"top\"\n>&nbsp;");
                        output.WriteLine("<a href ='javascript:this.parent.frames[\"grid\"].Reject()'><img src=\"images/toolbar/decline.gif\" name=\"imgreject\" id=\"imgreject\" alt=\"Reject Timesheet/Expenses\"  title=\"Reject Timesheet/Expenses\" ></a>\t");
					}
					output.Write("</td>");
				}

				if( m_vcViewConfig.Toolbar.bApproveByException)
				{
					output.Write("<td align=\"right\" valign=\"top\"\n>&nbsp;");
					output.WriteLine("<a href ='javascript:this.parent.frames[\"grid\"].ApproveByException()'><img src=\"images/toolbar/approvebyexception.gif\" alt=\"Approve By Exception\" title=\"Approve By Exception\"></a>\t");
					output.Write("</td>");
				}
			}
			else
			{
				// Without Modify rights, all three approval flags fall back to images with no link
				// at all.
				if( m_vcViewConfig.Toolbar.bApprove ) 
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img src=\"images/toolbar/Approvetimesheet_disabled.gif\" alt=\"Approve Timesheet/Expenses\" title=\"Approve Timesheet/Expenses\">\t");
					output.Write("</td>");
				}

				if( m_vcViewConfig.Toolbar.bReject)
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img src=\"images/toolbar/Notapproved_disabled.gif\" alt=\"Reject Timesheet/Expenses\"  title=\"Reject Timesheet/Expenses\">\t");
					output.Write("</td>");
				}

				if( m_vcViewConfig.Toolbar.bApproveByException)
				{
					output.Write("<td align=\"left\" valign=\"top\"\n>");
					output.WriteLine("<img src=\"images/toolbar/approvetimesheet_disabled.gif\" alt=\"Reject Timesheet/Expenses\" title=\"Reject Timesheet/Expenses\">\t");
					output.Write("</td>");
				}
			}

			// Adds extra buttons for two specific views. Any other currView value, including one
			// not listed, adds nothing here.
			switch(currview)
			{
				case "Project_Budget":
					// The Budget Wizard uses an onclick on the image rather than a link, with a
					// hand cursor to show it is clickable.
					if(m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
					{
						output.Write("<td align=\"left\"  style='BORDER-LEFT: 3px groove;'  valign=\"top\"\n>");
						output.WriteLine("<img src=\"images/toolbar/budgetwizard.gif\" border=\"0\" alt=\"Budget Wizard\" title=\"Budget Wizard\" STYLE=\"cursor:pointer;cursor:hand;\" onclick=\"javascript:BudgetWizard();\">");
						output.Write("</td>");
					}
					else
					{
						output.Write("<td align=\"left\" style='BORDER-LEFT: 3px groove;'  valign=\"top\"\n>");
						output.WriteLine("<img src=\"images/toolbar/budgetwizard_disabled.gif\" border=\"0\" alt=\"Budget Wizard\" title=\"Budget Wizard\">");
						output.Write("</td>");
					}
					break;

				case "Reports_Explorer":
					// Report Security is gated by access to a fixed security id rather than the
					// view's own sSecurity. Without that access, the anchor points to # and shows
					// the disabled icon.
					if( m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse("10010")) )
					{
						output.Write("<td align=\"left\"  style='BORDER-LEFT: 3px groove;'  valign=\"top\"\n>");
						output.WriteLine("<a name=\"reportsecurity\" id=\"reportsecurity\" href ='javascript:this.parent.frames[\"toolbar\"].ReportSecurity()'><img src=\"images/toolbar/reportsecurity.gif\" border=\"0\" alt=\"Report Security\" title=\"Report Security\" id=\"Report Security\" STYLE=\"cursor:pointer;cursor:hand;\"></a>");
						output.Write("&nbsp;</td>");

					}
					else
					{
						output.Write("<td align=\"left\"  style='BORDER-LEFT: 3px groove;'  valign=\"top\"\n>");
						output.WriteLine("<a name=\"reportsecurity\" id=\"reportsecurity\" href ='#'><img src=\"images/toolbar/reportsecurity_disabled.gif\" border=\"0\" alt=\"Report Security\" title=\"Report Security\" id=\"Report Security\" STYLE=\"cursor:pointer;cursor:hand;\"></a>");
						output.Write("&nbsp;</td>");
					}
						// Print Preview is always written in its disabled form here, with href #
						// and id openreport, whatever the rights.
						output.Write("<td align=\"right\" valign=\"top\"\n>");
                        output.WriteLine("<a name=\"openreport\" id=\"openreport\" href ='#'><img src=\"images/toolbar/printpreview_disabled.gif\" border=\"0\" alt=\"Print Preview\" title=\"Print Preview\" id=\"Run Report\" STYLE=\"cursor:pointer;cursor:hand;\"></a>");
            			output.Write("</td>");

					break;
			}
			
			// Closes the inner button table. The outer first cell stays open for the sections
			// below to close.
			output.WriteLine("</td>\n</tr>\n</table>");


			if(m_vcViewConfig.Toolbar.bFilter)
			{
				// The filter section closes the open outer cell and starts a new grooved cell
				// holding its own small table. Unfilter starts with the disabled image.
				output.WriteLine("</td><td align=left style='BORDER-LEFT: 3px groove;'>");
				output.Write("<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"><tr><td align=right>");
				// The view name is taken from the query string again and run through JsString,
				// because it lands inside a double-quoted script string that is itself inside a
				// single-quoted href.
				output.Write("<a href='javascript:filter(\"" + JsString(this.Page.Request.QueryString["currView"].ToString()) + "\");'><img id='filter' name='filter' border=0 src='images/toolbar/add_filter_enabled.gif' alt='Filter' title='Filter/search records'></a>&nbsp;");
				output.Write("<a href='javascript:unfilter(\"" + JsString(this.Page.Request.QueryString["currView"].ToString()) + "\");'><img  id='unfilter' name='unfilter' border=0 src='images/toolbar/remove_filter_disabled.gif' alt='Unfilter' title='Remove filter'></a>");
				output.Write("</td><tr></table>");
			}

			if(m_vcViewConfig.Toolbar.bCustomField)
			{
				output.Write("<td align=\"right\" style='BORDER-LEFT: 3px groove;'  valign=\"top\"\n>");
				// The view name is escaped for the same reason as in the filter links.
				output.WriteLine("<a href ='javascript:AddCustomField(\"" + JsString(currview) + "\")'><img name=\"saverecord\" src=\"images/toolbar/customfield.gif\"alt=\"Add a custom field\" title=\"Add a custom field\"></a>\t");
				output.Write("</td>");
			}

			// Copy and Paste use the same Modify check as Save and New. Without that right, both
			// are shown as images with no link.
			if(m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
			{
				if( m_vcViewConfig.Toolbar.bCopy)
				{
					output.WriteLine("</td><td align=left style='BORDER-LEFT: 3px groove;'>");
					output.Write("<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"><tr><td align=right>");
					output.Write("<a href='javascript:Copy();'><img src='images/toolbar/copy.gif' alt=\"Copy\" title=\"Copy\" ></a>&nbsp;");
					output.Write("<a href='javascript:Paste();'><img src='images/toolbar/paste.gif' alt=\"Paste\" title=\"Paste\" ></a>");
					output.Write("</td><tr></table>");
				}
			}
			else
			{
				if( m_vcViewConfig.Toolbar.bCopy)
				{
					output.WriteLine("</td><td align=left style='BORDER-LEFT: 3px groove;'>");
					output.Write("<table cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"><tr><td align=right>");
					output.Write("<img src='images/toolbar/copy_disabled.gif' title=\"Copy\" >");
					output.Write("<img src='images/toolbar/paste_disabled.gif' title=\"Paste\">");
					output.Write("</td><tr></table>");
				}
			}
			
			// Help and About are written for every view and every user, after whatever cells the
			// flags produced.
			output.Write("</td><td style='BORDER-LEFT: 3px groove;'>");

			// OpenWindow is a client-side function that must already be defined on the hosting
			// page. The help window is opened with its size arguments left empty.
			output.Write("<a href=\"Javascript:var winHelp = OpenWindow('http://www.privotia.example/help/prowebhelp12/pro_web.html','help','','','','','yes','yes','yes','yes');\"><img id='help' name='help' alt='Help' title='Track-IT pro web help' border='0' src='images/toolbar/help.gif'></a>");
			output.Write("</td>");
			// The About popup loads pop_about.aspx with fixed position and size arguments. The
			// final tags close the last cell, the row and the outer table.
			output.Write("<td><a href=\"Javascript:var winAbout = OpenWindow('pop_about.aspx','about','0','0','300','350','no','no','no');\"><img align=\"middle\" name=\"about\" src=\"images/toolbar/aboutdovico2.gif\" alt=\"About\" title='About'></a>");
			output.Write("</TD></tr></table>");
		}
	}
}
