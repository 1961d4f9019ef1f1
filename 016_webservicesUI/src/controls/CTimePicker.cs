/*
 * Shows a time as three drop-down lists for hour, minute and AM/PM, and converts between them and
 * a four-digit 24-hour string such as "1430". CreateChildControls builds the lists so that list
 * positions equal clock values. OnPreRender then disables them when the control is disabled and,
 * if FIELD and TABLE are both set, selects the time read from row 0 of that table in the session's
 * "dataSet". TimeToString reads the selections back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using webservicesUI.classes;


namespace webservicesUI.controls
{
	/// <summary>
	///		Summary description for CTimePicker.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CTimePicker runat=server></{0}:CTimePicker>")]
    public class CTimePicker : WebControl, INamingContainer
	{
		protected string m_sTable;
		protected string m_sField;
		private string m_sTitle;
		private string m_sRequired;

        public string REQUIRED
        {
            get { return this.m_sRequired; }
            set { this.m_sRequired = value; }
        }

        public string TITLE
        {
            get { return this.m_sTitle; }
            set { this.m_sTitle = value; }
        }

		public string FIELD 
        {
            set { this.m_sField = value; }
        }

        public string TABLE 
        {
            set { this.m_sTable = value; }
        }

		protected DropDownList ddlHour;
        protected DropDownList ddlMinute;
        protected DropDownList ddlMeridian;
		
		protected override void CreateChildControls()
		{
		#region HOUR
            this.ddlHour = new DropDownList();
			((Control)this.ddlHour).ID = "HOUR";
            // 12 comes first, so hour index 0 means 12 and indexes 1 to 11 mean 1 to 11;
            // SetIndexes and TimeToString both count on this.
            this.ddlHour.Items.Add(new ListItem("12", "12"));

            for (int i = 1; i < 12; i++)
			{	
				this.ddlHour.Items.Add(new ListItem(i.ToString(), i.ToString()));
			}
		#endregion

		#region MINUTE
			this.ddlMinute = new DropDownList();
			((Control)this.ddlMinute).ID = "MINUTE";

			// Minute index equals the minute; values under 10 get a leading zero.
			for (int i=0; i <= 59; i++)
			{
				if (i < 10)
				{
					this.ddlMinute.Items.Add(new ListItem("0" + i.ToString(), "0" + i.ToString()));
				}
				else
				{
					this.ddlMinute.Items.Add(new ListItem(i.ToString(), i.ToString()));
				}
			}
		#endregion

		#region MERIDIAN
			this.ddlMeridian = new DropDownList();
			((Control)this.ddlMeridian).ID = "MERIDIAN";
            this.ddlMeridian.Items.Add(new ListItem("AM", "AM"));
			this.ddlMeridian.Items.Add(new ListItem("PM", "PM"));
		#endregion

			this.Controls.Add(new LiteralControl("<table cellspacing=0 cellpadding=0 border=0><tr><td>"));
            this.Controls.Add(this.ddlHour);
			this.Controls.Add(new LiteralControl("</td><td>:</td><td>"));
			this.Controls.Add(this.ddlMinute);
            this.Controls.Add(new LiteralControl("</td><td>&nbsp;</td><td>"));
            this.Controls.Add(this.ddlMeridian);
			this.Controls.Add(new LiteralControl("</td></tr></table>"));
		}

		#region Control Rendering and Database Binding
	
		protected override void OnPreRender(EventArgs eArgs)
        {
            if (this.Enabled == false)
            {
                this.ddlHour.Enabled = false;
                this.ddlMeridian.Enabled = false;
                this.ddlMinute.Enabled = false;
            }

			if (this.m_sField != null && this.m_sTable != null)
			{
				// The stored value must start with two hour digits (00–23) and two minute digits.
				// For example, "0905" gives 9:05, while a shorter or non-numeric value throws.
				string sHour = (getBoundData(m_sField, m_sTable)).Substring(0,2);
				string sMin = (getBoundData(m_sField, m_sTable)).Substring(2,2);
				// Only the hour and minute are read back from this value; the date part is not
				// used.
				DateTime dtTime = new DateTime(2000, 1, 1, int.Parse(sHour), int.Parse(sMin), 0, 0);
				SetIndexes(dtTime);
			}			
			base.OnPreRender(eArgs);
        }

		//Set time values
		protected void SetIndexes(DateTime dtTime)
		{
			//set minute
			this.ddlMinute.SelectedIndex = dtTime.Minute;
			// Hours 0–11 are AM with the same index, and hours 12–23 are PM with 12 taken off. For
			// example, 0:15 selects 12, 15, AM and 14:30 selects 2, 30, PM.
			if (dtTime.Hour < 12)
			{
                this.ddlMeridian.SelectedIndex = this.ddlMeridian.Items.IndexOf(this.ddlMeridian.Items.FindByValue("AM"));
				this.ddlHour.SelectedIndex = dtTime.Hour;
			}
			else
			{
                this.ddlMeridian.SelectedIndex = this.ddlMeridian.Items.IndexOf(this.ddlMeridian.Items.FindByValue("PM"));
				this.ddlHour.SelectedIndex = dtTime.Hour - 12;
			}
		}

		public string TimeToString()
		{
			// Reverses SetIndexes. For example, 2, 30, PM gives 2 + 12 = 14 and "1430"; 12 AM
			// gives hour "00" and 12 PM gives hour "12".
			int iHourValue = this.ddlHour.SelectedIndex;
			int iMinValue = this.ddlMinute.SelectedIndex;

            if (this.ddlMeridian.SelectedItem.Value == "PM")
				iHourValue += 12;

			return iHourValue.ToString("d2") + iMinValue.ToString("d2");
		}

		//Get column data from dataset
		protected string getBoundData(string sFieldName,string sTableName)
		{
            CDataSet dsData = (CDataSet)this.Page.Session["dataSet"];
			
			CDataTable dt = (CDataTable)dsData.Tables[sTableName];
			return dt.Rows[0][sFieldName].ToString();
		}

		//HTML render
		protected override void Render(HtmlTextWriter output) 
		{
            // Writes only the children, without the outer tag WebControl would add, so this
            // control's own attributes do not appear.
            this.RenderChildren(output);
		}

		#endregion
	}
}
