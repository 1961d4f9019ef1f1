/*
 * Reads and writes expense entries through TWDatabase. The query methods build SQL with
 * CStringBuilderSQL, run it with ExecuteQuery and wrap the result string in a CDataTable. The save
 * and delete methods build XML with CStringBuilderXML and pass it to a named server method through
 * ExecuteMethod, returning its reply string. The data methods are static and share no state.
 * Listings merge TEMPACTEXP rows, which carry a sheet status, with ACTEXP rows, and the rejected
 * queries keep TEMPACTEXP rows on sheets with status R.
 */
using System;
using System.ComponentModel; 
using System.Web; 
using System.Web.Services; 
using System.Xml.Serialization; 
using System.Data;

namespace Privotia.TrackIT.TrackITComponent
{
	public class Expenses : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registers this component with the supplied container before creating its own; container
		/// is dereferenced directly, so a null argument throws.
		/// </summary>
		public Expenses(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public Expenses()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		
		
		
		/// <summary>
		/// Get all of the categories
		/// </summary>
		/// <returns></returns>
		public static DataTable GetAllCategory()
		{
			// Selects NAME and ID of GROUP rows whose TYPE is E, sorted by NAME; unlike the
			// expense listings, no row cap and no column-type map are used here.
			Privotia.Shared.CStringBuilderSQL sb = new Privotia.Shared.CStringBuilderSQL();
			sb.Append(" SELECT [NAME],[ID] FROM [GROUP] WHERE [TYPE]='", "E");
			sb.Append("'  ORDER  BY [NAME] ");
						
			string strResult = TWDatabase.ExecuteQuery((string)sb, false);
			
			return new CDataTable(strResult);
		}

		/// <summary>
		/// Get actual and temporary expense for a specific user and time range
		/// </summary>
		/// <param name="iUserID"></param>
		/// <param name="dtStart"></param>
		/// <param name="dtStop"></param>
		/// <returns></returns>
		public static DataTable GetAllExpenseForUser(Privotia.Shared.TRACKIT_ID iUserID, DateTime dtStart, DateTime dtStop, bool bShortName)
		{
			Privotia.Shared.CStringBuilderSQL sb = new Privotia.Shared.CStringBuilderSQL();
			// TOP applies to the outer select over the union, so GetMaxRecordNumber caps the
			// combined rows of both branches after ordering, not each branch separately.
			sb.Append("SELECT TOP ", TWDatabase.GetMaxRecordNumber());

			sb.Append(" * FROM ( SELECT CAST([TEMPACTEXP].[ID] AS VARCHAR(38)) AS [ID] , [TEMPACTEXP].[SHEET], ");
			// bShortName chooses the PROJECT column: either the trimmed client ACR joined to the
			// trimmed project NAME, so ACR 'AB ' and NAME 'Site ' give 'ABSite', or the bare
			// project name. The second branch repeats the same choice, which keeps the union's
			// columns consistent.
			if(bShortName)
				sb.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PROJECT], ");
			else
				sb.Append(" [PROJECT].[NAME] AS [PROJECT], ");
			// CLIENTCOST is AMOUNT*(1+MARKUP/100)+FIXED; for AMOUNT 100, MARKUP 20 and FIXED 5
			// that is 100*1.2+5 = 125. STATUS comes from the joined SHEET row, and because all
			// joins are inner, an entry whose project, category, client or sheet row is missing
			// does not appear.
			sb.Append(" [GROUP].[NAME] AS [CATEGORY], [TEMPACTEXP].[DATE], [TEMPACTEXP].[PURORD],  [TEMPACTEXP].[INVNUM], [TEMPACTEXP].[MARKUP],  [TEMPACTEXP].[AMOUNT], [TEMPACTEXP].[FIXED], [TEMPACTEXP].[TAX1], [TEMPACTEXP].[TAX2], [TEMPACTEXP].[DESC], [TEMPACTEXP].[REQREI], [TEMPACTEXP].[BILLABLE],  [AMOUNT]*(1+[MARKUP]/100)+[FIXED] AS [CLIENTCOST],  [SHEET].[STATUS] AS [STATUS] FROM [TEMPACTEXP]  JOIN [PROJECT] ON [TEMPACTEXP].[PROJECT] = [PROJECT].[ID] JOIN [GROUP] ON [TEMPACTEXP].[GROUP] = [GROUP].[ID]  JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] JOIN [SHEET] ON [TEMPACTEXP].[SHEET]=[SHEET].[ID]  WHERE [TEMPACTEXP].[EMPLOYEE] = ", (long)iUserID);
			// Both bounds are inclusive, so an entry dated exactly dtStop is returned; the quotes
			// around each date come from the surrounding string pieces.
			sb.Append(" AND [TEMPACTEXP].[DATE]>='", dtStart);
			sb.Append("' AND [TEMPACTEXP].[DATE]<='", dtStop);

			// The ACTEXP branch joins no sheet: SHEET is the constant GUID literal and STATUS is
			// the literal A for every row it returns.
			sb.Append("' UNION ALL  SELECT  CAST([ACTEXP].[ID] AS VARCHAR) AS [ID], '", "{00000000-0000-0000-0000-000000000000}");
			sb.Append("' AS [SHEET] , ");
			if(bShortName)
				sb.Append(" RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME]) AS [PROJECT], ");
			else
				sb.Append(" [PROJECT].[NAME] AS [PROJECT], ");
			sb.Append(" [GROUP].[NAME] AS [CATEGORY], [ACTEXP].[DATE], [ACTEXP].[PURORD], [ACTEXP].[INVNUM], [ACTEXP].[MARKUP], [ACTEXP].[AMOUNT], [ACTEXP].[FIXED], [ACTEXP].[TAX1], [ACTEXP].[TAX2], [ACTEXP].[DESC],  [ACTEXP].[REQREI], [ACTEXP].[BILLABLE] , [AMOUNT]*(1+[MARKUP]/100)+[FIXED] AS [CLIENTCOST], '", "A");
			sb.Append("' AS [STATUS] FROM [ACTEXP]  JOIN [PROJECT] ON [ACTEXP].[PROJECT] = [PROJECT].[ID] JOIN [GROUP] ON [ACTEXP].[GROUP] = [GROUP].[ID] JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT] WHERE [ACTEXP].[EMPLOYEE] = ", (long)iUserID);
			sb.Append(" AND [ACTEXP].[DATE]>='", dtStart);
			sb.Append("' AND [ACTEXP].[DATE]<='", dtStop);
			// SQL Server requires an alias for a subquery in FROM, hence DERIVEDTBL; rows are
			// ordered by DATE, then by PROJECT in whichever form bShortName chose, then by
			// CATEGORY.
			sb.Append("'  ) DERIVEDTBL ORDER BY [DATE] ,[PROJECT], [CATEGORY] ");

			System.Collections.Hashtable htDataTypes = new System.Collections.Hashtable();
			htDataTypes.Add("AMOUNT", "C");
			htDataTypes.Add("CLIENTCOST", "C");
			htDataTypes.Add("DATE", "D");
			
			string strResult = TWDatabase.ExecuteQuery((string)sb, false);
			CDataTable dtExpense = new CDataTable(strResult,"ExpenseEntries",htDataTypes);
			return dtExpense;
		}

		/// <summary>
		/// Get the detail information of an expense
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public static Privotia.Shared.CNorleraXmlTextReader GetEditableExpenseByID(Guid guid)
		{
			string strParameter = "<GetInfo:ID xmlns:GetInfo=\"http://www.privotia.com/schemas/getinfo.xsd\">" + guid.ToString() + "</GetInfo:ID>";
			string strResult = TWDatabase.ExecuteMethod("TempActualExpenseGetInfo", strParameter);
			// An empty reply yields null rather than a reader, so callers have to test for null
			// before reading.
			if(strResult == "")
				return null;
			
			return CommonFunction.GetXmlReaderForElement(strResult);
		}
		
		
		/// <summary>
		/// Get a list of rejected expenses for a specific user. Only the summary data of each row is returned. 
		/// </summary>
		/// <param name="iUserID"></param>
		/// <returns></returns>
		public static DataTable GetRejectedExpense(Privotia.Shared.TRACKIT_ID iUserID)
		{
			Privotia.Shared.CStringBuilderSQL sb = new Privotia.Shared.CStringBuilderSQL();
			// The sheet condition is in the JOIN, so rows whose SHEET equals the constant GUID
			// literal are dropped before the status test; TOP caps the rows after ordering by
			// DATE.
			sb.Append(" SELECT  TOP ", TWDatabase.GetMaxRecordNumber());
			sb.Append("  TEMPACTEXP.[DATE], TEMPACTEXP.[DESC] AS EXPENSE_DESCRIPTION , SHEET.[TITLE] AS Reason FROM TEMPACTEXP JOIN SHEET ON TEMPACTEXP.SHEET = SHEET.[ID] AND TEMPACTEXP.SHEET<>'", "{00000000-0000-0000-0000-000000000000}");
			sb.Append("'  WHERE TEMPACTEXP.EMPLOYEE = ", (long)iUserID);
			// Only sheets with STATUS R remain; the result holds DATE, EXPENSE_DESCRIPTION and
			// Reason, which is the sheet TITLE.
			sb.Append(" AND SHEET.STATUS = '", "R");
			sb.Append("'  ORDER BY [DATE] ");
			
			string strResult = TWDatabase.ExecuteQuery((string)sb, false);
			
			System.Collections.Hashtable htDataTypes = new System.Collections.Hashtable();
			htDataTypes.Add("DATE", "D");			
			CDataTable dtRejectTime =  new CDataTable(strResult, "", htDataTypes);
			return dtRejectTime;
		}

		/// <summary>
		/// Get detailed information of rejected expenses. Full information is returned in the data table 
		/// </summary>
		/// <param name="iUserID"></param>
		/// <returns></returns>
		public static DataTable GetRejectedExpenseDetail(Privotia.Shared.TRACKIT_ID iUserID, bool bShortName)
		{
			// Produces the same column names in the same order as GetAllExpenseForUser, but STATUS
			// is the literal R because only R sheets are joined, and no date range applies.
			Privotia.Shared.CStringBuilderSQL sb = new Privotia.Shared.CStringBuilderSQL();
			sb.Append(" SELECT  TOP ", TWDatabase.GetMaxRecordNumber());
			// Columns such as SHEET, PURORD and AMOUNT are unqualified, so they must stay unique
			// among the joined tables or SQL Server reports them as ambiguous.
			sb.Append("  CAST(TEMPACTEXP.[ID] AS VARCHAR(38)) AS ID , SHEET , ");
			if(bShortName)
				sb.Append("  RTRIM([CLIENT].[ACR])+RTRIM([PROJECT].[NAME])  AS PROJECT, ");
			else
				sb.Append(" PROJECT.NAME AS PROJECT , ");
			sb.Append(" [GROUP].[NAME] AS CATEGORY,  TEMPACTEXP.[DATE] , PURORD, INVNUM,MARKUP, AMOUNT, FIXED , TAX1,TAX2,TEMPACTEXP.[DESC]  , REQREI , BILLABLE ,AMOUNT*(1+MARKUP/100)+FIXED AS CLIENTCOST,  '", "R");  
			sb.Append("' AS STATUS FROM TEMPACTEXP  JOIN PROJECT ON PROJECT.ID=TEMPACTEXP.PROJECT   JOIN [CLIENT] ON [CLIENT].[ID]=[PROJECT].[CLIENT]  JOIN [GROUP] ON [GROUP].ID = TEMPACTEXP.[GROUP]  INNER JOIN SHEET ON SHEET.ID=TEMPACTEXP.SHEET AND SHEET.STATUS='", "R");
			sb.Append("'  WHERE TEMPACTEXP.EMPLOYEE=", (long)iUserID);
			sb.Append(" ORDER BY [DATE], PROJECT,  [GROUP].[NAME] ");
			
			System.Collections.Hashtable htDataTypes = new System.Collections.Hashtable();
			htDataTypes.Add("AMOUNT", "C");
			htDataTypes.Add("CLIENTCOST", "C");
			htDataTypes.Add("DATE", "D");
			
			string strResult = TWDatabase.ExecuteQuery((string)sb, false);
			CDataTable dtRejectTime =  new CDataTable(strResult,  "", htDataTypes);
			
			return dtRejectTime;			
		}
		
		/// <summary>
		/// Save the expense in either mode add or save.
		/// </summary>
		/// <param name="guidExpenseID"></param>
		/// <param name="iProjectID"></param>
		/// <param name="iUserID"></param>
		/// <param name="iCategoryID"></param>
		/// <param name="dtDate"></param>
		/// <param name="strPURORD"></param>
		/// <param name="strINVNUM"></param>
		/// <param name="dAmount"></param>
		/// <param name="dMarkup"></param>
		/// <param name="dFixed"></param>
		/// <param name="dTax1"></param>
		/// <param name="dTax2"></param>
		/// <param name="strDesc"></param>
		/// <param name="bREQREI"></param>
		/// <param name="bBillable"></param>
		/// <param name="arrayCF"></param>
		/// <returns></returns>
		public static string SaveExpense(Guid guidExpenseID, Privotia.Shared.TRACKIT_ID iProjectID, Privotia.Shared.TRACKIT_ID iUserID, Privotia.Shared.TRACKIT_ID iCategoryID, DateTime dtDate, string strPURORD, string strINVNUM, double dAmount, double dMarkup, double dFixed, double dTax1, double dTax2, string strDesc, bool bREQREI, bool bBillable, System.Collections.ArrayList arrayCF)
		{
			
			string strParameters = BuildSaveExpenseParameter(guidExpenseID, iProjectID, iUserID, iCategoryID, dtDate, strPURORD, strINVNUM, dAmount, dMarkup, dFixed, dTax1, dTax2, strDesc, bREQREI, bBillable, arrayCF);
			return TWDatabase.ExecuteMethod("TempActualExpenseSave", strParameters);
		}
		
		/// <summary>
		/// Build Temp Expense Save parameters
		/// </summary>
		/// <returns></returns>
		private static string BuildSaveExpenseParameter(Guid guidExpenseID, Privotia.Shared.TRACKIT_ID iProjectID, Privotia.Shared.TRACKIT_ID iUserID, Privotia.Shared.TRACKIT_ID iCategoryID, DateTime dtDate, string strPURORD, string strINVNUM, double dAmount, double dMarkup, double dFixed, double dTax1, double dTax2, string strDesc, bool bREQREI, bool bBillable, System.Collections.ArrayList arrayCF)
		{
			// Builds one TEMPACTEXP element inside a TEMPACTEXPS wrapper. Every Append after the
			// ID one starts with a quote that closes the previous attribute, so the order of these
			// lines is what keeps each value inside its own quotes.
			Privotia.Shared.CStringBuilderXML sb = new Privotia.Shared.CStringBuilderXML(false);
			sb.Append("<TempActualExpense:TEMPACTEXPS xmlns:TempActualExpense=\"http://www.privotia.com/schemas/tempactexp.xsd\"><TEMPACTEXP");
			sb.Append(" ID=\"",guidExpenseID);			
			sb.Append("\" PROJECT=\"", (long)iProjectID);
			sb.Append("\" EMPLOYEE=\"", (long)iUserID);
			sb.Append("\" GROUP=\"", (long)iCategoryID);
			sb.Append("\" DATE=\"", dtDate);
			sb.Append("\" PURORD=\"", strPURORD);
			sb.Append("\" INVNUM=\"", strINVNUM);
			sb.Append("\" AMOUNT=\"", dAmount);
			if(bBillable)
			{
				sb.Append("\" MARKUP=\"", dMarkup);
				sb.Append("\" FIXED=\"", dFixed);
			}
			else // if not billable, override all the fixed cost 
			{
				// Non-billable entries get MARKUP -100 and FIXED 0 whatever was passed, so the
				// CLIENTCOST formula in the queries gives zero: AMOUNT 80 yields 80*(1-100/100)+0
				// = 0.
				sb.Append("\" MARKUP=\"", -100);
				sb.Append("\" FIXED=\"", 0);
				
			}						
			sb.Append("\" TAX1=\"", dTax1);
			sb.Append("\" TAX2=\"", dTax2);
			sb.Append("\" DESC=\"", strDesc);
			sb.Append("\" REQREI=\"", bREQREI );
			sb.Append("\" BILLABLE=\"", bBillable);
			sb.Append("\">");
			// The custom field XML that AddCustomInBulk builds from this expense's GUID and the
			// literal X is nested inside the element, after the preceding "> has closed its
			// opening tag.
			sb.Append(CustomFields.AddCustomInBulk(guidExpenseID.ToString(), "X", arrayCF), "");
			sb.Append("</TEMPACTEXP></TempActualExpense:TEMPACTEXPS> ");
			return  (string)sb;
		}
		
		/// <summary>
		/// Delete expenses based on Guid
		/// </summary>
		/// <param name="guidArray">array list of guid</param>
		/// <returns></returns>
		public static string DeleteExpense(System.Collections.ArrayList guidArray)
		{
			
			string strParameters = BuildDeleteParameter(guidArray);
			return TWDatabase.ExecuteMethod("TempActualExpenseDelete", strParameters);
			
		}
		
		public static string BuildDeleteParameter(System.Collections.ArrayList guidArray)
		{
			Privotia.Shared.CStringBuilderXML sb = new Privotia.Shared.CStringBuilderXML(false);
			sb.Append("<ID:IDS xmlns:ID=\"http://www.privotia.com/schemas/guid.xsd\">");			
			// foreach casts each element to Guid, so a non-Guid item throws InvalidCastException
			// and a null item throws NullReferenceException. An empty list gives an IDS wrapper
			// with no ID children, and two GUIDs a and b give <ID>a</ID><ID>b</ID> inside the
			// wrapper.
			foreach(Guid g in guidArray)
			{
				sb.Append("<ID>", g.ToString());
				sb.Append("</ID>");
			}
			sb.Append("</ID:IDS>");
			return (string)sb;
		}
	}

}
