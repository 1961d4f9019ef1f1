/*
 * Edits a single task record held in the first row of the TASK table. OnInit sets the SQL for the
 * group and leader lists on first load. OnPreRender adds a [None] entry to each list and mirrors
 * the stored flags into the checkboxes. tempSave copies the posted values back, logging the old
 * prorate as a rate change when it differs and none is logged yet. saveRecord sends TASK together
 * with its RATECHANGES and CUSTOMFIELDS tables and records the returned ID.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privotia.Shared;
using Privotia;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI 
{
  public class frm_task : CForm
  {

    #region Data Members
    protected CTextBox txtNAME; // MUST BE FIRST
    protected CLabel lblTASK_NAME; 
    protected CLabel lblTASK_GROUP;
    protected CLabel lvlTASK_LEADER;
    protected CLabel lblTASK_DESC;
    protected CLabel lblTASK_PRORATE;
    protected CLabel lblTASK_GLOBAL;
    protected CLabel lblTASK_HIDE;
    protected CLabel lblTASK_FLAG;
    protected CTextBox CTEXTBOX1;
    protected CMoreControl txtPRORATE;
    protected CDropDownList ddlGROUP;
    protected CDropDownList ddlLEADER;
    protected CCustomFields ctrlCustomFields;
    protected System.Web.UI.WebControls.CheckBox chkGLOBAL;
    protected System.Web.UI.WebControls.CheckBox chkHIDE;
    protected System.Web.UI.WebControls.CheckBox chkARCHIVE;
    protected CTextBox txtDESC;
    protected CLabel lblTasksGlobalMessage;
    protected System.Web.UI.WebControls.CheckBox chkTaskArchive;
    #endregion // Data Members 
    #region OnInit
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      InitializeComponent();
      // Groups offered are those of type A with a blank OUTSIDE; leaders are employees with ID 100
      // or more, shown as Last, First.
      if (!IsPostBack)
      {
        // set up ddlGROUP
        ddlGROUP.m_sSQL = "SELECT ID, NAME " + 
          "FROM [GROUP] " +
          "WHERE TYPE = 'A' " +
          "AND RTRIM(OUTSIDE) = ''  " +
          "ORDER BY NAME ASC";

        // set up ddlLEADER
        ddlLEADER.m_sSQL = "SELECT ID, RTRIM([LAST]) + ', ' + RTRIM([FIRST]) AS NAME " +
          "FROM EMPLOYEE " +
          "WHERE ID >= 100 " +
          "ORDER BY [LAST],[FIRST]";
      }
    }
    #endregion

    #region Control Events
    protected override void OnPreRender(EventArgs eArgs)
    {
      base.OnPreRender (eArgs);
      // on first load...
      if (!IsPostBack)
      {

        //Add none to the groups and leaders drop down lists
        ListItem liNone = new ListItem("[None]", "0");
        // Each list gets its own ListItem instance, inserted at index 0 with value 0.
        ddlGROUP.Items.Insert(0, liNone);
        liNone = new ListItem("[None]", "0");
        ddlLEADER.Items.Insert(0, liNone);
        DataRow dr = m_dsCDataSet.Tables["TASK"].Rows[0];
        chkARCHIVE.Checked = ((string)dr["ARCHIVE"] == CONSTANTS.DB_TRUE);
        chkGLOBAL.Checked = ((string)dr["GLOBAL"] == CONSTANTS.DB_TRUE);
        chkHIDE.Checked = ((string)dr["HIDE"] == CONSTANTS.DB_TRUE);
      }

      // if the user has limited access to the task leader, disable the leader list
      if (m_esCurrentSecurity.HasLimitedAccess(TRACKIT_ID.EDIT_TASK_LEADER))
        ddlLEADER.Enabled = false;
    }
    #endregion

    #region Web Form Code
    private void InitializeComponent()
    {
      this.ID = "frm_task";
    }

    #endregion




    #region CDataSet Setup
    protected override void CreateAdditionalDatasetTables()
    {

    }
    #endregion

    #region BASE CLASS overrides
    protected override bool tempSave()
    {	
      NameValueCollection col = Request.Form;
      DataRow dr = m_dsCDataSet.Tables["TASK"].Rows[0];
      // Expects each of these form keys to be posted, since ToString is called on the values
      // directly.
      dr["NAME"] =    col["txtNAME"].ToString();
      // Validates the posted prorate; the result is discarded here and the value is converted
      // again when it is stored below.
      CValidate.ConvertDouble("Prorating", col["txtPRORATE"].ToString());
      // The stored value is parsed as en-US and the posted one with the request's current culture.
      // When they differ and no task-prorate rate change exists yet, the old value is logged, e.g.
      // stored 1.5 and posted 2 logs 1.5. A later differing edit logs nothing while that entry
      // exists.
      if ((double.Parse(dr["PRORATE"].ToString(), CONSTANTS.CULTURE_US_ENGLISH) != double.Parse(col["txtPRORATE"].ToString())) &&
          !frm_findreplace.RateChangeExists(CONSTANTS.RATECHANGE_TASK_PRORATE))
        frm_findreplace.UpdateRateChangeDataTable(0, dr["PRORATE"].ToString(), 
          CONSTANTS.RATECHANGE_TASK_PRORATE, DateTime.MinValue);
      dr["PRORATE"] =    CValidate.ConvertDouble("Prorating", col["txtPRORATE"].ToString());
      dr["GROUP"] =    col["ddlGROUP"].ToString();
      // A disabled leader list is not posted by the browser, so when the key is missing the stored
      // LEADER is kept.
      if (col["ddlLEADER"] != null)
        dr["LEADER"] =    col["ddlLEADER"].ToString();
      
      dr["DESC"] =     col["txtDESC"].ToString();

      //chkCHECKBOXID correspond to end of colname
      dr["ARCHIVE"] = ((col["chkARCHIVE"] == "on") ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
      dr["GLOBAL"]  = ((col["chkGLOBAL"] == "on") ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
      dr["HIDE"]  = ((col["chkHIDE"] == "on") ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
      CustomFieldsSave();
      base.tempSave();
      return true;
    }

    public override void saveRecord()
    {
      // Runs tempSave itself so the dataset holds the latest form values before it is serialized.
      tempSave();
      CDataTable[] dts = {m_dsCDataSet.Tables["RATECHANGES"], m_dsCDataSet.Tables["CUSTOMFIELDS"]};
      string sXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["TASK"], dts, "Task:TASKS xmlns:Task=\"http://www.privotia.com/schemas/task.xsd\"", "Task:TASKS");
      string sNewID= CDataWrapper.ExecuteSaveMethod("TaskSave", sXML, m_objSessionToken);      
      
      // RATECHANGES is dropped after the save so logged changes are not sent again on a later
      // save; it is removed only if present.
      if (m_dsCDataSet.Tables.Contains("RATECHANGES"))
        m_dsCDataSet.Tables.Remove("RATECHANGES");

      // The new ID goes into the row and the currID cookie, and ReloadGrid is set to true on every
      // save.
      m_dsCDataSet.Tables["TASK"].Rows[0]["ID"] = sNewID;
      CCookie.Set("currID", sNewID);
      CCookie.Set("ReloadGrid", "true");

      base.saveRecord ();
    }
    #endregion

  }
}
