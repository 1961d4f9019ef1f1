/*
 * Renders a password input that never carries the stored password. OnPreRender looks up the
 * PASSWORD column of row 0 in TABLE, taken from the session's "dataSet", and shows six asterisks
 * if that value has non-blank text, else nothing. Validate then checks the posted value when
 * REQUIRED is "T".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using webservicesUI.classes;



namespace webservicesUI.controls
{
	/// <summary>
	/// Summary description for CPassword.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:CPassword runat=server></{0}:CPassword>")]
	public class CPassword : System.Web.UI.WebControls.WebControl
	{
		public string REQUIRED;
		public string style;
		public string TABLE;
		public string FIELD;
		protected string m_sText;
		
		#region Required Properties
		[Bindable(true), Category("Appearance"), DefaultValue("")] 
		#endregion

        protected override void OnPreRender(EventArgs eArgs)
        {
            base.OnPreRender(eArgs);
	
			if (getBoundData(this.FIELD, this.TABLE, 0) != null && getBoundData(this.FIELD, this.TABLE, 0).Trim() != "")
				m_sText = "******";
			else
				m_sText = "";
        }

		//Get column data from dataset
		protected string getBoundData(string sFieldName,string sTableName, int iRecordID)
		{
            CDataSet dsData = (CDataSet)this.Page.Session["dataSet"];
			
			CDataTable dt = (CDataTable)dsData.Tables[sTableName];
			// Needs the session's "dataSet" to hold TABLE with a row at iRecordID.
			return dt.Rows[iRecordID]["PASSWORD"].ToString();
		}

		//Render HTML Code for control
		protected override void Render(HtmlTextWriter output)
		{
			// id and name are both the control ID, which is the key Validate reads from the posted
			// form.
			output.Write("<input type='password' id='" + this.ID +"' name='" +  this.ID + "'  tabIndex='" + "4" +"'  class='password' ");
			output.Write("value=" + this.m_sText);
			output.Write(">");

		}

		//Validator
		public bool Validate()
		{
			if (REQUIRED == "T")
				if (((string)this.Page.Request.Form[this.ID]).Trim() == "")
					return false;
			return true;
		}
	}
}
