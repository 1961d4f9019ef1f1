/*
 * Saves, deletes and reads unapproved expenses, which are keyed by Guids made in code. Save walks
 * the request XML and sends each TEMPACTEXP element to Insert or Update. Insert puts the row on
 * the NO_SHEET sheet through BuildSqlForTempActExpInsert, which also lets a caller add rows to
 * another sheet inside a larger batch. Single and relational deletes both go through
 * BuildSqlForTempActExpDelete. GetInfo returns one expense with its custom fields.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Unapproved expenses (TEMPACTEXP), keyed by Guid and grouped in a SHEET until CSubmit
	/// approves them into ACTEXP. The same rules as CActualExpense apply.
	/// </summary>
	public class CTempActualExpense : CTrackITAPIBO
	{
		public CTempActualExpense()
		{
		}

		/// <summary>
		/// guidTempActExp and dbr stay set from the last TEMPACTEXP element, so custom field
		/// elements after it are linked to that expense.
		/// </summary>
		[WMSupport]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList dbrlReturn = new CDBResultList();
			dbrlReturn.ElementName = CONSTANTS.XMLTAG_TEMPACTEXPS;

			CDBResult dbr = null;
			CNorleraXmlTextReader xmlr = new CNorleraXmlTextReader(sXml);
			Guid guidTempActExp = CONSTANTS.RECORD_NEW_GUID;

			while (xmlr.Read())
			{
				if (xmlr.NodeType == XmlNodeType.Element && xmlr.Name == CONSTANTS.XMLTAG_TEMPACTEXP)
				{
					guidTempActExp = xmlr.GetAttGuid("ID");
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

					// Perform Insert/Update
					if (guidTempActExp == CONSTANTS.RECORD_NEW_GUID)
					{
						// The new Guid replaces RECORD_NEW_GUID, so the additional info that
						// follows links to the inserted row.
						guidTempActExp = Insert(idProject, idEmployee, idGroup, dDate, sPONumber, sInvNum, dAmount, dMarkup,
							dFixed, dAmt1, dAmt2, sDesc, bReqRei, bBillable, siState);
						dbr = new CDBResult(guidTempActExp);
						dbrlReturn.AddInsertResult(dbr);
					}
					else
					{
						Update(guidTempActExp, idProject, idEmployee, idGroup, dDate, sPONumber, sInvNum, dAmount, dMarkup,
							dFixed, dAmt1, dAmt2, sDesc, bReqRei, bBillable, siState);
						dbr = new CDBResult(guidTempActExp);
						dbrlReturn.AddUpdateResult(dbr);
					}
				}
				// Called for every node, with the current expense's Guid and result and
				// LINKTYPE_ACTEXP, the link type of approved expenses.
				CXmlGeneral.ParseTempAdditionalInfo(xmlr, guidTempActExp, CONSTANTS.LINKTYPE_ACTEXP, dbr, siState);
			}
			xmlr.Close();

			return dbrlReturn.ToXMLDocument();
		}

		/// <summary>
		/// A new expense goes on the internal NO_SHEET sheet until it is submitted.
		/// </summary>
		public static Guid Insert(TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
			DateTime dDate, string sPurchaseOrder, string sInvoiceNumber, double dAmount, double dMarkup, double dFixed,
			double dTax1, double dTax2, string sDescription, bool bRequestReimbursement, bool bBillable, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			Guid guidTempActExp = BuildSqlForTempActExpInsert(new Guid(CONSTANTS.NO_SHEET), idProject, idEmployee, idGroup, dDate,
				sPurchaseOrder, sInvoiceNumber, dAmount, dMarkup, dFixed, dTax1, dTax2, sDescription,
				bRequestReimbursement, bBillable, sbSql, siState);
			// The insert and its audit row run in one call.
			siState.Connection.ExecuteNonQuery(sbSql);
			return guidTempActExp;
		}

		public static Guid BuildSqlForTempActExpInsert(Guid guidSheet, TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
			DateTime dDate, string sPurchaseOrder, string sInvoiceNumber, double dAmount, double dMarkup, double dFixed,
			double dTax1, double dTax2, string sDescription, bool bRequestReimbursement, bool bBillable,
			CStringBuilderSQL sbInsert, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			// Perform validation
			CActualExpense.ValidateData(idProject, idEmployee);

			// The Guid is made in code before the INSERT, so it can be returned, audited and used
			// in a caller's batch before anything runs.
			Guid guidTempActExp = Guid.NewGuid();

			// Set up insert statement
			sbInsert.Append("INSERT INTO TEMPACTEXP VALUES ('", guidTempActExp);
			// The VALUES list has no column names, so this order must follow TEMPACTEXP's column
			// order, with the sheet second.
			sbInsert.Append("','", guidSheet);
			sbInsert.Append("',", idProject);
			sbInsert.Append(",", idEmployee);
			sbInsert.Append(",", idGroup);
			sbInsert.Append(",'", dDate);
			sbInsert.Append("','", sPurchaseOrder);
			sbInsert.Append("','", sInvoiceNumber);
			sbInsert.Append("',", dAmount);
			sbInsert.Append(",", dMarkup);
			sbInsert.Append(",", dFixed);
			sbInsert.Append(",", dTax1);
			sbInsert.Append(",", dTax2);
			sbInsert.Append(",'", sDescription);
			sbInsert.Append("','", bRequestReimbursement);
			sbInsert.Append("','", bBillable);
			sbInsert.Append("');");

			// Audited only at the Detailed level. The info reads date - employee name - purchase
			// order - invoice number, and the audit row joins the caller's batch.
			if (siState.AuditLevel >= AuditLevel.Detailed)
			{
				CStringBuilderEx sbInfo = new CStringBuilderEx();
				sbInfo.Append(CAuditTrail.FormatDate(dDate));
				sbInfo.Append(" - ");
				sbInfo.Append(CEmployee.GetEmployeeNameFromID(idEmployee, conTI));
				sbInfo.Append(" - ");
				sbInfo.Append(sPurchaseOrder);
				sbInfo.Append(" - ");
				sbInfo.Append(sInvoiceNumber);
				CAuditTrail.BuildSqlForAddAuditInsert(AuditObject.TEMPACTEXP, guidTempActExp.ToString(), sbInfo, sbInsert, siState);
			}

			// The row is not yet written; it exists once the caller runs sbInsert.
			return guidTempActExp;
		}

		/// <summary>
		/// The expense stays on its sheet.
		/// </summary>
		public static bool Update(Guid guidTempActExp, TRACKIT_ID idProject, TRACKIT_ID idEmployee, TRACKIT_ID idGroup,
			DateTime dDate, string sPurchaseOrder, string sInvoiceNumber, double dAmount, double dMarkup, double dFixed,
			double dTax1, double dTax2, string sDescription, bool bRequestReimbursement, bool bBillable, CStateInfo siState)
		{
			CStringBuilderSQL sbUpdate = new CStringBuilderSQL();

			// The same checks as for approved expenses run before any SQL is built.
			CActualExpense.ValidateData(idProject, idEmployee);

			// Set up update statement
			sbUpdate.Append("UPDATE TEMPACTEXP SET ");
			sbUpdate.Append("PROJECT=", idProject);
			sbUpdate.Append(",EMPLOYEE=", idEmployee);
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
			// Matches by Guid, so an unknown Guid matches no row.
			sbUpdate.Append("' WHERE ID='", guidTempActExp);
			sbUpdate.Append("';");

			if (siState.AuditLevel >= AuditLevel.Detailed)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate(AuditObject.TEMPACTEXP, guidTempActExp.ToString(), sbUpdate, siState);
			}

			siState.Connection.ExecuteNonQuery(sbUpdate);

			return true;
		}

		[WMSupport]
		public static string Delete(string sXml, CStateInfo siState)
		{
			// Guids come back as strings and are converted one at a time. XmlConvert.ToGuid throws
			// on a malformed value, and the deletes run before it stay executed.
			StringCollection sc = ParseGuidSchema(sXml);
			int iCount = sc.Count;
			for (int i = 0; i < iCount; i++)
			{
				Delete(XmlConvert.ToGuid(sc[i]), siState);
			}

			return "";
		}

		public static bool Delete(Guid guidItem, CStateInfo siState)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();

			BuildSqlForTempActExpDelete(guidItem, sbSql, siState);
			// The batch is empty when the expense was new or missing.
			if (sbSql.Length > 0)
				siState.Connection.ExecuteNonQuery(sbSql);

			return true;
		}

		/// <summary>
		/// Appends the delete of the expense and its custom fields; nothing for a new or missing one.
		/// </summary>
		public static bool BuildSqlForTempActExpDelete(Guid guidTempActExp, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// Returns true whether or not anything was appended; callers tell by the batch length.
			if ((guidTempActExp == CONSTANTS.RECORD_NEW_GUID) || !ObjectExists("TEMPACTEXP", "ID", guidTempActExp, siState))
				return true;

			// Delete Row
			sbDelete.Append("DELETE FROM TEMPACTEXP WHERE ID='", guidTempActExp);
			sbDelete.Append("';");

			// Delete custom fields
			CTempCustomField.BuildSqlForTempCustomDelete(guidTempActExp, sbDelete);

			// The audit row follows the deletes in the same batch, at the Detailed level only.
			if (siState.AuditLevel >= AuditLevel.Detailed)
			{
				CAuditTrail.BuildSqlForAddAuditDelete(AuditObject.TEMPACTEXP, guidTempActExp.ToString(), sbDelete, siState);
			}

			return true;
		}

		internal static bool BuildSqlForRelationalTempActExpDelete(TRACKIT_ID idItem, string sColumnName, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// Get list of unapproved expenses to delete
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			// sColumnName goes into the SQL as a column name. For example, "PROJECT" with ID 5
			// gives SELECT ID FROM TEMPACTEXP WHERE PROJECT=5.
			sbSql.Append("SELECT ID FROM TEMPACTEXP WHERE ", sColumnName);
			sbSql.Append("=", idItem);

			// All Guids are read and the reader is closed before the loop, whose per-expense calls
			// query the database again through ObjectExists.
			ArrayList alIDs = new ArrayList();
			CNorleraDataReader conSel = siState.Connection.ExecuteReader(sbSql);
			while (conSel.Read())
			{
				alIDs.Add(conSel.GetGuid("ID"));
			}
			conSel.Close();

			// Do Delete
			int iCount = alIDs.Count;
			for (int i = 0; i < iCount; i++)
			{
				BuildSqlForTempActExpDelete((Guid)alIDs[i], sbDelete, siState);
			}

			return true;
		}

		/// <summary>
		/// Returns "" when the expense no longer exists (approved or deleted meanwhile): the sites
		/// then reload their list.
		/// </summary>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			// Transacted is false, so this read runs without a transaction around it.
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderXML sbReturn = new CStringBuilderXML(false);
			Guid guidTarget = ParseGetInfoSchemaForGuid(sXml);

			// Build SQL
			sbSql.Append("SELECT * FROM TEMPACTEXP WHERE ID='", guidTarget);
			sbSql.Append("'");

			// Execute SQL
			CNorleraDataReader conSel = siState.Connection.ExecuteReader(sbSql);
			try
			{
				// When no row is read nothing is appended, which is how the empty reply arises.
				if (conSel.Read())
				{
					// Start TEMPACTEXP Tag
					sbReturn.AppendStartTagNoClose(CONSTANTS.XMLTAG_TEMPACTEXP);
					sbReturn.Append(" ID=\"", guidTarget);
					sbReturn.Append("\" SHEET=\"", conSel.GetGuid("SHEET"));
					sbReturn.Append("\" PROJECT=\"", conSel.GetID("PROJECT"));
					sbReturn.Append("\" EMPLOYEE=\"", conSel.GetID("EMPLOYEE"));
					TRACKIT_ID idGroup = conSel.GetID("GROUP");
					sbReturn.Append("\" GROUP=\"", idGroup);
					sbReturn.Append("\" DATE=\"", conSel.GetDate("DATE"));
					sbReturn.Append("\" PURORD=\"", conSel.GetString("PURORD"));
					sbReturn.Append("\" INVNUM=\"", conSel.GetString("INVNUM"));
					sbReturn.Append("\" AMOUNT=\"", conSel.GetDouble("AMOUNT"));
					sbReturn.Append("\" MARKUP=\"", conSel.GetDouble("MARKUP"));
					sbReturn.Append("\" FIXED=\"", conSel.GetDouble("FIXED"));
					sbReturn.Append("\" TAX1=\"", conSel.GetDouble("TAX1"));
					sbReturn.Append("\" TAX2=\"", conSel.GetDouble("TAX2"));
					sbReturn.Append("\" DESC=\"", conSel.GetString("DESC"));
					sbReturn.Append("\" REQREI=\"", conSel.GetString("REQREI"));
					sbReturn.Append("\" BILLABLE=\"", conSel.GetString("BILLABLE"));
					sbReturn.Append("\">");
					// Closed before the custom fields are added. The finally block closes it again
					// on every path.
					conSel.Close();

					// Custom fields, filtered by the expense category as for approved expenses
					CXmlGeneral.BuildXMLForTempCustomFields(guidTarget, CONSTANTS.LINKTYPE_ACTEXP, idGroup, sbReturn, siState);

					// End TEMPACTEXP Tag
					sbReturn.AppendEndTag(CONSTANTS.XMLTAG_TEMPACTEXP);
				}
			}
			catch (Exception exBase)
			{
				// Every failure is rethrown with its message only, so the error code is 0.
				throw new CTIAPIException(exBase.Message);
			}
			finally
			{
				conSel.Close();
			}

			return sbReturn.ToString();
		}
	}
}
