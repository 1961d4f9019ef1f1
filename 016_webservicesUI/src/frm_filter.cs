using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using webservicesUI.controls;
using webservicesUI.classes;
using Privotia.Shared;
namespace webservicesUI
{
	/// <summary>
	/// Summary description for frm_filter.
	/// </summary>
	public class frm_filter : CPage
	{
		protected webservicesUI.controls.CFilterBasicChoice pnlBasicFilter;
		protected System.Web.UI.WebControls.ImageButton cmdFilterBasic;
		protected System.Web.UI.WebControls.ImageButton cmdFilterAdvanced;
		protected System.Web.UI.WebControls.Panel pnlAdvancedFilter;
		protected webservicesUI.controls.CLabel lblAdvFilName;
		protected webservicesUI.controls.CDropDownList cboAdvFilExpression1;
		protected webservicesUI.controls.CTextBox txtAdvFilValue1;
		protected webservicesUI.controls.CDropDownList cboAdvFilCondition;
		protected webservicesUI.controls.CDropDownList cboAdvFilExpression2;
		protected webservicesUI.controls.CTextBox txtAdvFilValue2;
		protected System.Web.UI.WebControls.Button cmdOK;
		protected const string m_sBasicOn = "images/tabs/basic_on.gif";
		protected const string m_sBasicOff = "images/tabs/basic_off.gif";
		protected const string m_sAdvancedOn = "images/tabs/advanced_on.gif";
		protected const string m_sAdvancedOff = "images/tabs/advanced_off.gif";
		protected string m_sAdvancedFilterType;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				pnlBasicFilter.Visible = true;
				pnlAdvancedFilter.Visible = false;
			}
			// The value type is read again on every request so that both value boxes validate
			// against the type of the configured field.
			m_sAdvancedFilterType = Global.GetViewConfig(m_sView).Grid.FilterConfig.AdvancedFilter.Type;
			txtAdvFilValue1.TYPE = m_sAdvancedFilterType;
			txtAdvFilValue2.TYPE = m_sAdvancedFilterType;
		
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
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdFilterBasic.Click += new System.Web.UI.ImageClickEventHandler(this.cmdFilterBasic_Click);
			this.cmdFilterAdvanced.Click += new System.Web.UI.ImageClickEventHandler(this.cmdFilterAdvanced_Click);
			this.lblAdvFilName.Load += new System.EventHandler(this.lblAdvFilName_Load);
			this.cboAdvFilExpression1.Load += new System.EventHandler(this.cboAdvFilExpression1_Load);
			this.cboAdvFilExpression2.Load += new System.EventHandler(this.cboAdvFilExpression2_Load);
			this.cboAdvFilCondition.Load += new System.EventHandler(this.cboAdvFilCondition_Load);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			bool bFail = false;
			if(pnlBasicFilter.Visible == true)
			{
				ArrayList alChoices; // HOLD ALL CHOICE CONTROLS
				string strCleanValue; // HOLD THE VALUE

				// GET CURRENT CONTROLS
				alChoices = pnlBasicFilter.ChoiceControls;

				// Builds "(FIELD='value' AND ...)" from the choices that were made; the trailing
				// five characters " AND " are cut off afterwards.
				CStringBuilderSQL stbFilter = new CStringBuilderSQL();

				// ADD SQL
				stbFilter.Append(" (");

				// LOOP CHOICES
				for(int counter = 0; counter<alChoices.Count; counter++)
				{
					// GRAB CURRENT CONTROL
					CDropDownListFilter control = (CDropDownListFilter) alChoices[counter];
					//get the value from the object at the counter
					strCleanValue = control.SelectedItem.Value;
					// DID THE USER MAKE A FILTER SELECTION?
					if(control.SelectedItem.Value != "-1")
					{

						// USER MADE A SELECTION
						// CHANGE FLAG
						bFail = true;
						//Append the control's underlying SQL

						// ADD SQL FIELD
						stbFilter.Append(control.FilterField);

						// ADD VALUE
						stbFilter.Append("='", strCleanValue);

						// END VALUE
						stbFilter.Append("' AND ");
							
					}
				}

				// DID THE FILTER CONTAIN SOMETHING FOR A CHANGE?
				if(bFail == true)
				{
					// REMOVE EXTRA AND 
					stbFilter.Length = stbFilter.Length - 5; 
					// CLOSE PARENTHESIS
					stbFilter.Append(")");

					// SAVE TO SESSION
					Page.Session["filtersql"] = stbFilter.ToString();
				}
				else
				{
					//save string
					Page.Session["filtersql"] = "";
				}
			}
			else //AdvancedFilter visible
			{
				string sAdvanceFilterField, sAdvFilExpression, sAdvFilValue, sAdvFilCondition;
					
				try									
				{	
					m_sView = Request.QueryString["currView"].ToString();
					//get configuration values
					sAdvanceFilterField = ((CConfigReader.CViewConfig)(Application["ConfigReader"] as CConfigReader).View[m_sView]).Grid.FilterConfig.AdvancedFilter.SQLField;
			
					//get user input from advanced filter screen
					sAdvFilExpression = CheckFilterOption(cboAdvFilExpression1.SelectedItem.Value, "", "=", "<", ">", "<=", ">=", "<>");
					//only execute a filter if there is an expression
					if(sAdvFilExpression != "")
					{
						// The value is converted for the field type before it is used; for
						// example, with type "N", the text "12" gives "12" and "abc" is rejected.
						string value = ValidateAdvancedFilter(txtAdvFilValue1);
						CStringBuilderSQL stbFilter = new CStringBuilderSQL();

						//start building filter
						stbFilter.Append("(");
						stbFilter.Append(sAdvanceFilterField);
						stbFilter.Append(sAdvFilExpression);
						stbFilter.Append("'", value);
						stbFilter.Append("' ");
						bFail = true;

						//get additional expression information
						string sAdvFilExpression2 = CheckFilterOption(cboAdvFilExpression2.SelectedItem.Value, "", "=", "<", ">", "<=", ">=", "<>");
						// A second comparison is added only when both an operator and an AND/OR
						// condition are picked; either one alone is ignored.
						sAdvFilCondition = CheckFilterOption(cboAdvFilCondition.SelectedItem.Value, "", "AND", "OR");
						//only add if there is a second expression and a condition
						if(sAdvFilExpression2 != "" && sAdvFilCondition != "")
						{
							string value2 = ValidateAdvancedFilter(txtAdvFilValue2);
							//append second filter expression and value
							stbFilter.Append(sAdvFilCondition);
							stbFilter.Append(" ");
							stbFilter.Append(sAdvanceFilterField);
							stbFilter.Append(sAdvFilExpression2);
							stbFilter.Append("'", value2);
							stbFilter.Append("' ");

						}
						//end filter
						stbFilter.Append(") ");

						//save the filter string in the session to build the where statement
						Page.Session["filtersql"] = stbFilter.ToString();

					}
					else
					{
						//no expression, clear old filter sql
						Page.Session["filtersql"] = "";
					}
				}
				catch(Exception ex)
				{
					// On any error the old session filter stays as it was and the window stays
					// open.
					CClientScript.RegisterAlertScriptBlock("error", ex.Message, Page, true);
					return;
				}
			}
			
			if (bFail==true)
			{
				// A non-empty filter marks the session, clears the find cookie, reloads the opener
				// and shows its unfilter button before the popup closes.
				Page.Session["newfilter"] = "true";
				//remove any previous find
				CCookie.Set("find", "");
				RegisterClientScriptBlock("filterandclose", "<script language='javascript'>if (opener.parent.frames[\"toolbar\"]!=null) {opener.location = opener.location;" +
					        			  "\tvar toolbar = opener.parent.frames[\"toolbar\"]; " + 
										  " toolbar.showunfilter(); toolbar.filtered = true;} this.close();</script>");
			} 
			else 
			{
				// With no filter, the popup just clears the toolbar's filtered flag and closes.
				RegisterClientScriptBlock("close", "<script language=\"javascript\">if (opener.parent.frames[\"toolbar\"]!=null) {" +
					"opener.parent.frames[\"toolbar\"].filtered = false;}window.close();</script>");
			}
		}

		private void cboAdvFilExpression1_Load(object sender, System.EventArgs e)
		{
			LoadExpressionOptions(cboAdvFilExpression1);
		}

		private void cboAdvFilExpression2_Load(object sender, System.EventArgs e)
		{
			LoadExpressionOptions(cboAdvFilExpression2);
		}

		protected void LoadExpressionOptions(webservicesUI.controls.CDropDownList cboExpression)
		{
			// Options are added only while the list is empty, so postbacks that keep them in view
			// state do not duplicate them.
			if(cboExpression.Items.Count == 0)
			{
				cboExpression.Items.Insert(0,new ListItem("", ""));
				cboExpression.Items.Insert(1,new ListItem("=", "="));
				cboExpression.Items.Insert(2,new ListItem("<", "<"));
				cboExpression.Items.Insert(3,new ListItem(">", ">"));
				cboExpression.Items.Insert(4,new ListItem("<=", "<="));
				cboExpression.Items.Insert(5,new ListItem(">=", ">="));
				cboExpression.Items.Insert(6,new ListItem("<>", "<>"));
			}
		}

		private void cboAdvFilCondition_Load(object sender, System.EventArgs e)
		{
			if(cboAdvFilCondition.Items.Count == 0)
			{
				cboAdvFilCondition.Items.Insert(0, new ListItem("", ""));
				cboAdvFilCondition.Items.Insert(1, new ListItem("AND", "AND"));
				cboAdvFilCondition.Items.Insert(2, new ListItem("OR", "OR"));
			}
		}

		private void lblAdvFilName_Load(object sender, System.EventArgs e)
		{
			lblAdvFilName.Text = Global.GetViewConfig(m_sView).Grid.FilterConfig.AdvancedFilter.Name;
		}

		private void cmdFilterBasic_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			pnlBasicFilter.Visible = true;
			pnlAdvancedFilter.Visible = false;
			cmdFilterBasic.ImageUrl = m_sBasicOn;
			cmdFilterAdvanced.ImageUrl = m_sAdvancedOff;
		}

		private void cmdFilterAdvanced_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			pnlBasicFilter.Visible = false;
			pnlAdvancedFilter.Visible = true;
			cmdFilterBasic.ImageUrl = m_sBasicOff;
			cmdFilterAdvanced.ImageUrl = m_sAdvancedOn;
		}

		private static string CheckFilterOption(string sValue, params string[] asAllowed)
		{
			if (Array.IndexOf(asAllowed, sValue) < 0)
			{
				throw new ArgumentException("Invalid filter option");
			}
			return sValue;
		}

		private string ValidateAdvancedFilter(webservicesUI.controls.CTextBox txtValue)
		{
			string retVal = "";
			//determine what field/column type we are validating
			switch(txtAdvFilValue1.TYPE)
			{
				case "C":
				case "N":
					retVal = CValidate.ConvertInt("Filter Value",txtValue.Text);
					break;
				case "D":
					retVal =  CValidate.ConvertDate("Filter Value",txtValue.Text);
					break;
				case "A":
				default:
					retVal =  txtValue.Text;
					break;
			}
			return retVal;

		}
	}
}
