/*
 * Web control that pairs a date text box with a calendar-icon link and with client script that
 * finds the text box by picker ID. Most setters only store a value. CreateChildControls copies
 * those values onto the inner CTextBox, so they must be set before children are built, whether by
 * EnsureChildControls, the TEXT accessors or rendering. On postback, the posted text chooses the
 * calendar link's start date. When RESET is set, OnPreRender writes the value stored through TEXT
 * back into the box.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI.controls
{
    [ToolboxData("<{0}:CDatePicker runat=server></{0}:CDatePicker>")]
    [DefaultProperty("Text")]
    public class CDatePicker : WebControl, INamingContainer
    {
        private string m_sTable;
        private string m_sField;
        private string m_Top;
        private string m_Left;
        private string m_sText;
        private string m_sTitle;
        private int m_iRecordID;
        private string m_sCustomTemplateID;
        /// <summary>
        /// Left at DateTime.MinValue when unset, which makes the box show today's date.
        /// </summary>
        private DateTime m_dtDefaultDate;
        /// <summary>
        /// Built in CreateChildControls and added first, so it is Controls[0], which OnPreRender
        /// casts.
        /// </summary>
        private CTextBox m_objDateTextBox;
        private Unit m_unitTextWidth;
        private string m_sRequired;
        private bool m_bReset = false;
        private short m_shTabIndex = 0;
        private bool m_bAllowBlanks = false;
        /// <summary>
        /// Null gives the text box type "D".
        /// </summary>
        private string m_sType = null;

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        public string TOP
        {
            set
            {
                m_Top = value;
            }
        }

        public string LEFT
        {
            set
            {
                m_Left = value;
            }
        }

        public string FIELD
        {
            set
            {
                m_sField = value;
            }
        }

        public string TABLE
        {
            set
            {
                m_sTable = value;
            }
        }

        public bool RESET
        {
            set
            {
                m_bReset = value;
            }
        }

        /// <summary>
        /// Both accessors build the children first, so properties set after TEXT is used do not
        /// reach the inner box. The getter also refreshes m_sText, which OnPreRender writes back
        /// when RESET is set.
        /// </summary>
        public string TEXT
        {
            get
            {
                this.EnsureChildControls();
                m_sText = m_objDateTextBox.Text;
                return m_sText;
            }
            set
            {
                this.EnsureChildControls();
                m_objDateTextBox.Text = value;
                m_sText = value;
            }
        }

        public int RECORDID
        {
            set
            {
                m_iRecordID = value;
            }
        }

        public string CUSTOMTEMPLATEID
        {
            set
            {
                m_sCustomTemplateID = value;
            }
        }

        public string REQUIRED
        {
            get
            {
                return m_sRequired;
            }
            set
            {
                m_sRequired = value;
            }
        }

        public string TITLE
        {
            get
            {
                return m_sTitle;
            }
            set
            {
                m_sTitle = value;
            }
        }

        /// <summary>
        /// Only affects the box when set before CreateChildControls runs.
        /// </summary>
        public DateTime DEFAULTDATE
        {
            set
            {
                m_dtDefaultDate = value;
            }
        }

        public short TAB
        {
            set
            {
                m_shTabIndex = value;
            }
        }

        public Unit TEXTWIDTH
        {
            get
            {
                return m_unitTextWidth;
            }
            set
            {
                m_unitTextWidth = value;
            }
        }

        public bool AllowBlanks
        {
            set
            {
                m_bAllowBlanks = value;
            }
        }

        public string Type
        {
            set
            {
                m_sType = value;
            }
        }

        /// <summary>
        /// Copies the picker's Enabled state to the text box. With RESET set, the box text becomes
        /// m_sText: the last value written or read through TEXT, or null if TEXT was never used.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (this.Enabled)
            {
                ((CTextBox)this.Controls[0]).Enabled = true;
                if (m_bReset)
                {
                    ((CTextBox)this.Controls[0]).Text = m_sText;
                }
                
            }
            else
            {
                ((CTextBox)this.Controls[0]).Enabled = false;
                if (m_bReset)
                {
                    ((CTextBox)this.Controls[0]).Text = m_sText;
                }
            }
            base.OnPreRender(e);
        }

        /// <summary>
        /// Writes only the children, so the picker adds no wrapping tag of its own.
        /// </summary>
        protected override void Render(HtmlTextWriter htwOutput)
        {
            EnsureChildControls(); // a picker added while the page renders (a note row) has had no prerender pass
            base.RenderChildren(htwOutput);
        }


        protected override void CreateChildControls()
        {
            m_objDateTextBox = new CTextBox();
            if (m_sType == null)
            {
                m_objDateTextBox.TYPE = "D";
            }
            else
            {
                m_objDateTextBox.TYPE = m_sType;
            }
            // For example, UniqueID dte1 gives the ID dte1_Date, which also names the posted form
            // field read below.
            m_objDateTextBox.ID = this.UniqueID + "_Date";
            m_objDateTextBox.TABLE = m_sTable;
            m_objDateTextBox.FIELD = m_sField;
            m_objDateTextBox.TITLE = m_sTitle;
            m_objDateTextBox.CUSTOMTEMPLATEID = m_sCustomTemplateID;
            m_objDateTextBox.REQUIRED = m_sRequired;
            m_objDateTextBox.RECORD = m_iRecordID;
            m_objDateTextBox.Width = m_unitTextWidth;
            m_objDateTextBox.MaxLength = 16;
            m_objDateTextBox.TabIndex = this.TabIndex;
            m_objDateTextBox.AllowBlanks = m_bAllowBlanks;

            string sTextboxText = "";

            // Initial text: the default date if one was set, otherwise today's date.
            if (m_dtDefaultDate == DateTime.MinValue)
            {
                m_objDateTextBox.Text = DateTime.Now.ToShortDateString();
            }
            else
            {
                m_objDateTextBox.Text = m_dtDefaultDate.ToShortDateString();
            }
            Controls.Add(m_objDateTextBox);
            sTextboxText = m_objDateTextBox.Text;


            // sTextboxText only feeds the start date of the calendar link; the box's own Text is
            // not changed here. Posted text is used when it parses and passes the range check
            // below; otherwise today's date is used. A missing form field keeps the initial text.
            if (Page.IsPostBack)
            {
                // Get new value of the textbox, typed by the user.
                string sTextboxTextCandidate = Page.Request.Form[m_objDateTextBox.UniqueID];

                if (sTextboxTextCandidate != null)
                {
                    DateTime dtNewDate;
                    try
                    {
                        dtNewDate = Convert.ToDateTime(sTextboxTextCandidate);

                        DateTime dtMinimalDate = new DateTime(1900, 1, 1);
                        DateTime dtMaximalDate = new DateTime(2199, 12, 31);

                        // Check if the date is in the following range: [1900,1,1], [2199,12,31]
                        if (dtNewDate.CompareTo(dtMinimalDate) < 1 || dtNewDate.CompareTo(dtMaximalDate) > 0)
                        {
                            // throw is thrown to go to the catch block.
                            throw new Exception();
                        }

                        sTextboxText = sTextboxTextCandidate;
                    }
                    catch
                    {
                        sTextboxText = DateTime.Now.ToShortDateString();
                    }
                }
                else
                {
                    sTextboxText = m_objDateTextBox.Text;
                }
            }

            if (sTextboxText == "")
            {
                sTextboxText = DateTime.Now.ToShortDateString();
            }

            // The link passes the picker ID and the chosen date to the client-side ShowCalendar,
            // and is added whether or not the picker is enabled.
            if (this.Enabled == false)
            {
                this.Controls.Add(new LiteralControl("<a href =\"javascript:ShowCalendar('" + this.ID + "','" + sTextboxText + "');\"><img border=0 src=\"images/forms/calendar.gif\" style=\"cursor:pointer;cursor:hand\" alt=\"Calendar\" ></a>\t"));
            }
            else
            {
                this.Controls.Add(new LiteralControl("<a href =\"javascript:ShowCalendar('" + this.ID + "','" + sTextboxText + "');\"><img border=0 src=\"images/forms/calendar.gif\" style=\"cursor:pointer;cursor:hand\"alt=\"Calendar\" ></a>\t"));
            }

            // Write out client script to get value of textbox from within C#
            CStringBuilderEx sCustomClientScript = new CStringBuilderEx();

            // A shared dispatcher, registered under the one key GetDateTextbox, builds and calls
            // the per-picker function. For example, ID dteStart calls GetDateTextboxdteStart().
            sCustomClientScript.Append("function GetDateTextbox(sDatePickerID)\n");
            sCustomClientScript.Append("{\n");
            sCustomClientScript.Append("var funGetDate = new Function(\"return GetDateTextbox\" + sDatePickerID + \"();\");\n");
            sCustomClientScript.Append("return funGetDate();");
            sCustomClientScript.Append("}\n");
            CClientScript.RegisterClientScriptBlock(this.Page, "GetDateTextbox", (string)sCustomClientScript);

            sCustomClientScript.Clear();
            // The per-picker function is registered under this.ID and returns the text box element
            // located by its ClientID.
            sCustomClientScript.Append("function GetDateTextbox" + this.ID + "()\n");
            sCustomClientScript.Append("{\n");
            sCustomClientScript.Append("return document.getElementById('" + m_objDateTextBox.ClientID + "');");
            sCustomClientScript.Append("}\n");
            CClientScript.RegisterClientScriptBlock(this.Page, this.ID, (string)sCustomClientScript);
        }

        /// <summary>
        /// Returns an empty string until CreateChildControls has run; after that it returns the key
        /// of the posted form field.
        /// </summary>
        public string GetTextboxUniqueID()
        {
            if (m_objDateTextBox == null)
            {
                return "";
            }
            else
            {
                return m_objDateTextBox.UniqueID;
            }
        }
    }
}
