/*
 * Reads, writes and deletes employee records through XML requests. Save walks an XML document and
 * sends each employee element to Insert (ID -1) or Update. It then handles, in document order, any
 * team change, additional information, time-and-attendance accrual and rate-change elements.
 * Insert, Update and Delete each build one batched SQL string, add audit SQL when
 * siState.AuditLevel is high enough, and run it with a single ExecuteNonQuery on
 * siState.Connection. GetInfo turns one employee into XML, and Copy chains GetInfo and Save. The
 * accrual methods rewrite EMPLOYEETIMATTACC rows and return balances rebuilt by
 * BuildXmlForTimAttAcc.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Holds only static operations on the EMPLOYEE table and its related tables; callers pass the
	/// connection either directly or through CStateInfo.
	/// </summary>
	public class CEmployee : CTrackITAPIBO
	{
		public CEmployee() { }

		/// <summary>
		/// Variables declared before the loop hold the most recently read employee. Rate-change,
		/// accrual and additional-info elements that follow an employee element therefore apply to
		/// that employee, including the ID that Insert has just allocated.
		/// </summary>
		[WMSupport()]
		public static string Save(string sXML, CStateInfo siState)
		{
			// initialize common variables
			CDBResultList resultList = new CDBResultList();
			// Sets the root element name of the XML result that is returned at the end.
			resultList.ElementName = CONSTANTS.XMLTAG_EMPLOYEES;
			// An empty result and an idEmployee of -1 are what ParseAdditionalInfo receives for
			// any element read before the first employee element.
			CDBResult currResult = new CDBResult();

			CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXML, System.Xml.XmlNodeType.Document, null);

			// idGroup, idWage, idCharge and idEmployee get initial values because the code after
			// the employee branch reads them, and C# requires definite assignment there; -1 is the
			// value that selects Insert.
			TRACKIT_ID idTransWorkflow, idExpenseWorkflow, idTimeAndAttendance, 
				idGroup = new TRACKIT_ID(0), idWage = new TRACKIT_ID(0), 
				idCharge = new TRACKIT_ID(0), idSecurity, idEmployee = new TRACKIT_ID(-1);

			// sFirst and sLast are initialised because ChangeTeam, ChangeWage and ChangeCharge
			// read them outside the employee branch.
			string sFirst = "", sLast = "", sSoftware, sUserID, sPassword, sNumber, sEmail, sAutEmail, sOutside, sIntegrate;
			bool bArchive;
			DateTime dStart, dEnd;
			bool bChangeTeam = false;
			// Used only when an EFFDATE attribute is present; otherwise the current time is never
			// passed on.
			DateTime dEffDate = DateTime.Now;
			double dDays, dHours;
            // Holds the team name read before Update overwrites EMPLOYEE.[GROUP], so the audit
            // entry in ChangeTeam can show the old and new names.
            string sOldTeam = "";

			// Visits every node, but only element nodes are acted on.
			while (reader.Read())
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// common data
					string element = reader.Name;
					if (element == CONSTANTS.XMLTAG_EMPLOYEE)
					{
						// Cleared for each employee so that a team change is requested only by
						// this element's own EFFDATE.
						bChangeTeam = false;

						// A value of -1 means the record is new, as the branch below tests.
						idEmployee = reader.GetAttID("ID");
						idTransWorkflow = reader.GetAttID("TRAWORKFLOW");
						idExpenseWorkflow = reader.GetAttID("EXPWORKFLOW");
						idTimeAndAttendance = reader.GetAttID("TIMATT");
						sLast = reader["LAST"];
						sFirst = reader["FIRST"];
						idGroup = reader.GetAttID("GROUP");
						sSoftware = reader["SOFTWARE"];
						idWage = reader.GetAttID("WAGE");
						idCharge = reader.GetAttID("CHARGE");
						dStart = reader.GetAttDate("START");
						dEnd = reader.GetAttDate("END");
						idSecurity = reader.GetAttID("SECURITY");
						sUserID = reader["USERID"];
						sPassword = reader["PASSWORD"];
						sNumber = reader["NUMBER"];
						sEmail = reader["EMAIL"];
						sAutEmail = reader["AUTEMAIL"];
						dDays = reader.GetAttDouble("DAYS");
						dHours = reader.GetAttDouble("HOURS");
						bArchive = reader.GetAttBool("ARCHIVE");
						sOutside = reader["OUTSIDE"];
						sIntegrate = reader["INTEGRATE"];
						// Only the presence of the EFFDATE attribute matters for choosing a team
						// change; a missing attribute gives null and leaves bChangeTeam false.
						string effDate = reader["EFFDATE"];
						
						if (effDate != null)
						{
							dEffDate = CNorleraXmlTextReader.ParseDate(effDate);
							bChangeTeam = true;
							// The old team can only be looked up for an existing row, and it must
							// be read before Update runs, because the subquery reads the
							// employee's current GROUP column.
							if (idEmployee.ID != -1)
							{
								CStringBuilderSQL sbSQL = new CStringBuilderSQL();
								// The nested SELECT finds the employee's current group ID, and the
								// outer query turns that ID into its name.
								sbSQL.Append("SELECT NAME FROM [GROUP] WHERE ID=(SELECT [GROUP] FROM EMPLOYEE WHERE ID=", idEmployee.ID);
								sbSQL.Append(")");
								sOldTeam = siState.Connection.ExecuteScalarString(sbSQL);
							}
						}

						// create or update a employee record
						if (idEmployee.ID == -1)
						{
							// The returned ID replaces -1, so ChangeTeam, ParseAdditionalInfo and
							// any child elements below use the new row's ID.
							idEmployee = CEmployee.Insert(idTransWorkflow, idExpenseWorkflow, idTimeAndAttendance, sLast, sFirst, idGroup, sSoftware, idWage, idCharge,
								dStart, dEnd, idSecurity, sUserID, sPassword, sNumber, sEmail, sAutEmail, dDays, dHours, bArchive, sOutside, sIntegrate, siState);

							currResult = new CDBResult(idEmployee);

							// New records are reported as insert results and existing ones as
							// update results, which keeps them apart in the returned XML.
							resultList.AddInsertResult(currResult);
						}
						else
						{
							// Update returns true or throws, so its return value is not checked.
							CEmployee.Update(idEmployee, idTransWorkflow, idExpenseWorkflow, idTimeAndAttendance, sLast, sFirst, idGroup, sSoftware, idWage, idCharge,
												dStart, dEnd, idSecurity, sUserID, sPassword, sNumber, sEmail, sAutEmail, dDays, dHours, bArchive, sOutside, sIntegrate, siState);

							currResult = new CDBResult(idEmployee);

							resultList.AddUpdateResult(currResult);
						}

					}

					// Runs after the insert or update so ChangeTeam works on the saved row.
					// bChangeTeam is cleared straight away, so the change runs once per employee
					// element.
					if (bChangeTeam)
					{
						ChangeTeam(idEmployee, sLast, sFirst, sOldTeam, idGroup, idWage, idCharge, dEffDate, siState);
						bChangeTeam = false;
					}

                    // Called for every element. The checks below therefore test reader.NodeType
                    // and reader.Name again instead of the cached element name.
                    CXmlGeneral.ParseAdditionalInfo(reader, idEmployee, CONSTANTS.LINKTYPE_EMPLOYEE, currResult, siState);

					// time and attendance accruals
					if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_EMPLOYEETIMATTACCS)
					{
						// Passes the markup inside the accruals element as a string, together with
						// the current employee's ID.
						CTimeAndAttendance.SaveEmployeeTimAttAcc(reader.ReadInnerXml(), idEmployee, siState);
					}
					if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_RATECHANGES)
					{
						// Moves onto the first child of the rate-changes element.
						reader.Read();
						// Loops while the current node is named RATECHANGE and stops at the first
						// node with any other name, such as the closing rate-changes tag.
						while (reader.Name == CONSTANTS.XMLTAG_RATECHANGE)
						{
							// The ID attribute holds the kind of change here, not a record ID.
							// Kinds that match neither constant are skipped, and the reader still
							// moves on.
							string type = reader["ID"];
							if (type == CONSTANTS.RATECHANGE_EMPLOYEE_WAGE)
							{
								// The new wage is the WAGE of the enclosing employee element;
								// PREVIOUSRATE is the rate being replaced, and TYPE picks how
								// transactions are rewritten.
								ChangeWage(idEmployee, sLast, sFirst, idWage, reader.GetAttID("PREVIOUSRATE"), reader.GetAttInt("TYPE"), reader.GetAttDate("EFFDATE"), siState);
							}
							else if (type == CONSTANTS.RATECHANGE_EMPLOYEE_CHARGE)
							{
								ChangeCharge(idEmployee, sLast, sFirst, idCharge, reader.GetAttID("PREVIOUSRATE"), reader.GetAttInt("TYPE"), reader.GetAttDate("EFFDATE"), siState);
							}
							// Moves to the next sibling so that the while condition can test it.
							reader.Read();
						}
					}
				}
			}
			reader.Close();

			// Holds one insert or update result for each employee element processed.
			return resultList.ToXMLDocument();
		}

		/// <summary>
		/// Validates with ID -1, so the user-ID uniqueness check and the admin count exclude no
		/// existing row. It then allocates the next EMPLOYEE ID and batches the EMPLOYEE insert, a
		/// default EMPPREFS row and any audit row into one statement. Any validation failure throws
		/// before an ID is taken.
		/// </summary>
		public static TRACKIT_ID Insert(TRACKIT_ID idTransWorkflow, TRACKIT_ID idExpenseWorkflow, TRACKIT_ID idTimeAndAttendance, string sLastName, string sFirstName,
					TRACKIT_ID idGroup, string sSoftware, TRACKIT_ID idWage, TRACKIT_ID idCharge, DateTime dStart, DateTime dEnd, TRACKIT_ID idSecurity,
					string sUserID, string sPassword, string sNumber, string sEmail, string sAutEmail, double dDays, double dHours, bool bArchive,
					string sOutside, string sIntegrate, CStateInfo siState)
		{
			// initialize common variables
			CNorleraConnection conTI = siState.Connection;

			// validate the data
			ValidateData(new TRACKIT_ID(-1), sFirstName, sLastName, sSoftware, sUserID, sPassword, dStart, dEnd, idSecurity, dDays, dHours, conTI);

			// get an ID for the new record
			TRACKIT_ID idEmployee = CDatabase.GetNextID("EMPLOYEE", conTI);

			// Holds every statement for this insert, so they are all sent in one call.
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CSQLBuffer sbBuffer = new CSQLBuffer();

			// prepare the INSERT statement
			sbSQL.Append("INSERT INTO EMPLOYEE VALUES (", idEmployee);
			// VALUES is positional, so the appends must follow the EMPLOYEE column order. Text and
			// date values are wrapped in single quotes by the literal fragments placed before and
			// after them.
			sbSQL.Append(",", idTransWorkflow);
			sbSQL.Append(",", idExpenseWorkflow);
			sbSQL.Append(",", idTimeAndAttendance);
			sbSQL.Append(",'", sLastName);
			sbSQL.Append("','", sFirstName);
			sbSQL.Append("',", idGroup);
			sbSQL.Append(",'", sSoftware);
			sbSQL.Append("',", idWage);
			sbSQL.Append(",", idCharge);
			sbSQL.Append(",'", dStart);
			sbSQL.Append("','", dEnd);
			sbSQL.Append("',", idSecurity);
			sbSQL.Append(",'", sUserID);
			sbSQL.Append("','", sPassword);
			sbSQL.Append("','", sNumber);
			sbSQL.Append("','", sEmail);
			sbSQL.Append("','", sAutEmail);
			sbSQL.Append("',", dDays);
			sbSQL.Append(",", dHours);
			// Booleans are stored as 'T' or 'F', the same form GetInfo later returns for ARCHIVE.
			sbSQL.Append(",'", bArchive ? "T" : "F");
			sbSQL.Append("','", sOutside);
			sbSQL.Append("','", sIntegrate);
			// The trailing semicolon lets the EMPPREFS insert run in the same batch.
			sbSQL.Append("'); ");

			// preferences
			sbSQL.Append("INSERT INTO EMPPREFS VALUES (", idEmployee);
			// Holds the current date in SQL_DATE_FORMAT; the same value is written into each of
			// the five groups below.
			string yesterday = DateTime.Now.ToString(CONSTANTS.SQL_DATE_FORMAT);
			// Writes five identical positional groups of date, 30, -15 and 'T' into the EMPPREFS
			// row.
			for (int i = 0; i < 5; i++)
			{
				sbSQL.Append(",'", yesterday);
				sbSQL.Append("',30,-15,'T'");
			}
			sbSQL.Append(",'0800");
			sbSQL.Append("', 7.5, 10");
			sbSQL.Append(",'", CONSTANTS.DEFAULT_VIEW_TIMER);	// pre 3.1 default
			sbSQL.Append("','T')");

			// The audit SQL goes into the same batch, so the audit row is written by the same call
			// as the employee row.
			if (siState.AuditLevel >= AUDIT_LEVEL.ADD)
			{
				// Builds the audit label as "Last, First".
				CStringBuilderEx emp = new CStringBuilderEx();
				emp.Append(sLastName);
				emp.Append(", ");
				emp.Append(sFirstName);
				CAuditTrail.BuildSqlForAddAuditInsert("Employees", idEmployee.ToString(), emp, sbSQL, siState);
			}

			// execute the INSERT statements
			conTI.ExecuteNonQuery(sbSQL);

			// Returned to Save, which reports it as the insert result.
			return idEmployee;
		}

		/// <summary>
		/// Validates with the employee's real ID, so the employee's own row is left out of the
		/// uniqueness check and the admin count. It then rewrites every column, not just the
		/// changed ones. It returns true or throws.
		/// </summary>
		public static bool Update(TRACKIT_ID idEmployee, TRACKIT_ID idTransWorkflow, TRACKIT_ID idExpenseWorkflow, TRACKIT_ID idTimeAndAttendance, string sLastName, string sFirstName,
					TRACKIT_ID idGroup, string sSoftware, TRACKIT_ID idWage, TRACKIT_ID idCharge, DateTime dStart, DateTime dEnd, TRACKIT_ID idSecurity,
					string sUserID, string sPassword, string sNumber, string sEmail, string sAutEmail, double dDays, double dHours, bool bArchive,
					string sOutside, string sIntegrate, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			// validate data
			ValidateData(idEmployee, sFirstName, sLastName, sSoftware, sUserID, sPassword, dStart, dEnd, idSecurity, dDays, dHours, conTI);

			// declare and populate sbSQL
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("UPDATE EMPLOYEE SET TRAWORKFLOW=", idTransWorkflow);
			sbSQL.Append(",EXPWORKFLOW=", idExpenseWorkflow);
			sbSQL.Append(",TIMATT=", idTimeAndAttendance);
			// LAST, FIRST, GROUP, START and END are bracketed because they are SQL keywords or
			// reserved names.
			sbSQL.Append(",[LAST]='", sLastName);
			sbSQL.Append("',[FIRST]='", sFirstName);
			sbSQL.Append("',[GROUP]=", idGroup);
			sbSQL.Append(",SOFTWARE='", sSoftware);
			sbSQL.Append("',WAGE=", idWage);
			sbSQL.Append(",CHARGE=", idCharge);
			sbSQL.Append(",[START]='", dStart);
			sbSQL.Append("',[END]='", dEnd);
			sbSQL.Append("',SECURITY=", idSecurity);
			sbSQL.Append(",USERID='", sUserID);
			sbSQL.Append("',PASSWORD='", sPassword);
			sbSQL.Append("',NUMBER='", sNumber);
			sbSQL.Append("',EMAIL='", sEmail);
			sbSQL.Append("',AUTEMAIL='", sAutEmail);
			sbSQL.Append("',DAYS=", dDays);
			sbSQL.Append(",HOURS=", dHours);
			sbSQL.Append(",ARCHIVE='", bArchive ? "T" : "F");
			sbSQL.Append("',OUTSIDE='", sOutside);
			sbSQL.Append("',INTEGRATE='", sIntegrate);
			// The WHERE clause limits the update to this employee's row.
			sbSQL.Append("' WHERE ID=", idEmployee);

			// The update audit uses the ADD threshold, the same one Insert uses.
			if (siState.AuditLevel >= AUDIT_LEVEL.ADD)
			{
				// update audit for the employee itself
				CAuditTrail.BuildSqlForAddAuditUpdate("Employees", idEmployee.ToString(), sbSQL, siState);
			}

			// execute the UPDATE statement
			conTI.ExecuteNonQuery(sbSQL);

			// Failures show up as exceptions, so the result is always true.
			return true;
		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure throws a CTIAPIException with its own
		/// code (100–110, or 1 for licences). For example, a blank user ID fails with 102 before
		/// the uniqueness query runs.
		/// </summary>
		public static void ValidateData(TRACKIT_ID idEmployee, string sFirstName, string sLastName, string sSoftware, string sUserID,
			string sPassword, DateTime dStart, DateTime dEnd, TRACKIT_ID idSecurity, double dDays, double dHours, CNorleraConnection conTI)
		{
			// common validation
			ValidateCommonData(sFirstName, sLastName, sUserID, sPassword);

			// end date must be >= start date
			if (dEnd < dStart) { throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_START_DATE"), 104); }

			// userid must be unique (can't count on database unique index due to encryption)
			sUserID = CEncryption.Decrypt(sUserID);
			// Each stored user ID is decrypted and compared with the decrypted input. Rows with ID
			// below 100 and the row being saved are left out, so saving an unchanged user ID
			// passes.
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT USERID FROM EMPLOYEE WHERE ID>=100 AND ID<>", idEmployee);
			CNorleraDataReader reader = conTI.ExecuteReader(sbSQL);
			while (reader.Read())
			{
				// The == comparison is ordinal and case-sensitive on the decrypted text.
				if (CEncryption.Decrypt(reader.GetString("USERID")) == sUserID)
				{
					// Closed before throwing, because the reader is not in a using or finally
					// block.
					reader.Close();
					throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_UNIQUE_USERID"), 105);
				}
			}
			reader.Close();

			// user must have license
			if (sSoftware != CONSTANTS.SOFTWARE_NONE)
			{
				// The licence check runs only when the employee is given software other than
				// SOFTWARE_NONE.
				if (!CDatabase.HasAdditionalLicense(idEmployee, CONSTANTS.LINKTYPE_EMPLOYEE, conTI))
				{
                    throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_LICENSES"), 1);
				}
			}

			// unless this employee stays an admin, another admin must remain
			if (!((sSoftware == CONSTANTS.SOFTWARE_BOTH || sSoftware == CONSTANTS.SOFTWARE_PRO) && idSecurity == 96))
			{
				// Skipped when this employee keeps security 96 with BOTH or PRO software.
				// Otherwise another such employee must exist; for example, taking that status from
				// the only holder makes the count 0 and throws 106.
				CheckAdminAccess(idEmployee, conTI);
			}

			// security level required
			if (idSecurity == 0)
			{
				// Fills the placeholders of IDS_VALIDATE_CHOICE with the field label and the
				// employee tag.
				string sMsg = string.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), "Security level", CONSTANTS.CT_TAG_EMPLOYEE);
				throw new CTIAPIException(sMsg, 107);
			}

			// validate days
			if (dDays < 0 || dDays > 7)
			{
				// Inclusive range 0–7; for example, 7.5 is rejected.
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_DAYS"), 109);
			}

			// validate hours
			if (dHours < 0 || dHours > 24)
			{
				// Inclusive range 0–24.
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_HOURS"), 110);
			}
		}

		/// <summary>
		/// Each field must contain a character other than whitespace. A null argument throws
		/// NullReferenceException from Trim, not a CTIAPIException.
		/// </summary>
		public static void ValidateCommonData(string sFirstName, string sLastName, string sUserID, string sPassword)
		{
			// first name required
			if (sFirstName.Trim() == "") { throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_FIRST_NAME"), 100); }

			// last name required
			if (sLastName.Trim() == "") { throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_LAST_NAME"), 101); }

			// userid required
			if (sUserID.Trim() == "") { throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_USERID"), 102); }

			// password required
			if (sPassword.Trim() == "") { throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_PASSWORD"), 103); }
		}

		/// <summary>
		/// Counts the other employees with security 96 and BOTH or PRO software, and throws 106
		/// when the count is zero. ValidateData and Delete both call it before changing data.
		/// </summary>
		internal static void CheckAdminAccess(TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			// must be one admin left
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT COUNT(ID) FROM EMPLOYEE WHERE SECURITY=", 96);
			sbSQL.Append(" AND (SOFTWARE='", CONSTANTS.SOFTWARE_BOTH);
			sbSQL.Append("' OR SOFTWARE='", CONSTANTS.SOFTWARE_PRO);
			sbSQL.Append("') AND ID<>", idEmployee);
			// For an insert, ID -1 excludes no row, so every matching employee is counted.
			int count = conTI.ExecuteScalarInt(sbSQL);
			if (count == 0) 
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ADMIN_ACCOUNT"), 106);
			}
		}

		/// <summary>
		/// Parses a list of IDs and deletes them in order. An exception stops the remaining
		/// deletes, and on success an empty string is returned.
		/// </summary>
		[WMSupport()]
		public static string Delete(string sXML, CStateInfo siState)
		{
			CTRACKIT_IDList idList = ParseIDSchema(sXML);

			int count = idList.Count;
			for (int i = 0; i < count; i++)
			{
				// Calls the single-ID overload.
				Delete(idList[i], siState);
			}

			return "";
		}

        /// <summary>
        /// Returns true with no action for ID -1 or an ID with no row. It refuses to delete the
        /// signed-in employee and requires another qualifying admin. One batch then removes the row
        /// and clears or deletes every table that refers to it.
        /// </summary>
        public static bool Delete(TRACKIT_ID idEmployee, CStateInfo siState)
		{
            // Makes deleting an absent employee a no-op, not an error.
            if (idEmployee == -1 || !ObjectExists("EMPLOYEE", idEmployee, siState))
			{
				return true;
			}

			// can't delete yourself
            if (siState.EmployeeID == idEmployee)
            {
                // Compares against the employee ID in the current session state.
                throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_DELETE_CURRENT"), 108);
            }

			// initialize common variables
			CNorleraConnection conTI = siState.Connection;

			// must be one admin left
			CheckAdminAccess(idEmployee, conTI);

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();

            // All statements are batched, so their order in the string is the order in which they
            // run in the single ExecuteNonQuery.
            sbSQL.Append("DELETE FROM EMPLOYEE WHERE ID=", idEmployee);
			// Ends the statement so the appended helper SQL starts a new one.
			sbSQL.Append(";");

			// delete assignments
			CAssignment.BuildSqlForRelationalAssignDelete(idEmployee, "EMPLOYEE", sbSQL, siState);

			// remove project leaders
            sbSQL.Append("UPDATE PROJECT SET LEADER=0 WHERE LEADER=", idEmployee);

			// remove group leaders
            sbSQL.Append(";UPDATE [GROUP] SET LEADER=0 WHERE LEADER=", idEmployee);

			// remove task leaders
            sbSQL.Append(";UPDATE TASK SET LEADER=0 WHERE LEADER=", idEmployee);

			// delete employee manager information
            sbSQL.Append(";DELETE FROM WORKFLOWEMPLOYEE WHERE EMPLOYEE=", idEmployee);
            // Removes the employee from manager lists, not only from employee lists.
            sbSQL.Append(";DELETE FROM WORKFLOWMANAGER WHERE EMPLOYEE=", idEmployee);
            // Only workflows with TEMPLATE=0 lose their employee reference.
            sbSQL.Append(";UPDATE WORKFLOW SET EMPLOYEE=0 WHERE TEMPLATE=0 AND EMPLOYEE=", idEmployee);

			// delete sessions
            sbSQL.Append(";DELETE FROM SESSION WHERE EMPLOYEE=", idEmployee);

			// set time & attendance selection to none (default)
			sbSQL.Append(";");
			// Appends the SQL that deletes this employee's accrual rows to the same batch.
			CTimeAndAttendance.BuildSQLForEmployeeTimAttAccDelete(idEmployee, sbSQL);

            // remove preferences
            sbSQL.Append("DELETE FROM EMPPREFS WHERE EMPLOYEE=", idEmployee);

			// delete transactions
			sbSQL.Append(";");
			// These helpers append their SQL to sbSQL instead of running it, so the deletes commit
			// together.
			CTrans.BuildSqlForRelationalTransDelete(idEmployee, "EMPLOYEE", sbSQL, siState);
			CTempTrans.BuildSqlForRelationalTempTransDelete(idEmployee, "EMPLOYEE", sbSQL, siState);

			// delete expenses
			CActualExpense.BuildSqlForRelationalActExpDelete(idEmployee, "EMPLOYEE", sbSQL, siState);
			CTempActualExpense.BuildSqlForRelationalTempActExpDelete(idEmployee, "EMPLOYEE", sbSQL, siState);

			// delete additional information & relationships
			CSQL.BuildSQLForAdditionalInfoDelete(idEmployee, CONSTANTS.LINKTYPE_EMPLOYEE, sbSQL, siState);

			// Deletes are audited only at or above the DELETE level.
			if (siState.AuditLevel >= AUDIT_LEVEL.DELETE)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Employees", idEmployee.ToString(), sbSQL, siState);
			}

			// execute the DELETE statements
			conTI.ExecuteNonQuery(sbSQL);

			// Reached only when the batch ran without throwing.
			return true;
		}

		/// <summary>
		/// Reads one employee ID from the request XML and returns a single EMPLOYEE element whose
		/// attributes are the row's columns. Common data and accrual children follow the
		/// attributes. Any exception, including record-not-found, is rethrown as a CTIAPIException
		/// that carries only the message.
		/// </summary>
		[WMSupport(Transacted = false, ValidateXml = true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			// common variables
			CNorleraConnection conTI = siState.Connection;

			// Returns the single ID named in the request.
			TRACKIT_ID idEmployee = ParseGetInfoSchema(sXml);

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT * FROM EMPLOYEE WHERE ID=", idEmployee);
			CNorleraDataReader reader = conTI.ExecuteReader(sbSQL);
			CStringBuilderXML sbXML = new CStringBuilderXML(false);

			try
			{
				if (reader.Read())
				{
					sbXML.Append("<EMPLOYEE ID=\"", reader.GetID("ID"));
					sbXML.Append("\" TRAWORKFLOW=\"", reader.GetID("TRAWORKFLOW"));
					sbXML.Append("\" EXPWORKFLOW=\"", reader.GetID("EXPWORKFLOW"));
					// Kept in a local variable because BuildXmlForTimAttAcc needs it after the
					// reader has been closed.
					TRACKIT_ID idTimAtt = reader.GetID("TIMATT");
					sbXML.Append("\" TIMATT=\"", idTimAtt);
					sbXML.Append("\" LAST=\"", reader.GetString("LAST"));
					sbXML.Append("\" FIRST=\"", reader.GetString("FIRST"));
					sbXML.Append("\" GROUP=\"", reader.GetID("GROUP"));
					sbXML.Append("\" SOFTWARE=\"", reader.GetString("SOFTWARE"));
					sbXML.Append("\" WAGE=\"", reader.GetID("WAGE"));
					sbXML.Append("\" CHARGE=\"", reader.GetID("CHARGE"));
					sbXML.Append("\" START=\"", reader.GetDate("START"));
					sbXML.Append("\" END=\"", reader.GetDate("END"));
					sbXML.Append("\" SECURITY=\"", reader.GetID("SECURITY"));
					sbXML.Append("\" USERID=\"", reader.GetString("USERID"));
					sbXML.Append("\" PASSWORD=\"", reader.GetString("PASSWORD"));
					sbXML.Append("\" NUMBER=\"", reader.GetString("NUMBER"));
					sbXML.Append("\" EMAIL=\"", reader.GetString("EMAIL"));
					sbXML.Append("\" AUTEMAIL=\"", reader.GetString("AUTEMAIL"));
					sbXML.Append("\" DAYS=\"", reader.GetDouble("DAYS"));
					sbXML.Append("\" HOURS=\"", reader.GetDouble("HOURS"));
					// Written as the stored 'T' or 'F' value, not as a boolean.
					sbXML.Append("\" ARCHIVE=\"", reader.GetString("ARCHIVE"));
					sbXML.Append("\" OUTSIDE=\"", reader.GetString("OUTSIDE"));
					sbXML.Append("\" INTEGRATE=\"", reader.GetString("INTEGRATE"));

					// Closes the start tag so the child elements can follow.
					sbXML.Append("\">");

					// closing reader or destroy it
					reader.Close();

					// The reader is closed before these helpers, which run their own queries on
					// the same connection.
					CXmlGeneral.BuildXMLForCommonData(idEmployee, CONSTANTS.LINKTYPE_EMPLOYEE, new TRACKIT_ID(0), sbXML, siState);
					BuildXmlForTimAttAcc(idEmployee, idTimAtt, sbXML, siState);

					sbXML.Append("</EMPLOYEE>");
				}
				else { throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND")); }
			}
			catch (Exception ex)
			{
				// Only the message of the original exception is passed on, so its code is not
				// kept.
				throw new CTIAPIException(ex.Message);
			}
			finally
			{
				// this redundant call will do nothing if data reader has already been closed
				reader.Close();
			}

			// Returns the builder's contents through its conversion to string.
			return sbXML;
		}

		/// <summary>
		/// Moves the employee's transactions dated on or after the effective date to the new team.
		/// When team assignment is switched on, it replaces the employee's assignments with copies
		/// taken from one other team member, priced at this employee's wage and charge rates, and
		/// re-adds overtime rows. An audit row is added, and the rest runs as one batch.
		/// </summary>
		public static void ChangeTeam(TRACKIT_ID idEmployee, string sLast, string sFirst, string sOldTeam, TRACKIT_ID idNewTeam, TRACKIT_ID idWage, TRACKIT_ID idCharge, DateTime dEffectiveDate, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			// update the transactions for the Entries after the effective date
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CSQLBuffer sbBuffer = new CSQLBuffer();
			sbSQL.Append("UPDATE TRANS SET [GROUP]=", idNewTeam);
			sbSQL.Append(" WHERE EMPLOYEE=", idEmployee);
			// The >= test includes transactions dated on the effective day.
			sbSQL.Append(" AND [DATE]>='", dEffectiveDate);
			sbSQL.Append("';");

			// need to add and delete the assignments
			if (COptions.IsTeamAssign(conTI))
			{
				// remove any existing assignments for the team
				CStringBuilderSQL sbRemove = new CStringBuilderSQL();
				// Only assignments on projects whose LINK is 'F' are removed, both regular
				// (ASSIGN) and overtime (ASSIGNOT).
				sbRemove.Append("DELETE FROM ASSIGN WHERE PROJECT IN (SELECT ID FROM PROJECT WHERE LINK='F') AND EMPLOYEE=", idEmployee);
				sbRemove.Append(";DELETE FROM ASSIGNOT WHERE PROJECT IN (SELECT ID FROM PROJECT WHERE LINK='F') AND EMPLOYEE=", idEmployee);
				sbRemove.Append(";");
				// Runs at once, separately from sbSQL, so the old assignments are gone before the
				// copies are built.
				conTI.ExecuteNonQuery(sbRemove);

				// find another employee on the new team
				CStringBuilderSQL sbSelect = new CStringBuilderSQL();
				sbSelect.Append("SELECT ID FROM EMPLOYEE WHERE [GROUP]=", idNewTeam);
				sbSelect.Append(" AND ID<>", idEmployee);
				// Takes the first column of the first row, which is just one member of the new
				// team. It is null when nobody else is on the team, and then no assignments or
				// overtime rows are added.
				object obj = conTI.ExecuteScalar(sbSelect);

				// copy the assignments of that employee
				if (obj != null)
				{
					// build the SELECT statement for all the information from the assign table
					sbSelect.Clear();
					// The unboxing cast needs the ID to come back as a boxed long.
					sbSelect.Append("SELECT * FROM ASSIGN WHERE EMPLOYEE=", (long)obj);

					bool bIsBillable;
					CStringBuilderXML sbXML = new CStringBuilderXML(false);

					// Both amounts are looked up once and used for every copied assignment.
					double rateCharge = CRate.GetRateAmount(idCharge, conTI);
					double rateWage = CRate.GetRateAmount(idWage, conTI);
					// The loop body runs more queries for each row while the rows are still being
					// iterated.
					CNorleraDataSet reader = conTI.ExecuteDataSet(sbSelect);

					while (reader.Read())
					{
						TRACKIT_ID idProject = reader.GetID("PROJECT");
						// Assignments on projects for which IsMSProject returns true are not
						// copied.
						if (!CProject.IsMSProject(idProject, siState))
						{
							// get a billable flag
							bIsBillable = CProject.GetDefaultTransBillable(idProject, conTI);

							// Copies the task, group, hours, dates and WBS from the other member's
							// row. It substitutes this employee's ID, the project's default
							// billable flag, this employee's rates and the task's prorating, and
							// appends the insert SQL to sbSQL.
							CAssignment.BuildSQLForAssignInsert(idProject, reader.GetID("TASK"),
						   reader.GetID("GROUP"), reader.GetID("GPAR"), idEmployee, reader.GetBool("EST"),
						   reader.GetDouble("HOURS"), reader.GetDouble("ADJHOURS"), bIsBillable, rateCharge, rateWage,
						   CTask.GetProratingForTask(reader.GetID("TASK"), conTI), reader.GetInt("TARGET"),
						   idCharge, idWage, reader.GetBool("HIDE"), reader.GetDouble("ETC"),
						   reader.GetDate("START"), reader.GetDate("FINISH"), reader.GetString("WBS"),
						   true, sbXML, siState, sbSQL);
						}
					}
					// Adds overtime charge and wage rows for this employee after the copied
					// assignments.
					sbSQL.Append(CSQL.BuildSQLForAssignOTBulkInsert(idEmployee, idCharge, CONSTANTS.OVERTIME_RATE_CHARGE, conTI));
					sbSQL.Append(CSQL.BuildSQLForAssignOTBulkInsert(idEmployee, idWage, CONSTANTS.OVERTIME_RATE_WAGE, conTI));
				}
			}

			// audit trail for all the other stuff
			if (siState.AuditLevel >= AUDIT_LEVEL.DELETE)
			{
				// The new team name is looked up by ID, while the old name arrives from Save as
				// text.
				string sNewTeam = CGroup.GetName(idNewTeam, conTI);
				CAuditTrail.BuildSqlForAddAudit("Employees", idEmployee.ToString(), string.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), "Team", sLast + ", " + sFirst, sOldTeam, sNewTeam), sbSQL, siState);
			}

			// Runs the transaction update, the copied assignments, the overtime rows and the audit
			// row together.
			conTI.ExecuteNonQuery(sbSQL);
		}

		/// <summary>
		/// TYPE 1 repoints transactions that carry the old rate ID, TYPE 2 repoints every
		/// transaction on or after dEffDate, and any other value leaves transactions unchanged.
		/// Assignments then get the new amount wherever they held the old amount. All of them get
		/// the new rate ID, and overtime charge rows are rebuilt.
		/// </summary>
		public static void ChangeCharge(TRACKIT_ID idEmployee, string sLast, string sFirst, TRACKIT_ID idNewRate, TRACKIT_ID idOldRate, int iChangeType, DateTime dEffDate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
			double dNewRate = CRate.GetRateAmount(idNewRate, conTI);

			// update the transactions
			switch (iChangeType)
			{
				// Matches transactions by the old rate ID, whatever their date.
				case 1:
					sbSQL.Append("UPDATE TRANS SET RATEID=", idNewRate);
					sbSQL.Append(",EMPRATE=", dNewRate);
					sbSQL.Append(" WHERE RATEID=", idOldRate);
					sbSQL.Append(" AND EMPLOYEE=", idEmployee);
					sbSQL.Append(";");
					break;
				// Matches by date only, so transactions on a different old rate are also
				// repointed.
				case 2:
					sbSQL.Append("UPDATE TRANS SET RATEID=", idNewRate);
					sbSQL.Append(",EMPRATE=", dNewRate);
					sbSQL.Append(" WHERE EMPLOYEE=", idEmployee);
					sbSQL.Append(" AND [DATE]>='", dEffDate);
					sbSQL.Append("';");
					break;
			}

			// update rate and rate id of existing entries
			sbSQL.Append(" UPDATE ASSIGN SET EMPRATE=", dNewRate);
			// Matches by amount. For example, with an old rate of 50 and a new one of 60,
			// assignments at 50 become 60, while one at 55 keeps 55 but still gets the new RATEID
			// below.
			sbSQL.Append(" WHERE EMPRATE=", CRate.GetRateAmount(idOldRate, conTI));
			sbSQL.Append(" AND EMPLOYEE=", idEmployee);
			sbSQL.Append("; UPDATE ASSIGN SET RATEID=", idNewRate);
			sbSQL.Append(" WHERE EMPLOYEE=", idEmployee);
			// Deletes the charge-type overtime rows and inserts them again for the new rate.
			sbSQL.Append("; DELETE FROM ASSIGNOT WHERE EMPLOYEE=", idEmployee);
			sbSQL.Append(" AND TYPE='", CONSTANTS.OVERTIME_RATE_CHARGE);
			sbSQL.Append("';");
			sbSQL.Append(CSQL.BuildSQLForAssignOTBulkInsert(idEmployee, idNewRate, CONSTANTS.OVERTIME_RATE_CHARGE, conTI));

			if (siState.AuditLevel >= AUDIT_LEVEL.DELETE)
			{
				// Rate names are fetched only when an audit row is written.
				string sOldRate = CRate.GetRateName(idOldRate, conTI);
				string sNewRate = CRate.GetRateName(idNewRate, conTI);
				CAuditTrail.BuildSqlForAddAudit("Employees", idEmployee.ToString(), string.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), "Rate Charged", sLast + ", " + sFirst, sOldRate, sNewRate), sbSQL, siState);
			}

			// All statements for this charge change run in one call.
			conTI.ExecuteNonQuery(sbSQL);
		}

		/// <summary>
		/// Same as ChangeCharge but applied to the wage columns COSTID and EMPCOST and to wage-type
		/// overtime rows. TYPE 1 matches transactions by the old rate ID, and TYPE 2 matches by
		/// date on or after dEffDate.
		/// </summary>
		public static void ChangeWage(TRACKIT_ID idEmployee, string sLast, string sFirst, TRACKIT_ID idNewRate, TRACKIT_ID idOldRate, int iChangeType, DateTime dEffDate, CStateInfo siState)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
			double dNewRate = CRate.GetRateAmount(idNewRate, conTI);

			// update the transactions
			switch (iChangeType)
			{
				case 1:
					sbSQL.Append("UPDATE TRANS SET COSTID=", idNewRate);
					sbSQL.Append(",EMPCOST=", dNewRate);
					sbSQL.Append(" WHERE COSTID=", idOldRate);
					sbSQL.Append(" AND EMPLOYEE=", idEmployee);
					sbSQL.Append(";");
					break;
				case 2:
					sbSQL.Append("UPDATE TRANS SET COSTID=", idNewRate);
					sbSQL.Append(",EMPCOST=", dNewRate);
					sbSQL.Append(" WHERE EMPLOYEE=", idEmployee);
					sbSQL.Append(" AND [DATE]>='", dEffDate);
					sbSQL.Append("';");
					break;
			}

			// update rate and rate id of existing entries
			sbSQL.Append(" UPDATE ASSIGN SET EMPCOST=", dNewRate);
			// Matches assignments by the old wage amount; their COSTID is set for all of this
			// employee's rows below.
			sbSQL.Append(" WHERE EMPCOST=", CRate.GetRateAmount(idOldRate, conTI));
			sbSQL.Append(" AND EMPLOYEE=", idEmployee);
			sbSQL.Append("; UPDATE ASSIGN SET COSTID=", idNewRate);
			sbSQL.Append(" WHERE EMPLOYEE=", idEmployee);
			sbSQL.Append("; DELETE FROM ASSIGNOT WHERE EMPLOYEE=", idEmployee);
			sbSQL.Append(" AND TYPE='", CONSTANTS.OVERTIME_RATE_WAGE);
			sbSQL.Append("';");
			sbSQL.Append(CSQL.BuildSQLForAssignOTBulkInsert(idEmployee, idNewRate, CONSTANTS.OVERTIME_RATE_WAGE, conTI));

			if (siState.AuditLevel >= AUDIT_LEVEL.DELETE)
			{
				string sOldRate = CRate.GetRateName(idOldRate, conTI);
				string sNewRate = CRate.GetRateName(idNewRate, conTI);
				CAuditTrail.BuildSqlForAddAudit("Employees", idEmployee.ToString(), string.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), "Rate of Wages", sLast + ", " + sFirst, sOldRate, sNewRate), sbSQL, siState);
			}

			// All statements for this wage change run in one call.
			conTI.ExecuteNonQuery(sbSQL);
		}

		/// <summary>
		/// Returns the IDs of every employee whose GROUP equals idTeam, or an empty list if there
		/// are none.
		/// </summary>
		public static CTRACKIT_IDList GetEmployeeIDsForTeam(TRACKIT_ID idTeam, CStateInfo siState)
		{
			CTRACKIT_IDList idList = new CTRACKIT_IDList();

			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT ID FROM EMPLOYEE WHERE [GROUP]=", idTeam);

			CNorleraDataReader reader = siState.Connection.ExecuteReader(sbSQL);

			while (reader.Read())
			{
				idList.Add(reader.GetID("ID"));
			}

			reader.Close();

			return idList;
		}

		/// <summary>
		/// Joins EMPLOYEE to RATE twice, once for wage and once for charge. If the employee is
		/// missing, or either rate ID has no RATE row, no row comes back and every output is zero.
		/// </summary>
		public static void GetTeamAndRatesForEmployee(TRACKIT_ID idEmployee, out TRACKIT_ID idTeam, out TRACKIT_ID idWage, out TRACKIT_ID idCharge, out double dWage, out double dCharge, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			sbSQL.Append("SELECT EMPLOYEE.[GROUP],WAGE.ID AS WAGID, WAGE.AMOUNT AS WAGAMOUNT, CHARGE.ID AS CHAID, CHARGE.AMOUNT AS CHAAMOUNT FROM RATE AS WAGE, RATE AS CHARGE, EMPLOYEE WHERE EMPLOYEE.WAGE=WAGE.ID AND EMPLOYEE.CHARGE=CHARGE.ID AND EMPLOYEE.ID=", idEmployee);

			CNorleraDataReader reader = conTI.ExecuteReader(sbSQL);

			if (reader.Read())
			{
				idTeam = reader.GetID("GROUP");
				idWage = reader.GetID("WAGID");
				idCharge = reader.GetID("CHAID");
				dWage = reader.GetDouble("WAGAMOUNT");
				dCharge = reader.GetDouble("CHAAMOUNT");
			}
			else
			{
				idTeam = new TRACKIT_ID(0);
				idWage = new TRACKIT_ID(0);
				idCharge = new TRACKIT_ID(0);
				dWage = 0;
				dCharge = 0;
			}

			reader.Close();
		}

		/// <summary>
		/// Reads the DAYSTART preference for this employee.
		/// </summary>
		public static string GetMyDayStartsAt(TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT DAYSTART FROM EMPPREFS WHERE EMPLOYEE=", idEmployee);
			return conTI.ExecuteScalarString(sbSql);
		}

		/// <summary>
		/// Writes one child element for each accrual row that joins to a TASK row. Each element
		/// gives the task, its name, the start date, the adjustment and the accrued amount
		/// calculated from START up to 31 December 2200.
		/// </summary>
		public static void BuildXmlForTimAttAcc(TRACKIT_ID idEmployee, TRACKIT_ID idTimAtt, CStringBuilderXML sbXML, CStateInfo siState)
		{
			sbXML.Append("<EMPLOYEETIMATTACCS>");

			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT TASK.NAME AS TASNAME, EMPLOYEETIMATTACC.* FROM EMPLOYEETIMATTACC,TASK WHERE EMPLOYEETIMATTACC.TASK=TASK.ID AND EMPLOYEE=", idEmployee);
			CNorleraDataSet ds = siState.Connection.ExecuteDataSet(sbSql);
			while (ds.Read())
			{
				sbXML.Append("<EMPLOYEETIMATTACC");
				TRACKIT_ID idTask = ds.GetID("TASK");
				sbXML.Append(" TASK=\"", idTask);
				sbXML.Append("\" TASNAME=\"", ds.GetString("TASNAME"));
				DateTime dAccrualStart = ds.GetDate("START");
				// Used as the fixed end date for every calculation in this method.
				DateTime dAccrualEnd = new DateTime(2200, 12, 31);
				sbXML.Append("\" START=\"", dAccrualStart);

				bool bAutoAdjusted;
				double dAdjustment = ds.GetDouble("ADJUSTMENT");
				double dAccrual = CTimeAndAttendance.CalculateAccrualTime(idEmployee, idTask, idTimAtt, false, dAccrualStart, dAccrualEnd, true, out bAutoAdjusted, siState);
				// After an automatic adjustment, the stored ADJUSTMENT is read again, so the
				// output shows the value after the calculation instead of the one fetched before
				// it.
				if (bAutoAdjusted) 
				{ 
					// Reuses the builder; Clear drops the earlier SELECT text.
					sbSql.Clear();
					sbSql.Append("SELECT ADJUSTMENT FROM EMPLOYEETIMATTACC WHERE EMPLOYEE=", idEmployee);
					sbSql.Append(" AND TASK=", idTask);
					CNorleraDataSet sbTemp = siState.Connection.ExecuteDataSet(sbSql);
					// Moves to the single row selected for this employee and task.
					sbTemp.Read();
					dAdjustment = sbTemp.GetDouble("ADJUSTMENT");
				}
				sbXML.Append("\" ADJUSTMENT=\"", dAdjustment);
				sbXML.Append("\" ACCRUED=\"", dAccrual);
				sbXML.Append("\"/>");
			}

			sbXML.Append("</EMPLOYEETIMATTACCS>");
		}

		/// <summary>
		/// Reads the EMPLOYEE and TIMATT attributes from the first element and rejects employee -1.
		/// In one batch it deletes the employee's accrual rows, sets EMPLOYEE.TIMATT, and inserts
		/// one row for each task of the new plan with start date now and adjustment 0. It then
		/// returns the rebuilt accrual XML.
		/// </summary>
		[WMSupport()]
		public static string ChangeAccrual(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
			// A single Read positions the reader on the root element, whose attributes are read
			// next.
			reader.Read();

			TRACKIT_ID idEmployee = reader.GetAttID("EMPLOYEE");
			TRACKIT_ID idNewTimAtt = reader.GetAttID("TIMATT");

			// employee id must be valid
			if (idEmployee == -1) 
			{ 
				// Checks only for -1, not whether the row exists.
				throw new CTIAPIException(CTIResource.GetString("IDS_CHANGE_ACCRUAL_EMPLOYEE_INVALID")); 
			}

			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CTimeAndAttendance.BuildSQLForEmployeeTimAttAccDelete(idEmployee, sbSql);

			// change employee's timattid
			sbSql.Append("UPDATE EMPLOYEE SET TIMATT=", idNewTimAtt);
			sbSql.Append(" WHERE ID=", idEmployee);
			sbSql.Append(";");

			// add new records
			sbSql.Append("INSERT INTO EMPLOYEETIMATTACC SELECT ", idEmployee);
			// INSERT…SELECT copies every task listed in TIMATTACC for the new plan.
			sbSql.Append(", TASK, '", DateTime.Now);
			sbSql.Append("', 0 FROM TIMATTACC WHERE TIMATT=", idNewTimAtt);
			sbSql.Append(";");

			CNorleraConnection conTI = siState.Connection;
			// Runs the delete, the TIMATT update and the insert in one call.
			conTI.ExecuteNonQuery(sbSql);

			CStringBuilderXML sbXML = new CStringBuilderXML(false);

			BuildXmlForTimAttAcc(idEmployee, idNewTimAtt, sbXML, siState);
			reader.Close();

			return sbXML;
		}

		/// <summary>
		/// Turns each ADJUSTACCRUAL element into an UPDATE of that employee and task's START and
		/// ADJUSTMENT, then runs them as one batch. The returned XML covers only the employee of
		/// the last such element, or -1 if there was none.
		/// </summary>
		[WMSupport()]
		public static string AdjustAccrual(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);

			TRACKIT_ID idEmployee = new TRACKIT_ID(-1), idTask;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CTRACKIT_IDList empIds = new CTRACKIT_IDList();
			CTRACKIT_IDList taskIds = new CTRACKIT_IDList();
			while (reader.Read())
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_ADJUSTACCRUAL)
				{
					// Overwritten by each element, which is why the balances below belong to the
					// last employee read.
					idEmployee = reader.GetAttID("EMPLOYEE");
					idTask = reader.GetAttID("TASK");
					reader.GetAttDate("START");
					reader.GetAttDouble("ADJUSTMENT");
					// The START and ADJUSTMENT attributes are read again here to build the
					// statement.
					sbSql.Append("UPDATE EMPLOYEETIMATTACC SET START='", reader.GetAttDate("START"));
					sbSql.Append("', ADJUSTMENT=", reader.GetAttDouble("ADJUSTMENT"));
					sbSql.Append(" WHERE EMPLOYEE=", idEmployee);
					sbSql.Append(" AND TASK=", idTask);
					sbSql.Append(";");
					empIds.Add(idEmployee);
					taskIds.Add(idTask);
				}
			}

			CNorleraConnection conTI = siState.Connection;
			conTI.ExecuteNonQuery(sbSql);

			// new accrual balances for the last employee read
			TRACKIT_ID idTimAtt = GetTimAttFromID(idEmployee, conTI);

			CStringBuilderXML sbXML = new CStringBuilderXML(false);

			// Looks up the employee's current plan first, so the rebuilt XML uses their present
			// TIMATT.
			BuildXmlForTimAttAcc(idEmployee, idTimAtt, sbXML, siState);
			reader.Close();

			return sbXML;
		}

		/// <summary>
		/// Calculates the accrual for the given EMPLOYEE and TASK between FROM and TO, using the
		/// employee's current plan. The amount is discarded and only the auto-adjust flag is
		/// returned, as T or F inside a results element.
		/// </summary>
		[WMSupport()]
		public static string ExceededAccrualLimit(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
			CNorleraConnection conTI = siState.Connection;
			reader.Read();
			TRACKIT_ID idEmpID = reader.GetAttID("EMPLOYEE");
			TRACKIT_ID idTimAttID = GetTimAttFromID(idEmpID, conTI);
			bool bAutoAdjusted;
			// Reads EMPLOYEE again from the attribute; it is the same value as idEmpID.
			CTimeAndAttendance.CalculateAccrualTime(reader.GetAttID("EMPLOYEE"), reader.GetAttID("TASK"), idTimAttID, true, reader.GetAttDate("FROM"), reader.GetAttDate("TO"), reader.GetAttBool("AUTOADJUST"), out bAutoAdjusted, siState);
			CStringBuilderXML sbXML = new CStringBuilderXML(false);
			sbXML.AppendStartTag(CONSTANTS.XMLTAG_RESULTS);
            // Writes T when the calculation reports an automatic adjustment, otherwise F.
            sbXML.Append(bAutoAdjusted ? "T" : "F");
			sbXML.AppendEndTag(CONSTANTS.XMLTAG_RESULTS);

			reader.Close();
			return sbXML;
		}

		/// <summary>
		/// Returns "Last, First" with trailing spaces trimmed from each part.
		/// </summary>
		public static string GetEmployeeNameFromID(TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT RTRIM([LAST]) + ', ' + RTRIM([FIRST]) FROM EMPLOYEE WHERE ID=", idEmployee);
			return conTI.ExecuteScalarString(sbSql);
		}

		/// <summary>
		/// Returns the employee's current time-and-attendance plan ID.
		/// </summary>
		public static TRACKIT_ID GetTimAttFromID(TRACKIT_ID idEmployee, CNorleraConnection conTI)
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT TIMATT FROM EMPLOYEE WHERE ID=", idEmployee);
			return conTI.ExecuteScalarID(sbSql);
		}

		/// <summary>
		/// Opens and closes its own connection from ciConnInfo instead of using a session. It
		/// checks the four fields, replacing the employee tag with "Employee" in the messages, then
		/// overwrites any row whose four fields are all the literal 'create'. If no row matches,
		/// nothing changes and no error is raised.
		/// </summary>
		public static string CreateAdmin(string sXml, CConnectionInfo ciConnInfo)
		{
		    // Starts as null so the finally block can tell whether a connection was ever created.
		    CNorleraConnection conTI = null;

		    try
		    {
		        conTI = new CNorleraConnection(ciConnInfo);
		        conTI.Open();

		        CStringBuilderSQL sbSQL = new CStringBuilderSQL();

		        CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
		        // A single Read positions the reader on the element that carries the attributes.
		        reader.Read();

		        string sFirst = reader["FIRST"];
		        string sLast = reader["LAST"];
		        string sUserID = reader["USERID"];
		        string sPassword = reader["PASSWORD"];

		        // check for a valid first name
		        if (sFirst.Trim() == "")
		        {
		            // Replaces the tag placeholder in the message with the plain word "Employee".
		            string sError = CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_FIRST_NAME").Replace(CONSTANTS.CT_TAG_EMPLOYEE, "Employee");
		            throw new CTIAPIException(sError, 100);
		        }

		        // check for a valid last name
		        if (sLast.Trim() == "")
		        {
		            string sError = CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_LAST_NAME").Replace(CONSTANTS.CT_TAG_EMPLOYEE, "Employee");
		            throw new CTIAPIException(sError, 101);
		        }

		        // check for a valid userid
		        if (sUserID.Trim() == "")
		        {
		            string sError = CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_USERID").Replace(CONSTANTS.CT_TAG_EMPLOYEE, "Employee");
		            throw new CTIAPIException(sError, 102);
		        }

		        // check for a valid password
		        if (sPassword.Trim() == "")
		        {
		            string sError = CTIResource.GetString("IDS_VALIDATE_EMPLOYEE_PASSWORD").Replace(CONSTANTS.CT_TAG_EMPLOYEE, "Employee");
		            throw new CTIAPIException(sError, 103);
		        }

		        sbSQL.Append("UPDATE EMPLOYEE SET [FIRST]='", sFirst);
		        sbSQL.Append("', [LAST]='", sLast);
		        sbSQL.Append("', USERID='", sUserID);
		        sbSQL.Append("', PASSWORD='", sPassword);
		        // Only a row whose four fields all still hold the literal 'create' is changed.
		        sbSQL.Append("' WHERE [FIRST]='create' AND [LAST]='create' AND USERID='create' AND PASSWORD='create'");

		        // execute the UPDATE statement
		        conTI.ExecuteNonQuery(sbSQL);
		    }
		    catch (Exception e)
		    {
		        // Only the message is passed on, so codes 100–103 thrown above are not kept.
		        throw new CTIAPIException(e.Message);
		    }
		    finally
		    {
		        // Closes the connection on both the success and the failure path.
		        if (conTI != null)
		        {
		            conTI.Close();
		        }
		    }

			return "";
		}

        /// <summary>
        /// For each ID it fetches the employee with GetInfo, turns that into Save input through
        /// CCopyValues.GetSaveXml, and saves it inside an EMPLOYEES wrapper. It collects the insert
        /// results into one result element.
        /// </summary>
        [WMSupport(Transacted = true, ValidateXml = true)]
        public static string Copy(string sXml, CStateInfo siState)
        {
            CTRACKIT_IDList employeeIdsToCopy = ParseIDSchema(sXml);
            XmlDocument doc = new XmlDocument();
            CStringBuilderXML sbGetInfo = new CStringBuilderXML(false);
            CStringBuilderXML sbXmlResult = new CStringBuilderXML(false);

            CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_EMPLOYEES, sbXmlResult);
            Int32 iEmployeeCount = employeeIdsToCopy.Count;

            CStringBuilderXML sbTempXml = new CStringBuilderXML(false);
            for (Int32 iEmployee = 0; iEmployee < iEmployeeCount; iEmployee++)
            {
                sbGetInfo.Clear();
                // Builds a GetInfo request for one ID from the header and footer constants.
                sbGetInfo.Append(CONSTANTS.XML_GETINFO_HEADER, employeeIdsToCopy[iEmployee]);
                sbGetInfo.Append(CONSTANTS.XML_GETINFO_FOOTER);
                string xmlInfo = GetInfo(sbGetInfo, siState);
                string copyXml = CCopyValues.GetSaveXml(xmlInfo, siState);

                sbTempXml.Clear();
                // Wraps the copied employee in the EMPLOYEES element that Save reads.
                sbTempXml.Append("<Employee:EMPLOYEES xmlns:Employee=\"http://www.tracker.example/schemas/employee.xsd\">");
                sbTempXml.Append(copyXml);
                sbTempXml.Append("</Employee:EMPLOYEES>");

                string xmlResult = Save(sbTempXml, siState);
                // LoadXml replaces the document's earlier content on each pass.
                doc.LoadXml(xmlResult);

                // Selects the insert results from Save's reply; only their inner markup is
                // appended.
                XmlNode sb = doc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_EMPLOYEES));
                sbXmlResult.Append(sb.InnerXml);
            }

            // Closes the result element opened before the loop.
            CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_EMPLOYEES, sbXmlResult);
            return sbXmlResult;
        }

        /// <summary>
        /// Builds the candidate from COPY_GENERAL_COPY_OF with counter 1, 2, … and the decrypted
        /// ID, upper-cases it, and returns the first one IsUserIdUnique accepts, encrypted. It
        /// throws code 4 when the USERID column's MaxLength is below four times the candidate's
        /// length.
        /// </summary>
        public static string GetUserIDCopyOfString(string sEncryptedUserId, CStateInfo siState)
        {
            string sOriginal = CEncryption.Decrypt(sEncryptedUserId);
            CNorleraConnection conTI = siState.Connection;
            
            int loopCount = 1;
            string sMakeUnique;
            while(true)
            {
                sMakeUnique = String.Format(CONSTANTS.COPY_GENERAL_COPY_OF, loopCount, sOriginal);
                sMakeUnique = sMakeUnique.ToUpper();

                // check for a length problem / at the end we need the truncated string to match and it needs to fit in the DB
                DataSet ds = CDatabase.GetTableSchema("EMPLOYEE", siState);
                // The table schema is fetched again on every pass of the loop.
                DataColumn dc = ds.Tables[0].Columns["USERID"];
                // For example, a 12-character candidate needs a MaxLength of at least 48. The
                // candidate grows when the counter gains digits, so a later pass can throw even if
                // the first one passed.
                if (dc.MaxLength < (sMakeUnique.Length * 4))
                {
                    throw new CTIAPIException(CTIResource.GetString("IDS_COPY_TOO_LONG"), 4);
                }

                // Stops at the first candidate that matches no stored ID.
                if (IsUserIdUnique(sMakeUnique, conTI))
                {
                    break;
                }
                // Goes on to the next numbered candidate.
                loopCount++;
            }

            // The stored form is encrypted, the same as the input.
            return CEncryption.Encrypt(sMakeUnique);
        }

        /// <summary>
        /// Decrypts every stored ID with ID 100 or above and compares each with sUserID. Unlike
        /// ValidateData, no row is excluded. The comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool IsUserIdUnique(string sUserID, CNorleraConnection conTI)
        {
            CStringBuilderSQL sbuilderSQL = new CStringBuilderSQL();
            sbuilderSQL.Append("SELECT USERID FROM EMPLOYEE WHERE ID >= 100");

            CNorleraDataReader dataReader = conTI.ExecuteReader(sbuilderSQL);
            while (dataReader.Read())
            {
                string userId = dataReader.GetString("USERID");
                string decryptedUserId = CEncryption.Decrypt(userId);

                if (sUserID == decryptedUserId)
                {
                    // Closed before the early return, because the reader is not in a using or
                    // finally block.
                    dataReader.Close();
                    return false;
                }
            }

            dataReader.Close();
            return true;
        }
	}
}
