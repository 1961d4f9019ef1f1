/*
 * Submits an employee's time for a date range and reads that employee's accrual list, exchanging
 * small XML strings with database methods through TWDatabase.ExecuteMethod. SubmitInfo builds the
 * SUBMITINFO document, then runs an accrual check for each task the employee has accrual rows for,
 * and only then calls SubmitSubmitInfo. GetAccrualList sends the employee ID to EmployeeGetInfo
 * and turns the EMPLOYEETIMATTACC elements of the reply into display strings. All the working
 * methods are static, so the component instance holds no state that they use.
 */
using System;
using System.ComponentModel;
using System.Web;
using Privotia.Shared;
using System.Collections;


namespace Privotia.TrackIT.TrackITComponent
{
	public class Submit : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;

		public Submit(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();

			
		}

		public Submit()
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
		/// This method will check the employee's accruals, then call the SubmitSubmitInfo method
		/// </summary>
		/// <param name="iUserID">The person submitting the time</param>
		/// <param name="dtFrom">Starting date</param>
		/// <param name="dtTo">Ending date</param>
		/// <param name="strTitle">Submit title</param>
		/// <param name="strType">Submit type</param>
		public static void SubmitInfo(TRACKIT_ID iUserID, DateTime dtFrom, DateTime dtTo, string strTitle, string strType)
		{
			string strXml;

			// The XML is built from the arguments alone, so building it before the accrual check
			// gives the same string as building it afterwards.
			strXml = BuildSubmitInputXmlString(iUserID, dtFrom, dtTo, strTitle, strType);
			// AutoAdjust is always passed as true here, so every per-task check is sent with
			// AUTOADJUST="T".
			CheckEmployeeAccrual(iUserID, dtFrom, dtTo, true);

			// This call is reached even when the accrual check failed part way, because
			// CheckEmployeeAccrual swallows its own exceptions.
			TWDatabase.ExecuteMethod("SubmitSubmitInfo", strXml);
		}

		/// <summary>
		/// Builds a submit xml string
		/// </summary>
		/// <param name="iUserID">Employee ID</param>
		/// <param name="dtFrom">Starting Date</param>
		/// <param name="dtTo">Ending date</param>
		/// <param name="strTitle">title</param>
		/// <param name="strType">type</param>
		/// <returns>Returns Xml string</returns>
		private static string BuildSubmitInputXmlString(TRACKIT_ID iUserID, DateTime dtFrom, DateTime dtTo, string strTitle, string strType)
		{
			CStringBuilderXML strXml = new CStringBuilderXML(false);
			strXml.Append("<SubmitInfo:SUBMITINFO xmlns:SubmitInfo=\"http://schemas.vendor.example/schemas/submitinfo.xsd\" ");
			// The ID is cast to long, so the attribute holds the numeric value of the ID rather
			// than its ToString form.
			strXml.Append(" EMPLOYEE=\"", (long)iUserID);

			strXml.Append("\" FROM=\"", dtFrom);
			strXml.Append("\" TO=\"", dtTo);
			strXml.Append("\" TITLE=\"", strTitle);
			strXml.Append("\" TYPE=\"", strType);
			strXml.Append("\"></SubmitInfo:SUBMITINFO>");

			return(strXml.ToString());
		}

		/// <summary>
		/// Builds one EXCEEDACCRUAL request for a single employee and task pair, in the same
		/// attribute style as the submit XML.
		/// </summary>
		private static string GetXmlForCheckEmployeeAccrual(TRACKIT_ID iUserID, TRACKIT_ID iTask, DateTime dtFrom, DateTime dtTo, bool bAutoAdjust)
		{
			CStringBuilderXML strXml = new CStringBuilderXML(false);
			strXml.Append("<ExceedAccrual:EXCEEDACCRUAL xmlns:ExceedAccrual=\"http://schemas.vendor.example/schemas/exceedaccrual.xsd\" ");
			strXml.Append(" EMPLOYEE=\"", (long)iUserID);

			strXml.Append("\" TASK=\"", (long)iTask);
			strXml.Append("\" FROM=\"", dtFrom);
			strXml.Append("\" TO=\"", dtTo);
			// The flag is written as a single letter, for example true gives AUTOADJUST="T" and
			// false gives AUTOADJUST="F".
			strXml.Append("\" AUTOADJUST=\"" + (bAutoAdjust ? "T" : "F"));
			strXml.Append("\"></ExceedAccrual:EXCEEDACCRUAL>");

			return(strXml.ToString());
		}

		/// <summary>
		/// Runs in two phases: it first reads every task into a list and closes the reader, and
		/// only then sends one EmployeeExceededAccrualLimit call per task.
		/// </summary>
		private static void CheckEmployeeAccrual(TRACKIT_ID iUserID, DateTime dtFrom, DateTime dtTo, bool bAutoAdjust)
		{
			string _strSql;

			_strSql = " SELECT DISTINCT(TASK) FROM EMPLOYEETIMATTACC WHERE [EMPLOYEE] = " + iUserID.ToString();

			ArrayList a = new ArrayList();
			CNorleraXmlTextReader oR = null;
			try
			{
				oR = TWDatabase.GetDataToReader(_strSql);
				// Each row contributes its first column, which is the distinct TASK value. Reading
				// stops at end of input or at the first end element.
				while (!oR.EOF && (oR.NodeType != System.Xml.XmlNodeType.EndElement))
				{				
					a.Add(oR[0]);
					oR.Read();
				}
			}
			finally
			{
				if(null != oR)
					oR.Close();
			}

			// An exception from parsing a task or from a database call ends the loop at that task,
			// and the empty catch discards it, so later tasks are not checked and the caller sees
			// no error.
			try
			{
				for (int i = 0; i < a.Count; i++)
				{
					TRACKIT_ID iTask = TRACKIT_ID.Parse(a[i].ToString());
					string strXml = GetXmlForCheckEmployeeAccrual(iUserID, iTask, dtFrom, dtTo, bAutoAdjust);
					TWDatabase.ExecuteMethod("EmployeeExceededAccrualLimit", strXml);
				}
			}
			catch
			{
			}
		}

		//==============================================================================
		public static ArrayList GetAccrualList(TRACKIT_ID iUserID)
		{
			// Returns a list of string[3] entries, one per accrual element in the EmployeeGetInfo
			// reply.
			string sReturn = "";
			string sXml = BuildGetAccrualListString(iUserID);

			sReturn = TWDatabase.ExecuteMethod("EmployeeGetInfo", sXml);


			return BuildArrayFromXmlString(sReturn);
		}
		//------------------------------------------------------------------------------
		private static ArrayList BuildArrayFromXmlString(string sXml)
		{

			ArrayList list = new ArrayList();

			CNorleraXmlTextReader oR = CommonFunction.GetXmlReaderForElement(sXml);

			try
			{
				// Moves forward to the EMPLOYEETIMATTACCS container; if it is missing, this stops
				// at end of input.
				while (oR.Name != "EMPLOYEETIMATTACCS")
				{
					if (!oR.Read()) break;
				}

				// Reading stops at the first node after the container that is not named
				// EMPLOYEETIMATTACC. If the container was never found, Read fails at end of input
				// and the list stays empty.
				while (oR.Read() && oR.Name == "EMPLOYEETIMATTACC")
				{
					//Output string format
					//Available hours: [0]
					//Selected date:   [1]
					//Manual adjustment: [2]

					string[] accruals = new string[3];

					double dbAccrued = oR.GetAttDouble("ACCRUED");
					string strTaskname = oR.GetAttribute("TASNAME");
					DateTime dtStart = oR.GetAttDate("START");


					// For example, ACCRUED 12.5 becomes "12.50" under a culture that uses two
					// decimal digits, followed by the task name and the long form of the START
					// date.
					accruals[0] = dbAccrued.ToString("F") + " available hours left for " + strTaskname + " starting from " + dtStart.ToLongDateString();
					accruals[1] = dtStart.ToShortDateString();
					// Only the adjustment is kept as a bare number, formatted the same way as the
					// available hours.
					accruals[2] = oR.GetAttDouble("ADJUSTMENT").ToString("F");

					list.Add(accruals);
				}
			}
			finally
			{
				if(null != oR)
					oR.Close();
			}

			return list;
		}
		//--------------------------------------------------------------------------
		private static string BuildGetAccrualListString(TRACKIT_ID iUserID)
		{
			string sReturn;

			// The ID goes in as the element's text content, not as an attribute.
			sReturn = "<GetInfo:ID xmlns:GetInfo=\"http://schemas.vendor.example/schemas/getinfo.xsd\">";
			sReturn += iUserID.ToString();
			sReturn += "</GetInfo:ID>";

			return sReturn;
		}
	}
}
