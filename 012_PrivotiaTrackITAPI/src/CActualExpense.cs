/*
 * Manages actual-expense rows in the ACTEXP table. It saves XML batches, deletes by lists of IDs,
 * reads one expense back as XML, and copies expenses. Save walks the request XML and sends each
 * expense element with ID -1 to Insert and any other ID to Update. It collects each result into a
 * list that it returns as XML. Insert and delete are split into Build methods, which only append
 * SQL (plus audit SQL when the audit level is at least 3000), and callers that execute that SQL.
 * Copy chains GetInfo, a conversion to save XML, and Save.
 */
using System;
using System.Data;
using System.Xml;
using System.Resources;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// All members are static; ID-list parsing, existence checks and ID queries come from the base
	/// class.
	/// </summary>
	public class CActualExpense : CTrackITAPIBO
	{

		public CActualExpense()
		{
		}

		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList dbrlReturn = new CDBResultList();
            // Sets the wrapper element of the returned result document to the actual-expenses tag.
            dbrlReturn.ElementName = CONSTANTS.XMLTAG_ACTEXPS;

			// Stays null until the first expense element is read, and keeps the last expense's
			// result across later nodes.
			CDBResult dbr = null;
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sXml);
            // Declared outside the loop so that ParseAdditionalInfo sees the ID of the most recent
            // expense element while reading the nodes that follow it; it is 0 before any expense
            // element.
            TRACKIT_ID idActExp = (TRACKIT_ID)0;

			// Each Read advances one node, so non-expense nodes also reach the ParseAdditionalInfo
			// call below.
			while(xmlr.Read())
			{
				if (xmlr.NodeType == XmlNodeType.Element && xmlr.Name == CONSTANTS.XMLTAG_ACTEXP)
				{
					idActExp = xmlr.GetAttID("ID");
					TRACKIT_ID idProject = xmlr.GetAttID("PROJECT");
					TRACKIT_ID idEmployee = xmlr.GetAttID("EMPLOYEE");
                    TRACKIT_ID idGroup = xmlr.GetAttID("GROUP");
					DateTime dDate = xmlr.GetAttDate("DATE");
					string sPONumber = xmlr["PURORD"];
					string sInvNum = xmlr["INVNUM"];
					double dAmount = xmlr.GetAttDouble("AMOUNT");
					double dMarkup = xmlr.GetAttDouble("MARKUP");
					double dFixed = xmlr.GetAttDouble("FIXED");
					double dAmt1 = xmlr.GetAttDouble("TAX1");
					double dAmt2 = xmlr.GetAttDouble("TAX2");
					string sDesc = xmlr["DESC"];
					bool bReqRei = xmlr.GetAttBool("REQREI");
					bool bBillable = xmlr.GetAttBool("BILLABLE");
					bool bBilled = xmlr.GetAttBool("BILLED");
					bool bAutoApprove = xmlr.GetAttBool("APPROVED");
					bool bArchive = xmlr.GetAttBool("ARCHIVE");
					string sOutside = xmlr["OUTSIDE"];

					// Perform Insert/Update
					if ((long)idActExp == -1)
					{
						// An ID of -1 marks a new expense; Insert allocates the real ID, which
						// then becomes the current ID for following additional-info nodes.
						idActExp = Insert(idProject, idEmployee, idGroup, dDate, sPONumber, sInvNum, dAmount, dMarkup, 
							dFixed, dAmt1, dAmt2, sDesc, bReqRei, bBillable, bBilled, bAutoApprove, bArchive, sOutside, siState);
						dbr = new CDBResult(idActExp);
						dbrlReturn.AddInsertResult(dbr);
					}
					else
					{
						// Any other ID rewrites the existing row; Update throws before touching
						// the database if the project or employee ID is 0.
						Update(idActExp, idProject, idEmployee, idGroup, dDate, sPONumber, sInvNum, dAmount, dMarkup, 
							dFixed, dAmt1, dAmt2, sDesc, bReqRei, bBillable, bBilled, bAutoApprove, bArchive, sOutside, siState);
						dbr = new CDBResult(idActExp);
						dbrlReturn.AddUpdateResult(dbr);
					}
				}
				// Runs for every node, not only expense elements, and passes the current ID and
				// result so that nested information is linked to the expense just saved.
				CXmlGeneral.ParseAdditionalInfo(xmlr, idActExp, CONSTANTS.LINKTYPE_ACTEXP, dbr, siState);
			}
			xmlr.Close();


			return dbrlReturn.ToXMLDocument();
		}

		/// <summary>
		/// Builds the insert and audit SQL into one fresh buffer, then executes it in a single
		/// call; the returned ID was allocated by GetNextID before execution.
		/// </summary>
		public static TRACKIT_ID Insert( TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
            DateTime dDate, string sPurchaseOrder, string sInvoiceNumber, double dAmount, double dMarkup, double dFixed,
            double dTax1, double dTax2, string sDescription, bool bRequestReimbursement, bool bBillable, bool bBilled,
			bool bApproved, bool bArchive, string sOutside, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			TRACKIT_ID idActExp = BuildSqlForActExpInsert(idProject, idEmployee, idGroup, dDate, sPurchaseOrder,
                sInvoiceNumber, dAmount, dMarkup, dFixed, dTax1, dTax2, sDescription,
				bRequestReimbursement, bBillable, bBilled, bApproved, bArchive, sOutside, sbSql, siState);
			siState.Connection.ExecuteNonQuery(sbSql);
			return idActExp;
		}

        /// <summary>
        /// Only appends SQL and does not execute it, so callers can combine it with other
        /// statements; the ID is reserved immediately. VALUES is positional, so the append order
        /// must match the ACTEXP column order.
        /// </summary>
        public static TRACKIT_ID BuildSqlForActExpInsert(TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
            DateTime dDate, string sPurchaseOrder,
            string sInvoiceNumber, double dAmount, double dMarkup, double dFixed, double dTax1, double dTax2, string sDescription,
            bool bRequestReimbursement, bool bBillable, bool bBilled, bool bApproved, bool bArchive, string sOutside, CStringBuilderSQL sbInsert, CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;

            // Perform validation
            ValidateData(idProject, idEmployee);

            // Get ID for expense
            TRACKIT_ID idActExp = CDatabase.GetNextID("ACTEXP", conTI);

            // Set up insert statement
            sbInsert.Append("INSERT INTO ACTEXP VALUES (", idActExp);
            sbInsert.Append(",", idProject);
            sbInsert.Append(",", idEmployee);
            sbInsert.Append(",", idGroup);
            // The opening quote here is closed by the leading quote of the next Append, so the
            // date, purchase order and invoice number are each written as quoted text.
            sbInsert.Append(",'", dDate);
            sbInsert.Append("','", sPurchaseOrder);
            sbInsert.Append("','", sInvoiceNumber);
            sbInsert.Append("',", dAmount);
            sbInsert.Append(",", dMarkup);
            sbInsert.Append(",", dFixed);
            sbInsert.Append(",", dTax1);
            sbInsert.Append(",", dTax2);
            sbInsert.Append(",'", sDescription);
            // Each flag is written between quotes, in the text form produced by this Append
            // overload; GetInfo reads these columns back as strings.
            sbInsert.Append("','", bRequestReimbursement);
            sbInsert.Append("','", bBillable);
            sbInsert.Append("','", bBilled);
            sbInsert.Append("','", bApproved);
            sbInsert.Append("','", bArchive);
            sbInsert.Append("','", sOutside);
            // Closes the last quoted value and ends the statement with a semicolon, so any audit
            // SQL appended afterwards runs as a separate statement.
            sbInsert.Append("');");

            // At audit level 3000 or higher, adds an audit row whose summary reads date - employee
            // name - purchase order - invoice number.
            if ((int)siState.AuditLevel >= 3000)
            {
                CStringBuilderEx sbInfo = new CStringBuilderEx();
                sbInfo.Append(CAuditTrail.FormatDate(dDate));
                sbInfo.Append(" - ");
                // Queries the employee name at build time, so this costs a database round trip
                // before the insert itself runs.
                sbInfo.Append(CEmployee.GetEmployeeNameFromID(idEmployee, conTI));
                sbInfo.Append(" - ");
                sbInfo.Append(sPurchaseOrder);
                sbInfo.Append(" - ");
                sbInfo.Append(sInvoiceNumber);
                CAuditTrail.BuildSqlForAddAuditInsert("Actual Expenses", idActExp.ToString(), sbInfo, sbInsert, siState);
            }

            return idActExp;
        }

		/// <summary>
		/// Validates, builds and executes in one call; it returns true whenever execution does not
		/// throw, even if no row matched the ID.
		/// </summary>
		public static bool Update(TRACKIT_ID idActExp, TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
            DateTime dDate, string sPurchaseOrder, string sInvoiceNumber, double dAmount, double dMarkup, double dFixed,
            double dTax1, double dTax2, string sDescription, bool bRequestReimbursement, bool bBillable, bool bBilled,
			bool bApproved, bool bArchive, string sOutside, CStateInfo siState)
		{
			CStringBuilderSQL sbUpdate = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			ValidateData(idProject, idEmployee);

			// Set up update statement
			sbUpdate.Append("UPDATE ACTEXP SET ");
			sbUpdate.Append("PROJECT=", idProject);
			sbUpdate.Append(",EMPLOYEE=", idEmployee);
			// GROUP, DATE and DESC are bracketed because they are SQL keywords.
			sbUpdate.Append(",[GROUP]=", idGroup);
			sbUpdate.Append(",[DATE]='", dDate);
			sbUpdate.Append("',PURORD='", sPurchaseOrder);
			sbUpdate.Append("',INVNUM='", sInvoiceNumber);
			sbUpdate.Append("',AMOUNT=", dAmount);
			sbUpdate.Append(",MARKUP=", dMarkup);
			sbUpdate.Append(",FIXED=", dFixed);
			sbUpdate.Append(",TAX1=", dTax1);
			sbUpdate.Append(",TAX2=", dTax2);
			sbUpdate.Append(",[DESC]='", sDescription);
			sbUpdate.Append("',REQREI='", bRequestReimbursement);
			sbUpdate.Append("',BILLABLE='", bBillable);
			sbUpdate.Append("',BILLED='", bBilled);
            sbUpdate.Append("',APPROVED='", bApproved);
			sbUpdate.Append("',ARCHIVE='", bArchive);
			sbUpdate.Append("',OUTSIDE='", sOutside);
			sbUpdate.Append("' WHERE ID=", idActExp);

			if ((int)siState.AuditLevel >= 3000)
			{
				// The audit SQL follows the WHERE clause in the same buffer, so both run in one
				// ExecuteNonQuery.
				CAuditTrail.BuildSqlForAddAuditUpdate("Actual Expenses", idActExp.ToString(), sbUpdate, siState);
			}

			conTI.ExecuteNonQuery(sbUpdate);

			return true;
		}

		/// <summary>
		/// Checks only for a zero ID. Values such as -1 or IDs with no matching row pass, and the
		/// error codes are 200 for a missing project and 201 for a missing employee.
		/// </summary>
		internal static void ValidateData(TRACKIT_ID idProject, TRACKIT_ID idEmployee)
		{

			// Validate Project and Employee have been specified
			if ((long)idProject == 0)
			{
				throw new CTIAPIException(string.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_PROJECT, "Actual " + CONSTANTS.CT_TAG_EXPENSE), 200);
			}
			if ((long)idEmployee == 0)
			{
				throw new CTIAPIException(string.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_EMPLOYEE, "Actual " + CONSTANTS.CT_TAG_EXPENSE), 201);
			}
		}

		/// <summary>
		/// Each listed ID is deleted with its own executed statement; the method always returns an
		/// empty string.
		/// </summary>
		[WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList idl = ParseIDSchema(sXml);
			int iCount = idl.Count;
			for(int i=0; i < iCount; i++)
			{
				Delete(idl[i], siState);
			}

			return "";
		}

		/// <summary>
		/// Executes only when the builder appended something; the buffer stays empty for ID -1 or
		/// for a row that does not exist.
		/// </summary>
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();

			BuildSqlForActExpDelete(idItem, sbSql, siState);
			// Skipping the call on an empty buffer avoids executing an empty command.
			if (sbSql.Length > 0)
				siState.Connection.ExecuteNonQuery(sbSql);

			return true;
		}

		/// <summary>
		/// Returns true even when it skips. Otherwise it appends deletes for the expense row, its
		/// INVEXP rows whose EXPENSE matches, and its additional-info rows, plus an audit entry at
		/// level 3000 or higher.
		/// </summary>
		public static bool BuildSqlForActExpDelete(TRACKIT_ID idActExp, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// The existence check queries the database immediately, although the deletes it builds
			// run later.
			if (((long)idActExp == -1) || !ObjectExists("ACTEXP", idActExp, siState))
				return true;

			// Delete Row
			sbDelete.Append("DELETE FROM ACTEXP WHERE ID=", idActExp);

			// Delete Invoices
			sbDelete.Append(";DELETE FROM INVEXP WHERE EXPENSE=", idActExp);

			// Delete from ADDITIONAL
			CSQL.BuildSQLForAdditionalInfoDelete(idActExp, CONSTANTS.LINKTYPE_ACTEXP, sbDelete, siState);

			if ((int)siState.AuditLevel >= 3000)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Actual Expenses", idActExp.ToString(), sbDelete, siState);
			}

			return true;
		}

		/// <summary>
		/// Runs without a transaction. It reads one row, writes its columns as attributes of a
		/// single expense element, then appends common data for that ID and group.
		/// </summary>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{		
			CStringBuilderSQL sbSql = new CStringBuilderSQL();		
			CStringBuilderXML sbReturn = new CStringBuilderXML(false);
			TRACKIT_ID idTarget = ParseGetInfoSchema(sXml);
	
			// Build SQL
			sbSql.Append("SELECT * FROM ACTEXP WHERE ID=",idTarget);

			// Execute SQL
			CNorleraDataReader conSel = siState.Connection.ExecuteReader(sbSql);
			try
			{
				if (conSel.Read())
				{					
					// Start ACTEXP Tag
					sbReturn.AppendStartTagNoClose(CONSTANTS.XMLTAG_ACTEXP);
					sbReturn.Append(" ID=\"",idTarget);
					sbReturn.Append("\" PROJECT=\"",conSel.GetID("PROJECT"));
					sbReturn.Append("\" EMPLOYEE=\"",conSel.GetID("EMPLOYEE"));
					TRACKIT_ID idGroup = conSel.GetID("GROUP");
					sbReturn.Append("\" GROUP=\"",idGroup);
					sbReturn.Append("\" DATE=\"",conSel.GetDate("DATE"));
					sbReturn.Append("\" PURORD=\"",conSel.GetString("PURORD"));
					sbReturn.Append("\" INVNUM=\"",conSel.GetString("INVNUM"));
					sbReturn.Append("\" AMOUNT=\"",conSel.GetDouble("AMOUNT"));
					sbReturn.Append("\" MARKUP=\"",conSel.GetDouble("MARKUP"));
					sbReturn.Append("\" FIXED=\"",conSel.GetDouble("FIXED"));
					sbReturn.Append("\" TAX1=\"",conSel.GetDouble("TAX1"));
					sbReturn.Append("\" TAX2=\"",conSel.GetDouble("TAX2"));
					sbReturn.Append("\" DESC=\"",conSel.GetString("DESC"));
					// Flags are read back as strings, matching the quoted text written by insert
					// and update.
					sbReturn.Append("\" REQREI=\"",conSel.GetString("REQREI"));
					sbReturn.Append("\" BILLABLE=\"",conSel.GetString("BILLABLE"));
					sbReturn.Append("\" BILLED=\"",conSel.GetString("BILLED"));
					sbReturn.Append("\" APPROVED=\"",conSel.GetString("APPROVED"));
					sbReturn.Append("\" ARCHIVE=\"", conSel.GetString("ARCHIVE"));
					sbReturn.Append("\" OUTSIDE=\"", conSel.GetString("OUTSIDE"));
					sbReturn.Append("\">");
					// Closes the reader before BuildXMLForCommonData, which issues its own queries
					// on the same connection; the finally block closes it again.
					conSel.Close();

					// Uses the group ID read from this row.
					CXmlGeneral.BuildXMLForCommonData(idTarget, CONSTANTS.LINKTYPE_ACTEXP, idGroup, sbReturn, siState);

					// End ACTEXP Tag
					sbReturn.AppendEndTag(CONSTANTS.XMLTAG_ACTEXP);
				}
				else
				{
					// A missing row is reported through the catch below like any other error.
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch (Exception exBase)
			{
				// Every exception, including the not-found one above, is rethrown as a
				// CTIAPIException carrying only the original message.
				throw new CTIAPIException(exBase.Message);
			}
			finally
			{
				conSel.Close();
			}
		
			return sbReturn.ToString();
		}

        /// <summary>
        /// Collects every expense ID whose given column equals the item (for example sColumnName
        /// "PROJECT" selects all expenses of that project). It appends a delete for each into the
        /// caller's buffer, which the caller executes.
        /// </summary>
        internal static bool BuildSqlForRelationalActExpDelete(TRACKIT_ID idItem, string sColumnName, CStringBuilderSQL sbDelete, CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;

            // Get list of actual expenses to delete
            CStringBuilderSQL sbSql = new CStringBuilderSQL();
            sbSql.Append("SELECT ID FROM ACTEXP WHERE ", sColumnName);
            sbSql.Append("=", idItem);
            CTRACKIT_IDList idl = BuildIDListFromSql(sbSql, siState);

            // Do Delete
            int iCount = idl.Count;
            for (int i = 0; i < iCount; i++)
            {
                BuildSqlForActExpDelete(idl[i], sbDelete, siState);
            }

            return true;
        }


		/// <summary>
		/// Runs in a transaction. For each ID it wraps the ID in the get-info header and footer,
		/// reads the expense, converts it to save XML, and adds it inside one expenses wrapper
		/// before a single Save call.
		/// </summary>
		[WMSupport(Transacted = true, ValidateXml = true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList idl = ParseIDSchema(sXml);
			CStringBuilderXML sbGetInfo = new CStringBuilderXML(false);
			int iCount = idl.Count;
		
			// Start Actual Expenses
			CStringBuilderXML sbSql = new CStringBuilderXML(false);
			sbSql.Append("<ActualExpense:ACTEXPS xmlns:ActualExpense=\"http://www.timetracker.example/schemas/actualexpense.xsd\">");
			for(int i=0;i < iCount;i++)
			{
				// Build getinfo xml for this expense
				sbGetInfo.Clear();
				sbGetInfo.Append(CONSTANTS.XML_GETINFO_HEADER, idl[i]);
				sbGetInfo.Append(CONSTANTS.XML_GETINFO_FOOTER);
				// The ID-only request built above is the same shape that ParseGetInfoSchema reads.
				string sXmlActExp = GetInfo(sbGetInfo, siState);
				
				// build save xml
                string sSaveXml = CCopyValues.GetSaveXml(sXmlActExp, siState);
				sbSql.Append(sSaveXml);
			}
			sbSql.Append("</ActualExpense:ACTEXPS>");

			return Save(sbSql, siState);
		}
	}
}
