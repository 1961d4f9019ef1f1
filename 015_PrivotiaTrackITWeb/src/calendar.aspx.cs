/*
 * Runs a pop-up date picker. A postback with a date in CalendarDate shows that date's month.
 * Picking a day writes it into the opener page field whose ID is held in the opener's DateControl
 * hidden input, then closes the window.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Privotia.TrackIT.Web
{
	/// <summary>
	/// Summary description for calendar.
	/// </summary>
	public class calendar : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden CalendarDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden flag;
		protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
		protected System.Web.UI.WebControls.Calendar Calendar1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//  simply write back the date 
			if (IsPostBack ) 
			{
				try
				{
					// An unparsable value falls back to today and leaves the visible month
					// unchanged.
					Calendar1.SelectedDate = System.DateTime.Parse(CalendarDate.Value) ;
					Calendar1.VisibleDate = Calendar1.SelectedDate ;
				}
				catch (Exception )
				{
					Calendar1.SelectedDate = System.DateTime.Today ;
				}
			}
			
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
		{
			CalendarDate.Value = Calendar1.SelectedDate.ToShortDateString() ;
			// The opener's DateControl holds the ID of the target field. If that element is
			// missing, no value is written, but the window still closes.
			Response.Write ( " <script> \n\t\t\tvar obj = window.opener.document.getElementById('DateControl'); \n\t\t\tif (obj!=null) \n\t\t\t\twindow.opener.document.getElementById(obj.value).value = '" 
				+ CalendarDate.Value + "'; \t\twindow.close() ; \n\t </script> " ) ;
		}

	}
}
