/*
 * Back button that navigates using the list of Uri objects kept in the session under "PAGE".
 * OnClick removes the newest entry, picks a target and redirects there.
 */
namespace webservicesUI.controls
{
	using System;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using System.Collections;
	using webservicesUI.classes;

	[
	ToolboxData("<{0}:CBackButton runat=server></{0}:CBackButton>"),
	DefaultProperty("Text")
	]
	public class CBackButton : System.Web.UI.WebControls.Button
	{
		
		[
		Category("Appearance"),
		DefaultValue(""),
		Bindable(true)
		]
		public CBackButton()
		{
			base.Text = "< Back";
		}

		/// <summary>
		/// The target is the removed newest entry, unless the referrer appears in the remaining
		/// list past its first position; then the entry just before the referrer is used. An empty
		/// list gives index -1 and throws.
		/// </summary>
		public virtual void OnClick(EventArgs e)
		{
			ArrayList lstPages = new ArrayList();
			lstPages = (ArrayList)Page.Session["PAGE"];
			Uri uri;
			int index;
			Page.Session["LASTPAGE"] = Page.Request.UrlReferrer;
			uri = (Uri)lstPages[lstPages.Count - 1];
			lstPages.RemoveAt( lstPages.Count - 1);
			index = lstPages.IndexOf(Page.Request.UrlReferrer);
			if (index > 0)
			{
				uri = (Uri)lstPages[index-1];
			}
			Page.Session["PAGE"] = lstPages;
			string urlstring = uri.AbsoluteUri;
			// For report wizard URLs, F=T is rewritten to F=F.
			if (urlstring.IndexOf("pop_report_wizard", 0, urlstring.Length) >0)
			{
				urlstring = urlstring.Replace("F=T","F=F");
			}
			if (uri != null)
			{
				Page.Response.Redirect(urlstring);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		protected override void Render(HtmlTextWriter output)
		{
			//Render base button
			base.Render(output);
		}
	}
}
