/*
 * Keeps assignment rows in the ASSIGN table and their overtime links in ASSIGNOT in step with XML
 * requests, using the connection carried by CStateInfo. Public entry points parse each request
 * with CNorleraXmlTextReader and pass keys and values to the BuildSQL* helpers. Those helpers
 * append statements to a CStringBuilderSQL instead of running them, so a caller can send a whole
 * batch in one ExecuteNonQuery. Insert building and both Update overloads call
 * ValidateMSProjectModification first, and inserts that would duplicate a row are reported in an
 * already-exists XML fragment instead. Deletes cascade through group rows by recursion, and audit
 * SQL joins the same builder when the audit level is Project or higher.
 */
using System;
using System.Text;
using System.Xml;

using Privotia;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Every method is static, and the class declares no fields, so calls share no state apart from
	/// the database and the builders handed between them.
	/// </summary>
	public class CAssignment : CTrackITAPIBO
	{
      public CAssignment() : base() { }

      /// <summary>
      /// Save Assignments
      /// </summary>
      [WMSupport()]
      static public string Save(string sXml, CStateInfo siState)
      {
         // Passes true for bValidateInserts. Inserts made here skip any project/task/employee or
         // project/group/employee combination that already has a row and report it instead.
         return Save(sXml, true, siState);
      }

      /// <summary>
      /// Save Assignments with optional validation on insert
      /// </summary>
      static public string Save(string sXml, bool bValidateInserts, CStateInfo siState)
      {
         // Collects one insert result per new assignment ID and one update result per rewritten
         // ID. ToString at the end turns it into the reply, with the already-exists fragment
         // attached as AdditionalInfo.
         CDBResultList dbrResult = new CDBResultList();
         dbrResult.ElementName = CONSTANTS.XMLTAG_ASSIGNMENTS;
         CNorleraConnection conTI = siState.Connection;

         // The ALREADYEXISTS start tag is written now and its end tag after the loop, so every
         // duplicate that Insert reports lands inside one wrapper element.
         CStringBuilderXML sbAlreadyExists = new CStringBuilderXML(false);
         sbAlreadyExists.AppendStartTag(CONSTANTS.XMLTAG_ALREADYEXISTS);
         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);

         TRACKIT_ID idAssignment;
         // These keys live outside the loop because overtime elements read after an Assignment
         // element use the project, task and employee of the most recent Assignment. Overtime
         // elements that come before any Assignment get the initial 0 values.
         TRACKIT_ID idEmployee = 0;
         TRACKIT_ID idProject = 0;
         TRACKIT_ID idTask = 0;
         TRACKIT_ID idGroup = 0;
         TRACKIT_ID idGPar = 0;
         TRACKIT_ID idTeam;
         TRACKIT_ID idCost;
         TRACKIT_ID idRate;
         bool bEst;
         bool bTransferBillable = true;
         bool bAssignEmployee;
         bool bHide;
         double dHours;
         double dAdjHours;
         double dEmployeeRate;
         double dEmployeeCost;
         double dProRate;
         double dETC;
         DateTime dtStart;
         DateTime dtFinish;
         string sWBS;
         bool bDatabaseByEmployee;
         CStringBuilderSQL sbInsertAssign = new CStringBuilderSQL();
         int iEmployeeCount;
         int iCount;

         // The PREFS setting is read once and then checked for every new assignment that asks for
         // individual employees.
         bDatabaseByEmployee = CAssignment.IsDatabaseAssigningByEmployee(conTI);

         // The first Read lands on the root element. Its ASSIGNEMPLOYEE flag decides, for the
         // whole request, whether EMPLOYEE attributes name single employees or teams.
         xtRead.Read();
         bAssignEmployee = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNEMPLOYEE);

         while (xtRead.Read())
         {
            // Only element nodes carry data; end tags, text and whitespace fall through to the
            // next Read.
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.NodeType == XmlNodeType.Element)
            {
               if (xtRead.Name == CONSTANTS.XMLTAG_ASSIGNMENT)
               {
                  // An ID equal to INSERT_OBJECT_ID asks for a new row. Any other value is taken
                  // as the ID of an existing ASSIGN row to rewrite.
                  idAssignment = xtRead.GetAttID(CONSTANTS.XMLTAG_ID);
                  idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECT);
                  idTask = xtRead.GetAttID(CONSTANTS.XMLTAG_TASK);
                  idGroup = xtRead.GetAttID(CONSTANTS.XMLTAG_GROUP);
                  idGPar = xtRead.GetAttID(CONSTANTS.XMLTAG_GPAR);
                  idEmployee = xtRead.GetAttID(CONSTANTS.XMLTAG_EMPLOYEE);

                  bEst = xtRead.GetAttBool("EST");

                  dHours = xtRead.GetAttDouble(CONSTANTS.XMLTAG_HOURS);
                  dAdjHours = xtRead.GetAttDouble(CONSTANTS.XMLTAG_ADJHOURS);

                  if (xtRead[CONSTANTS.XMLTAG_TRABILLABLE] != null)
                  {
                     bTransferBillable = xtRead.GetAttBool(CONSTANTS.XMLTAG_TRABILLABLE);
                  }
                  else
                  {
                     bTransferBillable = true; //default to true for backwards compatibility and better client experience.
                  }
                  dEmployeeRate = xtRead.GetAttDouble(CONSTANTS.XMLTAG_EMPLOYEERATE);
                  dEmployeeCost = xtRead.GetAttDouble(CONSTANTS.XMLTAG_EMPLOYEECOST);
                  dProRate = xtRead.GetAttDouble(CONSTANTS.XMLTAG_PRORATE);

                  // For inserts in team mode these XML rate, cost and ID values are replaced per
                  // member by that employee's own defaults. Updates and individual inserts use
                  // them as sent.
                  idRate = xtRead.GetAttID("RATEID");
                  idCost = xtRead.GetAttID("COSTID");
                  bHide = xtRead.GetAttBool(CONSTANTS.XMLTAG_HIDE);
                  dETC = xtRead.GetAttDouble(CONSTANTS.XMLTAG_ETC);

                  dtStart = xtRead.GetAttDate("START");
                  dtFinish = xtRead.GetAttDate("FINISH");
                  sWBS = xtRead[CONSTANTS.XMLTAG_WBS];

                  if (idAssignment == CONSTANTS.INSERT_OBJECT_ID)
                  {
                     // Requests for individual employees are refused with
                     // IDS_VALIDATE_ASSIGNMENT_VIOLATION unless PREFS holds "E". Team requests are
                     // accepted under either setting.
                     if (bAssignEmployee && !bDatabaseByEmployee)
                     {
                        throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_VIOLATION"));
                     }

                     // In team mode idEmployee is a team ID and the list holds its members, giving
                     // one insert per member. An empty team inserts nothing for this element.
                     CTRACKIT_IDList idEmployeeList = BuildAppropriateEmployeeList(bAssignEmployee, idEmployee, siState);

                     for (iEmployeeCount = idEmployeeList.Count, iCount = 0; iCount < iEmployeeCount; iCount++)
                     {
                        if (!bAssignEmployee)
                        {
                           // Each member's team, cost and rate IDs and wage and charge figures
                           // come from CEmployee, overwriting the values read from the element.
                           CEmployee.GetTeamAndRatesForEmployee(idEmployeeList[iCount], out idTeam, out idCost, out idRate, out dEmployeeCost, out dEmployeeRate, conTI);
                        }

                        // Insert runs its statement at once. It returns 0 when validation finds an
                        // existing row; that combination is then only listed in the already-exists
                        // fragment, and the check below keeps the 0 out of the results.
                        idAssignment = Insert(idProject, idTask, idGroup, idGPar, idEmployeeList[iCount], bEst, dHours, dAdjHours, bTransferBillable,
                        dEmployeeRate, dEmployeeCost, dProRate, 0, idRate, idCost, bHide, dETC, dtStart, dtFinish, sWBS, bValidateInserts, sbAlreadyExists, siState);

                        if (idAssignment != 0)
                        {
                           dbrResult.AddInsertResult(new CDBResult(idAssignment));
                        }
                     }
                  }
                  else
                  {
                     // Existing rows are rewritten from the element's attributes. An update never
                     // changes project, task, group, GPAR, employee or EST.
                     CAssignment.Update(idAssignment, dHours, dAdjHours, bTransferBillable, dEmployeeRate, dEmployeeCost, dProRate, 0, idRate, idCost, bHide, dETC, dtStart, dtFinish, sWBS, siState);
                     dbrResult.AddUpdateResult(new CDBResult(idAssignment));
                  }
               }

               // An overtime-rate element replaces the charge-type overtime links of the last
               // Assignment read. BuildSQLForAssignOvertime deletes that type for the
               // project/task/employee and inserts one ASSIGNOT row per ID in the element, and the
               // batch runs here.
               if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_ASSIGNMENT_OTRATE)
               {
                  // The shared builder is cleared so that each overtime batch carries only its own
                  // statements.
                  sbInsertAssign.Clear();
                  BuildSQLForAssignOvertime(xtRead.ReadOuterXml(), idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_CHARGE, sbInsertAssign, siState);
                  conTI.ExecuteNonQuery(sbInsertAssign);
               }

               // The same replacement is made for wage-type links. The node type is tested again
               // because a ReadOuterXml above may have moved the reader on from the element just
               // handled.
               if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_ASSIGNMENT_OTCOST)
               {
                  sbInsertAssign.Clear();
                  BuildSQLForAssignOvertime(xtRead.ReadOuterXml(), idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_WAGE, sbInsertAssign, siState);
                  conTI.ExecuteNonQuery(sbInsertAssign);
               }
            }
         }
         // The wrapper is closed before it is attached, so AdditionalInfo holds a complete element
         // even when no duplicate was found.
         sbAlreadyExists.AppendEndTag(CONSTANTS.XMLTAG_ALREADYEXISTS);
         dbrResult.AdditionalInfo = sbAlreadyExists;
         xtRead.Close();
         return dbrResult.ToString();
      }

      /// <summary>
      /// Insert Assignment
      /// </summary>
      static public TRACKIT_ID Insert(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idGroup, TRACKIT_ID idGPAR, TRACKIT_ID idEmployee, bool bEst, double dHours, double dAdjHours, bool bTraBillable,
                                      double dEmpRate, double dEmpCost, double dProRate, int iTarget, TRACKIT_ID idRate, TRACKIT_ID idCost, bool bHide, double dETC, DateTime dStart, DateTime dFinish, string sWBS, bool bValidate, CStringBuilderXML sbAlreadyExists, CStateInfo siState)
      {
         // Builds the INSERT plus any audit SQL through BuildSQLForAssignInsert and runs it right
         // away. When validation finds a duplicate, the builder stays empty, nothing runs, and 0
         // comes back in place of a new ID.
         CStringBuilderSQL sbInsertSQL = new CStringBuilderSQL();
         TRACKIT_ID idAssignment = BuildSQLForAssignInsert(idProject, idTask, idGroup, idGPAR, idEmployee, bEst, dHours, dAdjHours,
                       bTraBillable, dEmpRate, dEmpCost, dProRate, 0, idRate, idCost, bHide, dETC, dStart, dFinish, sWBS, bValidate, sbAlreadyExists, siState, sbInsertSQL);

         if (sbInsertSQL != "")
         {
            siState.Connection.ExecuteNonQuery(sbInsertSQL);
         }
         return idAssignment;
      }

      /// <summary>
      /// Build Sql string for the Insert of an Assignment
      /// </summary>
      static public TRACKIT_ID BuildSQLForAssignInsert(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idGroup, TRACKIT_ID idGPAR, TRACKIT_ID idEmployee, bool bEst, double dHours, double dAdjHours, bool bTraBillable,
                                      double dEmpRate, double dEmpCost, double dProRate, int iTarget, TRACKIT_ID idRate, TRACKIT_ID idCost, bool bHide, double dETC, DateTime dStart, DateTime dFinish, string sWBS, bool bValidate, CStringBuilderXML sbAlreadyExists, CStateInfo siState, CStringBuilderSQL sbSql)
      {
         // Appends, without running, one INSERT for a new ASSIGN row and returns its ID. When
         // bValidate finds a duplicate it returns 0 and leaves sbSql untouched. The duplicate test
         // depends on idGroup: a non-zero group, say 5, is checked as project/group/employee with
         // TaskGroupAssignmentExists, while group 0 is checked as project/task/employee with
         // AssignmentExists. Either hit adds an Assignment element to sbAlreadyExists.
         // ValidateMSProjectModification runs after that test, so duplicates on a flagged project
         // are reported rather than thrown.
         TRACKIT_ID idAssignment;
         CNorleraConnection conTI = siState.Connection;

         if (bValidate)
         {
            if (idGroup != 0 && TaskGroupAssignmentExists(idProject, idGroup, idEmployee, conTI))
            {
               BuildAlreadyExistsXml(idProject, idTask, idEmployee, idGroup, sbAlreadyExists);
               return 0;
            }
            else if (idGroup == 0 && AssignmentExists(idProject, idTask, idEmployee, conTI))
            {
               BuildAlreadyExistsXml(idProject, idTask, idEmployee, idGroup, sbAlreadyExists);
               return 0;
            }
         }

         ValidateMSProjectModification(idProject, siState);

         // The ID is reserved from CDatabase before the statement exists, so the caller can use it
         // while the INSERT still waits in a batch.
         idAssignment = CDatabase.GetNextID("ASSIGN", conTI);

         // VALUES is positional, so this order must match ASSIGN's column order: ID, PROJECT,
         // TASK, GROUP, GPAR, EMPLOYEE, EST, HOURS, ADJHOURS, TRABILLABLE, EMPRATE, EMPCOST,
         // PRORATE, TARGET, RATEID, COSTID, HIDE, ETC, START, FINISH, WBS. CopyByProject spells
         // out the same list. The quote pieces wrap EST, TRABILLABLE, HIDE, both dates and WBS as
         // string literals.
         sbSql.Append("INSERT INTO ASSIGN VALUES (", idAssignment);
         sbSql.Append(",", idProject);
         sbSql.Append(",", idTask);
         sbSql.Append(",", idGroup);
         sbSql.Append(",", idGPAR);
         sbSql.Append(",", idEmployee);
         sbSql.Append(",'", bEst);
         sbSql.Append("',", dHours);
         sbSql.Append(",", dAdjHours);
         sbSql.Append(",'", bTraBillable);
         sbSql.Append("',", dEmpRate);
         sbSql.Append(",", dEmpCost);
         sbSql.Append(",", dProRate);
         sbSql.Append(",", iTarget);
         sbSql.Append(",", idRate);
         sbSql.Append(",", idCost);
         sbSql.Append(",'", bHide);
         sbSql.Append("',", dETC);
         sbSql.Append(",'", dStart);
         sbSql.Append("','", dFinish);
         sbSql.Append("','", sWBS);
         sbSql.Append("');");

         // The audit entry is named from the project, task and employee read now. It is appended
         // after the INSERT in the same builder, so both run together.
         if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
         {
            string sName = CSQL.GetProjectTaskEmployeeName(idProject, idTask, idEmployee, conTI);
            CAuditTrail.BuildSqlForAddAuditInsert("Assignments", idAssignment.ToString(), sName, sbSql, siState);
         }

         return idAssignment;
      }

      /// <summary>
      /// Update an Assignment
      /// </summary>
      static public bool Update(TRACKIT_ID idAssignment, double dHours, double dAdjHours, bool bTraBillable,
                                            double dEmpRate, double dEmpCost, double dProRate, int iTarget, TRACKIT_ID idRate, TRACKIT_ID idCost, bool bHide, double dETC, DateTime dStart, DateTime dFinish, string sWBS, CStateInfo siState)
      {
         // Reads the row's project only to run ValidateMSProjectModification. It then builds one
         // UPDATE keyed by ID, adds any audit SQL, and runs both in a single call; the method
         // returns true whenever it gets past that call.
         CStringBuilderSQL sbUpdate = new CStringBuilderSQL();

         sbUpdate.Append("SELECT PROJECT FROM ASSIGN WHERE ID=", idAssignment);
         TRACKIT_ID idProject = siState.Connection.ExecuteScalarID(sbUpdate);
         sbUpdate.Clear();

         // Throws before any SQL is built, so assignments on a flagged project stay unchanged.
         ValidateMSProjectModification(idProject, siState);

         sbUpdate.Append("UPDATE ASSIGN SET HOURS=", dHours);
         sbUpdate.Append(",ADJHOURS=", dAdjHours);
         sbUpdate.Append(",TRABILLABLE='", bTraBillable);
         sbUpdate.Append("',EMPRATE=", dEmpRate);
         sbUpdate.Append(",EMPCOST=", dEmpCost);
         sbUpdate.Append(",PRORATE=", dProRate);
         sbUpdate.Append(",TARGET=0");
         sbUpdate.Append(",RATEID=", idRate);
         sbUpdate.Append(",COSTID=", idCost);
         sbUpdate.Append(",HIDE='", bHide);
         sbUpdate.Append("',ETC=", dETC);
         sbUpdate.Append(",START='", dStart);
         sbUpdate.Append("',FINISH='", dFinish);
         sbUpdate.Append("',WBS='", sWBS);
         sbUpdate.Append("' WHERE ID=", idAssignment);
         sbUpdate.Append(";");

         // The audit SQL goes into the UPDATE's builder, so one ExecuteNonQuery writes both.
         if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
         {
            CAuditTrail.BuildSqlForAddAuditUpdate("Assignments", idAssignment.ToString(), sbUpdate, siState);
         }

         siState.Connection.ExecuteNonQuery(sbUpdate);
         return true;
      }

      /// <summary>
      /// Check for invalid modification of assignments on an MS Project
      /// </summary>
      static public void ValidateMSProjectModification(TRACKIT_ID idProject, CStateInfo siState)
      {
         // Throws a CTIAPIException with code AppModifyMSProjectAssignment when
         // CProject.IsMSProject flags the project, and returns quietly otherwise. Callers invoke
         // it before they append or run SQL, so a refused change writes nothing.
         if (CProject.IsMSProject(idProject, siState))
         {
            string sMessage = CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_MSPROJECT_MODIFICATION");
            throw new CTIAPIException(sMessage, (int)CTIAPIExceptionCode.AppModifyMSProjectAssignment);
         }
      }

      /// <summary>
      /// Gets the assign preference and returns true when assigning by employee
      /// </summary>
      static internal bool IsDatabaseAssigningByEmployee(CNorleraConnection conTI)
      {
         // Returns true only when the single PREFS ASSIGN value is exactly "E". Any other text, or
         // a null result, gives false.
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         sbSql.Append("SELECT ASSIGN FROM PREFS");
         string s = conTI.ExecuteScalarString(sbSql);
         return s == "E";
      }

      /// <summary>
      /// Update Assignments
      /// </summary>
      [WMSupport()]
      static public string Update(string sXml, CStateInfo siState)
      {
         // Runs one bulk UPDATE chosen by the root's ACTION attribute, and only the root element
         // is read. The actions are: new property values or a new hide flag for every assignment
         // of one project/task/employee set, or an even split of a project total over its estimate
         // rows. An unrecognised ACTION leaves the builder empty, so nothing runs and "" is still
         // returned.
         CNorleraConnection conTI = siState.Connection;
         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);
         xtRead.Read();
         string sParserName = xtRead["ACTION"];
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         if (sParserName == CONSTANTS.ASSIGN_UPDATE_PROPERTIES)
         {
            // Every attribute the statement needs must be present, and the reader is closed before
            // the exception. TRABILLABLE is optional and defaults below.
            if (xtRead[CONSTANTS.XMLTAG_HOURS] == null ||
                xtRead[CONSTANTS.XMLTAG_ADJHOURS] == null ||
                xtRead[CONSTANTS.XMLTAG_PRORATE] == null ||
                xtRead[CONSTANTS.XMLTAG_EMPLOYEERATE] == null ||
                xtRead[CONSTANTS.XMLTAG_PROJECTID] == null ||
                xtRead[CONSTANTS.XMLTAG_EMPLOYEEID] == null ||
                xtRead[CONSTANTS.XMLTAG_TASKID] == null ||
                xtRead[CONSTANTS.XMLTAG_ASSIGNEMPLOYEE] == null)
            {
               xtRead.Close();
               throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_UPDATE_PROPERTIES"));
            }

            double dHours = xtRead.GetAttDouble(CONSTANTS.XMLTAG_HOURS);
            double dAdjHours = xtRead.GetAttDouble(CONSTANTS.XMLTAG_ADJHOURS);
            double dProRate = xtRead.GetAttDouble(CONSTANTS.XMLTAG_PRORATE);
            double dRate = xtRead.GetAttDouble(CONSTANTS.XMLTAG_EMPLOYEERATE);
            bool bTransferBillable;
            TRACKIT_ID idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECTID);
            TRACKIT_ID idEmployee = xtRead.GetAttID(CONSTANTS.XMLTAG_EMPLOYEEID);
            TRACKIT_ID idTask = xtRead.GetAttID(CONSTANTS.XMLTAG_TASKID);
            bool bAssignEmployees = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNEMPLOYEE);

            if (xtRead[CONSTANTS.XMLTAG_TRABILLABLE] != null)
            {
               bTransferBillable = xtRead.GetAttBool(CONSTANTS.XMLTAG_TRABILLABLE);
            }
            else
            {
               bTransferBillable = true; //default to true for backwards compatibility and better client experience.
            }

            ValidateMSProjectModification(idProject, siState);

            // For team requests the EMPLOYEE attribute is a team ID, and the UPDATE covers all of
            // its members.
            CTRACKIT_IDList idEmployeeList = BuildAppropriateEmployeeList(bAssignEmployees, idEmployee, siState);

            sbSql.Append("UPDATE ASSIGN SET HOURS=", dHours);
            sbSql.Append(", ADJHOURS=", dAdjHours);
            sbSql.Append(", PRORATE=", dProRate);
            sbSql.Append(", EMPRATE=", dRate);
            sbSql.Append(", TRABILLABLE='", bTransferBillable);
            sbSql.Append("' WHERE PROJECT=", idProject);
            sbSql.Append(" AND TASK=", idTask);

            int i = 0;
            int iCount = idEmployeeList.Count;

            // The employee filter is built as an OR list. For members 7 and 9 the loop yields "
            // AND ( EMPLOYEE=7 OR  EMPLOYEE=9 OR ", and cutting the last four characters leaves "
            // AND ( EMPLOYEE=7 OR  EMPLOYEE=9)". With an empty list no filter is added, so every
            // assignment on the project and task is updated.
            if (iCount > 0)
            {
               sbSql.Append(" AND (");
            }

            for (i = 0; i < iCount; i++)
            {
               sbSql.Append(" EMPLOYEE=", idEmployeeList[i]);
               sbSql.Append(" OR ");
            }

            if (iCount > 0)
            {
               sbSql.Length = sbSql.Length - 4; //remove the extra ' OR ' clause
               sbSql.Append(")");
            }

            sbSql.Append(";");

            // One bulk audit entry covers the whole statement, with the same resource text passed
            // as both identifier and description.
            if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
            {
               string sMessage = CTIResource.GetString("IDS_AUDIT_BULK_ASSIGNMENT_UPDATE");
               CAuditTrail.BuildSqlForAddAudit("Assignments", sMessage, sMessage, sbSql, siState);
            }
         }
         else if (sParserName == CONSTANTS.ASSIGN_UPDATE_HIDE)
         {
            // The hide action checks its own required attributes, then filters rows exactly as the
            // properties action does, setting only HIDE.
            if (xtRead[CONSTANTS.XMLTAG_HIDE] == null ||
                xtRead[CONSTANTS.XMLTAG_PROJECTID] == null ||
                xtRead[CONSTANTS.XMLTAG_TASKID] == null ||
                xtRead[CONSTANTS.XMLTAG_EMPLOYEEID] == null ||
                xtRead[CONSTANTS.XMLTAG_ASSIGNEMPLOYEE] == null)
            {
               xtRead.Close();
               throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_UPDATE_HIDE"));
            }

            bool bAssignEmployees = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNEMPLOYEE);
            bool bHide;
            TRACKIT_ID idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECTID);
            TRACKIT_ID idTask = xtRead.GetAttID(CONSTANTS.XMLTAG_TASKID);
            TRACKIT_ID idEmployee = xtRead.GetAttID(CONSTANTS.XMLTAG_EMPLOYEEID);
            bHide = xtRead.GetAttBool(CONSTANTS.XMLTAG_HIDE);

            ValidateMSProjectModification(idProject, siState);

            CTRACKIT_IDList idEmployeeList = BuildAppropriateEmployeeList(bAssignEmployees, idEmployee, siState);

            sbSql.Append("UPDATE ASSIGN SET HIDE='", bHide);
            sbSql.Append("' WHERE PROJECT=", idProject);
            sbSql.Append(" AND TASK=", idTask);

            int i;
            int iCount = idEmployeeList.Count;

            if (iCount > 0)
            {
               sbSql.Append(" AND (");
            }

            for (i = 0; i < iCount; i++)
            {
               sbSql.Append(" EMPLOYEE=", idEmployeeList[i]);
               sbSql.Append(" OR ");
            }

            if (iCount > 0)
            {
               sbSql.Length = sbSql.Length - 4; //remove the extra ' OR ' clause
               sbSql.Append(")");
            }

            sbSql.Append(";");

            if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
            {
               string sMessage = CTIResource.GetString("IDS_AUDIT_BULK_ASSIGNMENT_UPDATE");
               CAuditTrail.BuildSqlForAddAudit("Assignments", sMessage, sMessage, sbSql, siState);
            }
         }
         else if (sParserName == CONSTANTS.ASSIGN_UPDATE_TOTAL)
         {
            // Divides the project total evenly over rows whose EST is 'T' and clears their
            // ADJHOURS. A total of 120 over 4 estimate rows gives each HOURS=30. With no estimate
            // rows the share is 0 instead of a division by zero, and the UPDATE matches nothing.
            if (xtRead[CONSTANTS.XMLTAG_PROJECTID] == null ||
                xtRead[CONSTANTS.XMLTAG_PROJECTTOTAL] == null)
            {
               xtRead.Close();
               throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_UPDATE_PROJECT_TOTAL"));
            }

            double dProjectTotalHours = xtRead.GetAttDouble(CONSTANTS.XMLTAG_PROJECTTOTAL);
            TRACKIT_ID idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECTID);

            ValidateMSProjectModification(idProject, siState);

            CStringBuilderSQL sbSqlCount = new CStringBuilderSQL();
            sbSqlCount.Append("SELECT COUNT(ID) FROM ASSIGN WHERE EST='T' AND PROJECT=", idProject);
            int iCountEstimates = conTI.ExecuteScalarInt(sbSqlCount);
            double dTotalHoursPerEstimate = iCountEstimates > 0 ? dProjectTotalHours / iCountEstimates : 0;
            sbSql.Append("UPDATE ASSIGN SET ADJHOURS=0, HOURS=", dTotalHoursPerEstimate);
            sbSql.Append(" WHERE PROJECT=", idProject);
            sbSql.Append(" AND EST='T';");

            if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
            {
               string sMessage = CTIResource.GetString("IDS_AUDIT_BULK_ASSIGNMENT_UPDATE");
               CAuditTrail.BuildSqlForAddAudit("Assignments", sMessage, sMessage, sbSql, siState);
            }
         }

         // The builder is empty only when ACTION matched none of the three branches.
         if (sbSql != "")
         {
            conTI.ExecuteNonQuery(sbSql);
         }
         xtRead.Close();
         return "";
      }

      /// <summary>
      /// Save Additional Info for assignments.
      /// </summary>
      [WMSupport()]
      static public string SaveAdditionalInfo(string sXml, CStateInfo siState)
      {
         // For each ADDITIONALINFO element, looks up the row's project, task and employee and
         // appends an UPDATE that sets only the attributes the element carries. Overtime elements
         // then replace the overtime links of the last looked-up assignment. All statements
         // collect in sbUpdate and run in one call after the whole document is read, so an
         // exception while parsing writes nothing.
         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);
         CStringBuilderSQL sbUpdate = new CStringBuilderSQL();
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         CStringBuilderSQL sbSqlWhere = new CStringBuilderSQL();
         CNorleraConnection conTI = siState.Connection;

         bool bAnyUpdate = false;
         // These keys live outside the loop so that overtime elements after an ADDITIONALINFO
         // element reuse its project, task and employee. Before the first lookup they are 0.
         TRACKIT_ID idProject = 0;
         TRACKIT_ID idTask = 0;
         TRACKIT_ID idEmployee = 0;

         while (xtRead.Read())
         {
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_ADDITIONALINFO)
            {
               TRACKIT_ID idAssign = xtRead.GetAttID(CONSTANTS.XMLTAG_ID);

               sbSqlWhere.Clear();
               sbSqlWhere.Append("SELECT PROJECT,TASK,EMPLOYEE FROM ASSIGN WHERE ID=", idAssign);

               CNorleraDataReader drRead = conTI.ExecuteReader(sbSqlWhere);

               // A missing row sets all three keys to 0, which the test below treats as an unknown
               // ID.
               if (drRead.Read())
               {
                  idProject = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_PROJECT);
                  idTask = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_TASK);
                  idEmployee = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_EMPLOYEE);
               }
               else
               {
                  idProject = 0;
                  idTask = 0;
                  idEmployee = 0;
               }

               drRead.Close();

               // All three keys at 0 is the marker for a row that was not found. A real row whose
               // three keys were all 0 would be skipped the same way.
               if ((idProject == 0) && (idTask == 0) && (idEmployee == 0))
               {
                  continue; //don't try to save info onto bad id
               }

               // Each attribute present adds "NAME=value," and sets bAnyUpdate. For HOURS and WBS
               // the text becomes "UPDATE ASSIGN SET  HOURS=h, WBS='w'," and the trailing comma is
               // then cut. An element with none of these attributes adds no UPDATE.
               bAnyUpdate = false;
               sbSql.Clear();
               sbSql.Append("UPDATE ASSIGN SET ");
               if (xtRead[CONSTANTS.XMLTAG_HOURS] != null)
               {
                  sbSql.Append(" HOURS=", xtRead.GetAttDouble(CONSTANTS.XMLTAG_HOURS));
                  sbSql.Append(",");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_ADJHOURS] != null)
               {
                  sbSql.Append(" ADJHOURS=", xtRead.GetAttDouble(CONSTANTS.XMLTAG_ADJHOURS));
                  sbSql.Append(",");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_TRABILLABLE] != null)
               {
                  sbSql.Append(" TRABILLABLE='", xtRead.GetAttBool(CONSTANTS.XMLTAG_TRABILLABLE));
                  sbSql.Append("',");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_EMPLOYEECOST] != null)
               {
                  sbSql.Append(" EMPCOST=", xtRead.GetAttDouble(CONSTANTS.XMLTAG_EMPLOYEECOST));
                  sbSql.Append(",");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_EMPLOYEERATE] != null)
               {
                  sbSql.Append(" EMPRATE=", xtRead.GetAttDouble(CONSTANTS.XMLTAG_EMPLOYEERATE));
                  sbSql.Append(",");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_PRORATE] != null)
               {
                  sbSql.Append(" PRORATE=", xtRead.GetAttDouble(CONSTANTS.XMLTAG_PRORATE));
                  sbSql.Append(",");
                  bAnyUpdate = true;
               }
               if (xtRead["START"] != null)
               {
                  sbSql.Append(" START='", xtRead.GetAttDate("START"));
                  sbSql.Append("',");
                  bAnyUpdate = true;
               }
               if (xtRead["FINISH"] != null)
               {
                  sbSql.Append(" FINISH='", xtRead.GetAttDate("FINISH"));
                  sbSql.Append("',");
                  bAnyUpdate = true;
               }
               if (xtRead[CONSTANTS.XMLTAG_WBS] != null)
               {
                  sbSql.Append(" WBS='", xtRead[CONSTANTS.XMLTAG_WBS]);
                  sbSql.Append("',");
                  bAnyUpdate = true;
               }

               if (bAnyUpdate)
               {
                  sbSql.Length = sbSql.Length - 1; //remove the extra comma
                  sbSql.Append(" WHERE ID=", idAssign);
                  sbSql.Append(";");
                  // The finished statement joins the document-wide batch, and sbSql is cleared and
                  // reused for the next element.
                  sbUpdate.Append(sbSql);
               }

               if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
               {
                  CAuditTrail.BuildSqlForAddAuditUpdate("Assignments", idAssign.ToString(), sbUpdate, siState);
               }
            }

            // Overtime elements here reuse the keys of the most recent ADDITIONALINFO lookup.
            // BuildSQLForAssignOvertime deletes and re-inserts that overtime type for them inside
            // the same batch.
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_ASSIGNMENT_OTCOST)
            {
               BuildSQLForAssignOvertime(xtRead.ReadOuterXml(), idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_WAGE, sbUpdate, siState);
            }

            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_ASSIGNMENT_OTRATE)
            {
               BuildSQLForAssignOvertime(xtRead.ReadOuterXml(), idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_CHARGE, sbUpdate, siState);
            }
         }

         xtRead.Close();

         conTI.ExecuteNonQuery(sbUpdate);
         return "";
      }

      /// <summary>
      /// Each listed ID becomes a DELETE plus cascaded deletes for the rows under it, all appended
      /// to one builder and run together. IDs that ObjectExists does not find add no DELETE.
      /// </summary>
      [WMSupport()]
      static public string Delete(string sXml, CStateInfo siState)
      {
         CTRACKIT_IDList idList = CTrackITAPIBO.ParseIDSchema(sXml);
         CStringBuilderSQL sbDelete = new CStringBuilderSQL();
         int i;
         int iCount;

         for (iCount = idList.Count, i = 0; i < iCount; i++)
         {
            TRACKIT_ID idAssignment = idList[i];
            CAssignment.BuildSqlForAssignDelete(idAssignment, sbDelete, siState);
         }
         siState.Connection.ExecuteNonQuery(sbDelete);
         return "";
      }

      /// <summary>
      /// Counts ASSIGN rows for the exact project, employee and task; any count other than 0 means
      /// the combination is taken. Callers use the result to choose between inserting and reporting
      /// a duplicate.
      /// </summary>
      static public bool AssignmentExists(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, CNorleraConnection conTI)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         sbSql.Append("SELECT COUNT(ID) FROM ASSIGN WHERE PROJECT=", idProject);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(" AND TASK=", idTask);
         int iRecordCount = conTI.ExecuteScalarInt(sbSql);
         if (iRecordCount != 0)
         {
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// The same test as AssignmentExists, keyed on the group column instead of the task. GROUP is
      /// bracketed because it is an SQL keyword.
      /// </summary>
      static public bool TaskGroupAssignmentExists(TRACKIT_ID idProject, TRACKIT_ID idGroup, TRACKIT_ID idEmployee, CNorleraConnection conTI)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         sbSql.Append("SELECT COUNT(ID) FROM ASSIGN WHERE PROJECT=", idProject);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(" AND [GROUP]=", idGroup);
         int iRecordCount = conTI.ExecuteScalarInt(sbSql);
         if (iRecordCount != 0)
         {
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Replaces, rather than adds to, one type of overtime link. A DELETE first clears every
      /// ASSIGNOT row of sType for the project, task and employee, then one INSERT follows for each
      /// ID parsed from the element. An element with no IDs therefore leaves that type empty.
      /// Statements are only appended; the caller runs them.
      /// </summary>
      static protected void BuildSQLForAssignOvertime(string sOvertimeXml, TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, string sType, CStringBuilderSQL sbSql, CStateInfo siState)
      {
         CTRACKIT_IDList idOvertimesInXML = CTrackITAPIBO.ParseIDSchema(sOvertimeXml);

         sbSql.Append("DELETE FROM ASSIGNOT WHERE PROJECT=", idProject);
         sbSql.Append(" AND TASK=", idTask);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(" AND TYPE='", sType);
         sbSql.Append("';");

         int i;
         int iCount;

         for (iCount = idOvertimesInXML.Count , i = 0; i < iCount; i++)
         {
            BuildSQLForAssignOTInsert(idProject, idTask, idEmployee, idOvertimesInXML[i], sType, sbSql);
         }
      }

      /// <summary>
      /// Get Info from database for the Assignment.
      /// </summary>
      [WMSupport(Transacted = false, ValidateXml = true)]
      static public string GetInfo(string sXml, CStateInfo siState)
      {
         // Returns one Assignment element with the row's columns as attributes plus computed
         // totals, followed by its overtime lists. The row is found by the ID parsed from the
         // GetInfo schema.
         CNorleraConnection conTI = siState.Connection;
         TRACKIT_ID idAssignment = CTrackITAPIBO.ParseGetInfoSchema(sXml);
         TRACKIT_ID idProject;
         TRACKIT_ID idTask;
         TRACKIT_ID idEmployee;
         double dHours;
         double dAdjHours;
         bool bTransferBillable;
         double dEmployeeRate;
         double dEmployeeCost;
         double dProRate;
         DateTime dtStart;
         DateTime dtFinish;

         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         sbSql.Append("SELECT * FROM ASSIGN WHERE ID=", idAssignment);

         CNorleraDataReader drRead = conTI.ExecuteReader(sbSql);

         CStringBuilderXML sbXml = new CStringBuilderXML(false);

         try
         {
            if (drRead.Read())
            {
               sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_ASSIGNMENT);
               sbXml.Append(" ID=\"", drRead.GetID(CONSTANTS.TRACKIT_SQL_ID));

               idProject = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_PROJECT);
               sbXml.Append("\" PROJECT=\"", idProject);

               idTask = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_TASK);
               sbXml.Append("\" TASK=\"", idTask);

               sbXml.Append("\" GROUP=\"", drRead.GetID("GROUP"));
               sbXml.Append("\" GPAR=\"", drRead.GetID("GPAR"));

               idEmployee = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_EMPLOYEE);
               sbXml.Append("\" EMPLOYEE=\"", idEmployee);

               sbXml.Append("\" EST=\"", drRead.GetString("EST"));

               dHours = drRead.GetDouble("HOURS");
               sbXml.Append("\" HOURS=\"", dHours);

               dAdjHours = drRead.GetDouble("ADJHOURS");
               sbXml.Append("\" ADJHOURS=\"", dAdjHours);

               bTransferBillable = drRead.GetBool("TRABILLABLE");
               sbXml.Append("\" TRABILLABLE=\"", bTransferBillable);

               dEmployeeRate = drRead.GetDouble("EMPRATE");
               sbXml.Append("\" EMPRATE=\"", dEmployeeRate);

               dEmployeeCost = drRead.GetDouble("EMPCOST");
               sbXml.Append("\" EMPCOST=\"", dEmployeeCost);

               dProRate = drRead.GetDouble("PRORATE");
               sbXml.Append("\" PRORATE=\"", dProRate);

               sbXml.Append("\" RATEID=\"", drRead.GetID("RATEID"));
               sbXml.Append("\" COSTID=\"", drRead.GetID("COSTID"));
               sbXml.Append("\" HIDE=\"", drRead.GetString("HIDE"));
               sbXml.Append("\" ETC=\"", drRead.GetDouble("ETC"));

               dtStart = drRead.GetDate("START");
               sbXml.Append("\" START=\"", dtStart);

               dtFinish = drRead.GetDate("FINISH");
               sbXml.Append("\" FINISH=\"", dtFinish);

               sbXml.Append("\" WBS=\"", drRead.GetString("WBS"));

               // SUMHOURS is HOURS plus ADJHOURS; COMPANYCOST multiplies that sum by EMPCOST, and
               // CLIENTCOST multiplies it by EMPRATE and PRORATE. For 10 hours, 2 adjusted, cost
               // 25, rate 40 and prorate 1.5, the values are 12, 300 and 720.
               sbXml.Append("\" SUMHOURS=\"", (dHours + dAdjHours));
               sbXml.Append("\" COMPANYCOST=\"", (dHours + dAdjHours) * dEmployeeCost);
               sbXml.Append("\" CLIENTCOST=\"", (dHours + dAdjHours) * dEmployeeRate * dProRate);
               sbXml.Append("\">");

               // The reader is closed before BuildXmlForOvertimeAssignments opens its own readers
               // on the same connection.
               drRead.Close();

               // Wage-type and charge-type overtime each add an assigned list and an available
               // list inside the Assignment element, before its end tag.
               BuildXmlForOvertimeAssignments(idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_WAGE,
                  CONSTANTS.XMLTAG_ASSIGNMENT_OTCOST, CONSTANTS.XMLTAG_ASSIGNMENT_AVAILABLE_OTCOST, sbXml, siState);

               BuildXmlForOvertimeAssignments(idProject, idTask, idEmployee, CONSTANTS.OVERTIME_RATE_CHARGE,
                  CONSTANTS.XMLTAG_ASSIGNMENT_OTRATE, CONSTANTS.XMLTAG_ASSIGNMENT_AVAILABLE_OTRATE, sbXml, siState);

               sbXml.AppendEndTag(CONSTANTS.XMLTAG_ASSIGNMENT);
            }
            else
            {
               throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
            }
         }
         catch
         {
            // Any exception inside the try, including the not-found one thrown above, surfaces as
            // a CTIAPIException with the IDS_RECORD_NOT_FOUND text.
            throw new CTIAPIException(CTIResource.GetString("IDS_RECORD_NOT_FOUND"));
         }
         return sbXml;
      }

      /// <summary>
      /// Retrieves the summary budget information for hours and cost for the assignment
      /// objects that meet the criteria outlined in the XML request.  Also calculates
      /// the hours and cost for time transactions that the employee has entered for the given assignment.
      /// </summary>
      [WMSupport(ValidateXml=true, Transacted=false)]
      static public string GetSummaryInfo(string sXml, CStateInfo siState)
      {
         // Returns one summary element holding planned figures from ASSIGN and actual figures from
         // TRANS for a project. The figures can be narrowed to one employee, one task, or both.
         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);
         CNorleraConnection conTI = siState.Connection;
         xtRead.Read();
         TRACKIT_ID idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECT);
         // A missing EMPLOYEE or TASK attribute leaves its ID at 0, and 0 adds no filter below, so
         // the sums then cover the whole project.
         TRACKIT_ID idEmployee = 0;
         if(xtRead[CONSTANTS.XMLTAG_EMPLOYEE] != null)
         {
            idEmployee = xtRead.GetAttID(CONSTANTS.XMLTAG_EMPLOYEE);
         }
         TRACKIT_ID idTask = 0;
         if(xtRead[CONSTANTS.XMLTAG_TASK] != null)
         {
            idTask = xtRead.GetAttID(CONSTANTS.XMLTAG_TASK);
         }
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         //Build XML for Summary Budget BEGIN...
         sbSql.Append("SELECT SUM(ASSIGN.HOURS + ASSIGN.ADJHOURS) AS BUDGETHOURS, SUM((ASSIGN.HOURS + ASSIGN.ADJHOURS) * ASSIGN.EMPCOST) AS BUDGETCOMPANYCOST, SUM((ASSIGN.HOURS + ASSIGN.ADJHOURS) * ASSIGN.EMPRATE * ASSIGN.PRORATE) AS BUDGETCLIENTCOST FROM ASSIGN WHERE PROJECT=", idProject);
         if(idEmployee != 0)
         {
            sbSql.Append(" AND EMPLOYEE=", idEmployee);
         }
         if(idTask != 0)
         {
            sbSql.Append(" AND TASK=", idTask);
         }
         CNorleraDataReader drRead = conTI.ExecuteReader(sbSql);
         drRead.Read();
         CStringBuilderXML sbXml = new CStringBuilderXML(false);
         sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_ASSIGNMENT_SUMMARY);
         sbXml.Append(" BUDGETHOURS=\"", drRead.GetDouble("BUDGETHOURS"));
         sbXml.Append("\" BUDGETCOMPANYCOST=\"", drRead.GetDouble("BUDGETCOMPANYCOST"));
         sbXml.Append("\" BUDGETCLIENTCOST=\"", drRead.GetDouble("BUDGETCLIENTCOST"));
         // The budget and actual attributes share one start tag, which is closed only after the
         // second query.
         sbXml.Append("\" ");
         drRead.Close();
         //... Build XML for Summary Budget END

         //... Build XML for Summary Actuals BEGIN ...
         sbSql.Clear();
         // Actuals use TRANS.TOTAL as hours and also multiply by each transaction's OTCOST or
         // OTRATE factor. A 5-hour entry with EMPCOST 20 and OTCOST 1.5 adds 150 to
         // ACTUALCOMPANYCOST.
         sbSql.Append("SELECT SUM(TRANS.TOTAL) AS ACTUALHOURS, SUM(TRANS.TOTAL * TRANS.EMPCOST * TRANS.OTCOST) AS ACTUALCOMPANYCOST, SUM(TRANS.TOTAL * TRANS.EMPRATE * TRANS.PRORATE * TRANS.OTRATE) AS ACTUALCLIENTCOST FROM TRANS WHERE TRANS.PROJECT=", idProject);
         if(idEmployee != 0)
         {
            sbSql.Append(" AND EMPLOYEE=", idEmployee);
         }
         if(idTask != 0)
         {
            sbSql.Append(" AND TASK=", idTask);
         }
         drRead = conTI.ExecuteReader(sbSql);
         drRead.Read();
         sbXml.Append("ACTUALHOURS=\"", drRead.GetDouble("ACTUALHOURS"));
         sbXml.Append("\" ACTUALCOMPANYCOST=\"", drRead.GetDouble("ACTUALCOMPANYCOST"));
         sbXml.Append("\" ACTUALCLIENTCOST=\"", drRead.GetDouble("ACTUALCLIENTCOST"));
         sbXml.Append("\"/>");
         drRead.Close();
         //...Build XML for Summary Actuals End...

         return sbXml;
      }

      /// <summary>
      /// Writes two wrapper elements for one overtime type. sOvertimeTag lists OVERTIME rows
      /// already linked to the project/task/employee through ASSIGNOT. sAvailableOvertimeTag lists
      /// OVERTIME rows with ID 100 or above that are not linked. Both wrappers are written even
      /// when their lists are empty.
      /// </summary>
      static protected void BuildXmlForOvertimeAssignments(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee,
         string sType, string sOvertimeTag, string sAvailableOvertimeTag, CStringBuilderXML sbXml, CStateInfo siState)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         int iOvertimeCount = 0;
         int iAvailableOvertimeCount = 0;
         CStringBuilderXML sbOvertimeXml = new CStringBuilderXML(false);
         CStringBuilderXML sbAvailableOvertimeXml = new CStringBuilderXML(false);

         sbSql.Append("SELECT OVERTIME.ID,OVERTIME.NAME FROM ASSIGNOT,OVERTIME WHERE ASSIGNOT.OVERTIME=OVERTIME.ID AND PROJECT=", idProject);
         sbSql.Append(" AND TASK=", idTask);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(" AND ASSIGNOT.TYPE='", sType);
         sbSql.Append("'");

         iOvertimeCount = BuildXmlForOvertime(sbSql, sbOvertimeXml, siState);

         sbSql.Clear();
         sbSql.Append("SELECT OVERTIME.ID, OVERTIME.NAME FROM OVERTIME WHERE ID>=100 AND ID NOT IN (SELECT OVERTIME FROM ASSIGNOT WHERE ASSIGNOT.PROJECT=", idProject);
         sbSql.Append(" AND ASSIGNOT.TASK=", idTask);
         sbSql.Append(" AND ASSIGNOT.EMPLOYEE=", idEmployee);
         sbSql.Append(" AND ASSIGNOT.TYPE='", sType);
         sbSql.Append("')");

         iAvailableOvertimeCount = BuildXmlForOvertime(sbSql, sbAvailableOvertimeXml, siState);

         sbXml.AppendStartTag(sOvertimeTag);
         if (iOvertimeCount > 0)
         {
            sbXml.Append(sbOvertimeXml);
         }
         sbXml.AppendEndTag(sOvertimeTag);

         sbXml.AppendStartTag(sAvailableOvertimeTag);
         if (iAvailableOvertimeCount > 0)
         {
            sbXml.Append(sbAvailableOvertimeXml);
         }
         sbXml.AppendEndTag(sAvailableOvertimeTag);
      }

      /// <summary>
      /// Runs the query and writes one self-closing Overtime element, with ID and NAME, per row
      /// into sbXml. It returns the number written, which lets the caller skip appending an empty
      /// list.
      /// </summary>
      static protected int BuildXmlForOvertime(string sSql, CStringBuilderXML sbXml, CStateInfo siState)
      {
         int iOvertimeCount = 0;
         CNorleraDataReader drRead = siState.Connection.ExecuteReader(sSql);

         while (drRead.Read())
         {
            sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_OVERTIME);
            sbXml.Append(" ID=\"", drRead.GetID(CONSTANTS.TRACKIT_SQL_ID));
            sbXml.Append("\" NAME=\"", drRead.GetString("NAME"));
            sbXml.Append("\"/>");
            iOvertimeCount++;
         }
         drRead.Close();
         return iOvertimeCount;
      }

      /// <summary>
      /// Operates similar to the quick assign method with one extra parameter, the assignment model column.
      /// </summary>
      [WMSupport()]
      static public string BulkAssign(string sXml, CStateInfo siState)
      {
         // Creates assignments for every element under the root, one per employee or team member,
         // each with zero hours and today's date as start and finish. Rates come from the
         // employee, prorate from the task and transfer-billable from the project defaults.
         // Validation is on, so existing combinations are reported in sbAlreadyExists instead. All
         // INSERTs and overtime links collect in one builder and run once at the end.
         CDBResultList dbrResult = new CDBResultList();
         dbrResult.ElementName = CONSTANTS.XMLTAG_ASSIGNMENTS;

         CStringBuilderXML sbAlreadyExists = new CStringBuilderXML(false);
         CStringBuilderSQL sbSqlInsert = new CStringBuilderSQL();
         CNorleraConnection conTI = siState.Connection;
         // ToOADate gives days with the time of day as a fraction. The int cast drops the
         // fraction, so the start is midnight of the current day.
         DateTime dtStart = DateTime.FromOADate((int)(DateTime.Now.ToOADate()));
         TRACKIT_ID idProject;
         TRACKIT_ID idTask;
         TRACKIT_ID idGroup;
         TRACKIT_ID idGPar;
         TRACKIT_ID idEmployee;
         TRACKIT_ID idRate;
         TRACKIT_ID idCost;
         TRACKIT_ID idAssignment;
         TRACKIT_ID idTeam;
         TRACKIT_ID idCurrentEmployee;
         double dCost;
         double dRate;
         double dProRate;
         bool bTransferBillable;
         CTRACKIT_IDList idEmployees;

         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);
         xtRead.Read();
         bool bAssignEmployees = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNEMPLOYEE);

         int iCount;
         int iECount;
         while (xtRead.Read())
         {
            // Every element after the root is read as an assignment, whatever its name.
            if (xtRead.NodeType == XmlNodeType.Element)
            {
               idProject = xtRead.GetAttID(CONSTANTS.XMLTAG_PROJECT);
               idTask = xtRead.GetAttID(CONSTANTS.XMLTAG_TASK);
               idGroup = xtRead.GetAttID(CONSTANTS.XMLTAG_GROUP);
               idGPar = xtRead.GetAttID(CONSTANTS.XMLTAG_GPAR);
               idEmployee = xtRead.GetAttID(CONSTANTS.XMLTAG_EMPLOYEE);

               // create a list of the individuals that are to be assigned to the current assignment
               idEmployees = BuildAppropriateEmployeeList(bAssignEmployees, idEmployee, siState);

               for (iECount = idEmployees.Count, iCount = 0; iCount < iECount; iCount++)
               {
                  // EST is set only when the element names a task, so rows for a group alone are
                  // not estimates.
                  idCurrentEmployee = idEmployees[iCount];

                  // retrieve needed information about the employee rates and team
                  // also get the pro rate and transferability
                  CEmployee.GetTeamAndRatesForEmployee(idCurrentEmployee, out idTeam, out idCost, out idRate, out dCost, out dRate, conTI);
                  // Prorate comes from the task and transfer-billable from the project's default;
                  // both are read for each employee.
                  dProRate = CTask.GetProratingForTask(idTask, conTI);
                  bTransferBillable = CProject.GetDefaultTransBillable(idProject, conTI);

                  //insert assignment into database
                  idAssignment = BuildSQLForAssignInsert(idProject, idTask, idGroup, idGPar, idCurrentEmployee, idTask != 0 ? true : false, 0,
                     0, bTransferBillable, dRate, dCost, dProRate, 0, idRate, idCost, false, CONSTANTS.ETC_DEFAULT, dtStart, dtStart, "", true, sbAlreadyExists, siState, sbSqlInsert);

                  //also insert our overtime rates and costs for the given assignment
                  //if the assignment insert actually ended up inserting a record.
                  if (idAssignment != 0 && idTask != 0)
                  {
                     // Overtime links come from the RATEASS entries of the employee's rate and
                     // cost IDs and join the same pending batch.
                     BuildSqlForAssignOvertimes(idProject, idTask, idCurrentEmployee, idRate, idCost, sbSqlInsert, conTI);
                  }
               }
            }
         }

         xtRead.Close();
         // The whole request is written in this one call, after parsing has finished.
         if (sbSqlInsert.Length > 0)
         {
            conTI.ExecuteNonQuery(sbSqlInsert);
         }

         dbrResult.AdditionalInfo = sbAlreadyExists;
         return dbrResult.ToString();
      }

      /// <summary>
      /// Assign many Employees to many Projects and Tasks that already have Assignments.
      /// </summary>
      [WMSupport()]
      static public string QuickAssign(string sXml, CStateInfo siState)
      {
         // For each project, adds a project-level row for each employee or team member in the
         // request, then task or task-group rows. Combinations that already exist are skipped and
         // reported in sbAlreadyExists. caiCache lives for the whole request, so rate, prorate and
         // transfer-billable lookups are shared across projects and employees.
         CDBResultList dbrResult = new CDBResultList();
         dbrResult.ElementName = CONSTANTS.XMLTAG_ASSIGNMENTS;

         CStringBuilderXML sbAlreadyExists = new CStringBuilderXML(false);
         CNorleraConnection conTI = siState.Connection;
         bool bAssignEmployee = true;
         bool bAssignTask = true;
         bool bAssignTasksWithTaskGroup = false;
         CTRACKIT_IDList idQAProjects = null;
         CTRACKIT_IDList idQAEmployees = null;
         CTRACKIT_IDList idQATasks = null;
         CCacheAssignInfo caiCache = new CCacheAssignInfo();

         // Reads the three flags and the Projects, Employees and Tasks ID lists. It throws when
         // individual employees are requested but PREFS is not set to assign by employee.
         ParseQuickAssignSchema(sXml, out bAssignEmployee, out bAssignTask, out bAssignTasksWithTaskGroup, out idQAProjects, out idQAEmployees, out idQATasks, siState.Connection);

         for (int iProject = 0, iProjectCount = idQAProjects.Count; iProject < iProjectCount; iProject++)
         {
            ProcessProjectAssignments(idQAProjects[iProject], idQAEmployees, idQATasks, bAssignEmployee, bAssignTask, bAssignTasksWithTaskGroup, caiCache, sbAlreadyExists, siState);
         }

         dbrResult.AdditionalInfo = sbAlreadyExists;
         return dbrResult.ToString();
      }

      /// <summary>
      /// Handles one project. An employee ID is used as is when bAssignEmployee is set, and
      /// otherwise expanded into the team's members. Each resulting employee gets a project-level
      /// row, then the task rows from ProcessEmployeeAssignments, and that employee's statements
      /// run before the next employee starts.
      /// </summary>
      static protected void ProcessProjectAssignments(TRACKIT_ID idProject, CTRACKIT_IDList idQAEmployees, CTRACKIT_IDList idQATasks,
         bool bAssignEmployee, bool bAssignTask, bool bAssignTasksWithTaskGroup, CCacheAssignInfo caiCache, CStringBuilderXML sbAlreadyExists, CStateInfo siState)
      {
         CTRACKIT_IDList idEmployees;
         CNorleraConnection conTI = siState.Connection;
         CStringBuilderSQL sbInsertAssign = new CStringBuilderSQL();
         TRACKIT_ID idEmployee = 0;

         for (int iEmployee = 0, iEmployeeCount = idQAEmployees.Count; iEmployee < iEmployeeCount; iEmployee++)
         {
            idEmployee = idQAEmployees[iEmployee];

            //check to see if this idEmployee is a true employee, if the Assign by Employee preference was chosen than dont try to add the individuals in the team.
            if (bAssignEmployee)
            {
               idEmployees = new CTRACKIT_IDList();
               idEmployees.Add(idEmployee);
            }
            else
            {
               idEmployees = CEmployee.GetEmployeeIDsForTeam(idEmployee,siState);
            }

            for (int iTeam = 0, iTeamCount = idEmployees.Count; iTeam < iTeamCount; iTeam++)
            {
               idEmployee = idEmployees[iTeam];

               // Existence is checked here, so the insert passes bValidate false. The row uses the
               // minimum hours, rates and prorate from CONSTANTS, with UNASSIGNED_ID for task,
               // group and GPAR.
               if (!AssignmentExists(idProject, CONSTANTS.NULL_ID, idEmployee, conTI))
               {
                  DateTime dtNow = DateTime.Now;
                  BuildSQLForAssignInsert(idProject, CONSTANTS.UNASSIGNED_ID, CONSTANTS.UNASSIGNED_ID, CONSTANTS.UNASSIGNED_ID, idEmployee, false,
                     CONSTANTS.MIN_HOURS, CONSTANTS.MIN_ADJ_HOURS, false, CONSTANTS.MIN_RATE_PRORATE, CONSTANTS.MIN_RATE_WAGE,
                     CONSTANTS.MIN_PRORATE, 0, CONSTANTS.NULL_ID, CONSTANTS.NULL_ID, false, 0, dtNow, dtNow, "", false, sbAlreadyExists, siState, sbInsertAssign);
               }
               else //add to already exists list
               {
                  BuildAlreadyExistsXml(idProject, CONSTANTS.UNASSIGNED_ID, idEmployee, CONSTANTS.UNASSIGNED_ID, sbAlreadyExists);
               }

               if (idQATasks.Count > 0)
               {
                  ProcessEmployeeAssignments(idProject, idEmployee, idQATasks, bAssignTask, bAssignTasksWithTaskGroup, caiCache, sbInsertAssign, sbAlreadyExists, siState);
               }

               // Running and clearing the builder per employee keeps batches small. The existence
               // checks query the database, so they see only rows already executed, not rows still
               // waiting in the builder.
               if (sbInsertAssign.Length > 0)
               {
                  conTI.ExecuteNonQuery(sbInsertAssign);
                  sbInsertAssign.Clear();
               }
            }
            idEmployees.Clear();
         }
      }

      /// <summary>
      /// Turns the request's task IDs into rows for one employee. With bAssignTask set, each ID is
      /// a task and is handed on alone. Otherwise each ID is a task group: a group-level row is
      /// inserted unless one exists. When bAssignTasksWithTaskGroup is also set, the group's tasks
      /// are fetched and inserted with the group as GPAR. With neither flag set, only the group
      /// rows are made.
      /// </summary>
      static protected void ProcessEmployeeAssignments(TRACKIT_ID idProject, TRACKIT_ID idEmployee, CTRACKIT_IDList idQATasks, 
         bool bAssignTask, bool bAssignTasksWithTaskGroup, CCacheAssignInfo caiCache, CStringBuilderSQL sbInsertAssign, CStringBuilderXML sbAlreadyExists, CStateInfo siState)
      {

         TRACKIT_ID idQATask = CONSTANTS.NULL_ID;
         TRACKIT_ID idGPar = CONSTANTS.NULL_ID;
         CTRACKIT_IDList idTasks = new CTRACKIT_IDList();
         CNorleraConnection conTI = siState.Connection;
         DateTime dtNow = DateTime.Now;

         for (int iTask = 0, iTaskCount = idQATasks.Count; iTask < iTaskCount; iTask++)
         {
            idQATask = idQATasks[iTask];

            if (!bAssignTask)
            {
                if (!TaskGroupAssignmentExists(idProject, idQATask, idEmployee, conTI))
                {
                    // create a record in the table for this combination
                    BuildSQLForAssignInsert(idProject, CONSTANTS.UNASSIGNED_ID, idQATask, CONSTANTS.UNASSIGNED_ID, idEmployee, false,
                       CONSTANTS.MIN_HOURS, CONSTANTS.MIN_ADJ_HOURS, false, CONSTANTS.MIN_RATE_PRORATE, CONSTANTS.MIN_RATE_WAGE, CONSTANTS.MIN_PRORATE, 0,
                       CONSTANTS.NULL_ID, CONSTANTS.NULL_ID, false, 0, dtNow, dtNow, "", false, sbAlreadyExists, siState, sbInsertAssign);
                }
                else //add to already exists list
                {
                    BuildAlreadyExistsXml(idProject, CONSTANTS.NULL_ID, idEmployee, idQATask, sbAlreadyExists);
                }
            }

            if (bAssignTasksWithTaskGroup && !bAssignTask)
            {
               // idGPar is set only in this branch; in task mode it stays NULL_ID, so task rows
               // get NULL_ID as GPAR.
               idGPar = idQATask;
               idTasks = CTask.GetTaskIDsForTaskGroup(idQATask, conTI);
            }
            else if (bAssignTask)
            {
               idTasks.Add(idQATask);
            }

            // The list is emptied after use, so the next ID starts from nothing. In group mode
            // without expansion it stays empty, and no task rows are made.
            if (idTasks.Count > 0)
            {
               ProcessTaskAssignments(idProject, idGPar, idTasks, idEmployee, caiCache, sbInsertAssign, sbAlreadyExists, siState);
               idTasks.Clear();
            }
         }
      }

      /// <summary>
      /// Inserts estimate rows, with EST true, for one employee across the given tasks. The
      /// employee's rates and the project's transfer-billable default are fetched through caiCache
      /// once before the loop, and the prorate once per task. Tasks the employee already has are
      /// listed in sbAlreadyExists instead.
      /// </summary>
      static protected void ProcessTaskAssignments(TRACKIT_ID idProject, TRACKIT_ID idGPAR, CTRACKIT_IDList idTasks, TRACKIT_ID idEmployee, 
         CCacheAssignInfo caiCache, CStringBuilderSQL sbInsertAssign, CStringBuilderXML sbAlreadyExists, CStateInfo siState)
      {
         int iTaskCount = idTasks.Count;

         TRACKIT_ID idCurrentTask;
         double dProRate;
         CNorleraConnection conTI = siState.Connection;
         DateTime dtNow = DateTime.Now;

         CCacheRates caiRates = caiCache.RetrieveRates(idEmployee, conTI);
         bool bTransferBillable = caiCache.RetreiveTraBillable(idProject, conTI);

         for (int iTask = 0; iTask < iTaskCount; iTask++)
         {
            idCurrentTask = idTasks[iTask];
            if (AssignmentExists(idProject, idCurrentTask, idEmployee, conTI))
            {
               BuildAlreadyExistsXml(idProject, idCurrentTask, idEmployee, CONSTANTS.NULL_ID, sbAlreadyExists);
            }
            else
            {
               dProRate = caiCache.RetrieveProrate(idCurrentTask, conTI);

               // Charge and ChargeID fill EMPRATE and RATEID, while Wage and WageID fill EMPCOST
               // and COSTID. The overtime links that follow come from those same rate IDs.
               BuildSQLForAssignInsert(idProject, idCurrentTask, CONSTANTS.UNASSIGNED_ID, idGPAR, idEmployee, true, 
                  CONSTANTS.MIN_HOURS, CONSTANTS.MIN_ADJ_HOURS, bTransferBillable, caiRates.Charge, caiRates.Wage, dProRate, 
                  0, caiRates.ChargeID, caiRates.WageID, false, CONSTANTS.ETC_DEFAULT, dtNow,dtNow, "", false, sbAlreadyExists, siState, sbInsertAssign);

               BuildSqlForAssignOvertimes( idProject, idCurrentTask, idEmployee, caiRates.ChargeID, caiRates.WageID, sbInsertAssign, conTI);
            }
         }
      }

      /// <summary>
      /// Reads the overtime IDs that RATEASS links to the charge rate idRate, tagged 'C', and to
      /// the wage rate idCost, tagged 'W'; UNION drops duplicate pairs. Each row becomes an
      /// ASSIGNOT INSERT appended to sbInsert. The query runs now, while the inserts wait for the
      /// caller's batch.
      /// </summary>
      static public void BuildSqlForAssignOvertimes(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, TRACKIT_ID idRate, TRACKIT_ID idCost,
         CStringBuilderSQL sbInsert, CNorleraConnection conTI)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         sbSql.Append("SELECT OVERTIME, 'C' AS TYPE FROM RATEASS WHERE RATE=", idRate);
         sbSql.Append(" UNION SELECT OVERTIME, 'W' AS TYPE FROM RATEASS WHERE RATE=", idCost);

         CNorleraDataReader drRead = conTI.ExecuteReader(sbSql);
         while (drRead.Read())
         {
            BuildSQLForAssignOTInsert(idProject, idTask, idEmployee, drRead.GetID("OVERTIME"), drRead.GetString("TYPE"), sbInsert);
         }
         drRead.Close();
      }

      /// <summary>
      /// VALUES is positional: project, task, employee, overtime, type. This matches the SELECT
      /// list CopyByProject uses for ASSIGNOT.
      /// </summary>
      static public void BuildSQLForAssignOTInsert(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, TRACKIT_ID idOvertime, string sType, CStringBuilderSQL sbSql)
      {
         sbSql.Append("INSERT INTO ASSIGNOT VALUES (", idProject);
         sbSql.Append(",", idTask);
         sbSql.Append(",", idEmployee);
         sbSql.Append(",", idOvertime);
         sbSql.Append(",'", sType);
         sbSql.Append("');");
      }

      /// <summary>
      /// Unassign set of Employees from many Projects and Tasks.
      /// </summary>
      [WMSupport()]
      static public string QuickUnassign(string sXml, CStateInfo siState)
      {
         // Removes assignments for every project, employee and task combination in a request
         // shaped like QuickAssign's. The deletes for each project are batched and run per
         // project.
         bool bAssignEmployee;
         bool bAssignTask;
         bool bAssignTasksWithTaskGroup; //unused in this method

         CTRACKIT_IDList idQAProjects;
         CTRACKIT_IDList idQAEmployees;
         CTRACKIT_IDList idQATasks;

         ParseQuickAssignSchema(sXml, out bAssignEmployee, out bAssignTask, out bAssignTasksWithTaskGroup, out idQAProjects, out idQAEmployees, out idQATasks, siState.Connection);

         for (int iProject = 0, iProjectCount = idQAProjects.Count; iProject < iProjectCount; iProject++)
         {
            ProcessProjectUnassign(idQAProjects[iProject], idQAEmployees, idQATasks, bAssignEmployee, bAssignTask, siState);
         }
         return "";
      }

      /// <summary>
      /// Each employee ID is used alone or expanded into team members, as in QuickAssign. When task
      /// IDs are given, only those task or group rows are removed. When none are given, the
      /// employee's project-level row is targeted, and the cascade in BuildSqlForAssignDelete can
      /// remove the rows under it as well. All statements for the project run once at the end.
      /// </summary>
      static protected void ProcessProjectUnassign(TRACKIT_ID idProject, CTRACKIT_IDList idQAEmployees, CTRACKIT_IDList idQATasks,
         bool bAssignEmployees, bool bAssignTasks, CStateInfo siState)
      {
         CTRACKIT_IDList idEmployees;
         CStringBuilderSQL sbUnassign = new CStringBuilderSQL();

         for (int iEmployee = 0, iEmployeeCount = idQAEmployees.Count; iEmployee < iEmployeeCount; iEmployee++)
         {
            TRACKIT_ID idEmployee = idQAEmployees[iEmployee];

            //check to see if this idEmployee is a true employee
            //if the Assign by Employee preference was chosen than dont try to REMOVE the individuals in the team. They should not be there to be unassigned.
            if (bAssignEmployees)
            {
               idEmployees = new CTRACKIT_IDList();
               idEmployees.Add(idEmployee);
            }
            else
            {
               idEmployees = CEmployee.GetEmployeeIDsForTeam(idEmployee,siState);
            }

            for (int iTeam = 0, iTeamCount = idEmployees.Count; iTeam < iTeamCount; iTeam++)
            {
               idEmployee = idEmployees[iTeam];

               if (idQATasks.Count > 0)
               {
                  ProcessTaskUnassign(idProject, idEmployee, idQATasks, bAssignTasks, sbUnassign, siState);
               }
               else
               {
                  BuildSqlForAssignDelete(CONSTANTS.NULL_ASSIGN, idProject, CONSTANTS.NULL_ID, CONSTANTS.NULL_ID, idEmployee, sbUnassign, siState);
               }
            }
            idEmployees.Clear();
         }

         if (sbUnassign.Length != 0)
         {
            siState.Connection.ExecuteNonQuery(sbUnassign);
         }
      }

      /// <summary>
      /// With bAssignTasks set, each ID is a task, and its row is found by project, task, employee
      /// and a NULL_ID group before deletion. Otherwise each ID is a task group: its group row is
      /// deleted directly, then BuildSqlForTaskGroupAssignmentDelete removes rows whose GPAR is
      /// that group and descends into subgroups.
      /// </summary>
      static protected void ProcessTaskUnassign(TRACKIT_ID idProject, TRACKIT_ID idEmployee, CTRACKIT_IDList idQATasks, bool bAssignTasks, CStringBuilderSQL sbUnassign, CStateInfo siState)
      {
         for (int iTask = 0, iTaskCount = idQATasks.Count; iTask < iTaskCount; iTask++)
         {
            TRACKIT_ID idTask = idQATasks[iTask];
            if (bAssignTasks)
            {
               CAssignment.BuildSqlForAssignDelete(CONSTANTS.NULL_ASSIGN, idProject, idTask, CONSTANTS.NULL_ID, idEmployee, sbUnassign, siState);
            }
            else //removing the assignment based on the task group rollup.
            {
               sbUnassign.Append("DELETE FROM ASSIGN WHERE PROJECT=", idProject);
               sbUnassign.Append(" AND EMPLOYEE=", idEmployee);
               sbUnassign.Append(" AND [GROUP]=", idTask);
               sbUnassign.Append(";");

               //now delete the assignments where the task is part of the task group
               CAssignment.BuildSqlForTaskGroupAssignmentDelete(idProject, idTask, idEmployee, sbUnassign, siState);
            }
         }
      }

      /// <summary>
      /// The first Read puts the reader on the root, whose three flags are returned. The PREFS
      /// check runs before any list is parsed. Later elements with the Projects, Employees and
      /// Tasks tags are parsed into ID lists, and a list whose element is absent stays null.
      /// </summary>
      static public void ParseQuickAssignSchema(string sXml, out bool bAssignEmployees, out bool bAssignTasks, out bool bAssignTasksWithTaskGroup, out CTRACKIT_IDList idQAProjects, out CTRACKIT_IDList idQAEmployees, out CTRACKIT_IDList idQATasks, CNorleraConnection conTI)
      {
         CNorleraXmlTextReader xtRead = new CNorleraXmlTextReader(sXml);

         //default out params
         idQAProjects = idQAEmployees = idQATasks = null;

         xtRead.Read();
         bAssignEmployees = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNEMPLOYEE);
         bAssignTasks = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNTASK);
         bAssignTasksWithTaskGroup = xtRead.GetAttBool(CONSTANTS.XMLTAG_ASSIGNTASKSWITHTASKGROUP);

         if (!CAssignment.IsDatabaseAssigningByEmployee(conTI) && bAssignEmployees)
         {
            throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_ASSIGNMENT_VIOLATION"));
         }

         while (xtRead.Read())
         {
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_PROJECTS)
            {
               idQAProjects = CTrackITAPIBO.ParseIDSchema(xtRead.ReadOuterXml());
            }
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_EMPLOYEES)
            {
               idQAEmployees = CTrackITAPIBO.ParseIDSchema(xtRead.ReadOuterXml());
            }
            if (xtRead.NodeType == XmlNodeType.Element && xtRead.Name == CONSTANTS.XMLTAG_TASKS)
            {
               idQATasks = CTrackITAPIBO.ParseIDSchema(xtRead.ReadOuterXml());
            }
         }
         xtRead.Close();
      }

      /// <summary>
      /// Appends deletes for every row of this employee and project whose GPAR is the given group.
      /// Rows with a task go through BuildSqlForAssignDelete, which also drops their overtime links
      /// and audits them. Rows with task 0 are subgroups: they are deleted by group and then
      /// descended into. Recursion stops at a group with no child rows. The rows are loaded with
      /// ExecuteDataSet before the loop, which issues further queries through recursion.
      /// </summary>
      static public void BuildSqlForTaskGroupAssignmentDelete(TRACKIT_ID idProject, TRACKIT_ID idTaskGroupParent, TRACKIT_ID idEmployee, CStringBuilderSQL sbUnassign, CStateInfo siState)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         sbSql.Append("SELECT ID,TASK,[GROUP] FROM ASSIGN WHERE PROJECT=", idProject);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(" AND GPAR=", idTaskGroupParent);

         CNorleraDataSet dsRead = siState.Connection.ExecuteDataSet(sbSql);

         while (dsRead.Read())
         {
            TRACKIT_ID idTask = dsRead.GetID(CONSTANTS.TRACKIT_SQL_ID_TASK);
            TRACKIT_ID idGroup = dsRead.GetID("GROUP");
            TRACKIT_ID idAssignment = dsRead.GetID(CONSTANTS.TRACKIT_SQL_ID);

            if (idTask != 0)
            {
               CAssignment.BuildSqlForAssignDelete(idAssignment, idProject, idTask, CONSTANTS.NULL_ID, idEmployee, sbUnassign, siState);
            }
            else //recurse for child subgroups
            {
               sbUnassign.Append("DELETE FROM ASSIGN WHERE PROJECT=", idProject);
               sbUnassign.Append(" AND EMPLOYEE=", idEmployee);
               sbUnassign.Append(" AND [GROUP]=", idGroup);
               sbUnassign.Append(";");

               CAssignment.BuildSqlForTaskGroupAssignmentDelete(idProject, idGroup, idEmployee, sbUnassign, siState);
            }
         }
      }

      /// <summary>
      /// Appends a DELETE for the ASSIGN rows of one project, task and employee, followed by the
      /// delete of their ASSIGNOT rows.
      /// </summary>
      static protected void BuildSQLForDeleteEstimate(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, CStringBuilderSQL sbDelete)
      {
         sbDelete.Append("DELETE FROM ASSIGN WHERE PROJECT=", idProject);
         sbDelete.Append(" AND TASK=", idTask);
         sbDelete.Append(" AND EMPLOYEE=", idEmployee);

         CAssignment.BuildSQLForAssignOTDelete(idProject, idTask, idEmployee, sbDelete);
      }

      /// <summary>
      /// Reads the row's project, task, employee and group and hands them to the full overload. The
      /// result is true in every case that returns.
      /// </summary>
      static public bool BuildSqlForAssignDelete(TRACKIT_ID idAssignment, CStringBuilderSQL sbSql, CStateInfo siState)
      {
         TRACKIT_ID idProject;
         TRACKIT_ID idGroup;
         TRACKIT_ID idEmployee;
         TRACKIT_ID idTask;
         GetProjectTaskEmployeeGroupFromID(idAssignment, out idProject, out idTask, out idEmployee, out idGroup, siState.Connection);
         BuildSqlForAssignDelete(idAssignment, idProject, idTask, idGroup, idEmployee, sbSql, siState);
         return true;
      }

      /// <summary>
      /// Deletes one assignment and what hangs under it. Task rows also lose their ASSIGNOT rows. A
      /// row with task and group 0 is an employee's project-level row, so its top-level task and
      /// group rows are deleted too. A group row has its children deleted by recursion.
      /// </summary>
      static public void BuildSqlForAssignDelete(TRACKIT_ID idAssignment, TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idGroup, TRACKIT_ID idEmployee, CStringBuilderSQL sbDelete, CStateInfo siState)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         // NULL_ASSIGN asks for a lookup: ExecuteScalarID returns one ID from the rows matching
         // all four keys.
         if (idAssignment == CONSTANTS.NULL_ASSIGN)
         {
            sbSql.Append("SELECT ID FROM ASSIGN WHERE PROJECT=", idProject);
            sbSql.Append(" AND TASK=", idTask);
            sbSql.Append(" AND [GROUP]=", idGroup);
            sbSql.Append(" AND EMPLOYEE=", idEmployee);
            idAssignment = siState.Connection.ExecuteScalarID(sbSql);
         }

         // If no row has that ID, nothing at all is appended, including the cascade.
         if (!CTrackITAPIBO.ObjectExists("ASSIGN", idAssignment, siState))
         {
            return;
         }

         sbDelete.Append("DELETE FROM ASSIGN WHERE ID=", idAssignment);
         sbDelete.Append(";");

         // Only task rows remove ASSIGNOT rows. The delete matches every overtime type for the
         // project, task and employee, not one assignment ID.
         if (idTask != 0)
         {
            CAssignment.BuildSQLForAssignOTDelete(idProject, idTask, idEmployee, sbDelete);
         }

         if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
         {
            CAuditTrail.BuildSqlForAddAuditDelete("Assignments", idAssignment.ToString(), sbDelete, siState);
         }

         // Example: deleting the project-level row of employee 9 on project 4 also visits that
         // employee's GPAR 0 rows on the project, and each group row among them recurses into its
         // own children.
         if (idTask == 0 && idGroup == 0)
         {
            CAssignment.BuildSqlForEmployeeAssignmentDelete(idProject, idEmployee, sbDelete, siState);
         }
         //only need to recurse for child task groups, unassigned tasks do not have child tasks
         else if (idGroup != 0)
         {
            CAssignment.BuildSqlForTaskGroupAssignmentDelete(idProject, idGroup, idEmployee, sbDelete, siState);
         }
      }

      /// <summary>
      /// Reads the four keys of one assignment with a single query and closes the reader before
      /// returning.
      /// </summary>
      static public void GetProjectTaskEmployeeGroupFromID(TRACKIT_ID idAssignment, out TRACKIT_ID idProject, out TRACKIT_ID idTask, out TRACKIT_ID idEmployee, out TRACKIT_ID idGroup, CNorleraConnection conTI)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         sbSql.Append("SELECT PROJECT,TASK,EMPLOYEE,[GROUP] FROM ASSIGN WHERE ID=", idAssignment);
         CNorleraDataReader drRead = conTI.ExecuteReader(sbSql);
         drRead.Read();
         idProject = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_PROJECT);
         idTask = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_TASK);
         idEmployee = drRead.GetID(CONSTANTS.TRACKIT_SQL_ID_EMPLOYEE);
         idGroup = drRead.GetID("GROUP");
         drRead.Close();
      }

      /// <summary>
      /// Finds the employee's top-level rows in the project, meaning those with GPAR 0 and a group
      /// or a task, and deletes each by its keys. Rows deeper down are reached through the group
      /// recursion in BuildSqlForAssignDelete.
      /// </summary>
      static protected void BuildSqlForEmployeeAssignmentDelete(TRACKIT_ID idProject, TRACKIT_ID idEmployee, CStringBuilderSQL sbDelete, CStateInfo siState)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();

         CNorleraConnection conTI = siState.Connection;

         sbSql.Append("SELECT [GROUP], TASK FROM ASSIGN WHERE GPAR=0 AND ([GROUP]<>0 OR TASK<>0) AND PROJECT=", idProject);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);

         CNorleraDataSet dsRead = conTI.ExecuteDataSet(sbSql);

         TRACKIT_ID idTask;
         TRACKIT_ID idGroup;

         while (dsRead.Read())
         {
            idTask = dsRead.GetID(CONSTANTS.TRACKIT_SQL_ID_TASK);
            idGroup = dsRead.GetID("GROUP");

            CAssignment.BuildSqlForAssignDelete(CONSTANTS.NULL_ASSIGN, idProject, idTask, idGroup, idEmployee, sbDelete, siState);
         }
      }

      /// <summary>
      /// Removes every overtime type for the combination and returns true in every case.
      /// </summary>
      static public bool BuildSQLForAssignOTDelete(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, CStringBuilderSQL sbSql)
      {
         sbSql.Append("DELETE FROM ASSIGNOT WHERE PROJECT=", idProject);
         sbSql.Append(" AND TASK=", idTask);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);
         sbSql.Append(";");
         return true;
      }

      /// <summary>
      /// Gives the team, rate, cost and prorate to use for an employee on a project task. An
      /// existing ASSIGN row wins: its RATEID, COSTID, EMPRATE, EMPCOST and PRORATE come back along
      /// with the employee's team. With no such row, the employee's default team and rates come
      /// from CEmployee and the prorate from the task.
      /// </summary>
      static public void GetInfoForAssignmentOverride(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee,
                                 out TRACKIT_ID idTeam, out TRACKIT_ID idCost, out TRACKIT_ID idRate, out double dCost, out double dRate, out double dProRate, CNorleraConnection conTI)
      {
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         sbSql.Append("SELECT EMPLOYEE.[GROUP],ASSIGN.RATEID,ASSIGN.COSTID,ASSIGN.EMPRATE,ASSIGN.EMPCOST,ASSIGN.PRORATE FROM ASSIGN,EMPLOYEE WHERE EMPLOYEE.ID=ASSIGN.EMPLOYEE AND ASSIGN.PROJECT=", idProject);
         sbSql.Append(" AND TASK=", idTask);
         sbSql.Append(" AND EMPLOYEE=", idEmployee);

         CNorleraDataReader drRead;
         drRead = conTI.ExecuteReader(sbSql);
         // Only the first matching row is read; its values fill every out parameter before the
         // early return.
         if (drRead.Read())
         {
            idTeam = drRead.GetID("GROUP");
            idCost = drRead.GetID("COSTID");
            idRate = drRead.GetID("RATEID");
            dCost = drRead.GetDouble("EMPCOST");
            dRate = drRead.GetDouble("EMPRATE");
            dProRate = drRead.GetDouble("PRORATE");
            drRead.Close();
            return;
         }
         drRead.Close();

         CEmployee.GetTeamAndRatesForEmployee(idEmployee, out idTeam, out idCost, out idRate, out dCost, out dRate, conTI);
         dProRate = CTask.GetProratingForTask(idTask, conTI);
      }

      /// <summary>
      /// Removes every ASSIGN row and every ASSIGNOT row whose sColumnName column equals idItem, so
      /// the column must exist in both tables. For "PROJECT" and 12 the text is "DELETE FROM ASSIGN
      /// WHERE PROJECT=12; DELETE FROM ASSIGNOT WHERE PROJECT=12;". sColumnName goes into the SQL
      /// as given.
      /// </summary>
      static public void BuildSqlForRelationalAssignDelete(TRACKIT_ID idItem, string sColumnName, CStringBuilderSQL sbSql, CStateInfo siState)
      {
         sbSql.Append("DELETE FROM ASSIGN WHERE ", sColumnName);
         sbSql.Append("=", idItem);
         sbSql.Append("; DELETE FROM ASSIGNOT WHERE ", sColumnName);
         sbSql.Append("=", idItem);
         sbSql.Append(";");

         if (siState.AuditLevel >= CAuditTrail.eAuditLevel.Project)
         {
            // One audit entry records the table label, column and value for the whole relational
            // delete.
            string sInfo = String.Format(CTIResource.GetString("IDS_AUDIT_RELATIONAL_DELETE"), "Assignments", sColumnName, idItem.ToString());
            CAuditTrail.BuildSqlForAddAudit("Assignments", idItem.ToString(), sInfo, sbSql, siState);
         }
      }

      /// <summary>
      /// Writes one self-closing Assignment element. The parameters come in the order project,
      /// task, employee, group, while the attributes are written as project, employee, task, group.
      /// </summary>
      static public void BuildAlreadyExistsXml(TRACKIT_ID idProject, TRACKIT_ID idTask, TRACKIT_ID idEmployee, TRACKIT_ID idGroup, CStringBuilderXML sbXml)
      {
         sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_ASSIGNMENT);
         sbXml.Append(" PROJECT=\"", idProject);
         sbXml.Append("\" EMPLOYEE=\"", idEmployee);
         sbXml.Append("\" TASK=\"", idTask);
         sbXml.Append("\" GROUP=\"", idGroup);
         sbXml.Append("\"/>");
      }

      /// <summary>
      /// With bAssignEmployees set, the ID is one employee and the list holds only it. Otherwise
      /// the ID is a team, and the list holds its members from CEmployee.GetEmployeeIDsForTeam.
      /// That list may be empty, in which case callers loop zero times.
      /// </summary>
      static public CTRACKIT_IDList BuildAppropriateEmployeeList(bool bAssignEmployees, TRACKIT_ID idEmployee, CStateInfo siState)
      {
         CTRACKIT_IDList idEmployees;
         // create a list of the individuals that are to be assigned to the current assignment
         if (bAssignEmployees)
         {
            idEmployees = new CTRACKIT_IDList();
            idEmployees.Add(idEmployee);
         }
         else
         {
            idEmployees = CEmployee.GetEmployeeIDsForTeam(idEmployee,siState);
         }
         return idEmployees;
      }

      /// <summary>
      /// Copies all assignments and overtime links of one project onto another. Each original row
      /// gets a fresh ID and is copied with INSERT ... SELECT, changing only ID, PROJECT and ETC.
      /// One statement then copies every ASSIGNOT row of the old project. Everything runs in one
      /// call, and "" is returned.
      /// </summary>
      static public string CopyByProject(TRACKIT_ID idOriginalProject, TRACKIT_ID idNewProject, CStateInfo siState)
      {
         CNorleraConnection conTI = siState.Connection;

         CStringBuilderSQL sbSqlInsert = new CStringBuilderSQL();
         CStringBuilderSQL sbSql = new CStringBuilderSQL();
         sbSql.Append("SELECT ID FROM ASSIGN WHERE PROJECT=", idOriginalProject);

         CTRACKIT_IDList idOriginalIDs = CTrackITAPIBO.BuildIDListFromSql(sbSql, siState);

         for (int i = 0; i < idOriginalIDs.Count; i++)
         {
            TRACKIT_ID idOriginalAssignID = idOriginalIDs[i];
            // IDs are reserved one per original row before the batch runs.
            TRACKIT_ID idNewAssignID = CDatabase.GetNextID("ASSIGN", conTI);
            sbSqlInsert.Append("INSERT INTO ASSIGN SELECT ", idNewAssignID);
            sbSqlInsert.Append(", ", idNewProject);
            // ETC is reset to ETC_DEFAULT rather than copied. The SELECT list must keep ASSIGN's
            // column order, because INSERT ... SELECT without a column list is positional.
            sbSqlInsert.Append(", TASK, [GROUP], GPAR, EMPLOYEE, EST, HOURS, ADJHOURS, TRABILLABLE, EMPRATE, EMPCOST, PRORATE, TARGET, RATEID, COSTID, HIDE,", CONSTANTS.ETC_DEFAULT);
            sbSqlInsert.Append(", START, FINISH, WBS FROM ASSIGN WHERE ID = ", idOriginalAssignID);
            sbSqlInsert.Append(";");
         }
         // Overtime links are copied by project alone, so every task/employee pair keeps its links
         // under the new project.
         sbSqlInsert.Append("INSERT INTO ASSIGNOT SELECT ", idNewProject);
         sbSqlInsert.Append(", TASK, EMPLOYEE, OVERTIME, TYPE FROM ASSIGNOT WHERE PROJECT=", idOriginalProject);
         sbSqlInsert.Append(";");

         if (sbSqlInsert.Length > 0)
         {
            conTI.ExecuteNonQuery(sbSqlInsert);
         }
         return "";
      }
	}
}
