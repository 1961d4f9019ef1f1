	namespace webservicesUI
	{
		using System;
		using System.Web;
		using System.Web.UI;
		using System.Web.UI.HtmlControls;
		using System.Web.UI.WebControls;
		using Privotia;

		public class toolbar : classes.CPage
        {
			#region Web Form Declaration
	        protected webservicesUI.controls.CToolBar litToolBar;
	        protected System.Web.UI.WebControls.Literal Literal1;
			protected webservicesUI.controls.CToolBar WSToolBar;
        	protected System.Web.UI.WebControls.Button cmdLogout;
	        protected string sHtmlOutput;
			#endregion

			#region Event Handlers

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
                cmdLogout.Click += new System.EventHandler(this.cmdLogout_Click);
			}
			#endregion
           
            /// <summary>
            /// Handler for the logout button
            /// </summary>
            private void cmdLogout_Click(object sender, System.EventArgs e)
            {                 
                // The server session is ended first; the script then sends the whole frameset to
                // the logout page through top.location.
                classes.CDataWrapper.Logout(this.GetSessionToken());
                this.RegisterClientScriptBlock("tologout", "<script language=\"javascript\">top.location='logout.aspx';</script>");
            }

				
        }
    }
