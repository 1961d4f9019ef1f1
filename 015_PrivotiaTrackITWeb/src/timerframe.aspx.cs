using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.TrackIT.TrackITComponent;

namespace Privotia.TrackIT.Web
{
    /// <summary>
    /// Form for frame for timer.
    /// </summary>
    public class timerframe : Privotia.TrackIT.TrackITComponent.WebEditionPage
    {

        #region Event Handlers
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            HtmlGenericControl ctrl = (HtmlGenericControl)this.FindControl("timerList");
            // Only an exact "Y" is passed on to the list frame. A missing or different value loads
            // the plain list.
            if (Request.QueryString["reject"] == "Y")
            {
                ctrl.Attributes.Add("src", "timerlist.aspx?reject=Y");

            }
            else
            {
                ctrl.Attributes.Add("src", "timerlist.aspx");
            }
        }
        #endregion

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
    }
}
