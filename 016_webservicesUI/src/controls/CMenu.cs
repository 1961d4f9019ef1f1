/*
 * Builds the navigation menu as nested tables. Render picks the active group: the currMenu query
 * value wins and is saved to the LastMenu cookie preference, otherwise the saved preference is
 * used, otherwise Time_Expenses. It writes one clickable header for each top-level entry from the
 * application's ConfigReader. Only the entry whose group ID matches is expanded, and its items go
 * to RenderMenuGroup, which writes straight to the page response. The private string fields are
 * scratch values shared by both methods while an entry is written.
 */
namespace webservicesUI.controls
{
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Collections;
	using webservicesUI.classes;
	/// <summary>
	///		Summary description for CMenu.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CMenu runat=server></{0}:CCMenu>")]
	public class CMenu : System.Web.UI.WebControls.WebControl
	{
		private string text;
		private string sMenuGroupID;
		private string sText;
		private string sImagePath;
		private string sImageLable;
		private string sLink;
		private string sMenuItem;

		[Bindable(true), Category("Appearance"), DefaultValue("")]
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
		
		
		protected override void Render(HtmlTextWriter output)
		{
			int iCount;
			ArrayList arrTop = new ArrayList();
			ArrayList arrMenuGroup = new ArrayList();
			string lastMenu = CUserPrefCookie.GetPref("LastMenu");
			
			sMenuItem= Page.Request.QueryString["currMenu"];
	
			if(sMenuItem == null)
			{
				if(lastMenu != null && lastMenu != "")
				{
					sMenuItem = lastMenu;
				}
				else
				{
					sMenuItem = "Time_Expenses";
				}  
			}
			else
			{
				// Only an explicit choice in the query string updates the stored preference; the
				// fallbacks never rewrite it.
				CUserPrefCookie.SetPref("LastMenu", sMenuItem);
			}

		
			output.WriteLine("\n<table height=\"100%\" width=\"100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\">\n\t");
			
		
			output.WriteLine("<tr align=\"top\"><td height=\"58px\" width=\"100%\"><IMG src=\"images/menu/prowebtopleftgraphic.gif\" alt=\"Privotia\"></td></tr>");
			arrTop = ((CConfigReader)this.Page.Application["ConfigReader"]).Menu;
			
			
			for(iCount = 0; iCount < arrTop.Count; iCount++)
			{
				sMenuGroupID = ((CConfigReader.CMenuConfig) arrTop[iCount]).sGroupID;
				sText = ((CConfigReader.CMenuConfig) arrTop[iCount]).sText;
				
				output.WriteLine("<tr valign=\"left\"><td align=\"top\" valign=\"left\" Height=\"20px\">");
				output.WriteLine("<table cellspacing=0 cellpadding=0 height=\"100%\" border=0 width=\"100%\">");
				// The header's click calls the client-side ReloadPage with the raw group ID, while
				// the visible label gets terminology substitution and HTML encoding.
				output.WriteLine("<TR class=\"columnHeader\"><TD class=\"columnHeader\"   onClick=\"javascript:ReloadPage('" + sMenuGroupID +"');\">" + HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology(sText)) + "</TD></TR></TABLE>");
				output.WriteLine("</td></tr>");
				
				// This is an exact, case-sensitive match; if no group ID matches, every group is
				// shown collapsed.
				if(sMenuItem == sMenuGroupID)
				{
					output.WriteLine("\n<tr><td align=\"top\" valign=\"left\" height=\"100%\">");
					arrMenuGroup = ((CConfigReader.CMenuConfig)arrTop[iCount]).arrMenuGroup;
					RenderMenuGroup(arrMenuGroup);
					
					output.WriteLine("\n</td></tr>");
				}
				
			}

			output.WriteLine("\n</table>");
		}

		/// <summary>
		/// Writes to Page.Response rather than to the render writer. Each item's row is built in
		/// sReturn and read back through the StringWriter that wraps it. After the row is written,
		/// the builder is cleared so the next item starts empty.
		/// </summary>
		public void RenderMenuGroup(ArrayList arrMenuGroup)
		{
			int iCount;
			object arrGroup = new object();
			System.Text.StringBuilder sReturn = new System.Text.StringBuilder();
			System.IO.StringWriter sw = new System.IO.StringWriter(sReturn);
			HtmlTextWriter hw = new HtmlTextWriter(sw);
		
			Page.Response.Write("<div><table cellspacing=0 cellpadding=0 border=0 height=\"100%\">");	

			

			for(iCount = 0; iCount < arrMenuGroup.Count - 1; iCount++)
			{
				

				arrGroup = arrMenuGroup[iCount];
				sImagePath = ((CConfigReader.CMenuConfig.MenuGroup) arrGroup).sImagePath; 
				sImageLable = ((CConfigReader.CMenuConfig.MenuGroup) arrGroup).sLable;

				sLink = ((CConfigReader.CMenuConfig.MenuGroup) arrGroup).sLink;
				sReturn.Append("<tr align=\"center\" valign=\"center\" ><td align=\"center\" valign=\"center\" Height=\"20px\"><BR><A href =\"" + sLink + "\" target='main' ><IMG src=\"" + sImagePath +"\" alt=\"" + HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology(sImageLable)) + "\"><BR>" + HttpUtility.HtmlEncode(CCustomTerminology.EmbedTerminology(sImageLable)) + "</A></td></tr>\t");
				Page.Response.Write(sw.ToString());
				sReturn.Remove(0,sReturn.Length);
			}
			// A final full-height row fills the space below the items.
			Page.Response.Write("<tr height=\"100%\"><td height=\"100%\" >&nbsp;</td></tr></table></div>");
			arrGroup = null;
		}
	}
}
