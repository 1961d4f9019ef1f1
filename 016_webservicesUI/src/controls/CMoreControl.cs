/*
 * Pairs a text box or a rate drop-down with a hidden More button. CreateChildControls reads
 * MasterType's first letter to choose the child, gives the child this control's ID and renames
 * itself with a _MainControl suffix. It adds the More button last. Render emits only the children,
 * so the wrapper has no tag of its own. The drop-down is filled later from its Load event, which
 * expects it to be the first child.
 */
namespace webservicesUI.controls
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using webservicesUI.classes;
	using Privotia.Shared;

	[
		DefaultProperty("Text"), 
		ToolboxData("<{0}:CMoreControl runat=server></{0}:CMoreControl>")
	]
	public class CMoreControl : System.Web.UI.WebControls.WebControl {
	
		private string m_sMasterType;
		public string m_sTable;
		public string m_sField;
		private bool m_bConfirm = false;
		private string m_sConfirmMessage;
		private CTextBox txtMaster;
		private CDropDownList ddlMaster;
		private CMoreButton mcmdMore;
		public int m_iRecordID;

		internal string m_sSQL;

		private string m_sType;
		public string m_sRequired;
		public string m_sTitle;

		[
			Bindable(true), 
			Category("Appearance"), 
			DefaultValue("")
		]
		public string MasterType {
			get {
				return (m_sMasterType);
			}
			set {
				m_sMasterType = value;
			}
		}
		
		public string Title {
			get {
				return (m_sTitle);
			}
			set {
				m_sTitle = value;
			}
		}
		public string TYPE {
			get {
				return (m_sType);
			}
			set {
				m_sType = value;
			}
		}
		
		public int RECORD {
			set {
				m_iRecordID = value;
			}
		}
		public string FIELD {
			set {
				m_sField = value;
			}
		}
		public string TABLE {
			set {
				m_sTable = value;
			}
		}
		public string REQUIRED {
			get {
				return m_sRequired;
			}
			set {
				m_sRequired = value;
			}
		}

		public string ConfirmMessage {
			get {
				return m_sConfirmMessage;
			}
			set {
				m_sConfirmMessage = value;
				// Setting any message, even null, switches confirmation on.
				m_bConfirm = true;
			}
		}

		protected override void CreateChildControls() {
			// MasterType needs at least two characters, or Substring throws. For example, "TA"
			// takes the text box branch, and a first letter other than T or D adds only the More
			// button.
			string sControlType = m_sMasterType.Substring(0,1);
			string sValType = m_sMasterType.Substring(1,1);
			mcmdMore = new CMoreButton();
			// These IDs are built from the ID before the rename, so ID RATE gives button
			// RATE_More, child RATE and wrapper RATE_MainControl.
			mcmdMore.ID = this.ID + "_More";
			mcmdMore.TargetID = this.m_sTable + "." + m_sField;
			mcmdMore.Confirm = false;
			// The button's tab index is one higher, so it follows the field in tab order.
			mcmdMore.TabIndex = (short)(this.TabIndex + 1);

			
			string tmpMsg;
			switch (sControlType) {
				case "T" : 
					txtMaster = new CTextBox();
					txtMaster.REQUIRED = m_sRequired;
					txtMaster.RECORD = m_iRecordID;
					txtMaster.FIELD = m_sField;
					txtMaster.TABLE = m_sTable;
					txtMaster.TITLE = m_sTitle;

					txtMaster.TabIndex = this.TabIndex;
					tmpMsg = CCustomTerminology.EmbedTerminology(m_sConfirmMessage);
					if (tmpMsg != null) {
						// Single quotes are escaped so the message can sit inside the quoted
						// script argument.
						tmpMsg = tmpMsg.Replace("'", "\\'");
					}
					txtMaster.Attributes.Add("OnChange", "Javascript:ShowMore(this.id," + m_bConfirm.ToString().ToLower() + ",'" + tmpMsg + "');"); 
					txtMaster.Attributes.Add("OnKeyUp", "Javascript:ShowMore(this.id," + m_bConfirm.ToString().ToLower() + ",'" + tmpMsg + "');"); 
					txtMaster.ID = this.ID;
					txtMaster.TYPE = m_sType; // after the ID: a currency box's converter button names it
					this.ID = this.ID + "_MainControl";
					if (!this.Page.IsPostBack) {
						// On the first request, the child takes the declared width and the wrapper
						// grows by 40 pixels for the button. The widened width returns with view
						// state on postback, so subtracting 40 restores the child's size: 100
						// gives 140, then 100 again.
						txtMaster.Width = Unit.Pixel((int)this.Width.Value);
						this.Width = Unit.Pixel((int)this.Width.Value + 40);
					} else {
						txtMaster.Width = Unit.Pixel((int)this.Width.Value - 40);
					}
					this.Controls.Add(txtMaster);

					// The child must already be in the control tree because GetData reads the
					// session through Page. Its loaded text then becomes the button's rate ID.
					txtMaster.GetData();
					mcmdMore.RateID = this.txtMaster.Text;
					break;
				case "D" :
					ddlMaster = new CDropDownList("SELECT ID, NAME FROM RATE;");
					ddlMaster.TABLE = this.m_sTable;
					ddlMaster.FIELD = this.m_sField;
					ddlMaster.SORT = true;
					ddlMaster.ID = this.ID;
					ddlMaster.TabIndex = this.TabIndex;
					this.ID = this.ID + "_MainControl";
					ddlMaster.Load += new EventHandler(Control_Load);
					if (!this.Page.IsPostBack) {
						ddlMaster.Width = Unit.Pixel((int)this.Width.Value);
						this.Width = Unit.Pixel((int)this.Width.Value + 40);
					} else {
						ddlMaster.Width = Unit.Pixel((int)this.Width.Value - 40);
					}
					this.Controls.Add(ddlMaster);
					// Without a selection, the button's rate ID stays unset.
					if (ddlMaster.SelectedItem != null) {
						mcmdMore.RateID = ddlMaster.SelectedItem.Value;
					}
					break;
			} 
			//Even though the function CreateChildControls will only be called once per viewstate, 
			//Taking the "More" button our of the default case solved the blank textbox error on postback
			this.Controls.Add(mcmdMore);
		}
		
		protected override void Render(HtmlTextWriter htwOutput) {
			RenderChildren(htwOutput);
		}
        /// <summary>
        /// Fills the drop-down and adds its change handler. The handler passes the index selected
        /// at load time as a fourth argument and returns false after the call.
        /// </summary>
        protected void Control_Load(object sender, EventArgs eArgs) {
            string tmpMsg = CCustomTerminology.EmbedTerminology(m_sConfirmMessage);
            if (tmpMsg != null) {
                tmpMsg = tmpMsg.Replace("'", "\\'");
            }
            ((CDropDownList)this.Controls[0]).GetData();
            
            ((CDropDownList)this.Controls[0]).Attributes.Add("OnChange",
                                                             "Javascript:ShowMore(this.id," +
                                                             m_bConfirm.ToString().ToLower() + ",'" + tmpMsg + "'," +
                                                             ((CDropDownList)this.Controls[0]).SelectedIndex +
                                                             "); return false;");
        }
    }
}
