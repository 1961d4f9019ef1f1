/*
 * Frame page: it resets the cookies and session values the other frames use, then writes a
 * four-row frameset by hand. The first row is a fixed 20 for the toolbar, and the other heights
 * come from m_vcViewConfig for grid, form and tabs. Each frame loads its configured source with
 * the encoded current query string appended. An empty toolbar source falls back to toolbar.aspx;
 * an empty grid, form or tabs source leaves that frame without a page.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for Main.
	/// </summary>
	public class main : classes.CPage {
		private void Page_Load(object sender, System.EventArgs e) {
			//initialize cookies and session variables
			//new cookie manager for our session cookie
			if (!classes.CCookieManager.CookieManagerExists("NORLERASessionCookie"))
				classes.CCookieManager.CreateCookieManager("NORLERASessionCookie",DateTime.MinValue);

			// The browser is stored as IE, NS or unknown, as chosen by GetBrowserVersion.
			classes.CSessionCookie.Set("Browser", GetBrowserVersion());
			classes.CCookie.Set("currID", "");
			classes.CSessionCookie.Set("CopyID", "blank");
			
			classes.CCookie.Set("action", "blank");
			classes.CCookie.Set("GridAction", "blank");	
			classes.CCookie.Set("NewSelected","false");

			// Grid, dataset, filter, paging and selection state from an earlier view is cleared so
			// the frames start fresh. PageOffSet restarts at 0 and dataSet gets a new empty
			// CDataSet.
			Session["GRID"] = null;

			Page.Session["gridSQL"] = null;
			Session["dataSet"]= new classes.CDataSet();

			classes.CCookie.Set("FirstID", "");
			Page.Session["LastID"] = "";
			Page.Session["FirstName"] = "";
			Page.Session["LastName"] = "";

			Page.Session["linktype"] = null;
			classes.CCookie.Set("PageOffSet", "0");
			Session["filtersql"] = null;
			classes.CCookie.Set("find", "");

			//begin Response.Write to HTML body
			Response.Write("<HTML>");

			// rows
			Response.Write("<FRAMESET ROWS='");
			Response.Write("20,");
			Response.Write(m_vcViewConfig.Grid.sRows+",");
			Response.Write(m_vcViewConfig.Form.sRows+",");
			Response.Write(m_vcViewConfig.Tabs.sRows+"'>");

			// frames within rows
			string sQueryString = GetEncodedQueryString();

			// The configured source, border and scrolling values are written as they stand; only
			// the query string is encoded.
			if (m_vcViewConfig.Toolbar.sSrc != "")
				Response.Write("<FRAME  NORESIZE NAME='toolbar' src='"+m_vcViewConfig.Toolbar.sSrc+"?"+sQueryString+"' frameborder='"+m_vcViewConfig.Toolbar.sFrameBorder+"' scrolling='" +m_vcViewConfig.Toolbar.sScrolling+"'>");
			else
				Response.Write("<FRAME  NORESIZE NAME='toolbar' src='toolbar.aspx?"+sQueryString+"' frameborder=no scrolling=no>");

			if (m_vcViewConfig.Grid.sSrc != "")
				Response.Write("<FRAME scrolling=\"yes\" NAME='grid' src='"+m_vcViewConfig.Grid.sSrc+"?"+sQueryString+"'>");
			else
				Response.Write("<FRAME  NORESIZE NAME='grid'>");

			if (m_vcViewConfig.Form.sSrc != "")
				Response.Write("<FRAME NAME='form'  scrolling=\"yes\"  src='"+m_vcViewConfig.Form.sSrc+"?"+sQueryString+"'>");
			else
				Response.Write("<FRAME  NORESIZE NAME='form'>");

			if (m_vcViewConfig.Tabs.sSrc != "")
				Response.Write("<FRAME NORESIZE NAME='tabs' src='"+m_vcViewConfig.Tabs.sSrc+"?"+sQueryString+"'>");
			else
				Response.Write("<FRAME  NORESIZE NAME='tabs'>");

			//EndResponse.Write to HTML body
			Response.Write("</FRAMESET>");
			Response.Write("</HTML>");
		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private string GetEncodedQueryString() {
			// The query string is HTML-attribute encoded and single quotes become &#39; because it
			// is placed inside single-quoted src attributes; for example a=1&b=2 becomes
			// a=1&amp;b=2.
			return HttpUtility.HtmlAttributeEncode(Request.QueryString.ToString()).Replace("'", "&#39;");
		}

		/// <summary>
		/// IE counts only at or above WSCONSTANTS.BROWSER_IE_MIN_VERSION. Older IE fails the
		/// Netscape test too and so returns unknown.
		/// </summary>
		protected string GetBrowserVersion() {
			if (Request.Browser.Browser == "IE" 
				&& Request.Browser.MajorVersion >= WSCONSTANTS.BROWSER_IE_MIN_VERSION)
				return "IE";
			else if (Request.Browser.Browser == "Netscape")
				return "NS";
			else
				return "unknown";
		}
	}
}
