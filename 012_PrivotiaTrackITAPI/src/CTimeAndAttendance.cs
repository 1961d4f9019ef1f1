/*
 * Stores time and attendance rules with their per-task accrual settings, and computes an
 * employee's accrued balance for a task. Save reads rule XML, inserts or updates TIMATT rows
 * through Insert and Update (both checked by ValidateData), and passes each nested accrual list to
 * SaveAccrualRules, which rewrites TIMATTACC and keeps EMPLOYEETIMATTACC in step with the rule's
 * tasks. GetInfo returns a rule as XML, and Copy chains GetInfo, CCopyValues.GetSaveXml and Save
 * to duplicate rules. CalculateAccrualTime reads an employee's start date and adjustment, gets
 * hour-based rule amounts from GetAccrualAmounts, then works out earned minus used time in one
 * scalar SQL query and can cap the result. Each method builds its SQL in a CStringBuilderSQL and
 * runs it on the connection held by the CStateInfo.
 */
#region Using directives

using System;
using System.Xml;

using Privotia.Shared;

#endregion

namespace Privotia.TrackITAPI
{
    /// <summary>
    /// All members are static and keep no state of their own; each call gets its database
    /// connection and audit level from the CStateInfo it is passed.
    /// </summary>
    public class CTimeAndAttendance : CTrackITAPIBO
    {
        #region Private Methods

        //*************************************************************************
        //* Name: SaveEmployeeTimAttAcc
        //* Parameters:
        //*		String, XML
        //*		TRACKIT_ID, Employee ID
        //* Returns: 
        //*		Save result XML.
        //* Description: 
        //*		Saves employee time and attendance accruals.
        //* Notice:
        //*		No ValidateData() call
        //*************************************************************************
        public static Boolean SaveEmployeeTimAttAcc(string sXML, TRACKIT_ID idEmployee, CStateInfo siState)
        {
            // All statements go into one batch: first a delete of every accrual row for the
            // employee, then one insert per accrual element. The employee therefore ends up with
            // exactly the rows in the XML.
            CStringBuilderSQL sbSqlQry = new CStringBuilderSQL();

            // Because the delete runs first, a save replaces the employee's rows instead of
            // merging with them; XML with no accrual elements leaves the employee with none.
            BuildSQLForEmployeeTimAttAccDelete(idEmployee, sbSqlQry);
            CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXML, XmlNodeType.Element, null);
            while (reader.Read())
            {
                // Only elements with the employee accrual tag add an insert; every other node is
                // skipped.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_EMPLOYEETIMATTACC)
                {
                    TRACKIT_ID idTask = reader.GetAttID("TASK");
                    double dblAdjustment = reader.GetAttDouble("ADJUSTMENT");

                    // The VALUES list is positional (employee, task, start date, adjustment), so
                    // it depends on the column order of EMPLOYEETIMATTACC. CalculateAccrualTime
                    // later reads START and ADJUSTMENT from these rows.
                    sbSqlQry.Append("INSERT INTO EMPLOYEETIMATTACC VALUES (", idEmployee);
                    sbSqlQry.Append(",", idTask);
                    // The date is written as a quoted literal; the closing quote comes at the
                    // start of the next Append.
                    sbSqlQry.Append(",'", reader.GetAttDate("START"));
                    sbSqlQry.Append("',", dblAdjustment);
                    sbSqlQry.Append(");");
                }
            }
            // The delete and all inserts run in a single call. The method returns true whenever no
            // exception is thrown.
            siState.Connection.ExecuteNonQuery(sbSqlQry);
            reader.Close();
            return true;
        }

	    //*************************************************************************
		//* Name: BuildSQLForEmployeeTimAttAccDelete
		//* Parameters:
		//*		int, idEmployee
		//* Returns: 
		//*		Nothing
		//* Description: 
		//*		Build the SQL statement to delete employee time and attendance accruals.
		//*************************************************************************
        public static void BuildSQLForEmployeeTimAttAccDelete(TRACKIT_ID idEmployee, CStringBuilderSQL sbSql)
        {
            // Deletes the employee's rows for every task. The caller adds further statements to
            // the same builder after the separator.
            sbSql.Append("DELETE FROM EMPLOYEETIMATTACC WHERE EMPLOYEE=", idEmployee); 

            // Set the command separator
            sbSql.Append(";");
        }

		//*************************************************************************
		//* Name: CalculateAccrualTime
		//* Parameters:
		//*		TRACKIT_ID, employee id
		//*		TRACKIT_ID, task id
		//*		TRACKIT_ID, time and attendance rule id
		//*     boolean, include temp trans
		//*     DateTime, date from (optional if temp trans not included)
		//*     DateTime, date to (optional if temp trans not included)
		//*     bool, auto adjust
		//*     bool, out max exceeded
		//* Returns: 
		//*		Balance as double
		//* Description: 
		//*		Return balance of accrued time.
		//*************************************************************************
        internal static double CalculateAccrualTime(TRACKIT_ID idEmployee, TRACKIT_ID idTask, TRACKIT_ID idTARule, bool bIncludeTempTrans, DateTime dFrom, DateTime dTo, bool bAutoAdjust, out bool bMaxExceeded, CStateInfo siState)
        {
            // sbSQL holds the main scalar query. The other two builders hold the overtime filter
            // chosen by accrual type: one phrased on TRANS columns, one on the OVERTIME aliases
            // used for TEMPTRANS.
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();
            CStringBuilderSQL sbOTCostSQL = new CStringBuilderSQL();
            CStringBuilderSQL sbOTRateSQL = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;
			// Set before any return so the out parameter is assigned on the early exit too.
			bMaxExceeded = false;

            // Get start date and adjustment of employee
            sbSQL.Append("SELECT START,ADJUSTMENT FROM EMPLOYEETIMATTACC WHERE EMPLOYEE=", idEmployee);
            // Only the first matching row is read, so one row per employee and task is assumed.
            sbSQL.Append(" AND TASK=", idTask);
            CNorleraDataReader drTrans = conTI.ExecuteReader(sbSQL);
            // An employee with no accrual row for the task has a balance of 0, and the rule is
            // never consulted.
            if (!drTrans.Read())
            {
                drTrans.Close();
                return 0;
            }
            double dbAdjustment = drTrans.GetDouble("ADJUSTMENT");
            DateTime dStart = drTrans.GetDate("START");
            drTrans.Close();
            sbSQL.Clear();

            // Get accrual info
            double dbAccrualAmount;
            double dbMaxAmount;
            double dbWorkAmount;
            string sWorkAmountUnit;
            string sAccrualType;
            // The bool result is ignored. If the rule has no entry for this task, the zeroed
            // outputs from GetAccrualAmounts are used as they are.
            GetAccrualAmounts(idTARule, idTask, idEmployee, dStart, out dbAccrualAmount, out dbMaxAmount, out dbWorkAmount, out sWorkAmountUnit, out sAccrualType, siState);

            // Hour and day work units earn by blocks of recorded time. Any other unit takes the
            // else branch, where the work amount already holds a count of elapsed periods.
            // Example: month unit, work amount 3, 7 months since start gives 2, and an accrual
            // amount of 8 gives SELECT 16.
            if (sWorkAmountUnit == CONSTANTS.TA_UNIT_HOUR_CODE || sWorkAmountUnit == CONSTANTS.TA_UNIT_DAY_CODE)
            {
                // Total up entries from translist
                sbSQL.Append("SELECT TOP 1(SELECT FLOOR(ISNULL(SUM(TOTAL),0)/", dbWorkAmount);
                sbSQL.Append(")*", dbAccrualAmount);
                sbSQL.Append(" FROM TRANS WHERE EMPLOYEE=", idEmployee);
                sbSQL.Append(" AND PROJECT<>", 99L);
                sbSQL.Append(" AND [DATE]>='", dStart);
                sbSQL.Append("' ");

                // The accrual type decides which overtime cost and rate values count as earning
                // time. A type that matches none of these branches leaves both fragments empty, so
                // no overtime filter is applied.
                if (sAccrualType == CONSTANTS.TA_ACCRUE_REGULAR_CODE)
                {
                    // Regular: cost multiplier exactly 1 and rate 0 or 1. The TEMPTRANS form tests
                    // the same values on the joined OVERTIME rows' PRORATE.
                    sbOTCostSQL.Append(" AND (OTCOST=1 AND (OTRATE=1 OR OTRATE=0)) ");
                    sbOTRateSQL.Append(" AND (OVTCOST.PRORATE=1 AND (OVTRATE.PRORATE=1 OR OVTRATE.PRORATE=0))");
                }
                else if (sAccrualType == CONSTANTS.TA_ACCRUE_OVERTIME_CODE)
                {
                    // Overtime: the cost multiplier is neither 0 nor 1, or the rate is neither 0
                    // nor 1. This is the complement of the regular filter.
                    sbOTCostSQL.Append(" AND ((OTCOST<>0 AND OTCOST<>1) OR (OTRATE<>1 AND OTRATE<>0))");
                    sbOTRateSQL.Append(" AND ((OVTCOST.PRORATE<>0 AND OVTCOST.PRORATE<>1) OR (OVTRATE.PRORATE<>1 AND OVTRATE.PRORATE<>0))");
                }
                else if (sAccrualType == CONSTANTS.TA_ACCRUE_REGBOTH_CODE)
                {
                    sbOTCostSQL.Append(" AND (OTCOST<>0)");
                    sbOTRateSQL.Append(" AND (OVTCOST.PRORATE<>0)");
                }
                else if (sAccrualType == CONSTANTS.TA_ACCRUE_FLEX_CODE)
                {
                    sbOTCostSQL.Append(" AND (OTCOST=0)");
                    sbOTRateSQL.Append(" AND (OVTCOST.PRORATE=0)");
                }
                else if (sAccrualType == CONSTANTS.TA_ACCRUE_FLEXBOTH_CODE)
                {
                    sbOTCostSQL.Append(" AND ((OTCOST=0 OR OTCOST=1) AND (OTRATE=1 OR OTRATE=0))");
                    sbOTRateSQL.Append(" AND ((OVTCOST.PRORATE=0 OR OVTCOST.PRORATE=1) AND (OVTRATE.PRORATE=1 OR OVTRATE.PRORATE=0))");
                }
                // The ")" closes the "(SELECT" that opened the TRANS subquery.
                sbSQL.Append(sbOTCostSQL, ")");

                // Temporary entries are limited to the dFrom..dTo range (both ends inclusive)
                // instead of the start date, so dFrom and dTo matter only when this flag is set.
                if (bIncludeTempTrans)
                {
                    // Same block formula as for TRANS, but TEMPTRANS is joined to OVERTIME twice:
                    // once through its cost id and once through its rate id.
                    sbSQL.Append(" + (SELECT FLOOR(ISNULL(SUM(TOTAL),0)/", dbWorkAmount);
                    sbSQL.Append(")*", dbAccrualAmount);
                    sbSQL.Append(" FROM TEMPTRANS,OVERTIME AS OVTCOST,OVERTIME AS OVTRATE WHERE OVTCOST.ID=TEMPTRANS.OTCOSTID AND OVTRATE.ID=TEMPTRANS.OTRATEID AND TEMPTRANS.EMPLOYEE=", idEmployee);
                    sbSQL.Append(" AND PROJECT<>", 99L);
                    sbSQL.Append(" AND [DATE]>='", dFrom);
                    sbSQL.Append("' AND [DATE]<='", dTo);
                    sbSQL.Append("' ");
                    sbSQL.Append(sbOTRateSQL);
                    sbSQL.Append(")");
                }
            }
            else
                sbSQL.Append("SELECT ", dbWorkAmount * dbAccrualAmount);
            // Both branches subtract time taken: project 99 rows for this task since the start
            // date. Continuing the example, 4 earned minus 1.5 taken gives 2.5.
            sbSQL.Append(" - (SELECT ISNULL(SUM(TOTAL),0) FROM TRANS WHERE EMPLOYEE=", idEmployee);
            sbSQL.Append(" AND TASK=", idTask);
            sbSQL.Append(" AND PROJECT=", 99L);
            sbSQL.Append(" AND [DATE]>='", dStart);
            sbSQL.Append("') ");

            // Temporary time taken is counted from the start date, not from dFrom..dTo.
            if (bIncludeTempTrans)
            {
                sbSQL.Append(" - (SELECT ISNULL(SUM(TOTAL),0) FROM TEMPTRANS WHERE EMPLOYEE=", idEmployee);
                sbSQL.Append(" AND TASK=", idTask);
                sbSQL.Append(" AND PROJECT=", 99L);
                sbSQL.Append(" AND DATE>='", dStart);
                sbSQL.Append("') ");
            }
            sbSQL.Append(" AS TOTAL");
            // The stored adjustment is added after the query. For example, 2.5 + 1 gives a balance
            // of 3.5.
            double dbBalance = conTI.ExecuteScalarDouble(sbSQL) + dbAdjustment;

            // Cap it    
            if (dbMaxAmount != 0)
            {
                // A max amount of 0 means no cap, so this check only runs for a non-zero max.
                if (dbBalance > dbMaxAmount)
                {
                    bMaxExceeded = true;
                    if (bAutoAdjust)
                    {
                        // The excess is taken off the stored adjustment so later calls return the
                        // max as well. Example: balance 45, max 40, adjustment 3 gives a new
                        // adjustment of -2 and a balance of 40. Without auto adjust, the uncapped
                        // balance is returned with bMaxExceeded set.
                        dbAdjustment -= (dbBalance - dbMaxAmount);
                        dbBalance = dbMaxAmount;
                        sbSQL.Clear();
                        sbSQL.Append("UPDATE EMPLOYEETIMATTACC SET ADJUSTMENT=", dbAdjustment);
                        sbSQL.Append(" WHERE TASK=", idTask);
                        sbSQL.Append(" AND EMPLOYEE=", idEmployee);
                        conTI.ExecuteNonQuery(sbSQL);
                    }
                }
            }

            return dbBalance;
        }

		//*************************************************************************
		//* Name: GetAccrualAmounts
		//* Parameters:
		//*		TRACKIT_ID, ta rule id
		//*     TRACKIT_ID, task id
		//*     TRACKIT_ID, employee id
		//*     DateTime, start
		//*     double, accrual amount
		//*     double, max amount
		//*     double, work amount
		//*     string, work amount unit
		//*     string, accrual type
		//* Returns: 
		//*		bool, success
		//* Description: 
		//*		Return values for accruals.
		//*************************************************************************
        internal static bool GetAccrualAmounts(TRACKIT_ID idTARule, TRACKIT_ID idTask, TRACKIT_ID idEmployee, DateTime dStart, out double dAmount, out double dMaxAmount, out double dWorkAmount, out string sWorkAmountUnit, out string sAccrualType, CStateInfo siState)
        {
            // Every output is zeroed first so all out parameters are assigned when the method
            // returns false.
            dAmount = dMaxAmount = dWorkAmount = 0;
            sWorkAmountUnit = sAccrualType = "";
            CNorleraConnection conTI = siState.Connection;
            CStringBuilderSQL sbSQL = new CStringBuilderSQL();

            sbSQL.Append("SELECT * FROM TIMATTACC WHERE TIMATT=", idTARule);
            sbSQL.Append(" AND TASK=", idTask);
            CNorleraDataReader dr = conTI.ExecuteReader(sbSQL);
            // If the rule has no TIMATTACC row for the task, the method returns false with the
            // zeroed outputs.
            if (!dr.Read())
            {
                dr.Close();
                return false;
            }

            double dbAccrualAmount = dr.GetDouble("ACCAMOUNT");
            string sAccrualUnit = dr.GetString("ACCUNIT");
            double dbMaxAmount = dr.GetDouble("MAXAMOUNT");
            string sMaxUnit = dr.GetString("MAXUNIT");
            double dbWorkAmount = dr.GetDouble("WORAMOUNT");
            sWorkAmountUnit = dr.GetString("WORUNIT");
            // The work unit and accrual type are passed to the caller unchanged. The accrual and
            // max units are used only here, to convert amounts to hours.
            sAccrualType = dr.GetString("TYPE");
            dr.Close();
            sbSQL.Clear();

            // When every unit is hours, the stored values are returned as they are and the
            // employee's HOURS lookup is skipped.
            if (sAccrualUnit == CONSTANTS.TA_UNIT_HOUR_CODE && sMaxUnit == CONSTANTS.TA_UNIT_HOUR_CODE && sWorkAmountUnit == CONSTANTS.TA_UNIT_HOUR_CODE)
            {
                // Everything in hours, nothing else to calculate
                dAmount = dbAccrualAmount;
                dMaxAmount = dbMaxAmount;
                dWorkAmount = dbWorkAmount;
                return true;
            }

            sbSQL.Append("SELECT HOURS FROM EMPLOYEE WHERE ID=", idEmployee);
            // EMPLOYEE.HOURS is the multiplier that turns every day amount below into hours.
            double dbHours = conTI.ExecuteScalarDouble(sbSQL);

            // calculate max in hours
            if (sMaxUnit == CONSTANTS.TA_UNIT_DAY_CODE)
                dMaxAmount = dbMaxAmount * dbHours;
            else
                dMaxAmount = dbMaxAmount;

            // A percentage is divided by 100, and also multiplied by the employee's hours when the
            // work unit is days. Example: 5% with an 8-hour employee gives 0.4. An accrual unit
            // that matches no branch leaves dAmount at 0.
            if (sAccrualUnit == CONSTANTS.TA_UNIT_PERCENTAGE_CODE)
                if (sWorkAmountUnit == CONSTANTS.TA_UNIT_DAY_CODE)
                    dAmount = dbAccrualAmount / 100 * dbHours;
                else
                    dAmount = dbAccrualAmount / 100;
            else if (sAccrualUnit == CONSTANTS.TA_UNIT_HOUR_CODE)
                dAmount = dbAccrualAmount;
            else if (sAccrualUnit == CONSTANTS.TA_UNIT_DAY_CODE)
                dAmount = dbAccrualAmount * dbHours;

            // Month and year units give a count of whole periods from the start date to now, not
            // hours. Example: 30 months, year unit, work amount 2: 30/12 is 2 in integer division,
            // 2/2 is 1, so dWorkAmount is 1.
            if (sWorkAmountUnit == CONSTANTS.TA_UNIT_HOUR_CODE)
                dWorkAmount = dbWorkAmount;
            else if (sWorkAmountUnit == CONSTANTS.TA_UNIT_DAY_CODE)
                dWorkAmount = dbWorkAmount * dbHours;
            else if (sWorkAmountUnit == CONSTANTS.TA_UNIT_MONTH_CODE)
                dWorkAmount = (int)(CalculateDifferenceInMonths(dStart, DateTime.Now) / dbWorkAmount);
            else if (sWorkAmountUnit == CONSTANTS.TA_UNIT_YEAR_CODE)
                dWorkAmount = (int)((CalculateDifferenceInMonths(dStart, DateTime.Now) / 12) / dbWorkAmount);

            return true;
        }

		//*************************************************************************
		//* Name: CalculateDifferenceInMonths
		//* Parameters:
		//*		DateTime, from
		//*     DateTime, to
		//* Returns: 
		//*		int difference in months
		//* Description: 
		//*		Return the differences in months between two dates.
		//*************************************************************************
        public static int CalculateDifferenceInMonths(DateTime dFrom, DateTime dTo)
        {
            int nMonth;
            int nYear;
            int nMaxDay = dTo.Day; // this is the day that we will work our way down until we have a valid date.
            int nDay;
            int nDiffInMonths = 0;

            // The time of day is dropped so only calendar dates are compared.
            dFrom = new DateTime(dFrom.Year, dFrom.Month, dFrom.Day);
            dTo = new DateTime(dTo.Year, dTo.Month, dTo.Day);

            // Steps dTo back one month at a time and counts each step that stays on or after
            // dFrom. Example: from Jan 31 to Mar 15, the first step reaches Feb 15 (count 1) and
            // the next reaches Jan 15, which is before Jan 31, so the result is 1. If dFrom is
            // after dTo, the result is 0.
            while (true)
            {
                // Set month and year
                nMonth = dTo.Month;
                nYear = dTo.Year;

                // The day is reset to the original day on every pass, so a clamp in a short month
                // is not carried forward. Example: Mar 31 steps to Feb 28 or 29, then back to Jan
                // 31.
                nDay = nMaxDay;

                // Adjust month and year
                if (nMonth == 1)
                {
                    nYear--;
                    nMonth = 12;
                }
                else
                {
                    nMonth--;
                }

                // Check if the day we want to use is more than the number of days in the month
                // we are going to use.  If so, use the last day of that month instead.
                int nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);
                // When the month is too short for the original day, its last day is used instead,
                // so the DateTime constructor always gets a valid date.
                if (nMaxDay > nDaysInMonth)
                {
                    nDay = nDaysInMonth;
                }

                // Use the adjusted dates to set up a new datetime. This new datetime represents
                // the date one month before the previous one.
                dTo = new DateTime(nYear, nMonth, nDay);

                // If this date has gone beyond the initial date then return
                // the number of months difference that we have.
                if (dTo < dFrom)
                    break;

                nDiffInMonths++;
            }

            return nDiffInMonths;
        }

        #endregion

        //*************************************************************************
        //* Name: Save, WebMethod
        //* Parameters:
        //*		String,pList
        //*			XML list of information about time and attendance rules.
        //* Returns: 
        //*		Save result XML.
        //* Description: 
        //*		Saves time and attendance rule information in pList to the database.
        //*		Will insert if ID=-1 and update if ID>-1.
        //*************************************************************************
        [WMSupport]
        public static String Save(String sXml, CStateInfo siState)
        {
            // Collects one insert or update result per rule, reported under the TIMATTS tag.
            CDBResultList dbrL = new CDBResultList();
            dbrL.ElementName = CONSTANTS.XMLTAG_TIMATTS;

            CDBResult dbr = null;
            CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
            // Holds the most recently saved rule id, which the next accruals element uses.
            // Accruals must therefore follow their rule's element in document order; accruals seen
            // before any rule are saved under id 0.
            TRACKIT_ID idTimAtt = 0;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_TIMATT)
                {
                    idTimAtt = reader.GetAttID("ID");
                    string sName = reader["NAME"];
                    string sDesc = reader["DESC"];
                    Boolean bArchive = reader.GetAttBool("ARCHIVE");
                    string sOutside = reader["OUTSIDE"];
                    Boolean bHide = reader.GetAttBool("HIDE");

                    // An ID of -1 marks a new rule, reported with the id returned by Insert. Any
                    // other ID updates the existing row.
                    if (idTimAtt == -1)
                    {
                        idTimAtt = Insert(sName, sDesc, bArchive, sOutside, bHide, siState);
                        dbr = new CDBResult(idTimAtt);
                        dbrL.AddInsertResult(dbr);
                    }
                    else
                    {
                        Update(idTimAtt, sName, sDesc, bArchive, sOutside, bHide, siState);
                        dbr = new CDBResult(idTimAtt);
                        dbrL.AddUpdateResult(dbr);
                    }
                }

                // This is a separate check, not an else. ReadOuterXml passes the whole accrual
                // list subtree to SaveAccrualRules and moves the reader past it.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_TIMATTACCS)
                {
                    SaveAccrualRules(idTimAtt, reader.ReadOuterXml(), siState);
                }
            }
            reader.Close();

            return dbrL.ToXMLDocument();
        }

        //*************************************************************************
        //* Name: Insert
        //* Parameters:
        //*		String, name
        //*     String, description
        //*     boolean, archive
        //*     string, outside
        //*     boolean, hide
        //* Returns: 
        //*		Inserted ID.
        //* Description: 
        //*		Inserts new time and attendance rule.
        //*************************************************************************
        public static TRACKIT_ID Insert(String sName, String sDescription, Boolean bArchive, String sOutside, Boolean bHide, CStateInfo siState)
        {
            CStringBuilderSQL sbSQLInsert = new CStringBuilderSQL();
            CNorleraConnection conTI = siState.Connection;
            // An id of -1 is passed to ValidateData because the new row has no id yet. A blank or
            // duplicate name throws before an id is taken.
            ValidateData(-1, sName, conTI);
            // The new id comes from CDatabase for the TIMATT table.
            TRACKIT_ID idTimAtt = CDatabase.GetNextID("TIMATT", conTI);
            String sID = idTimAtt.ToString();
            // The VALUES list is positional (id, name, description, archive, outside, hide), so it
            // depends on the TIMATT column order. Booleans are written as quoted literals.
            sbSQLInsert.Append("INSERT INTO TIMATT VALUES (", sID);
            sbSQLInsert.Append(",'", sName);
            sbSQLInsert.Append("','", sDescription);
            sbSQLInsert.Append("','", bArchive);
            sbSQLInsert.Append("','", sOutside);
            sbSQLInsert.Append("','", bHide);
            sbSQLInsert.Append("');");

            // At high audit level or above, the audit statement is added to the same batch and
            // runs in the same call as the insert.
            if ((int)siState.AuditLevel >= CONSTANTS.AUDIT_LEVEL_HIGH)
            {
                CAuditTrail.BuildSqlForAddAuditInsert("Time and Attendance", sID, sName, sbSQLInsert, siState);
            }

            conTI.ExecuteNonQuery(sbSQLInsert);

            return idTimAtt;
        }


        //*************************************************************************
        //* Name: Update
        //* Parameters:
        //*		TRACKIT_ID, id
        //*		String, name
        //*     String, description
        //*     boolean, archive
        //*     string, outside
        //*     boolean, hide
        //* Returns: 
        //*		True if row updated; false, otherwise.
        //* Description: 
        //*		Updates information for a time and attendance rule.
        //*************************************************************************
        public static Boolean Update(TRACKIT_ID idTimAtt, String sName, String sDescription, Boolean bArchive, String sOutside, Boolean bHide, CStateInfo siState)
        {
            CStringBuilderSQL sbSQLUpdate = new CStringBuilderSQL();
            CNorleraConnection conTI = siState.Connection;
            // ValidateData is given this rule's id, together with the name, for the blank and
            // uniqueness checks.
            ValidateData(idTimAtt, sName, conTI);
            String sID = idTimAtt.ToString();
            sbSQLUpdate.Append("UPDATE TIMATT SET ");
            sbSQLUpdate.Append("NAME='", sName);
            sbSQLUpdate.Append("',[DESC]='", sDescription);
            sbSQLUpdate.Append("',ARCHIVE='", bArchive);
            sbSQLUpdate.Append("',OUTSIDE='", sOutside);
            sbSQLUpdate.Append("',HIDE='", bHide);
            sbSQLUpdate.Append("' WHERE ID=", sID);
            sbSQLUpdate.Append(";");

            // Update audits at the same high threshold as Insert, again in the same batch.
            if ((int)siState.AuditLevel >= CONSTANTS.AUDIT_LEVEL_HIGH)
            {
                CAuditTrail.BuildSqlForAddAuditUpdate("Time and Attendance", sID, sbSQLUpdate, siState);
            }
            
            conTI.ExecuteNonQuery(sbSQLUpdate);
            // Returns true whenever the statement runs without an exception, whether or not a row
            // matched the id.
            return true;
        }

		//*************************************************************************
		//* Name: ValidateData, INTERFACE
		//* Parameters:
		//*		TRACKIT_ID, ID
		//*		string, name
		//*     CNorleraConnection, connection
		//* Returns: 
		//*		Throws exception if invalid fields are detected.
		//* Description: 
		//*		Validates the name of a time and attendance rule.
		//* Possible Errors:
		//*		01800 - One or more fields required
		//*		01801 - Name not unique
		//*************************************************************************
        internal static void ValidateData(TRACKIT_ID idTimAtt, string sName, CNorleraConnection conTI)
        {
            // A name that is empty or only whitespace fails with the first validation code.
            if (sName.Trim() == "")
            {
                throw new CTIAPIException(GetValidateNameError("Time and Attendance Rule"), TIAPIERROR.TIMATTVALIDATE001);
            }
            // The name must be unique in the NAME column of TIMATT; otherwise the second
            // validation code is thrown.
            if (!IsNameUnique(idTimAtt, sName, "TIMATT", "NAME", conTI))
            {
                throw new CTIAPIException(GetValidateUniqueNameError("Time and Attendance Rule"), TIAPIERROR.TIMATTVALIDATE002);
            }
        }

        //*************************************************************************
        //* Name: SaveAccrualRules, INTERFACE
        //* Parameters:
        //*		TRACKIT_ID, ID
        //*		string, xml
        //*     CStateInfo, state
        //* Returns: 
        //*		Nothing
        //* Description: 
        //*		Replaces the accrual rules of a time and attendance rule.
        //* Possible Errors:
        //*		01802 - Task used more than once
        //*************************************************************************
        internal static void SaveAccrualRules(TRACKIT_ID idTimAtt, string sXml, CStateInfo siState)
        {
            CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
            CStringBuilderSQL sbSQLInsert = new CStringBuilderSQL();
            // Deletes all of the rule's accrual settings at the start of the batch, so the XML
            // fully replaces them.
            sbSQLInsert.Append("DELETE FROM TIMATTACC WHERE TIMATT=", idTimAtt);
            sbSQLInsert.Append(";");

            // Keep track of entries we are inserting
            CTRACKIT_IDList al = new CTRACKIT_IDList();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == CONSTANTS.XMLTAG_TIMATTACC)
                {
                    TRACKIT_ID idTask = reader.GetAttID("TASK");

                    for (int i = 0; i < al.Count; i++)
                        if (al[i] == idTask)
                            throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_TIMATT_UNIQUE_TASK"), TIAPIERROR.TIMATTVALIDATE003);

                    al.Add(idTask);

                    // The VALUES list is positional: rule, task, accrual amount and unit, max
                    // amount and unit, work amount and unit, type. These are the fields
                    // GetAccrualAmounts reads back.
                    sbSQLInsert.Append("INSERT INTO TIMATTACC VALUES (", idTimAtt);
                    sbSQLInsert.Append(",", idTask);
                    sbSQLInsert.Append(",", reader.GetAttDouble("ACCAMOUNT"));
                    sbSQLInsert.Append(",'", reader["ACCUNIT"]);
                    sbSQLInsert.Append("',", reader.GetAttDouble("MAXAMOUNT"));
                    sbSQLInsert.Append(",'", reader["MAXUNIT"]);
                    sbSQLInsert.Append("',", reader.GetAttDouble("WORAMOUNT"));
                    sbSQLInsert.Append(",'", reader["WORUNIT"]);
                    sbSQLInsert.Append("','", reader["TYPE"]);
                    sbSQLInsert.Append("');");

                    // Adds an EMPLOYEETIMATTACC row (start date now, adjustment 0) for each
                    // employee on this rule who has no row for the task yet. Existing rows keep
                    // their start date and adjustment.
                    sbSQLInsert.Append("INSERT INTO EMPLOYEETIMATTACC SELECT ID, ", idTask);
                    sbSQLInsert.Append(",'", DateTime.Now);
                    sbSQLInsert.Append("', 0 FROM EMPLOYEE WHERE TIMATT=", idTimAtt);
                    sbSQLInsert.Append(" AND EMPLOYEE.ID NOT IN (SELECT EMPLOYEE FROM EMPLOYEETIMATTACC WHERE TASK=", idTask);
                    sbSQLInsert.Append(");");
                }
            }

            // Delete unused EmployeeTimAttAcc Records
            sbSQLInsert.Append("DELETE FROM EMPLOYEETIMATTACC WHERE EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE TIMATT=", idTimAtt);
            // Removes the rule's employees' rows for tasks that are no longer in the rule. It runs
            // after the inserts, so it sees the new TIMATTACC rows.
            sbSQLInsert.Append(") AND TASK NOT IN (SELECT TASK FROM TIMATTACC WHERE TIMATT=", idTimAtt);
            sbSQLInsert.Append(");");

            reader.Close();

            // The delete, the inserts, the seeding and the cleanup all run in one call.
            siState.Connection.ExecuteNonQuery(sbSQLInsert);
        }

		//*************************************************************************
		//* Name: Delete, WebMethod
		//* Parameters:
		//*		String,pList
		//*			XML list of IDs about Time and Attendance rule to be deleted.
		//* Returns: 
		//*		Empty string.
		//* Description: 
		//*		Deletes time and attendance rules.
		//*************************************************************************
        [WMSupport]
        public static String Delete(String sXml, CStateInfo siState)
        {
            // Each listed ID is deleted in turn, and an empty string is returned.
            CTRACKIT_IDList idL = ParseIDSchema(sXml);

            for (int i = 0; i < idL.Count; ++i)
            {
                Delete(idL[i], siState);
            }
            return "";
        }

		//*************************************************************************
		//* Name: Delete
		//* Parameters:
		//*		TRACKIT_ID, id
		//* Returns: 
		//*		True.
		//* Description: 
		//*		Deletes a time and attendance rule.
		//*************************************************************************
		public static Boolean Delete(TRACKIT_ID idItem, CStateInfo siState)
        {
            // An id of -1 and an id with no TIMATT row both count as deleted and return true
            // without running SQL.
            if (idItem == -1)
                return true;
            if (!ObjectExists("TIMATT", idItem, siState))
                return true;
            CStringBuilderSQL sbSQLDelete = new CStringBuilderSQL();
            String sID = idItem.ToString();

            // Deletes the rule, its accrual settings and its employees' accrual rows, then sets
            // those employees' TIMATT to 0. The EMPLOYEETIMATTACC delete finds employees through
            // EMPLOYEE.TIMATT, so the UPDATE must come after it.
            sbSQLDelete.Append("DELETE FROM TIMATT WHERE ID=", sID);
            sbSQLDelete.Append(";DELETE FROM TIMATTACC WHERE TIMATT=", sID);
            sbSQLDelete.Append(";DELETE FROM EMPLOYEETIMATTACC WHERE EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE TIMATT=", sID);
            sbSQLDelete.Append(");");
            sbSQLDelete.Append("UPDATE EMPLOYEE SET TIMATT=0 WHERE TIMATT=", sID);
            sbSQLDelete.Append(";");

            // Deletes are audited from medium level, a lower threshold than Insert and Update use.
            if ((int)siState.AuditLevel >= CONSTANTS.AUDIT_LEVEL_MEDIUM)
            {
                CAuditTrail.BuildSqlForAddAuditDelete("Time and Attendance", sID, sbSQLDelete, siState);
            }
            
            siState.Connection.ExecuteNonQuery(sbSQLDelete);
            return true;
        }

		//*************************************************************************
		//* Name: GetInfo, WebMethod
		//* Parameters:
		//*		String, Input XML
		//*			Example Input XML pList:
		//*			<TimeAndAttendanceGetInfoRequest>
		//*			  <ID>2</ID>
		//*		    </TimeAndAttendanceGetInfoRequest>
		//* Returns: 
		//*		XML containing Time and Attendance Rule information.
		//* 		Example Output String:
		//*		  <TimeAndAttendance ID="0" NAME="0" 
		//*                          DESC="0" ARCHIVE="0" OUTSIDE="0" HIDE="0">
		//*           <TimeAndAttendanceAccruals>
		//* 		      <TimeAndAttendanceAccrual TASK="0" ACCAMOUNT="0" ACCUNIT="0" 
		//*                                       MAXAMOUNT="0" MAXUNIT="0"
		//*                                       WORAMOUNT="0" WORUNIT="0" TYPE="0" TASNAME="0"/>
		//*           </TimeAndAttendanceAccruals>
		//*         </TimeAndAttendance>            
		//*************************************************************************
        [WMSupport(Transacted = false, ValidateXml = true)]
        public static String GetInfo(String sXml, CStateInfo siState)
        {
            CNorleraConnection conTI = siState.Connection;
            CStringBuilderSQL sbSQLPriInfo = new CStringBuilderSQL();
            CStringBuilderXML sbResult = new CStringBuilderXML(false);

            // The request carries a single rule ID.
            TRACKIT_ID idTimAtt = ParseGetInfoSchema(sXml);

            sbSQLPriInfo.Append("SELECT * FROM TIMATT WHERE ID=", idTimAtt);
            CNorleraDataReader drTimAtt = conTI.ExecuteReader(sbSQLPriInfo);
            try
            {
                // A missing rule throws the record-not-found error, which the catch below wraps
                // again.
                if (drTimAtt.Read())
                {
                    sbResult.AppendStartTagNoClose(CONSTANTS.XMLTAG_TIMATT);
                    sbResult.Append(" ID=\"", idTimAtt);
                    sbResult.Append("\" NAME=\"", drTimAtt.GetString("NAME"));
                    sbResult.Append("\" DESC=\"", drTimAtt.GetString("DESC"));
                    sbResult.Append("\" ARCHIVE=\"", drTimAtt.GetString("ARCHIVE"));
                    sbResult.Append("\" OUTSIDE=\"", drTimAtt.GetString("OUTSIDE"));
                    sbResult.Append("\" HIDE=\"", drTimAtt.GetString("HIDE"));
                    sbResult.Append("\">");
                    // The rule reader is closed before the accrual reader is opened on the same
                    // connection. The finally block closes it again on every path.
                    drTimAtt.Close();

                    sbResult.AppendStartTag(CONSTANTS.XMLTAG_TIMATTACCS);
                    sbSQLPriInfo.Clear();
                    // The inner join with TASK supplies TASNAME and leaves out accrual rows whose
                    // task has no TASK row.
                    sbSQLPriInfo.Append("SELECT TIMATTACC.*, TASK.NAME AS TASNAME FROM TIMATTACC,TASK WHERE TIMATTACC.TASK=TASK.ID AND TIMATTACC.TIMATT=", idTimAtt);
                    CNorleraDataReader drTimAttAccs = conTI.ExecuteReader(sbSQLPriInfo);
                    while (drTimAttAccs.Read())
                    {
                        sbResult.AppendStartTagNoClose(CONSTANTS.XMLTAG_TIMATTACC);
                        sbResult.Append(" TASK=\"", drTimAttAccs.GetID("TASK"));
                        sbResult.Append("\" ACCAMOUNT=\"", drTimAttAccs.GetDouble("ACCAMOUNT"));
                        sbResult.Append("\" ACCUNIT=\"", drTimAttAccs.GetString("ACCUNIT"));
                        sbResult.Append("\" MAXAMOUNT=\"", drTimAttAccs.GetDouble("MAXAMOUNT"));
                        sbResult.Append("\" MAXUNIT=\"", drTimAttAccs.GetString("MAXUNIT"));
                        sbResult.Append("\" WORAMOUNT=\"", drTimAttAccs.GetDouble("WORAMOUNT"));
                        sbResult.Append("\" WORUNIT=\"", drTimAttAccs.GetString("WORUNIT"));
                        sbResult.Append("\" TYPE=\"", drTimAttAccs.GetString("TYPE"));
                        sbResult.Append("\" TASNAME=\"", drTimAttAccs.GetString("TASNAME"));
                        sbResult.Append("\"/>");
                    }
                    drTimAttAccs.Close();

                    sbResult.AppendEndTag(CONSTANTS.XMLTAG_TIMATTACCS);
                    sbResult.AppendEndTag(CONSTANTS.XMLTAG_TIMATT);
                }
                else
                {
                    throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
                }
            }
            catch (System.Exception e)
            {
                throw new CTIAPIException(e.Message);
            }
            finally
            {
                drTimAtt.Close();
            }
            // The builder is returned through its conversion to String; Copy passes a
            // CStringBuilderXML to GetInfo and Save in the same way.
            return sbResult;
        }

		//*************************************************************************
		//* Name: Copy, WebMethod
		//* Parameters:
		//*		String,pList
		//*			XML list of IDs of time and attendance rules.
		//* Returns: 
		//*		Save result XML.
		//* Description: 
		//*		Copies the time and attendance rules represented by the IDs in the input XML.
		//*		Will call GetInfo and call Save.
		//* Example Input XML pList:
		//*		<TimeAndAttendanceCopyRequest>
		//*		  <ID>2</ID>
		//*		  <ID>3</ID>
		//*		</TimeAndAttendanceCopyRequest>
		//*************************************************************************
        [WMSupport(Transacted = true, ValidateXml = true)]
        public static String Copy(String sXml, CStateInfo siState)
        {
            CTRACKIT_IDList idUsersL = ParseIDSchema(sXml);
            XmlDocument xmlDoc = new XmlDocument();
            CStringBuilderXML sbIDInput = new CStringBuilderXML(false);
            CStringBuilderXML sbResult = new CStringBuilderXML(false);
            // Opens the combined result document. Each copied rule's insert results are added to
            // it inside the loop.
            CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_TIMATTS, sbResult);
            int iCount = idUsersL.Count;
            CStringBuilderXML sbSaveInput = new CStringBuilderXML(false);

            for (int i = 0; i < iCount; i++)
            {
                // Get Xml
                sbIDInput.Clear();
                // Builds a GetInfo request for one ID from the header and footer constants.
                sbIDInput.Append(CONSTANTS.XML_GETINFO_HEADER, idUsersL[i]);
                sbIDInput.Append(CONSTANTS.XML_GETINFO_FOOTER);
                // A missing ID makes GetInfo throw, and that ends the whole copy.
                String sGetInfo = GetInfo(sbIDInput, siState);

                // Transform xml
                String sSaveXml = CCopyValues.GetSaveXml(sGetInfo, siState);

                // Save xml
                sbSaveInput.Clear();
                // The transformed rule XML is wrapped in the namespaced TIMATTS root that Save is
                // given.
                sbSaveInput.Append("<TimeAndAttendance:TIMATTS xmlns:TimeAndAttendance=\"http://www.privotia.com/schemas/timeandattendance.xsd\">");
                sbSaveInput.Append(sSaveXml);
                sbSaveInput.Append("</TimeAndAttendance:TIMATTS>");
                String sSaveResult = Save(sbSaveInput, siState);

                // Process success
                xmlDoc.LoadXml(sSaveResult);
                // Only the children of Save's insert-results node are added, so the result lists
                // the new ids created by the copy.
                XmlNode xmlNode = xmlDoc.SelectSingleNode(CTrackITAPIBO.BuildInsertXPath(CONSTANTS.XMLTAG_TIMATTS));
                sbResult.Append(xmlNode.InnerXml);
            }
            CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_TIMATTS, sbResult);
            return sbResult;
        }
    }
}
