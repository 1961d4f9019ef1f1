/*
 * Renders a bordered HTML table of accrual lines read from the session dataset's EMPLOYEETIMATTACC
 * table, one clickable row per entry with a non-empty, non-zero TASK. A click calls the client
 * AccrualAdjust function when the user holds modify rights for the page's security type. Without
 * those rights, the click shows an access-denied alert instead. The write-only FIELD and TABLE
 * values are copied onto the accrual drop-down by BuildAccrualDropDown. That method also wires the
 * drop-down's change event to a handler that fetches the chosen rule's data through CDataWrapper
 * and passes it to CHelpers.AccrualChange.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel; 
using Privotia.Shared;
using webservicesUI.classes;

namespace webservicesUI.controls
{
    [
        DefaultProperty("Text"), 
        ToolboxData("<{0}:CAccrual runat=server></{0}:CAccrual>")
    ]
    public class CAccrual : System.Web.UI.WebControls.WebControl, INamingContainer
    {
        /// <summary>
        /// Set only through the write-only FIELD property and copied to the drop-down's FIELD in
        /// BuildAccrualDropDown.
        /// </summary>
        private string m_sField;
        [
            Bindable(true),
            Category("Appearance"),
            DefaultValue("")
        ]
        public string FIELD
        {
            set
            {
                m_sField = value;
            }
        }

        /// <summary>
        /// Set only through TABLE and copied to the drop-down's TABLE in BuildAccrualDropDown.
        /// </summary>
        private string m_sTable;
        public string TABLE
        {
            set
            {
                m_sTable = value;
            }
        }

        protected CStringBuilderSQL m_sbSql;
        protected CDropDownList m_ddlAccrualRules;
        /// <summary>
        /// Row index and row count are fields; Render resets both on each call, and the index also
        /// forms the Rule cell ids.
        /// </summary>
        private int i;
        private int iRows;

        protected CEmployeeSecurity m_esCurrentSecurity;


        private void CAccrual_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The host page must be a CForm, or this cast throws before TempSave runs.
            CForm cfMainForm = (CForm)Page;
            cfMainForm.TempSave();

            string sAccrualID = ((CDropDownList)FindControl("ddlAccrualRule")).SelectedItem.Value;
            // A selected value of "0" skips both the fetch and the AccrualChange call.
            if (sAccrualID.ToString() != "0")
            {
                CDataTable dtXMLData = new CDataTable();
                string strXML = CDataWrapper.ChangeAccrual(sAccrualID, ((CPage)Page).GetSessionToken()); 
                dtXMLData.ReadMultipleXmlElements (strXML);
                CHelpers.AccrualChange (dtXMLData); 
            }
        }
        private DropDownList BuildAccrualDropDown(CDropDownList m_ddlAccrual)
        {
            m_ddlAccrual.FIELD = this.m_sField;
            m_ddlAccrual.TABLE = this.m_sTable;
            // Options come from the ID and NAME columns of TIMATT; the id ddlAccrualRule must
            // match the FindControl lookup in the change handler.
            m_ddlAccrual.m_sSQL = "SELECT ID, NAME FROM TIMATT";
            // AutoPostBack makes a new selection post back, which raises SelectedIndexChanged.
            m_ddlAccrual.AutoPostBack = true;
            m_ddlAccrual.ID = "ddlAccrualRule";
            m_ddlAccrual.Width = 150; 
            m_ddlAccrual.SelectedIndexChanged += new EventHandler(this.CAccrual_SelectedIndexChanged);
            return m_ddlAccrual;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            m_esCurrentSecurity = Global.GetSecurity();
            string sSecurityType;
            sSecurityType = ((CPage)Page).m_vcViewConfig.sSecurity;
            // The security type from the page's view config is parsed as a TRACKIT_ID; it decides
            // which onclick each row gets.
            bool bModifyRight = m_esCurrentSecurity.HasModify(TRACKIT_ID.Parse (sSecurityType));
            string sModifyMessage = CResource.GetString("IDS_WARNING_ACCESS_DENIED");
            CDataSet dsDataset = (CDataSet)Page.Session["dataSet"];
            // The table is read from session key dataSet; if that entry or the table is missing,
            // the Rows access below throws.
            CDataTable dtAccruals = ((CDataSet)Page.Session["dataSet"]).Tables["EMPLOYEETIMATTACC"];

            string sTimattID;
            string sTimattName;
            string sStart;
            string sAdjustment;
            string sAccrued;
            string sText;
            iRows = dtAccruals.Rows.Count;
            writer.Write("<TABLE style=\"BORDER-RIGHT: 3px groove; BORDER-TOP: 3px groove; BORDER-LEFT: 3px groove; BORDER-BOTTOM: 3px groove\" ,border=\"0\" width=\"648px\" cellspacing=\"0\">");
            writer.Write("<TR >");
            writer.Write("<TD width=\"25px\">&nbsp;</TD>");
            writer.Write("<TD colspan=\"5\" bgcolor =\"#d4d2cd\">Accrual Information</TD>");
            writer.Write("</TR>");
            if (iRows>0)
            {

                // One builder is reused for every row and cleared after each row's text is taken.
                CStringBuilderEx sbDate = new CStringBuilderEx();
                for (i = 0; i < iRows; i++)
                {
                    sTimattID = dtAccruals.Rows[i]["TASK"].ToString();
                    sTimattName = dtAccruals.Rows[i]["TASNAME"].ToString();
                    sStart = dtAccruals.Rows[i]["START"].ToString();
                    sAdjustment = dtAccruals.Rows[i]["ADJUSTMENT"].ToString();
                    sAccrued = dtAccruals.Rows[i]["ACCRUED"].ToString();

                    sbDate.Append(sAccrued);
                    sbDate.Append(" available hours left for ");
                    sbDate.Append(sTimattName);
                    sbDate.Append(" starting from ");
                    // START is parsed as a date only for rows with a real TASK, and an unparsable
                    // value throws; rows with TASK "0" or empty keep the raw START text.
                    sbDate.Append(((sTimattID != "0") && (sTimattID != "")) ? DateTime.Parse(sStart).ToLongDateString() : sStart);

                    sText = sbDate.ToString();
                    sbDate.Clear();

                    // Rows with TASK "0" become two blank rows, and rows with an empty TASK write
                    // nothing.
                    if ((sTimattID != "0") && (sTimattID != ""))
                    {
                        writer.Write("<TR >");
                        writer.Write("<TD width=\"25px\">&nbsp;</TD>");

                        if (!bModifyRight)
                        {
                            // The cell id is Rule plus the row index, for example Rule2, and is
                            // passed to underlineRule and removeUnderline on hover.
                            writer.Write("<TD colspan=\"5\"  id=\"Rule" + i + "\" onclick=\"Javascript:alert('" + sModifyMessage + "')\" bgcolor =\"White\" valign=\"top\"  STYLE=\"cursor:pointer;cursor:hand;\" onmouseover=\"Javascript:underlineRule('Rule" + i + "')\"; onmouseout=\"Javascript:removeUnderline('Rule" + i + "')\";>" + sText + "</TD>");
                        }
                        else
                        {
                            // The raw start, adjustment and task values are placed unescaped
                            // inside single quotes in the AccrualAdjust call.
                            writer.Write("<TD colspan=\"5\"  id=\"Rule" + i + "\" onclick=\"Javascript:AccrualAdjust('" + sStart + "','" + sAdjustment + "','" + sTimattID + "')\" bgcolor =\"White\" valign=\"top\"  STYLE=\"cursor:pointer;cursor:hand;\" onmouseover=\"Javascript:underlineRule('Rule" + i + "')\"; onmouseout=\"Javascript:removeUnderline('Rule" + i + "')\";>" + sText + "</TD>");
                        }
                        
                        writer.Write("</TR>");
                    }
                    else if (sTimattID== "0") 
                    {
                        WriteBlankRows(writer);
                                         
                    }



                }
            }
            else
            {
                // With no accrual rows, the header is followed by two blank rows.
                WriteBlankRows(writer);
            }
            writer.Write("</TABLE>");



        }
        protected static void WriteBlankRows(HtmlTextWriter writer)
        {
            // Each call writes exactly two rows, each holding a 26px spacer cell and an empty
            // five-column cell.
            for (int iRow = 0; iRow < 2; ++iRow)
            {
                writer.Write("<TR >");
                writer.Write("<TD width=\"26px\">&nbsp</TD>");
                writer.Write("<TD colspan=\"5\" bgcolor =\"White\" valign=\"top\">&nbsp</TD>");
                writer.Write("</TR>");
            }

        }
    }
}
