/*
 * Draws a collapsible folder tree from the REPORT table as nested HTML tables, with one item per
 * folder. Each item asks the database whether it has subfolders. When its expanded flag, kept in
 * view state, is set, it adds one child item per subfolder row, and each child repeats the same
 * steps. Clicking the expander posts back the argument "Expand", which reaches RaisePostBackEvent
 * and flips the flag through the ExpandClick event. CReportTreeItem applies custom terminology to
 * names and filters children by access. CReportTree is the root: it takes its own row from RootID
 * and reports a first selectable folder in a hidden field.
 */
using System;
using System.Data;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using webservicesUI.classes;

using trackit_common;
using trackit_api;

using TRACKIT_ID = Privotia.Shared.TRACKIT_ID;

namespace webservicesUI.controls
{
	[Serializable()]
	public class CTreeItem : WebControl, IPostBackEventHandler, IPostBackDataHandler, INamingContainer
	{
		protected CDataTable dtData;
		protected DataRowCollection drCollection;
		protected string m_sIDName = "ID";
		protected string m_sPIDName = "PARENT";
		protected string m_sRootID;	
		protected string m_sImagePath;
		protected string m_sFolderImage;

		protected CConfigReader.CViewConfig m_vcViewConfig;
		protected string m_sView;
		protected CEmployeeSecurity m_esCurrentSecurity;

		/// <summary>
		/// In these query templates, $PARENTIDNAME$ is replaced by the parent column name and
		/// $PARENTID$ by the SqlID form of an ID; CReportTree overwrites both templates in OnInit.
		/// </summary>
		internal string m_sHasChildrenSQL = "SELECT TOP 1 ID FROM REPORT WHERE  $PARENTIDNAME$ = $PARENTID$ AND FOLDER='T'";
		internal string m_sSQL = "SELECT  ID, PARENT, NAME FROM REPORT WHERE $PARENTIDNAME$ = $PARENTID$ AND FOLDER='T' ORDER BY NAME ASC";
		internal string m_sItemID;
		internal string m_sItemParentID;
		internal bool m_bHasChildren;
		/// <summary>
		/// Set only on the root, where it suppresses the spacer and connector lines that nested
		/// items draw.
		/// </summary>
		internal bool m_bTop;
		/// <summary>
		/// Defaults to false, so new items start collapsed; because the value is stored in view
		/// state, an expansion persists across postbacks.
		/// </summary>
		internal bool m_bExpanded
		{
			get
			{
				if(ViewState["m_bExpanded"] == null)
					return false;
				else
					return (bool) ViewState["m_bExpanded"];
			}
			set
			{
				ViewState["m_bExpanded"] = value;
			}
		}
		internal object SessionToken;

		public string Title;

		public string RootID
		{
			get{ return m_sRootID; }
			set{ m_sRootID = value; }
		}

		public event EventHandler ExpandClick;

		public bool HasChildren
		{
			get{ return m_bHasChildren; }
			set{ m_bHasChildren = value; }
		}

		public string ImagePath
		{
			get{ return m_sImagePath; }
			set{ m_sImagePath = value; }
		}

		public string FolderImage
		{
			get{ return m_sFolderImage; }
			set{ m_sFolderImage = value; }
		}

		
		public CTreeItem(){}
		public CTreeItem(string sID, string sPID, string sTitle)
		{
			this.ID = sID;
			m_sItemID = sID;
			m_sItemParentID = sPID;
			Title = sTitle;
		}

		protected override void OnInit(EventArgs e)
		{
			m_sView = Page.Request.QueryString["currView"];
			m_vcViewConfig = (CConfigReader.CViewConfig) ((CConfigReader) Page.Application["ConfigReader"]).View[m_sView];
			m_esCurrentSecurity = Global.GetSecurity();
			// A nested item inherits its image settings from its parent. The cast holds for items
			// added by CreateChildControls, and the root sets both values before this runs, so it
			// skips the cast.
			if(m_sFolderImage == null)
				m_sFolderImage = ((CTreeItem) Parent).FolderImage;
			if(ImagePath == null)
				ImagePath = ((CTreeItem) Parent).ImagePath;	
			// This wires Expand to ExpandClick. It has to run on every request, because event
			// subscriptions are not kept between requests.
			InitTreeItem(m_sItemID, m_sItemParentID, Title);    
			base.OnInit(e);
		}

		protected void InitTreeItem(string sID, string sPID, string sTitle)
		{
			ExpandClick += new EventHandler(Expand);
			m_sItemID = sID;
			m_sItemParentID = sPID;
			Title = sTitle;
		}

		/// <summary>
		/// Turns an ID into a numeric SQL literal: " 42 " becomes "42", while "abc", an empty
		/// string or null becomes the text NULL, so only digits and an optional sign reach the
		/// query text.
		/// </summary>
		protected static string SqlID(string sID)
		{
			long lID;
			if(long.TryParse(sID, NumberStyles.Integer, CultureInfo.InvariantCulture, out lID))
				return lID.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		protected override void CreateChildControls()
		{
			// Any failure, such as a query error, is only written to the trace; the item keeps
			// whatever children it had already added.
			try
			{
				SessionToken = ((CPage) Page).GetSessionToken();
				// The children check runs even when the item is collapsed, because the expander's
				// look depends on its result.
				m_bHasChildren = ChildrenCheck();
				if(m_bExpanded && m_bHasChildren && Controls.Count == 0)
				{
					drCollection = FetchItemXml(m_sItemID);
					foreach(DataRow dr in drCollection)
						Controls.Add(new CTreeItem(dr["ID"].ToString(), dr["PARENT"].ToString(), HttpUtility.HtmlEncode(dr["NAME"].ToString())));                   
				}
			}
			catch(Exception ex){System.Diagnostics.Trace.WriteLine(ex.ToString());}
		}

		/// <summary>
		/// A TOP 1 query is enough to answer. The token is fetched here when it is unset, because
		/// CReportTreeItem calls this method without storing the token first.
		/// </summary>
		protected virtual bool ChildrenCheck()
		{
			if(SessionToken == null)
				SessionToken = ((CPage) Page).GetSessionToken();
			CDataTable hasChildrenTable = new CDataTable(CDataWrapper.ExecuteQuery
				(m_sHasChildrenSQL.Replace("$PARENTIDNAME$", m_sPIDName).Replace("$PARENTID$", SqlID(m_sItemID)), SessionToken));
			if( hasChildrenTable.Rows.Count > 0 )
				return true;
			else
				return false;
		}

		protected virtual DataRowCollection FetchItemXml(string sPID)
		{
			if(SessionToken == null)
				SessionToken = ((CPage) Page).GetSessionToken();
			CDataTable dtTable = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL.Replace("$PARENTIDNAME$", m_sPIDName).Replace("$PARENTID$", SqlID(sPID)), SessionToken));
			return dtTable.Rows;
		}

		protected virtual void OnExpandClick(EventArgs eArgs)
		{
			if(ExpandClick != null)
				ExpandClick(this, eArgs);
		}

		protected virtual void Expand(object sender, EventArgs eArgs)
		{
			if(m_bExpanded)
				m_bExpanded = false;
			else
				m_bExpanded = true;		
		}

		/// <summary>
		/// Returning false means ASP.NET never calls RaisePostDataChangedEvent for this control.
		/// </summary>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		
		}

		/// <summary>
		/// Matches the argument that RenderExpander builds with GetPostBackClientHyperlink(this,
		/// "Expand"); any other argument is ignored.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if(eventArgument == "Expand")
				OnExpandClick(EventArgs.Empty);

		}

		/// <summary>
		/// Lays out one table per item. The first row holds the expander, folder icon and title
		/// cells. When children exist, a second row holds a connector cell and a cell spanning two
		/// rows and two columns, which nests the children's own tables.
		/// </summary>
		protected override void Render(HtmlTextWriter htwOutput)
		{
			EnsureChildControls();
			htwOutput.WriteFullBeginTag("TABLE border=0 cellpadding=0 cellspacing=0 class=\"TreeItem\"");
			htwOutput.Write("\n\t");
			htwOutput.WriteFullBeginTag("TR");
			htwOutput.Write("\n\t\t");

			htwOutput.WriteFullBeginTag("TD align=\"RIGHT\"");
			htwOutput.Write("\n\t\t\t");
			htwOutput.Write(RenderExpander());
			htwOutput.Write("\n\t\t");
			htwOutput.WriteEndTag("TD");
			htwOutput.Write("\n\t\t");

			htwOutput.WriteFullBeginTag("TD valign=middle");
			htwOutput.Write("\n\t\t\t");
			htwOutput.Write(RenderFolder(m_sFolderImage));
			htwOutput.Write("\n\t\t");
			htwOutput.WriteEndTag("TD");
			htwOutput.Write("\n\t\t");

			// In the Reports_Explorer view the title can be clicked. With access it calls
			// Select(id, 'show'); without access it disables a button, shows the denial alert and
			// calls Select(id, 'hide').
			if(Page.Request.QueryString["currView"].ToString() == "Reports_Explorer")
			{
				if (m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(m_sItemID )))

					htwOutput.WriteFullBeginTag("td ID=\"Title_" + m_sItemID + "\" class=\"Title\"" + " onclick=\"Select('" + m_sItemID +"','" + "show" + "');\"");
				else
					htwOutput.WriteFullBeginTag("td ID=\"Title_" + m_sItemID + "\" class=\"Title\"" + " onclick=\"JavaScript:DisableButton();alert('Access to this functionality or view has been denied. Please see your Track-IT administrator if you require access to this functionality or view.');" + "Select('" +  m_sItemID +"','" + "hide" + "');\"");	
			}
			else
			{
				htwOutput.WriteFullBeginTag("td ID=\"Title_" + m_sItemID + "\" class=\"Title\"");
			}

			htwOutput.Write("\n\t\t\t");
			// Title is written without encoding; child items receive it HTML-encoded when they are
			// created, and CReportTree encodes it in OnLoad.
			htwOutput.Write("&nbsp;" + Title);
			htwOutput.Write("\n\t\t");
			htwOutput.WriteEndTag("TD");
			htwOutput.Write("\n\t");
			htwOutput.WriteEndTag("TR");
			htwOutput.Write("\n\t");

			if(Controls.Count > 0)
			{
				htwOutput.WriteFullBeginTag("TR");
				htwOutput.Write("\n\t\t");

				htwOutput.WriteFullBeginTag("TD height='100%' class='VerticalLine'");
				htwOutput.Write("\n\t\t\t");
				// The vertical connector continues only below items that are not their parent's
				// last child. With three siblings, for example, indexes 0 and 1 draw it and index
				// 2 does not.
				if(!m_bTop && ((WebControl) Parent).Controls.IndexOf(this) != ((WebControl) Parent).Controls.Count - 1)
				{
					htwOutput.Write("<img src=\"images/ReportExplorer/horizontal.gif\" height='100%' width='5'>");
				}
				htwOutput.Write("\n\t\t");
				htwOutput.WriteEndTag("TD");
				htwOutput.Write("\n\t\t");

				htwOutput.WriteFullBeginTag("TD rowspan=2 colspan=\"2\"");
				htwOutput.Write("\n\t\t\t");

				RenderChildren(htwOutput);
				htwOutput.Write("\n\t\t");
				htwOutput.WriteEndTag("TD");

				htwOutput.Write("\n\t");
				htwOutput.WriteEndTag("TR");
			}
			htwOutput.Write("\n");
			htwOutput.WriteEndTag("TABLE");
			htwOutput.Write("\n");
		}

		/// <summary>
		/// Builds the expander column as an HTML string. An item with children gets a clickable
		/// expand or collapse image; an item without children gets a spacer cell. In both cases the
		/// connector pixels are sized by whether the item is its parent's last child.
		/// </summary>
		protected virtual string RenderExpander()
		{
			Privotia.Shared.CStringBuilderEx sb = new Privotia.Shared.CStringBuilderEx();
			sb.Append("<table class=\"Expander\" border=0 cellpadding=0 cellspacing=0><tr>");
			if(m_bHasChildren)
			{
				sb.Append("<td valign='top'><table><tr>");
				// Without access, the cell shows an alert instead of posting back, so the item
				// cannot be expanded.
				if(CheckSecurity())
					sb.Append("<td valign='top' align='center' onclick=\"" + this.Page.GetPostBackClientHyperlink(this, "Expand") + "\">");
				else
					sb.Append("<td valign='top' align='center' onclick=\"JavaScript:alert('Access to this functionality or view has been denied. Please see your Track-IT administrator if you require access to this functionality or view.');\">");
				
				if(!m_bTop)
					sb.Append("<img src=\"images/ReportExplorer/pixel.gif\" width=\"1\" valign='top' align='center' height=\"5\" border=0><br>");
											
				if(m_bExpanded)
					sb.Append("<input type='image'  id=\"" + this.ID + "_eImage\"  name=\"" + this.ID + "_eImage\" src=\"images/ReportExplorer/Collapse.gif\">");
				else
					sb.Append("<input type='image'  id=\"" + this.ID + "_eImage\"  name=\"" + this.ID + "_eImage\"  src=\"images/ReportExplorer/Expand.gif\">");
				

				try	//Throws a NullReferenceException if the control is not yet bound in it's previous parent control
				
				{
					// An item with a sibling below it gets a solid connector pixel; the last child
					// gets a transparent one, and so does the fallback in the catch block.
					if(!m_bTop && ((WebControl) Parent).Controls.IndexOf(this) != ((WebControl) Parent).Controls.Count - 1)
						sb.Append("<br><img src=\"images/ReportExplorer/pixel.gif\" width=\"1\" align=center height=\"7\" border=0>");
					else if(!m_bTop)
						sb.Append("<br><img src=\"images/ReportExplorer/pixel-trans.gif\" width=\"1\" align=center height=\"7\" border=0>");
				}
				catch
				{
					sb.Append("<br><img src=\"images/ReportExplorer/pixel-trans.gif\" width=\"1\" align=center height=\"7\" border=0>");
				}
				sb.Append("</td><td valign='middle'><img src=\"images/ReportExplorer/pixel.gif\" valign=middle align=center width=\"10\" height=\"1\" border=0>");
				sb.Append("</td></tr></table></td>");
			}
			else
			{
				try //Throws a NullReferenceException if the control is not yet bound in it's previous parent control
				{
					// The last child gets a vertical connector 9 pixels high; every other item,
					// the root included, gets one 22 pixels high.
					if(!m_bTop && ((WebControl) Parent).Controls.IndexOf(this) == ((WebControl) Parent).Controls.Count - 1)
						sb.Append("<td valign=\"middle\"><table><tr><td>&nbsp;</td><td valign=top align=center><img src=\"images/ReportExplorer/pixel.gif\" width=\"1\" height=\"9\" border=0></td><td  valign=middle align=center ><img src=\"images/ReportExplorer/pixel.gif\" valign=middle align=center width=\"14\" height=\"1\" border=0></td></tr></table></td>");
					else 
						sb.Append("<td valign=\"middle\"><table><tr><td>&nbsp;</td><td valign=top align=center><img src=\"images/ReportExplorer/pixel.gif\" width=\"1\" height=\"22\" border=0></td><td  valign=middle align=center ><img src=\"images/ReportExplorer/pixel.gif\" valign=middle align=center width=\"14\" height=\"1\" border=0></td></tr></table></td>");
				}
				catch
				{
					sb.Append("<td valign=\"middle\"><table><tr><td>&nbsp;</td><td valign=top align=center><img src=\"images/ReportExplorer/pixel.gif\" width=\"1\" height=\"22\" border=0></td><td  valign=middle align=center ><img src=\"images/ReportExplorer/pixel.gif\" valign=middle align=center width=\"14\" height=\"1\" border=0></td></tr></table></td>");
				}
			}
			sb.Append("</tr></table>");
			return sb.ToString();
		}

		protected virtual bool CheckSecurity()
		{
			if (m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(m_sItemID )))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Builds the folder icon from ImagePath followed by the folder image name, for example
		/// "images/ReportExplorer/" and "folder1.gif" for the root. In Reports_Explorer the icon is
		/// clickable like the title, calling Select(id) or showing the denial alert.
		/// </summary>
		protected virtual string RenderFolder(string sImageSrc)
		{
			Privotia.Shared.CStringBuilderEx sb = new Privotia.Shared.CStringBuilderEx();
			sb.Append("<img id=\"Folder_" + m_sItemID + "\" valign=middle border=0 src=\"");
			if(Page.Request.QueryString["currView"].ToString() == "Reports_Explorer")
			{
				if (m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(m_sItemID )))
					sb.Append(m_sImagePath + m_sFolderImage + "\"" + " onclick=\"JavaScript:Select('" +  m_sItemID +"');\">");
				else
					sb.Append(m_sImagePath + m_sFolderImage + "\"" + " onclick=\"JavaScript:alert('Access to this functionality or view has been denied. Please see your Track-IT administrator if you require access to this functionality or view.');\">");
			}
			else
			{
				sb.Append(m_sImagePath + m_sFolderImage + "\">");
			}
			return sb.ToString();
		}
	}
	

	/// <summary>
	/// A report-folder item that shows custom terminology in names, sorts on the rewritten names
	/// and adds children only when the security check allows it. Its children are CReportTreeItem
	/// objects too, so the whole subtree behaves this way.
	/// </summary>
	public class CReportTreeItem : CTreeItem
	{
		public CReportTreeItem()
		{
		}

		public CReportTreeItem(string sID, string sPID, string sTitle) : base(sID, sPID, sTitle)
		{
		
		}

		protected override void CreateChildControls()
		{
			try
			{
				// ChildrenCheck must run first, because it fills SessionToken, which
				// FetchItemXmlDataRows uses without fetching it.
				m_bHasChildren = ChildrenCheck();
				if(m_bExpanded && m_bHasChildren && Controls.Count == 0)
				{	
					DataRow[] drCollection;
					drCollection = FetchItemXmlDataRows(m_sItemID);
					// The check uses the PARENT column, which the query requires to equal this
					// item's ID, so every row is tested against the same ID.
					foreach(DataRow dr in drCollection)
						if (m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(dr["PARENT"].ToString() )))
							Controls.Add(new CReportTreeItem(dr["ID"].ToString(), dr["PARENT"].ToString(), HttpUtility.HtmlEncode(dr["NAME"].ToString())));
				}
			}
			catch(Exception ex){System.Diagnostics.Trace.WriteLine(ex.ToString());}
		}

		/// <summary>
		/// Each NAME is rewritten through the terminology lookup before sorting, because the
		/// query's ORDER BY sorted the names before they were replaced; the empty filter keeps all
		/// rows.
		/// </summary>
		protected DataRow[] FetchItemXmlDataRows( string sPID )
		{
			CDataTable dtTable = new CDataTable(CDataWrapper.ExecuteQuery(m_sSQL.Replace( "$PARENTIDNAME$", m_sPIDName ).Replace( "$PARENTID$",
				SqlID(sPID) ), SessionToken ));
			for( int i = 0; i < dtTable.Rows.Count; i++ )
			{
				DataRow dr = dtTable.Rows[i];
				dr["NAME"] = CCustomTerminology.EmbedTerminology(dr["NAME"].ToString());
			}
			return dtTable.Select("", "NAME ASC");
		}
	}

	/// <summary>
	/// Root of the report explorer: it starts expanded, leaves the folder
	/// REPORT_EXPLORER_TOP_PARENT out of both queries, and shows the first folder found under
	/// RootID as itself.
	/// </summary>
	[ToolboxData("<{0}:CReportTree runat=server RootID=0></{0}:CReportTree>")]
	[DefaultValue("")]
	[Category("Appearance")]
	public class CReportTree : CReportTreeItem
	{
		private const string REPORT_EXPLORER_TOP_PARENT = "20064";

		public	CReportTree(){}
		protected override void OnInit(EventArgs e)
		{
			// These assignments come before base.OnInit, so the inherited OnInit finds the images
			// already set and never casts the parent to CTreeItem.
			m_sHasChildrenSQL = "SELECT TOP 1 ID FROM REPORT WHERE  $PARENTIDNAME$ = $PARENTID$ AND FOLDER='T' AND ID <>" + REPORT_EXPLORER_TOP_PARENT;
			m_sSQL = "SELECT  ID, PARENT, NAME FROM REPORT WHERE $PARENTIDNAME$ = $PARENTID$ AND FOLDER='T'  AND ID <>" + REPORT_EXPLORER_TOP_PARENT + "ORDER BY NAME ASC";
			// Written to view state on every init, so the root begins each request expanded.
			m_bExpanded = true;
			m_bTop = true;
			m_sFolderImage = "folder1.gif";
			ImagePath = "images/ReportExplorer/";
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs eArgs)
		{
			// Queries the folders under RootID and takes the first one by name as this node's own
			// ID, parent and title, so the children built later are that folder's subfolders.
			drCollection = FetchItemXml(m_sRootID);
			m_sItemID = drCollection[0]["ID"].ToString();
			m_sItemParentID = drCollection[0]["PARENT"].ToString();
			Title = HttpUtility.HtmlEncode(drCollection[0]["NAME"].ToString());
			base.OnLoad(eArgs);
		}

		protected override void Render(HtmlTextWriter htwOutput)
		{
			base.Render(htwOutput);
			string firstSelectValue = "";
			string postedSelected = "";
			postedSelected = Page.Request.Form["hdnSelected"];

			if(!Page.IsPostBack)
			{
				// Scans only direct children whose type is exactly CReportTreeItem and takes the
				// first one the user may access; if there is none, the hidden field carries
				// "none".
				for(int i = 0; i < Controls.Count; i++)
				{
					Control c = Controls[i];
					if(c.GetType() == typeof(CReportTreeItem))
					{
						CReportTreeItem rti = (CReportTreeItem) c;
						if (m_esCurrentSecurity.HasAccess(TRACKIT_ID.Parse(rti.ID)))
						{
							firstSelectValue = rti.ID;
							break;
						}
					}
				}
				
				if(firstSelectValue != "")
				{
					htwOutput.Write("<input type='hidden' id='firstSelect' name='firstSelect' value='"+ firstSelectValue + "'>");
				}
				else
				{
					htwOutput.Write("<input type='hidden' id='firstSelect' name='firstSelect' value='none'>");
				}
			}
			else
			{
				// On postback the field echoes the posted hdnSelected value, HTML-encoded; when
				// that field is absent, the value is empty.
				htwOutput.Write("<input type='hidden' id='firstSelect' name='firstSelect' value='"+ HttpUtility.HtmlEncode(postedSelected) + "'>");
			}
		}
	}
	
}
