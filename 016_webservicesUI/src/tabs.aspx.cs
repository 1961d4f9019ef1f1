	/*
	 * Hosts the CTabs1 tab control. On load it registers the IDS_INVALID_VIEW message for the
	 * client only when the currView query value is "CustomFields_Template".
	 */
	namespace webservicesUI
	{
		using System;
        using System.Web;
        using System.Web.UI.WebControls;
		using System.Web.UI.HtmlControls;
		using Privotia;
		using Privotia.Shared;
		
        public class tabs : classes.CPage
        {
            #region Web Form Declaration
	        protected webservicesUI.controls.CTabs CTabs1;
            #endregion

            #region Event Handlers

            /// <summary>
            /// Page_Load
            /// </summary>
            private void Page_Load(object sender, System.EventArgs e)
            {
                // When currView is missing, QueryString returns null and ToString throws.
                string strCurrentView = this.Page.Request.QueryString["currView"].ToString();

                // Only this one view triggers the message registration. Every other view loads
                // with nothing registered.
                if(strCurrentView == "CustomFields_Template")
                {
                    string[] asMessages = new string[] {"IDS_INVALID_VIEW"};
                    classes.CClientScript.RegisterIDSMessages(this.Page,asMessages);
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
