/*
 * Edits a security group: the group row plus the access level it holds on each security item. On
 * first display of an existing group, OnPreRender loads every security item with the group's
 * stored access (0 when it has none) and the item's allowable access. It packs them into the
 * hidden field hdnSecurityGroupSecurity, which is posted back on each request. tempSave copies the
 * name, description and archive flag into the GROUP row. saveRecord saves that row first, then
 * uses the returned ID to send the full permission list, built from the hidden field plus the
 * group's permissions that point to items no longer in SECURITY.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Privotia;
using Privotia.Shared;
using webservicesUI.classes;
using webservicesUI.controls;

namespace webservicesUI 
{
  public class frm_security_groups1 : CForm
  {

    #region Data Members
		
    protected CLabel lblSecurityGroupName; // (Special)
    protected CTextBox txtSecurityGroupName;
    protected CLabel lblSecurityGroupDescription;
    protected CTextBox txtSecurityGroupDescription;
    protected CLabel lblSecurityGroupViews;
    protected CLabel lblSecurityGroupMenuOptions;
    protected CListBox lstSecurityGroupViews;
    protected CListBox lstSecurityGroupMenuOptions;
    protected CLabel lblSecurityGroupFlagforArchive;
    protected CLabel lblSecurityGroupRead;
    protected CLabel lblSecurityGroupModify;
    protected CLabel chkSecurityGroupDelete;
    protected CLabel lblSecurityGroupLimitedAccess;
    protected CLabel lblSecurityGroupMenuItemAccess;
    protected System.Web.UI.WebControls.CheckBox chkSecurityGroupArchive;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSecurityGroupSecurity;
    #endregion // Data Members 

    #region Data Members
    /// <summary>
    /// Matches one packed entry of the hidden field, ~~ID~ACCESS~ALLOWABLEACCESS, where each part
    /// is a run of digits; the closing ~~~ has no digits after it, so it never yields a match.
    /// </summary>
    protected static Regex m_rexSecurityField = 
      new Regex("~~(\\d+)~(\\d+)~(\\d+)", RegexOptions.Compiled);
    #endregion

    #region Web Code

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

    private void InitializeComponent()
    {
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion
    #region CDataSet Setup
    protected override void CreateAdditionalDatasetTables()
    {
    }
    #endregion

    #region Control Events
    /// <summary>
    /// The hidden field is rebuilt from the database only on the first request for an existing
    /// record; on postback, or for the blank record, it is reset to the posted value so client-side
    /// changes survive each round trip.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
      // initialize all of the security type controls...
      if (!IsPostBack && m_sCurrentID != "blank")
      {
        //all security array
        CStringBuilderSQL sb = new CStringBuilderSQL();
        // the left side of the UNION is getting these groups already in permission and may or may not be in security
        // the right side is getting the missing security rows adding in a 0 for access level
        sb.Append("SELECT PERMISSION.SECURITY AS ID,PERMISSION.ACCESS,SECURITY.ACCESS AS ALLOWABLEACCESS");
        sb.Append(" FROM SECURITY,PERMISSION");
        sb.Append(" WHERE SECURITY.ID=PERMISSION.SECURITY");
        sb.Append(" AND PERMISSION.[GROUP]=", m_sCurrentID);			
        sb.Append(" UNION SELECT SECURITY.ID,0 AS ACCESS,SECURITY.ACCESS AS ALLOWABLEACCESS");
        sb.Append(" FROM SECURITY WHERE ID NOT IN (SELECT SECURITY FROM PERMISSION WHERE [GROUP]=", m_sCurrentID);        
        sb.Append(")");
        CDataTable dtSecurity = new CDataTable(CDataWrapper.ExecuteQuery((string) sb, m_objSessionToken));

        CStringBuilderEx sbSecurityGroupSecurity = new CStringBuilderEx();
        // Each row becomes ~~ID~ACCESS~ALLOWABLEACCESS, e.g. rows (5, 2, 3) and (7, 0, 3) give
        // ~~5~2~3~~7~0~3, and the ~~~ appended after the loop closes the list.
        for (int i = 0, iCount = dtSecurity.Rows.Count; i < iCount; i++)
        {
          DataRow dr = dtSecurity.Rows[i];
          sbSecurityGroupSecurity.Append("~~");
          sbSecurityGroupSecurity.Append(dr["ID"].ToString());
          sbSecurityGroupSecurity.Append("~");
          sbSecurityGroupSecurity.Append(dr["ACCESS"].ToString());
          sbSecurityGroupSecurity.Append("~");
          sbSecurityGroupSecurity.Append(dr["ALLOWABLEACCESS"].ToString());
        }
        sbSecurityGroupSecurity.Append("~~~");
        hdnSecurityGroupSecurity.Value = (string) sbSecurityGroupSecurity;

        // Reads Rows[0] of GROUP, so the dataset must already hold the current group row at this
        // point; the box is ticked only when ARCHIVE equals DB_TRUE.
        chkSecurityGroupArchive.Checked = (m_dsCDataSet.Tables["GROUP"].Rows[0]["ARCHIVE"].ToString() == CONSTANTS.DB_TRUE);
      }
      else
      {
        // make sure we have the lastest security values
        hdnSecurityGroupSecurity.Value = Request[hdnSecurityGroupSecurity.ID];
      }

      base.OnPreRender (e);
    }
    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // The list SQL and client handlers are assigned only on the first request, not on postback.
      if (!IsPostBack)
      {
        // Initialize the security lists
        lstSecurityGroupViews.m_sSQL = "SELECT ID,NAME FROM SECURITY WHERE TYPE='V' ORDER BY NAME";
        lstSecurityGroupViews.SORT = true;
        lstSecurityGroupMenuOptions.m_sSQL = "SELECT ID,NAME FROM SECURITY WHERE TYPE='M' ORDER BY NAME";
        
        //Add the Group security change event
        lstSecurityGroupViews.Attributes.Add("onchange", "SecurityItemSelected(document.forms[0].lstSecurityGroupViews);");
        // Both lists call the same client function, SecurityItemSelected, passing the list element
        // whose selection changed.
        lstSecurityGroupMenuOptions.Attributes.Add("onchange", "SecurityItemSelected(document.forms[0].lstSecurityGroupMenuOptions);");
      }
      base.OnInit(e);
    }
    #endregion
    #region BASE CLASS overrides

    /// <summary>
    /// Save activity data and other page client field values to the CDataset.
    /// </summary>
    protected override bool tempSave()
    {
      CDataTable dtGroup = m_dsCDataSet.Tables["GROUP"];
      DataRow dr = dtGroup.Rows[0];
      NameValueCollection col = Request.Form;
      #region values
      dr["NAME"] = col["txtSecurityGroupName"];
      dr["DESC"] = col["txtSecurityGroupDescription"];
      // A checkbox is posted, with the value on, only when it is ticked, so a missing key stores
      // DB_FALSE.
      dr["ARCHIVE"] = (col["chkSecurityGroupArchive"] == "on" ? CONSTANTS.DB_TRUE : CONSTANTS.DB_FALSE);
      #endregion
      base.tempSave();
      return true;
    }
    public override void saveRecord()
    {
      //Read the permission entries that do not belong to a security item
      CStringBuilderSQL sb = new CStringBuilderSQL();
      // Queried before the group is saved: this group's permission rows whose SECURITY id is no
      // longer in SECURITY. Such items are not in the hidden field, so they are re-added below to
      // stay in the applied list.
      sb.Append("SELECT  PERMISSION.SECURITY AS ID, PERMISSION.ACCESS AS ACCESS FROM PERMISSION WHERE ");
      sb.Append(" PERMISSION.SECURITY NOT IN (SELECT ID FROM SECURITY) AND ");
      sb.Append("PERMISSION.[GROUP] =", m_sCurrentID);
      CNorleraXmlTextReader reader = new CNorleraXmlTextReader(CDataWrapper.ExecuteQuery((string) sb, m_objSessionToken));

      // Save the normal stuff...
      CDataTable[] dts = null;
      // dts stays null, so only the GROUP table is serialized here; permissions are sent
      // separately afterwards.
      string sXML = CXMLHelpers.BuildSaveXML(m_dsCDataSet.Tables["GROUP"], dts, "Group:GROUPS xmlns:Group=\"http://www.privotia.com/schemas/group.xsd\"", "Group:GROUPS");
      // The returned ID, not m_sCurrentID, is used from here on, so a newly created group gets its
      // permissions and cookie under its new ID.
      string sID = CDataWrapper.ExecuteSaveMethod("GroupSave", sXML, m_objSessionToken);
      
      /////////////////////////////////////////////
      //Build the Apply Permissions XML for the Group entry
      CStringBuilderXML sbxPermissionList = new CStringBuilderXML(false);
      sbxPermissionList.AppendStartTagNoClose("ApplyPermissions:APPLYPERMISSIONS xmlns:ApplyPermissions=\"http://www.privotia.com/schemas/applypermissions.xsd\"");
      sbxPermissionList.Append(" TARGET=\"", CONSTANTS.PERMISSION_TARGET_GROUP); 
      sbxPermissionList.Append("\" TARGETID=\"", sID);
      sbxPermissionList.Append("\">");
      sbxPermissionList.AppendStartTag("PERMISSIONS"); 
      // Parse the hidden field, then save all the permissions
      MatchCollection mt = m_rexSecurityField.Matches(Request[this.hdnSecurityGroupSecurity.ID]);
      // For the posted value ~~5~2~3~~7~0~3~~~ there are two matches: the first is written as
      // PERMISSION ID 5 with ACCESS 2, and the second is skipped because its access is 0. The
      // third capture, the allowable access, is not used when saving.
      for (int i = 0; i < mt.Count; i++)
      {
        Match match = mt[i];
        string sValue = match.Groups[2].Value;
        // don't save security items that have no access
        if (sValue != "0")
        {
          sbxPermissionList.AppendStartTagNoClose("PERMISSION"); // start the permission tag so we can add attributes.
          sbxPermissionList.Append(" ID=\"", match.Groups[1].Value);
          sbxPermissionList.Append("\" ACCESS=\"", sValue);
          sbxPermissionList.Append("\"/>");
        }
      }
      //Add the Previously entered security entries.  
      while (reader.Read()) 
      {
        // Only RESULT elements carry a row; each one is written back with its stored ID and
        // ACCESS.
        if (reader.Name == "RESULT")
        {
          sbxPermissionList.AppendStartTagNoClose("PERMISSION");     
          sbxPermissionList.Append(" ID=\"", (long) reader.GetAttID("ID"));
          sbxPermissionList.Append("\" ACCESS=\"", reader.GetAttDouble("ACCESS"));
          sbxPermissionList.Append("\"/>");
        }
      }
      reader.Close();
      sbxPermissionList.AppendEndTag("PERMISSIONS");
      sbxPermissionList.AppendEndTag("ApplyPermissions:APPLYPERMISSIONS");
      //Execute the Apply Permissions
      CDataWrapper.ExecuteMethod("SecurityApplyPermissions", (string) sbxPermissionList, m_objSessionToken);
      CCookie.Set("currID", sID);
      base.saveRecord(sID);
    }
    protected override void changeRecord()
    {
      base.changeRecord ();
      // Set after base.changeRecord, so the GROUP row carries the security group type whatever the
      // base class put there.
      m_dsCDataSet.Tables["GROUP"].Rows[0]["TYPE"] = CONSTANTS.GROUP_TYPE_SECURITY;
    }

    #endregion
	}
}
