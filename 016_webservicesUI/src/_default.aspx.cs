using System;
using webservicesUI.classes;
namespace webservicesUI
{
	/// <summary>
	/// Contains the frame elements for a resource and timesheet projects.
	/// </summary>
	public class _default : CPage
	{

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Event Handlers
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Two-column frameset: a fixed 110-pixel menu column on the left, with the rest of the
			// width for the frame named "main".
			Response.Write("<html><head><title>Track-IT pro web</title></head><frameset cols=\"110,*\"><frame src=\"menu.aspx\" scrolling=\"auto\" frameborder=\"yes\" noresize>");
			// The inherited m_sView picks the view that main.aspx opens with.
			Response.Write("<frame src=\"main.aspx?currView=" + m_sView + "\" name=\"main\">");
			Response.Write("</frameset></html>");
		}
		
		#endregion
	}
}
