/*
 * Lists the signed-in employee's rejected time and expense entries in two grids. Rows come from
 * Trans.GetRejectedTime and Expenses.GetRejectedExpense. Text columns are HTML-encoded inside the
 * DataTables before binding, so reasons and descriptions show as plain text. The second link's
 * label uses the ITEEXP preference.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Privotia.TrackIT.TrackITComponent;
using Privotia.Shared;

namespace Privotia.TrackIT.Web
{
    public class rejected : WebEditionPage
    {
        protected DataGrid dgTime;
        protected DataGrid dgExpense;
        protected HyperLink HyperLink1;
        protected HyperLink HyperLink2;
        protected System.Web.UI.WebControls.Image homegif;
        protected System.Web.UI.WebControls.Image timergif;
        protected System.Web.UI.WebControls.Image bulktimegif;
        protected System.Web.UI.WebControls.Image expensegif;
        protected System.Web.UI.WebControls.Image estimategif;
        protected System.Web.UI.WebControls.Image reportgif;
        protected System.Web.UI.WebControls.Image submitgif;
        protected System.Web.UI.WebControls.Image optiongif;
        protected System.Web.UI.WebControls.Image helpgif;
        protected System.Web.UI.WebControls.Image logoutgif;
        protected System.Web.UI.WebControls.Image toplogobgif;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Both tables are fetched outside the try, so a failure here propagates out of
            // Page_Load.
            System.Data.DataTable ds = Trans.GetRejectedTime(EmployeeID);
            System.Data.DataTable ds2 = Privotia.TrackIT.TrackITComponent.Expenses.GetRejectedExpense(EmployeeID);

            try
            {
                // DataSource only holds the table; DataBind reads the rows after the loop, so the
                // encoded text is what shows.
                dgTime.DataSource = ds;
                foreach (System.Data.DataRow dr in ds.Rows)
                {
                    // The string cast throws on a DBNull REASON. The empty catch then skips every
                    // remaining bind, leaving this grid and the expense grid unbound.
                    dr["REASON"] = Server.HtmlEncode((string)dr["REASON"]);
                }
                dgTime.DataBind();
                dgExpense.DataSource = ds2;
                foreach (System.Data.DataRow dr in ds2.Rows)
                {
                    dr["REASON"] = Server.HtmlEncode((string)dr["REASON"]);
                    dr["EXPENSE_DESCRIPTION"] = Server.HtmlEncode((string)dr["EXPENSE_DESCRIPTION"]);
                }
                dgExpense.DataBind();

            }
            catch
            {
            }

            // Change the Labels for the Customizable Fields that are strings.
            this.HyperLink2.Text = "Edit rejected " + Server.HtmlEncode(PreferenceSetting.ITEEXP) + " entries ";
		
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
