using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web 
{
	/// <summary>
	/// Summary description for error.
	/// </summary>
	public class error : Page
	{
		protected Label Label1;

		/// <summary>
		/// Shows the last server error and, when any query value exists, the first one whatever its
		/// key, so callers passing msg= or err= both work.
		/// </summary>
		private void Page_Load( Object sender, EventArgs e )
		{
			// error info.
			Exception myErr = Server.GetLastError();
			// The query value is HTML-encoded before it goes into the table markup, so message
			// text is shown as text.
			if ( myErr != null )
				Label1.Text += "\n" + Server.HtmlEncode( myErr.Message );

			// error message passed by query string...
			if ( Request.QueryString.Count > 0 && Request.QueryString[0] != null && Request.QueryString[0].ToString() != null )
				Label1.Text += "\n" + @"<TABLE align=""center"" border=""0"" cellspacing=""0"" cellpadding=""0"" width=""250""><TR bgcolor=""#435E99""><TD align=""center""><FONT face='arial' size='1' color='#FFFFFF'>YOUR_HEADER_HERE</FONT></TD></TR><TR bgcolor=""#E7E7EF""><TD align=""center""><FONT face='arial' size='1'>YOUR_ERROR_MESSAGE_HERE </FONT></TD></TR></TABLE> ".Replace("YOUR_HEADER_HERE", "Error.").Replace("YOUR_ERROR_MESSAGE_HERE", Server.HtmlEncode( Server.UrlDecode( Request.QueryString[0] ) ));
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
