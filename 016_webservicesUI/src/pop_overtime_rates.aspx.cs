/*
 * Popup listing the available overtime rates or overtime costs, chosen by the OR query value, in a
 * multi-select list. On first load OnPreRender binds AVAILABLEOTRATE when OR is "C" and
 * AVAILABLEOTCOST otherwise, sorted by NAME when the table has rows. A postback aimed at
 * cmdOvertimeRatesAdd collects the selected items and registers a script calling AddOption with
 * the list id from the ID query value. It then passes the posted ids to AddRemoveOverTimeRate with
 * the table names for the chosen type.
 */
namespace webservicesUI {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	Summary description for pop_overtime_rates.
	/// </summary>
	public class pop_overtime_rates : classes.CPage {
		protected controls.CListBox cboOverTimeRatesList;
		protected HtmlInputHidden __EVENTTARGET; 

		protected string m_sOverTimeType = "";
		protected string m_sListBoxID = "";

		private void Page_Load(object sender, System.EventArgs e) {
			string sEVENTTARGET = Request.Form["__EVENTTARGET"];
			if (IsPostBack && sEVENTTARGET == "cmdOvertimeRatesAdd"){
				string sAddRates = Request.Form["cboOverTimeRatesList"];
				string sTD = "";
				if (sAddRates != null){
					Privotia.Shared.CStringBuilderEx sb = new Privotia.Shared.CStringBuilderEx();
					// Each selected item adds value:text and a comma. Picking two items gives, for
					// example, 5:Double,6:Triple once the trailing comma is trimmed.
					for (int x=0; x < cboOverTimeRatesList.Items.Count; x++)
						if (cboOverTimeRatesList.Items[x].Selected){
							sb.Append(cboOverTimeRatesList.Items[x].Value);
							sb.Append(":");
							sb.Append(cboOverTimeRatesList.Items[x].Text);
							sb.Append(",");
						}
					
					sTD = sb.ToString();
					
					sTD = sTD.TrimEnd(new char[]{','});

					// Both arguments go through JsStringEncode because they are placed inside
					// single-quoted JavaScript strings.
					RegisterClientScriptBlock("submit","<script language=\"javascript\">AddOption('"+JsStringEncode(m_sListBoxID)+"','"+JsStringEncode(sTD)+"');</script>");
					// A multi-select post arrives as the selected values joined by commas, so
					// splitting gives one id per selected option.
					string [] arrRemove = (sAddRates.Split(char.Parse(",")));  
					try{
						if (arrRemove.Length > 0){
							if (m_sOverTimeType == Privotia.Shared.CONSTANTS.OVERTIME_RATE_CHARGE){
								classes.CHelpers.AddRemoveOverTimeRate("AVAILABLEOTRATE", "OTRATE", arrRemove); 
							}
							else{
								classes.CHelpers.AddRemoveOverTimeRate("AVAILABLEOTCOST", "OTCOST", arrRemove);
							}
						}
					}
					catch{		
						// Any exception from the update closes the popup instead of reporting an
						// error.
						RegisterStartupScript("closewindow", "window.close();");
					}				
				}
			}
		}

		override protected void OnPreRender(EventArgs e) {
			// Binding happens only on the first request, so a postback does not rebind and lose
			// the items the user selected.
			if (!IsPostBack) {
				if (m_sOverTimeType == "C"){
					classes.CDataTable dt = (classes.CDataTable)Session["AVAILABLEOTRATE"];	
					if (dt.Rows.Count > 0){
						dt.DefaultView.Sort = "NAME ASC";
						cboOverTimeRatesList.DataSource = dt.DefaultView;
					}
					else{
						cboOverTimeRatesList.DataSource = dt;
					}
				}
				else {
					classes.CDataTable dt = (classes.CDataTable)Session["AVAILABLEOTCOST"];
					if (dt.Rows.Count > 0){
						dt.DefaultView.Sort = "NAME ASC";
						cboOverTimeRatesList.DataSource = dt.DefaultView;
					}
					else{
						cboOverTimeRatesList.DataSource = dt;
					}
				}

				cboOverTimeRatesList.DataValueField = "ID";
				cboOverTimeRatesList.DataTextField = "NAME";
				cboOverTimeRatesList.DataBind();
			}
			base.OnPreRender(e);
		}

		override protected void OnInit(EventArgs e) {
			InitializeComponent();

			// Any browser name found inside the pipe-separated list, such as netscape, gecko or
			// opera, gets uplevel rendering.
			if ("netscape|gecko|opera".IndexOf(Request.Browser.Browser.ToLower()) >= 0) 
				ClientTarget = "Uplevel";

			cboOverTimeRatesList.SelectionMode = ListSelectionMode.Multiple;

			// Read during Init so that Page_Load and OnPreRender can use them. A missing OR leaves
			// null, which the non-"C" branch treats as cost.
			m_sOverTimeType = Request.QueryString["OR"];
			m_sListBoxID = Request.QueryString["ID"];

			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Backslashes are doubled first so the escapes added afterwards are not doubled again.
		/// &lt; and &gt; become \x3c and \x3e so that a closing script tag inside the value cannot
		/// end the block. A null value gives an empty string.
		/// </summary>
		private static string JsStringEncode(string s) {
			if (s == null)
				return "";
			return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
				.Replace("<", "\\x3c").Replace(">", "\\x3e").Replace("\r", "\\r").Replace("\n", "\\n");
		}
	}
}
