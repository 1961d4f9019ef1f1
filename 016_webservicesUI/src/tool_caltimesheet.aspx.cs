	/*
	 * Toolbar page for the calendar timesheet view. On load it chooses the reject-entries button
	 * markup according to the user's modify right on the view's security ID.
	 */
	namespace webservicesUI
	{
		using System;
		using System.Web;
		using System.Web.SessionState;
		using System.Web.UI;
		using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using Privotia;
		using Privotia.Shared;


		/// <summary>
		/// tool_caltimesheet
		/// </summary>
		public class tool_caltimesheet : classes.CPage
		{

			#region Web Form Declaration

			protected webservicesUI.controls.CToolBar WSToolBar;
	        protected System.Web.UI.WebControls.Literal litRejectImage;
	        protected System.Web.UI.WebControls.Literal litSelectTimeSheet;

			#endregion

			#region Event Handlers
			/// <summary>
			/// Page_Load
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
				// The ID comes from the view configuration. With the modify right the image is
				// active and calls Reject() in the frame named 'form'; without it a disabled image
				// is shown with no click handler.
				if (m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse(m_vcViewConfig.sSecurity)))
				{
					litRejectImage.Text = "<img align=\"middle\" src=\"images/toolbar/decline.gif\" STYLE=\"cursor:pointer;cursor:hand;\" alt=\"Reject Time Entries\" title=\"Reject Time Entries\" onclick=\"Javascript:parent.frames['form'].Reject()\">";	
				}
				else
				{
					litRejectImage.Text = "<img align=\"middle\" src=\"images/toolbar/Notapproved_disabled.gif\" alt=\"Reject Time Entries\" title=\"Reject Time Entries\">";	
				}
			}

			/// <summary>
			/// OnInit
			/// </summary>
			protected override void OnInit(EventArgs e)
			{
				InitializeComponent();
				base.OnInit(e);
			}
		
			#endregion

			#region Web Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{    
				this.Load += new System.EventHandler(this.Page_Load);
			}
			#endregion

			
		}
	}
