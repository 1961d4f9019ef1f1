/*
 * Lists the signed-in employee's expenses in a grid and deletes the rows the user ticks. The list
 * covers either the date range held in preferences or, when the query string has reject, only
 * rejected expenses. Page_Load runs Prepare to set headers, binds the list on first load through
 * InitialPage, then lets the reject path or a posted "delete" event target take over.
 * DataGrid1_PreRender turns editable rows into edit links and delete checkboxes. DeleteRows reads
 * those posted checkboxes back against the rebound grid, and a successful delete redirects back to
 * the list.
 */
namespace Privotia.TrackIT.Web
{
 using System;
 using System.Data;
 using System.Data.SqlClient;
 using System.Web ;
 using System.Web.SessionState;
 using System.Web.UI;
 using System.Web.UI.WebControls;
 using System.Web.UI.HtmlControls;
 using Privotia.TrackIT.TrackITComponent;
 using System.Collections;
 using Privotia.TrackIT;
 using Privotia.Shared;


 public class expenselist : WebEditionPage
 {
  #region properties

  /// <summary>
  /// DeleteRows result codes: ERROR_NOERROR for success, including when nothing was ticked, and
  /// ERROR_GENERAL when delete rights are missing or any step throws.
  /// </summary>
  private const int ERROR_NOERROR  = 1 ;
  private const int ERROR_GENERAL  = -10000 ;



  /// <summary>
  /// Zero-based cell indexes into each DataGrid1 row, so DataGrid1_PreRender and DeleteRows can
  /// read and rewrite cells by name.
  /// </summary>
  public struct TableOrder
  {
   public const int ICON       = 0 ;
   public const int date       = 1 ;
   public const int project    = 2 ;
   public const int category   = 3 ;
   public const int amount     = 4 ;
   public const int client_cost= 5 ;
   public const int space      = 6 ;
   public const int description= 7 ;
   public const int Delete     = 8 ;
   public const int ID       = 9 ;
   public const int SHEET       = 10 ;
   public const int markup      = 11 ;
   public const int Fixed    = 12 ;
   public const int editable    = 13 ;
   public const int deletable   = 14 ;
   public const int status      = 15 ;
  }
  #endregion


  #region Control Declaration

  protected System.Web.UI.WebControls.DataGrid DataGrid1;
  # endregion

  protected HtmlGenericControl lblListTitle;
  protected HtmlInputHidden ErrorMsg;
  protected System.Web.UI.WebControls.LinkButton LinkButton1;

  private bool IsEnoughSecurityLevel()
  { 
   return this.SecurityPermissions.HasDeleteAccess( (TRACKIT_ID)126 ) ;
  }
  private void Prepare()
  {
   // Column titles come from the user's preference terms and are HTML-encoded because header text
   // is rendered as markup.
   DataGrid1.Columns[2].HeaderText = Server.HtmlEncode(this.PreferenceSetting.ITEPRO) ;
   DataGrid1.Columns[3].HeaderText = Server.HtmlEncode(this.PreferenceSetting.ITEEXP) +" Category" ;
   DataGrid1.Columns[5].HeaderText = Server.HtmlEncode(this.PreferenceSetting.ITECLI) +" Cost" ;

   // With submit=Y the list is view-only: there is no footer, and DataGrid1_PreRender adds no edit
   // links or delete checkboxes.
   if ( Request.QueryString["submit"] == "Y" ) 
   {
    DataGrid1.ShowFooter = false ;
   }
   else
   {
    // Without delete rights the header shows a grey image with no link, so deleteClick() cannot be
    // reached from it; DeleteRows checks the rights again on the server.
    if ( this.IsEnoughSecurityLevel() )
    {
     DataGrid1.Columns[8].HeaderText = "<A id='unusedlink'  href='javascript:deleteClick();'><img id='DeleteButton'  runat=server border=0 src='images/delete.gif'></A>" ;
    }
    else
    {
     DataGrid1.Columns[8].HeaderText = "<img id='DeleteButton' runat=server border=0 src='images/delete_grey.gif'>" ;     
    }
    foreach ( System.Web.UI.WebControls.DataGridColumn dc in DataGrid1.Columns )
    {
     // The footer repeats each header, and renaming DeleteButton to DeleteButton1 keeps the footer
     // image's id distinct from the header's.
     dc.FooterText = dc.HeaderText.Replace( "DeleteButton" , "DeleteButton1") ;
    }
   }
  }

  /// <summary>
  /// Binds the rejected expenses instead of the date-range list and, when the posted event target
  /// is "delete", deletes the ticked rows from that list.
  /// </summary>
  private void ForRejecteed()
  {
   System.Data.DataTable dt  ;

   dt = Expenses.GetRejectedExpenseDetail(this.EmployeeID,this.PreferenceSetting.SHORTNAME);
   foreach ( System.Data.DataRow dr in dt.Rows )    
   {		
    // Text columns are HTML-encoded before binding so their content shows as text in the grid; a
    // DBNull in any of them makes the string cast throw.
    dr["PROJECT"]  =Server.HtmlEncode((string)dr["PROJECT"]) ;
    dr["CATEGORY"] =Server.HtmlEncode((string)dr["CATEGORY"]) ;
    dr["DESC"]   =Server.HtmlEncode((string)dr["DESC"]) ;
   
    // Only billable rows keep their client cost; the others show zero in the current culture's
    // currency format, e.g. "$0.00" under en-US.
    if ( dr["BILLABLE"].ToString() != CONSTANTS.TRUE )
    {
     dr["CLIENTCOST"] = (0d).ToString("C");
    }
   }
    
   this.DataGrid1.DataSource = dt;
   this.DataGrid1.DataBind();

   // Deleting comes after binding because DeleteRows reads the row IDs from DataGrid1.Items.
   if ( Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"].ToLower() == "delete" ) 
   {
    if ( this.DeleteRows() != ERROR_NOERROR ) 
    {
     this.ErrorMsg.Value = "An error has occurred when deleting EXPENSE_TERM".Replace("EXPENSE_TERM",this.PreferenceSetting.ITEEXPS.Trim())+"." ;
    }
    else
    {
     Response.Clear();
     // The redirect keeps reject=Y so the rejected list is shown again; passing true ends the
     // current response.
     Response.Redirect("expenseList.aspx?reject=Y",true);
    }
   }
  }

  /// <summary>
  /// Valid from/to query dates are stored as the EDFROM/EDTO preferences before binding, so
  /// FillExpenseList uses the new range. Dates parse with the current culture, and a bad value ends
  /// the request with a generic exception.
  /// </summary>
  private void InitialPage ()
  {
   if ( Request.QueryString.Count != 0 && Request.QueryString["from"] != null && Request.QueryString["to"] != null )
   {
    try
    {
     DateTime from  = DateTime.Parse( Request.QueryString["from"]  ) ;
     DateTime to  = DateTime.Parse( Request.QueryString["to"]  ) ;   
     this.PreferenceSetting.SetProperty("EDFROM" , from  ) ;
     this.PreferenceSetting.SetProperty("EDTO" , to  ) ;
    }
    catch(Exception)
    {
     throw new Exception("The FROM or TO parameter is invalid.");
    }     
   }
   FillExpenseList() ;
  }
  /// <summary>
  /// Rebinds first so DataGrid1.Items reflects current data when DeleteRows matches posted
  /// checkboxes to rows; that match relies on the rows coming back in the order the user saw. A
  /// successful delete redirects to the list without any query string.
  /// </summary>
  private void DeleteClick()
  {
   this.FillExpenseList();
   if ( this.DeleteRows() != ERROR_NOERROR ) 
   {
    this.ErrorMsg.Value = "An error has occurred when deleting EXPENSE_TERM".Replace("EXPENSE_TERM",this.PreferenceSetting.ITEEXPS)+"." ;
   }
   else
   {
    Response.Clear();
    Response.Redirect("expenseList.aspx",true);
   }
  }

  private void Page_Load(object sender, System.EventArgs e)
  { 
   // Prepare runs on every request, postbacks included, so headers and footers are rebuilt each
   // time.
   Prepare();

   if( !IsPostBack )
   {
    InitialPage();
   }
   // This path returns early, so a posted delete is handled by ForRejecteed and not by DeleteClick
   // below. On a first load it rebinds over the list InitialPage just bound.
   if ( Request.QueryString["reject"] != null  )
   {
    this.ForRejecteed(); 
    return;
   }

   if ( this.Request.Form["__EVENTTARGET"] != null && this.Request.Form["__EVENTTARGET"].ToLower() == "delete" ) 
   {
    this.DeleteClick() ;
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
   this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
   this.DataGrid1.PreRender += new System.EventHandler(this.DataGrid1_PreRender);
   this.ID = "expenselist";
   this.Load += new System.EventHandler(this.Page_Load);

  }
  #endregion

  /// <summary>
  /// Fetches the employee's expenses between the EDFROM and EDTO preferences and binds them, using
  /// the same encoding and client-cost rules as ForRejecteed.
  /// </summary>
  private void FillExpenseList ()
  {
   System.Data.DataTable dt;

   dt = Expenses.GetAllExpenseForUser(this.EmployeeID,this.PreferenceSetting.EDFROM,this.PreferenceSetting.EDTO,this.PreferenceSetting.SHORTNAME );

   foreach ( System.Data.DataRow dr in dt.Rows )
   {		
    dr["PROJECT"]  =Server.HtmlEncode((string)dr["PROJECT"]) ;
    dr["CATEGORY"] =Server.HtmlEncode((string)dr["CATEGORY"]) ;
    dr["DESC"]   =Server.HtmlEncode((string)dr["DESC"]) ;

    if ( dr["BILLABLE"].ToString() != CONSTANTS.TRUE )
    {
     dr["CLIENTCOST"] = (0d).ToString("C");
    }
   }
    
   this.DataGrid1.DataSource = dt;
   this.DataGrid1.DataBind();
  }
  /// <summary>
  /// Runs after binding and any delete, just before rendering, and rewrites each row's cells from
  /// its status text and the submit flag.
  /// </summary>
  private void DataGrid1_PreRender(object sender, System.EventArgs e)
  {
   System.Web.UI.WebControls.Image imgStatus ;

   foreach ( DataGridItem dgi in DataGrid1.Items)
   {	
    imgStatus = new System.Web.UI.WebControls.Image (  ) ;

    if ( dgi.Cells[(int)TableOrder.description].Text.Trim() =="" )
    {
     dgi.Cells[(int)TableOrder.description].Text = "&nbsp;" ;
    }
    // set imgStatus
    // approved(A),void(V),sent (U),deleted(D),R(rejected)
    if ( dgi.Cells[(int)TableOrder.status].Text != "A"	
     && dgi.Cells[(int)TableOrder.status].Text != "U"
     && Request.QueryString["submit"] != "Y" ) // not sumbmit
    {
     // Outside submit mode, rows whose status is neither A nor U become editable: the date turns
     // into an EditRow link carrying the row's ID. The unlinked date text is kept in
     // BACKGROUD_INDEX first.
     dgi.Cells[(int)TableOrder.date].Attributes.Add("BACKGROUD_INDEX" , dgi.Cells[(int)TableOrder.date].Text );
     dgi.Cells[(int)TableOrder.date].Text = "<a href=\"javascript:EditRow('"+dgi.Cells[(int)TableOrder.ID].Text + "');\">" + dgi.Cells[(int)TableOrder.date].Text +"</A> ";

     if (  Request.QueryString["submit"] != "Y" )
     {
      // The checkbox has no value attribute, so a browser posts "on" when it is ticked; its name
      // is what DeleteRows looks up in Request.Form.
      dgi.Cells[(int)TableOrder.Delete].Text = "<input id='"+dgi.UniqueID+":ckbDelete'  name='"+dgi.UniqueID+":ckbDelete'   type='checkbox' />";
     }
     dgi.Cells[(int)TableOrder.ICON].Text = "&nbsp;" ;
    }
    else
    { 
     dgi.Cells[(int)TableOrder.date].Attributes.Add("BACKGROUD_INDEX" , dgi.Cells[(int)TableOrder.date].Text );
     dgi.Cells[(int)TableOrder.Delete].Text = "&nbsp;" ;
    }
    // After the icon cell is cleared, an image is added only for U, R or A; any other status
    // leaves ImageUrl empty and the cell without an image.
    dgi.Cells[(int)TableOrder.ICON].Controls.Clear() ;

    switch ( dgi.Cells[(int)TableOrder.status].Text ) 
    {
     case "U" :
      imgStatus.ImageUrl = "images\\sent.gif" ;
      break;
     case "R" :
      imgStatus.ImageUrl = "images\\unapproved.gif" ;
      break;
     case "A" :
      imgStatus.ImageUrl = "images\\approved.gif" ;
      break;
    }
    if ( imgStatus.ImageUrl != "" ) 
    {
     dgi.Cells[(int)TableOrder.ICON].Controls.Add( imgStatus);
    }
   }	
   // WebEditionUI.ArrangeDataGridItemBackgroud receives the date column, the one whose
   // BACKGROUD_INDEX attribute was set above.
   WebEditionUI.ArrangeDataGridItemBackgroud ( this.DataGrid1 , (int)expenselist.TableOrder.date ) ;

   // In submit mode, the first column whose header contains the deleteClick() link is hidden.
   if ( Request.QueryString["submit"] == "Y" )
   {
    foreach ( DataGridColumn dc in DataGrid1.Columns )
    {
     if ( dc.HeaderText.IndexOf("deleteClick()",0) != -1 )
     {
      dc.Visible = false ;
      break;
     }
    }
   }
   // Footers are copied again to pick up this request's header changes; lists of fewer than three
   // rows drop the footer.
   foreach ( DataGridColumn dc in DataGrid1.Columns )
   {
    dc.FooterText = dc.HeaderText.Replace( "DeleteButton" , "DeleteButton1") ;
   }
   if ( DataGrid1.Items.Count < 3 )
   {
    this.DataGrid1.ShowFooter = false ;
   }
  }
  
  /// <summary>
  /// Collects the GUID in the ID cell of each row whose checkbox was posted as "on" and deletes
  /// them all in one Expenses.DeleteExpense call. A malformed ID or a failing delete returns
  /// ERROR_GENERAL.
  /// </summary>
  private int DeleteRows()
  {	
   ArrayList arrayList = new ArrayList();
   Guid guidID ;

   if ( !this.IsEnoughSecurityLevel() )
   {
    return ERROR_GENERAL ;
   }

   try
   {
    foreach ( DataGridItem dgi in DataGrid1.Items)
    {	   	    
     if ( Request.Form[dgi.UniqueID +":ckbDelete"] == "on" ) 
     { 
      guidID = new Guid(dgi.Cells[(int)TableOrder.ID].Text ) ;

      arrayList.Add(  guidID );
     }	   
    }
    // When nothing is ticked, the result counts as success, so callers redirect without
    // Expenses.DeleteExpense being called.
    if ( arrayList.Count == 0 )
    {
     return ERROR_NOERROR ;
    }
    Expenses.DeleteExpense(arrayList);
   }
   catch(Exception )
   {
    return ERROR_GENERAL ;
   }
        
   return ERROR_NOERROR;
  }

  private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
  {
   // Marks the row whose command fired as the grid's selected item.
   this.DataGrid1.SelectedIndex = e.Item.ItemIndex;
  }

 }

}
