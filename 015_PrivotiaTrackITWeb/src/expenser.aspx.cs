/*
 * Edits a single expense entry on a form with two tabs, general fields and custom fields, that
 * share one Save button. The entry is new when the query string has no EditItem, and otherwise is
 * the one whose GUID EditItem carries. Page_Load rebuilds the entry ID on every request, fills the
 * form on first load, and on postbacks lets tblCustomFields load posted data. cmdSave_Click checks
 * modify rights, saves custom fields, validates through ValidateAll and calls
 * Expenses.SaveExpense. When no error is recorded, it clears the form and writes a script that
 * reloads the parent's expList frame and resets expFrame. Caught errors are reported through the
 * ErrorMsg hidden field.
 */
namespace Privotia.TrackIT.Web
{
 using System;
 using System.Data.SqlClient;
 using System.Web ;
 using System.Web.SessionState;
 using System.Web.UI;
 using System.Web.UI.WebControls;
 using System.Web.UI.HtmlControls;
 using Privotia.TrackIT.TrackITComponent;
 using System.Globalization ;
 using Privotia.TrackIT;
 using Privotia.Shared;

 public partial class expenser : WebEditionPage
 {
  # region control declaration
  protected System.Web.UI.WebControls.Image homegif;
  protected System.Web.UI.WebControls.Image timergif;
  protected System.Web.UI.WebControls.Image bulktimegif;
  protected System.Web.UI.WebControls.Image expensegif;
  protected System.Web.UI.WebControls.Image estimategif;
  protected System.Web.UI.WebControls.Image reportgif;
  protected System.Web.UI.WebControls.Image submitgif;
  protected System.Web.UI.WebControls.Image optiongif;
  protected System.Web.UI.WebControls.Image helpgif;
  protected System.Web.UI.WebControls.Image toplogobgif;
  protected System.Web.UI.WebControls.TextBox txtDate;
  protected HtmlInputHidden txtDateFormat ;
  protected System.Web.UI.WebControls.DropDownList cboProject;
  protected System.Web.UI.WebControls.TextBox txtTax1;
  protected System.Web.UI.WebControls.TextBox txtAmount;
  public System.Web.UI.WebControls.DropDownList cboCate;
  protected System.Web.UI.WebControls.TextBox txtTax2;
  protected System.Web.UI.WebControls.TextBox txtReference;
  protected System.Web.UI.WebControls.CheckBox ckbCTC;
  protected System.Web.UI.WebControls.CheckBox ckbRIB;
  protected System.Web.UI.WebControls.TextBox txtMarkup;
  protected System.Web.UI.WebControls.TextBox txtOrderNum;
  protected System.Web.UI.WebControls.TextBox txtDescription;
  protected System.Web.UI.WebControls.TextBox txtFixed;
  protected System.Web.UI.WebControls.Image logoutgif;
  protected System.Web.UI.HtmlControls.HtmlInputHidden ErrorMsg;
  protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_custom_field;
  protected System.Web.UI.HtmlControls.HtmlInputHidden hidden_calendar;
  protected System.Web.UI.HtmlControls.HtmlInputHidden DateControl;
  protected System.Web.UI.WebControls.Panel PanelMain;
  protected CustomFieldsTable tblCustomFields;
  protected System.Web.UI.WebControls.Panel PanelCustomFields;
  protected System.Web.UI.WebControls.ImageButton cmdGeneral;
  protected System.Web.UI.WebControls.ImageButton cmdCustom;
  protected System.Web.UI.WebControls.ImageButton cmdSave;
  protected System.Web.UI.WebControls.Label lblCTC;
  #endregion


  # region properties
  #region TableOrder
  public struct TableOrder
  {
   public const int date     = 0 ;
   public const int project    = 1 ;
   public const int category   = 2 ;
   public const int purord    = 3 ;
   public const int amount    = 4 ;
   public const int description= 5 ;
   public const int Edit_button = 6 ;
   public const int Delete    = 7 ;
   public const int ID     = 8 ;
   public const int SHEET    = 9 ;
   public const int invnum    = 10 ;
   public const int markup    = 11 ;
   public const int Fixed    = 12 ;

   public const int tax1 = 13 ;
   public const int tax2 = 14 ;
   public const int reqrei = 15;
   public const int billable = 16 ;
   public const int edit  = 17 ;
  }
  #endregion 

  private const int ERROR_GENERAL  = -10000 ;
  private const int ERROR_NOERROR  = 1 ;
  #endregion 

  /// <summary>
  /// Set by BuildEntryId on every request because the field does not survive between postbacks;
  /// Expenses.SaveExpense receives it as the entry to save.
  /// </summary>
  private Guid m_guidEntryID ;


  /// <summary>
  /// Greying the button is done through the "disabled" HTML attribute, so only the browser enforces
  /// it. The server-side Click handler checks rights again before saving.
  /// </summary>
  private void DisableSaveButton()
  {
   this.cmdSave.ImageUrl = "images/save_grey.gif" ;
   this.cmdSave.Attributes.Add("disabled" , "disabled") ;
  }
  /// <summary>
  /// Save is governed by modify access, which is checked when the form is set up and again in
  /// cmdSave_Click.
  /// </summary>
  private bool IsEnoughSecurityLevel()
  { 
   return this.SecurityPermissions.HasModifyAccess( (TRACKIT_ID)126 ) ;
  }
  public Guid EntryID
  {
   get{return this.m_guidEntryID;}
  } 

  /// <summary>
  /// True when EditItem is present and non-empty; it is re-read from the query string on every
  /// access.
  /// </summary>
  public bool IsUpdate
  {
   get{
    string strEdit = Request.QueryString["EditItem"] ;
    if ( strEdit == null  ||  strEdit == "" )
    {
     return false ;
    }
    return true ;
   }
  } 
  /// <summary>
  /// The entry of the page: the one named by EditItem when editing, else a new one.
  /// </summary>
  private void BuildEntryId()
  {
   // A malformed EditItem makes new Guid throw FormatException, which Page_Load reports as a load
   // error.
   m_guidEntryID = IsUpdate ? new Guid(Request.QueryString["EditItem"]) : CONSTANT.RECORD_NEW_GUID ;
  }
  /// <summary>
  /// Sets up a first, non-postback request: it shows the general tab, wires client validation or
  /// greys out Save, and fills the form from the stored entry or with defaults for a new one.
  /// </summary>
  private void InitialPage()
  {
   this.PanelMain.Visible = true ;
   this.PanelCustomFields.Visible = false ;
   this.cmdGeneral.ImageUrl = "images/tabdata_on.gif" ;	
   this.expensegif.ImageUrl = "images/expense_on.gif" ;	
   this.lblCTC.Text = "Billable:" ; 
   // For a new entry with a project, SetProjectBillable replaces this preference default; when
   // editing, FillEditValue replaces it with the stored flag.
   this.ckbCTC.Checked = this.PreferenceSetting.EXPBILLABLE ;
   if ( this.IsEnoughSecurityLevel() )
   {
    // The page script's Validate() runs before the postback and can cancel it by returning false;
    // ValidateAll re-checks the fields on the server.
    this.cmdSave.Attributes.Add("onClick", "return Validate();") ;	
   }
   else
   {
    this.DisableSaveButton() ;
   }
   this.ckbCTC.Attributes.Add("onClick","EnableTextBox()");
   this.BuildEntryId();
   if ( IsUpdate ) 
   {
    this.FillEditValue ( m_guidEntryID );
   }
   else
   {  
    WebEditionUI.FillProjectAssignmentIntoCombo( cboProject, this.EmployeeID, this.PreferenceSetting.EDFROM, this.PreferenceSetting.EDTO, false ) ; 
    // With no project assigned in the date range, Save is greyed and the category list stays
    // empty.
    if ( cboProject.Items.Count == 0 ) 
    {
     this.DisableSaveButton() ;
    }
    else
    {
     WebEditionUI.FillCategoryCombo( this.cboCate);
     this.SetProjectBillable(this.cboProject);
    }
    // The culture's short-date pattern is kept in a hidden field, and after a save cmdSave_Click
    // writes it back into the date box. Only new entries set it here.
    txtDateFormat.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
    // "F" formats zero with two decimals, e.g. "0.00" under a culture whose decimal separator is a
    // dot.
    txtAmount.Text      = (0d).ToString("F");
   }
   ErrorMsg.Value = "" ;
  }
  private void Page_Load(object sender, System.EventArgs e)
  {
   try
   {
    // Runs on postbacks too, because m_guidEntryID is not kept between requests and cmdSave_Click
    // needs it.
    this.BuildEntryId();
    if ( !Page.IsPostBack ) 
    {				
     InitialPage();
    }
    else
    {
     // Postback click handlers run after Load, so the custom-fields table is reloaded from the
     // page before any handler reads or saves it.
     tblCustomFields.LoadData(this); 
    }
   }
   catch(Exception err)
   {
    // Any exception during setup, e.g. a malformed EditItem or failing data access, is shown as a
    // load error instead of failing the request.
    this.ErrorMsg.Value = "Error load page.\n"+err.Message ; 
   }
  }

  #region Web Form Designer generated code
  protected override void OnInit(EventArgs e)
  {
   //
   // CODEGEN: This call is required by the ASP.NET Web Form Designer.
   //
   InitializeComponent();
   base.OnInit(e);
  }
  
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {    
   this.cmdGeneral.Click += new System.Web.UI.ImageClickEventHandler(this.cmdGeneral_Click);
   this.cmdCustom.Click += new System.Web.UI.ImageClickEventHandler(this.cmdCustom_Click);
   this.cmdSave.Click += new System.Web.UI.ImageClickEventHandler(this.cmdSave_Click);
   this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
   this.Load += new System.EventHandler(this.Page_Load);

  }
  #endregion

  /// <summary>
  /// Reads the stored entry through an XML reader and copies its attributes into the controls. It
  /// refills both combos, selects the stored project and category, and closes the reader in
  /// finally.
  /// </summary>
  private void FillEditValue ( Guid guidID )
  {
   DateTime dtDay = System.DateTime.Today;
   double   dAmount = 0d;
   double   dTax1 = 0d;
   double   dTax2 = 0d;
   double   dMarkup = 0d;
   double   dFixed = 0d;
   string   strPurOrd = "";
   string   strInvNum = "";
   string   strDesc= "";
   string   strReqRei= "";
   string   strBillable = "";
   TRACKIT_ID    projectID = (TRACKIT_ID)0;
   TRACKIT_ID    categoryID = (TRACKIT_ID)0;
   CNorleraXmlTextReader xmlreader = null ;

   try
   {
    xmlreader = Expenses.GetEditableExpenseByID( guidID );
    if ( xmlreader == null )
    {
     // When no editable entry comes back, a script reloads the list frame and points the edit
     // frame at a blank form; the finally block then has nothing to close.
     Response.Write(" <script> parent.expList.location.reload(true); parent.expFrame.location= 'expenser.aspx'; </script>");
     return ;
    }
    // This skips forward to the TEMPACTEXP element. If that element never appears, this loop stops
    // at end of input.
    while ( xmlreader.Name != "TEMPACTEXP" )
    {
     if (!xmlreader.Read()) break;
    }
    dtDay   = xmlreader.GetAttDate( "DATE" );
    dAmount   = xmlreader.GetAttDouble( "AMOUNT" );
    strPurOrd  = xmlreader.GetAttribute("PURORD");
    strInvNum  = xmlreader.GetAttribute("INVNUM");
    strDesc  = xmlreader.GetAttribute("DESC");
    dTax1   = xmlreader.GetAttDouble ( "TAX1" );     
    dTax2   = xmlreader.GetAttDouble ( "TAX2" );
    dMarkup   = xmlreader.GetAttDouble( "MARKUP" );
    dFixed   = xmlreader.GetAttDouble( "FIXED" );
    projectID  = xmlreader.GetAttID( "PROJECT" );
    categoryID  = xmlreader.GetAttID( "GROUP" ) ;
    strReqRei  = xmlreader.GetAttribute("REQREI");
    strBillable  = xmlreader.GetAttribute("BILLABLE");
    txtDate.Text  = dtDay.ToShortDateString();
    txtAmount.Text  = dAmount.ToString("F");
    txtOrderNum.Text  = strPurOrd;
    txtReference.Text = strInvNum ;
    txtDescription.Text = strDesc ;
    this.txtTax1.Text  = dTax1.ToString("F");
    this.txtTax2.Text  = dTax2.ToString("F");
    this.txtMarkup.Text  = dMarkup.ToString("F");
    this.txtFixed.Text  = dFixed.ToString("F");
    WebEditionUI.FillProjectAssignmentIntoCombo( this.cboProject, this.EmployeeID, this.PreferenceSetting.EDFROM, this.PreferenceSetting.EDTO, false ) ;
    // Clearing the selection first means only the first item whose parsed ID equals the stored
    // project gets selected; if none matches, no item is marked here.
    this.cboProject.SelectedIndex = -1 ;
    foreach ( System.Web.UI.WebControls.ListItem li in cboProject.Items ) 
    {
     if ( (long)TRACKIT_ID.Parse( li.Value )  == (long)projectID ) 
     {
      li.Selected = true;
      break ;
     }    
    }    
    WebEditionUI.FillCategoryCombo( this.cboCate);
    // Same clear-then-match selection as for projects, against the stored GROUP ID.
    this.cboCate.SelectedIndex = -1 ;
    foreach ( System.Web.UI.WebControls.ListItem li in cboCate.Items ) 
    {
     if ( (long)TRACKIT_ID.Parse( li.Value ) == (long)categoryID ) 
     {
      li.Selected = true;
      break ;
     }    
    }    
    // For both the reimbursement and billable flags, only the exact value "T" counts as checked.
    this.ckbRIB.Checked = (strReqRei=="T");
    this.ckbCTC.Checked = ( strBillable =="T");
    // A non-billable entry shows 0.00 for fixed amount and markup, whatever was stored.
    if ( !this.ckbCTC.Checked)
    {
     this.txtFixed.Text = (0d).ToString("F");
     this.txtMarkup.Text = (0d).ToString("F");
    }
   }
   finally
   {
    if ( xmlreader != null ) 
    {
     xmlreader.Close();
    }
   }
  }

  /// <summary>
  /// Returns 0 when every field passes, otherwise a code that cmdSave_Click maps to a message.
  /// nRevalue is advanced before each parse, so an exception returns the code of the field that
  /// failed. For example, with a valid date and "abc" in Amount, decimal.Parse throws while
  /// nRevalue is 2, and the Amount message is shown.
  /// </summary>
  private int ValidateAll ()
  {
   int nRevalue = 1;   

   try
   {
    DateTime.Parse(this.txtDate.Text);
    nRevalue = 2 ;
    decimal.Parse(txtAmount.Text);
    nRevalue = 3 ;
    if (txtMarkup.Text.Trim() == "") 
    {
     // Empty optional fields are filled with zero in the current culture, e.g. "0.00" or "0,00",
     // so the double.Parse calls in cmdSave_Click succeed on them.
     txtMarkup.Text="0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator+"00";
    }
    else
    {
     decimal.Parse(txtMarkup.Text);
    }
    nRevalue = 4 ;
    if (txtTax1.Text.Trim() == "") 
    {
     txtTax1.Text="0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator+"00";
    }
    else
    {
     decimal.Parse(txtTax1.Text);
    }
    nRevalue = 5 ;
    if (txtTax2.Text.Trim() == "")
    {
     txtTax2.Text="0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator+"00";
    }
    else
    {
     decimal.Parse(txtTax2.Text);
    }
    nRevalue = 6 ;
    if (txtFixed.Text.Trim() == "")
    {
     txtFixed.Text="0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator+"00";
    }
    else
    {
     decimal.Parse(txtFixed.Text);
    }
    nRevalue = 7 ;
    if ( this.cboProject.Items.Count == 0 )
    {
     // An empty project list returns 8 before the date range is looked at.
     nRevalue = 8 ; 
     return nRevalue;
    }

    // over range
    if (CommonFunction.ValidateDateRange ( DateTime.Parse( this.txtDate.Text ) ))
    {
     // A true result from CommonFunction.ValidateDateRange returns 7, which is reported as an
     // out-of-range date; false falls through to 0.
     return nRevalue;		
    }

    return 0;
   }
   catch (Exception)
   {	
    return nRevalue;			
   }
  }

  private void cboProject_SelectedIndexChanged(object sender, System.EventArgs e)
  {
   this.SetProjectBillable ( this.cboProject ) ; 
  }

  /// <summary>
  /// Checks Billable when the selected project's EXPBILLABLE value is "T" and unchecks it for any
  /// other value or when nothing is selected. Both callers pass this page's cboProject, which the
  /// query also reads directly.
  /// </summary>
  private void SetProjectBillable(System.Web.UI.WebControls.DropDownList cboProject)
  {
   string sCTC;
   CStringBuilderSQL str = new CStringBuilderSQL() ; 
   CNorleraXmlTextReader xmlreader = null ;

   if ( cboProject == null || cboProject.SelectedIndex == -1 )
   {
    ckbCTC.Checked = false ;
    return;
   }

   // The selected item's value is parsed as a TRACKIT_ID, and its long form is appended as the
   // project ID.
   str.Append ( " SELECT EXPBILLABLE FROM PROJECT WHERE PROJECT.[ID] = " , ((long)TRACKIT_ID.Parse( this.cboProject.SelectedItem.Value )).ToString() ) ;
   try
   {
    xmlreader = TWDatabase.GetDataToReader( (string)str );
    sCTC = (string)xmlreader.GetAttribute ( "EXPBILLABLE" );

    if ( sCTC == "T")
    {
     ckbCTC.Checked = true ;
    }
    else
    {
     ckbCTC.Checked = false ;
    }
   }
   finally
   {
    if ( xmlreader != null ) 
    {
     xmlreader.Close();
    }
   }
  }

  /// <summary>
  /// Saves the custom fields first and returns with the message if that throws. The tab switches
  /// only for a real click with non-zero coordinates, so a call with (0,0) just saves. cmdSave is
  /// shown and rewired again because cmdCustom_Click hides it.
  /// </summary>
  private void cmdGeneral_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   try
   {
    tblCustomFields.SaveCustomFieldsFromPage();
   }
   catch( Exception err)
   {
    this.ErrorMsg.Value = err.Message ;
    return ;
   }

   if ( e.X != 0 || e.Y != 0 )
   {	
    this.PanelCustomFields.Visible = false ;
    this.PanelMain.Visible = true;
    this.cmdCustom.ImageUrl = "images/tabcustomfields.gif" ;
    this.cmdGeneral.ImageUrl = "images/tabdata_on.gif" ;	
    this.cmdSave.Visible = true ; 

    if ( this.IsEnoughSecurityLevel() )
    {
     this.cmdSave.Attributes.Add("onClick", "return Validate();") ;	
    }
    else
    {
     this.DisableSaveButton() ;
    }	
   }
   else
   {	
    return ;
   }	
  }

  /// <summary>
  /// Shows the custom-fields tab and hides Save. Its event arguments are ignored, so cmdSave_Click
  /// can call it with (0,0) to switch tabs.
  /// </summary>
  private void cmdCustom_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   this.PanelCustomFields.Visible = true ;
   this.PanelMain.Visible = false;
   this.cmdCustom.ImageUrl = "images/tabcustomfields_on.gif" ;
   this.cmdGeneral.ImageUrl = "images/tabdata.gif" ;	
   this.cmdSave.Visible = false ; 
  }

  /// <summary>
  /// Without modify rights the click returns silently, with no message.
  /// </summary>
  private void cmdSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {	
   int nValidateValue;

   if ( !this.IsEnoughSecurityLevel() )
   {
    return ;
   }

   try
   {
    // From the custom-fields tab, Save only stores custom fields and returns to the general tab
    // through cmdGeneral_Click, which saves them again. If this throws, the message is kept and
    // the method goes on to validation and saving; the non-empty ErrorMsg then skips the form
    // reset and the frame reload.
    if ( this.PanelMain.Visible == false )
    {
     tblCustomFields.SaveCustomFieldsFromPage();
     this.PanelCustomFields.Visible = false ;
     this.PanelMain.Visible = true ;
     this.cmdGeneral_Click( sender, e);
     return ;
    }
   }
   catch( Exception err)
   {
    this.ErrorMsg.Value = err.Message ;
   }
   nValidateValue = ValidateAll();
   if ( nValidateValue != 0 )
   {
    // Codes 4 and 5 name the tax fields by the ITEVATCOL1 and ITEVATCOL2 preference labels, and 8
    // names the project term. The return below is outside the try, so the finally's reload does
    // not run.
    switch ( nValidateValue ) 
    {
     case 1:
      ErrorMsg.Value = "Please enter the date in a valid date format.";
      break;
     case 2:
      this.ErrorMsg.Value = "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.".Replace("YOUR_NUMERIC_FIELD" , "Amount")  ;
      break;
     case 3:
      this.ErrorMsg.Value = "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.".Replace("YOUR_NUMERIC_FIELD" , "Markup")  ;
      break;
     case 4:
      this.ErrorMsg.Value = "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.".Replace("YOUR_NUMERIC_FIELD" , this.PreferenceSetting.ITEVATCOL1.Trim())  ;
      break;
     case 5:
      this.ErrorMsg.Value = "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.".Replace("YOUR_NUMERIC_FIELD" , this.PreferenceSetting.ITEVATCOL2.Trim())  ;
      break;
     case 6:
      this.ErrorMsg.Value = "Please enter a numeric value in the ' YOUR_NUMERIC_FIELD ' field.".Replace("YOUR_NUMERIC_FIELD" , "Fixed Amount")  ;
      break;
     case 7:
      this.ErrorMsg.Value = " Please enter a date between January 1, 1900 and December 31, 2199.";
      break;
     case 8:
      this.ErrorMsg.Value = "Please choose a \"YOUR_NAME_HERE\"." .Replace("YOUR_NAME_HERE",this.PreferenceSetting.ITEPRO.Trim());
      break;
     default:
      this.ErrorMsg.Value = "Please input data in a valid format.";
      break;
    }
    return ;
   }

   try
   {
    tblCustomFields.SaveCustomFieldsFromPage();
   }
   catch( Exception err)
   {
    this.ErrorMsg.Value = err.Message ;
    // A custom-field error switches to the custom-fields tab so those fields are shown with the
    // message.
    this.cmdCustom_Click ( this , new ImageClickEventArgs(0 , 0)) ;
    return ;
   }

   try
   {
    // Values are parsed again with double.Parse in the current culture; a parse or save exception
    // lands in ErrorMsg.
    Expenses.SaveExpense( this.m_guidEntryID, TRACKIT_ID.Parse(this.cboProject.SelectedItem.Value), this.EmployeeID, TRACKIT_ID.Parse(cboCate.SelectedItem.Value), DateTime.Parse(this.txtDate.Text), this.txtOrderNum.Text ,this.txtReference.Text , 
     double.Parse(this.txtAmount.Text), double.Parse(this.txtMarkup.Text) , double.Parse(this.txtFixed.Text), double.Parse(this.txtTax1.Text), double.Parse(this.txtTax2.Text), this.txtDescription.Text, this.ckbRIB.Checked, this.ckbCTC.Checked  , this.tblCustomFields.CustomFieldsList) ;
    // An earlier custom-fields error kept in ErrorMsg leaves the form as it is. Otherwise the form
    // is reset for another entry, with Billable checked and the date box set to the stored
    // short-date pattern.
    if ( this.ErrorMsg.Value == "" ) 
    {
     this.txtAmount.Text = "";
     this.txtReference.Text = "";
     this.txtOrderNum.Text = "";
     this.txtDate.Text= this.txtDateFormat.Value;
     this.txtDescription.Text = "";
     this.ckbCTC.Checked = true;
     this.ckbRIB.Checked = false;
     this.txtTax1.Text = "";
     this.txtTax2.Text = "";
     this.txtFixed.Text= "";
     this.txtMarkup.Text= "";
    }
    return;
   }
   catch( Exception err)
   {
    this.ErrorMsg.Value = err.Message ;
    return ;
   }
   finally
   {
    //reload Expenserlist
    if ( this.ErrorMsg.Value == "" )
    {
     // The finally block runs after the return above and after the catch, so the frames reload
     // only when no message was recorded.
     Response.Write(" <script> parent.expList.location.reload(true); parent.expFrame.location= 'expenser.aspx'; </script>");
    }
   }
  }
 }


}
