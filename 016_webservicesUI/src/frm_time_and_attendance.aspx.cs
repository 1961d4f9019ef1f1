/*
 * Edits a time-and-attendance record (TIMATT) and its list of accrual rules (TIMATTACCS).
 * CreateAdditionalDatasetTables makes the rules table when the dataset lacks it.
 * BindTimeAndAttendanceRulesTable runs on every OnPreRender and after a delete; it keys the table
 * by TASK, writes a readable sentence for each rule into DISPLAYCOLUMN and binds the table to the
 * grid. The delete button removes the selected rule from the dataset. tempSave copies the name,
 * description and archive flag into the TIMATT row, and saveRecord serializes TIMATT with its
 * rules, adding an empty rules element when there are none.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Privotia;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI 
{
  public class frm_time_and_attendance : CForm
  {

    #region Data Members
    protected CLabel m_lblTimeAndAttendanceName;
    protected CTextBox m_txtTimeAndAttendanceName;
    
    protected CLabel m_lblTimeAndAttendanceRules;
    protected CSimpleGrid m_sgTimeAndAttendanceRules;
    protected System.Web.UI.HtmlControls.HtmlInputButton m_cmdTimeAndAttendanceAdd;
    protected System.Web.UI.HtmlControls.HtmlInputButton m_cmdTimeAndAttendanceEdit;
    protected System.Web.UI.HtmlControls.HtmlInputButton m_cmdTimeAndAttendanceDelete;
    
    protected CLabel m_lblTimeAndAttendanceDescription;
    protected CTextBox m_txtTimeAndAttendanceDescription;
    protected CLabel m_lblTimeAndAttendanceArchive;
    protected System.Web.UI.WebControls.CheckBox m_chkTimeAndAttendanceArchive;
    #endregion // Data Members 
    #region OnInit
    /// <summary>
    /// InitializeComponent runs before base.OnInit, so the delete handler is wired before the base
    /// class initializes.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }
		
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {    
      this.m_cmdTimeAndAttendanceDelete.ServerClick += new EventHandler(cmdTimeAndAttendanceDelete_ServerClick);
    }
    #endregion

    #region Control Events
    protected override void CreateAdditionalDatasetTables()
    {
      //Create a table for holding the Time and Attendance Rules
      if (!m_dsCDataSet.Tables.Contains("TIMATTACCS"))
      {
        // Created only when absent, so a table already in the dataset keeps its rows.
        // DISPLAYCOLUMN holds text built by BindTimeAndAttendanceRulesTable and is marked
        // SAVE=false, the same marker saveRecord puts on TASNAME.
        CDataTable dtTimeAndAttendanceAccruals = new CDataTable();
        dtTimeAndAttendanceAccruals.Columns.Add("TASK");
        dtTimeAndAttendanceAccruals.Columns.Add("ACCAMOUNT");
        dtTimeAndAttendanceAccruals.Columns.Add("ACCUNIT");
        dtTimeAndAttendanceAccruals.Columns.Add("MAXAMOUNT");
        dtTimeAndAttendanceAccruals.Columns.Add("MAXUNIT");
        dtTimeAndAttendanceAccruals.Columns.Add("WORAMOUNT");
        dtTimeAndAttendanceAccruals.Columns.Add("WORUNIT");
        dtTimeAndAttendanceAccruals.Columns.Add("TYPE");
        dtTimeAndAttendanceAccruals.Columns.Add("TASNAME");
        dtTimeAndAttendanceAccruals.Columns.Add("DISPLAYCOLUMN");
        dtTimeAndAttendanceAccruals.Columns["DISPLAYCOLUMN"].ExtendedProperties.Add("SAVE", "false");
        m_dsCDataSet.Tables.Add(dtTimeAndAttendanceAccruals, "TIMATTACCS");
      }
    }

    /// <summary>
    /// Save activity data and other page client field values to the CDataset.
    /// </summary>
    protected override bool tempSave()
    {
      DataRow dr = m_dsCDataSet.Tables["TIMATT"].Rows[0];
      dr["NAME"] = Request.Form[this.m_txtTimeAndAttendanceName.ID];
      dr["DESC"] = Request.Form[this.m_txtTimeAndAttendanceDescription.ID];
      // A checkbox is posted, with the value on, only when it is ticked, so any other value stores
      // DB_FALSE.
      if (Request.Form[this.m_chkTimeAndAttendanceArchive.ID] == "on")
      {
        dr["ARCHIVE"] = CONSTANTS.DB_TRUE;
      }
      else
      {
        dr["ARCHIVE"] = CONSTANTS.DB_FALSE;
      }
      base.tempSave ();
      return true;
    }

    public override void saveRecord()
    {
      // Adds the SAVE=false marker to TASNAME only once; the Contains check is needed because
      // adding an existing key to ExtendedProperties throws.
      if (!m_dsCDataSet.Tables["TIMATTACCS"].Columns["TASNAME"].ExtendedProperties.Contains("SAVE"))
        m_dsCDataSet.Tables["TIMATTACCS"].Columns["TASNAME"].ExtendedProperties.Add("SAVE", "false");

      CDataTable[] dts = { m_dsCDataSet.Tables["TIMATTACCS"] };
      string sXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["TIMATT"], dts, "TimeAndAttendance:TIMATTS xmlns:TimeAndAttendance=\"http://www.privotia.com/schemas/timeandattendance.xsd\"", "TimeAndAttendance:TIMATTS");

      // This is a gross hack. I can't find any way to save a child record and still have it be recognized as a child after the save is done
      // Because of that, all the database wrappers below this call cannot detect that we are trying to save any timatt records
      if ((dts != null) && (dts.Length > 0) && (dts[0].Rows.Count == 0))
      {
        // Runs only when the rules table is empty. An empty TIMATTACCS element, in no namespace,
        // is appended to the TIMATT node under the root. The namespace manager maps the
        // TimeAndAttendance prefix to the root's namespace so the XPath can resolve.
        System.Xml.XmlDocument xmlTimatts = new System.Xml.XmlDocument();
        xmlTimatts.LoadXml(sXML);
        XmlNamespaceManager xmlnsManage = new XmlNamespaceManager(xmlTimatts.NameTable);
        xmlnsManage.AddNamespace("TimeAndAttendance", "http://www.privotia.com/schemas/timeandattendance.xsd");
        XmlNode xmlNewChildNode = xmlTimatts.CreateNode(XmlNodeType.Element, "TIMATTACCS", "");
        xmlNewChildNode.InnerText = "";
        xmlTimatts.SelectSingleNode("/TimeAndAttendance:TIMATTS/TIMATT", xmlnsManage).AppendChild(xmlNewChildNode);
        sXML = xmlTimatts.InnerXml;
      }

      // The returned ID replaces the row's ID, is stored in currID and is then passed to
      // base.saveRecord.
      string sNewID= CDataWrapper.ExecuteSaveMethod("TimeAndAttendanceSave", sXML, m_objSessionToken);
      m_dsCDataSet.Tables["TIMATT"].Rows[0]["ID"] = sNewID;
      CCookie.Set("currID", sNewID);
      base.saveRecord(sNewID);


    }

    protected override void OnPreRender(EventArgs e)
    {
      base.OnPreRender (e);

      // These two resource IDs are registered for client script on every request.
      string[] sResources = new string[] { "IDS_FRM_TANDA_NO_RULE_SEL", "IDS_FRM_TANDA_CONFIRM_DELETE" };
      CClientScript.RegisterIDSMessages(this, sResources);

      // Skipped entirely when TIMATT is absent; otherwise the grid is rebound on every request,
      // postbacks included.
      if (m_dsCDataSet.Tables["TIMATT"] != null)
      {
        //On load or after a save
        if (!IsPostBack)
        {
          DataRow dr = m_dsCDataSet.Tables["TIMATT"].Rows[0];
          //If this is the results of a New request, the values are wrong in the dataset
          if (CCookie.Get("action") == "newRecord")
          {
            //Since they're not on the web for Time and Attendance, just empty the boxes
            m_chkTimeAndAttendanceArchive.Checked = false;
          }
          else
          {
            m_chkTimeAndAttendanceArchive.Checked = ((string)dr["ARCHIVE"] == CONSTANTS.DB_TRUE);
          }
        }
        //Bind the Rules to the grid
        BindTimeAndAttendanceRulesTable();
      }
    }
    #region Helper Functions

    /// <summary>
    /// Maps a unit code to its label; any code not matched, including the none code, gives None.
    /// </summary>
    protected string GetUnitNameFromCode(string sUnitCode)
    {
      string sUnitName = "";
      if (sUnitCode == CONSTANTS.TA_UNIT_PERCENTAGE_CODE) //Percentage
      {
        sUnitName = "%";
      }
      else if (sUnitCode == CONSTANTS.TA_UNIT_HOUR_CODE) //Hours
      {
        sUnitName = "Hours";
      }
      else if (sUnitCode == CONSTANTS.TA_UNIT_DAY_CODE) //Days
      {
        sUnitName = "Days";
      }
      else if (sUnitCode == CONSTANTS.TA_UNIT_MONTH_CODE) //Months
      {
        sUnitName = "Months";
      }
      else if (sUnitCode == CONSTANTS.TA_UNIT_YEAR_CODE) //Years
      {
        sUnitName = "Years";
      }
      else //TA_UNIT_NONE_CODE
      {
        sUnitName = "None";
      }
      return sUnitName;
    }

    /// <summary>
    /// Returns a suffix such as ", calculate Overtime Only" for the rule sentence; any unmatched
    /// type clears the builder and returns an empty string, so nothing is appended.
    /// </summary>
    protected string GetCalculateString(string sCalculateType)
    {
      CStringBuilderEx sbCalculateString = new CStringBuilderEx();
      sbCalculateString.Append(", calculate ");
      if (sCalculateType == CONSTANTS.TA_ACCRUE_REGULAR_CODE) //Regular
      {
        sbCalculateString.Append("Regular Time Only");
      }
      else if (sCalculateType == CONSTANTS.TA_ACCRUE_OVERTIME_CODE) //Overtime
      {
        sbCalculateString.Append("Overtime Only");
      }
      else if (sCalculateType == CONSTANTS.TA_ACCRUE_REGBOTH_CODE) //Both Regular and OT
      {
        sbCalculateString.Append("Both Regular Time and Overtime");
      }
      else if (sCalculateType == CONSTANTS.TA_ACCRUE_FLEX_CODE) //Flexible
      {
        sbCalculateString.Append("Flex Time Only");
      }
      else if (sCalculateType == CONSTANTS.TA_ACCRUE_FLEXBOTH_CODE) //Both Regular and Flex
      {
        sbCalculateString.Append("Both Regular Time and Flex Time");
      }
      else //TA_ACCRUE_NONE_CODE (Not used)
      {
        sbCalculateString.Clear();
      }
      return sbCalculateString.ToString();
    }

    #endregion

    #region Event Handlers
    private void cmdTimeAndAttendanceDelete_ServerClick(object sender, System.EventArgs e)
    {
      //The Grid shows the first column in necessarily. To make sure we get the intended
      //row in the dataset, set the task name from the grid.
      string sTaskName = this.m_sgTimeAndAttendanceRules.SelectedDataRow["TASK"].ToString();
      // Rows.Find searches by the primary key, which BindTimeAndAttendanceRulesTable sets to TASK;
      // when no row matches, nothing is removed and the grid is not rebound.
      DataRow drRule = m_dsCDataSet.Tables["TIMATTACCS"].Rows.Find(sTaskName);
      if (drRule != null)
      {
        // Rows.Remove takes the row out of the collection rather than marking it deleted.
        m_dsCDataSet.Tables["TIMATTACCS"].Rows.Remove(drRule);
        BindTimeAndAttendanceRulesTable();
      }
    }

    public void BindTimeAndAttendanceRulesTable()
    {
      CDataTable dtTimeAndAttendanceRule = m_dsCDataSet.Tables["TIMATTACCS"];
      // A new record starts with an empty rule list: any rows are cleared when the action cookie
      // is newRecord.
      if (CCookie.Get("action") == "newRecord")
      {
        dtTimeAndAttendanceRule.Rows.Clear();
      }

      // Keyed by TASK so Rows.Find can locate a rule; setting the key fails if two rules share a
      // TASK value.
      dtTimeAndAttendanceRule.PrimaryKey = new DataColumn[] {dtTimeAndAttendanceRule.Columns["TASK"]};
      // DISPLAYCOLUMN is added when the table came without it, carrying the same SAVE=false
      // marker.
      if (!dtTimeAndAttendanceRule.Columns.Contains("DISPLAYCOLUMN"))
      {
        dtTimeAndAttendanceRule.Columns.Add("DISPLAYCOLUMN");
        dtTimeAndAttendanceRule.Columns["DISPLAYCOLUMN"].ExtendedProperties.Add("SAVE", "false");
      }
      CStringBuilderEx sbDisplayInfo = null;
      DataRow drCurrentRule = null;

      string sTaskAndAttendanceName = "";
      string sAccrueAmount = "";
      string sAccrueUnit = "";
      string sWorkedAmount = "";
      string sWorkedUnit = "";
      string sMaxUnit = "";
      string sCalculateString = "";

      double dblMaxAmount = 0;

      // Each rule becomes one sentence. For example, TASNAME Vacation, ACCAMOUNT 1 and WORAMOUNT
      // 40 in hour units, MAXAMOUNT 80 hours and the regular TYPE give: Accrue 1.00 Hours to
      // Vacation for every 40.00 Hours worked to a maximum of 80.00 Hours, calculate Regular Time
      // Only.
      for (int i = 0, iCount = dtTimeAndAttendanceRule.Rows.Count; i < iCount; i++)
      {
        drCurrentRule = dtTimeAndAttendanceRule.Rows[i];
        sTaskAndAttendanceName = drCurrentRule["TASNAME"].ToString();
        // Amounts are parsed as en-US text and formatted with F, which gives two decimals under
        // en-US; an empty or non-numeric amount makes double.Parse throw.
        sAccrueAmount = double.Parse(drCurrentRule["ACCAMOUNT"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString("F");
        sAccrueUnit = GetUnitNameFromCode(drCurrentRule["ACCUNIT"].ToString());
        sWorkedAmount = double.Parse(drCurrentRule["WORAMOUNT"].ToString(), CONSTANTS.CULTURE_US_ENGLISH).ToString("F");
        sWorkedUnit = GetUnitNameFromCode(drCurrentRule["WORUNIT"].ToString());
        sMaxUnit = GetUnitNameFromCode(drCurrentRule["MAXUNIT"].ToString());
        sCalculateString = GetCalculateString(drCurrentRule["TYPE"].ToString());

        dblMaxAmount = double.Parse(drCurrentRule["MAXAMOUNT"].ToString(), CONSTANTS.CULTURE_US_ENGLISH);
        sbDisplayInfo = new CStringBuilderEx();
        sbDisplayInfo.Append("Accrue ");
        sbDisplayInfo.Append(sAccrueAmount);
        sbDisplayInfo.Append(" ");
        sbDisplayInfo.Append(sAccrueUnit);
        sbDisplayInfo.Append(" to ");
        sbDisplayInfo.Append(sTaskAndAttendanceName);
        sbDisplayInfo.Append(" for every ");
        sbDisplayInfo.Append(sWorkedAmount);
        sbDisplayInfo.Append(" ");
        sbDisplayInfo.Append(sWorkedUnit);
        sbDisplayInfo.Append(" worked");
        // The maximum clause is left out when MAXAMOUNT is 0.
        if (dblMaxAmount != 0)
        {
          sbDisplayInfo.Append(" to a maximum of ");
          sbDisplayInfo.Append(dblMaxAmount.ToString("F"));
          sbDisplayInfo.Append(" ");
          sbDisplayInfo.Append(sMaxUnit);
        }
        sbDisplayInfo.Append(sCalculateString);
        drCurrentRule["DISPLAYCOLUMN"] = sbDisplayInfo.ToString();
      }
      m_sgTimeAndAttendanceRules.Datasource = dtTimeAndAttendanceRule;
      m_sgTimeAndAttendanceRules.DataBind();
      // Setting -1 leaves no row selected after each bind.
      m_sgTimeAndAttendanceRules.SelectedIndex = -1;
    }
    #endregion
    #endregion
	}
}
