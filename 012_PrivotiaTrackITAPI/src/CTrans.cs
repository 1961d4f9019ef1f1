/*
 * Saves, deletes and reads approved time entries in the TRANS table through XML requests. Save
 * walks the request XML and sends each transaction element to Insert when its ID is -1, or to
 * Update otherwise. Both paths validate the IDs and the duration, fill in the assignment override
 * values, complete start, stop and total through CalculateStartStopTotal, and reject overlaps
 * through CheckForOverlap before building one SQL batch. Delete and
 * BuildSqlForRelationalTransDelete both go through BuildSqlForTransDelete, which also clears
 * INVTRANS rows and additional info. Audit SQL joins the same batch when the state's audit level
 * is at least level 3.
 */
using System;
using System.Data;
using System.Xml;
using Privotia.Shared;
using trackit_common;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Stateless operations on time entries; every member is static, so the instance constructor
	/// does nothing.
	/// </summary>
	public class CTrans : CTrackITAPIBO
	{
		public CTrans()
		{
		}

		#region Save
        [WMSupport]
		public static string Save( string sXml, CStateInfo siState )
		{
			// Collects one insert or update result per saved element, and its XML is what Save
			// returns.
			CDBResultList lstDBResults = new CDBResultList();
			
			//
			// hijack top level element name
			//
			lstDBResults.ElementName = CONSTANTS.XMLTAG_TRANS;

			//
			// Parse Xml
			//
			CDBResult dbrTransResult = null;
			CNorleraXmlTextReader r = new CNorleraXmlTextReader( sXml );
			// Starts at -1 and carries the last element's ID forward. ParseAdditionalInfo runs for
			// every node read, so it always gets the most recent transaction's ID, or -1 and a
			// null result before the first one.
			TRACKIT_ID idTrans = new TRACKIT_ID(-1);
			while( r.Read() )
			{
				if( r.NodeType == XmlNodeType.Element
					&& r.Name == CONSTANTS.XMLTAG_TRAN )
				{
					// Attributes are read while the reader sits on the element; an ID of -1 marks
					// a new record.
					idTrans = r.GetAttID("ID");
					TRACKIT_ID idProject = r.GetAttID("PROJECT");
					TRACKIT_ID idTask = r.GetAttID("TASK");
					TRACKIT_ID idEmployee = r.GetAttID("EMPLOYEE");
					DateTime dDate = r.GetAttDate("DATE");
					string sStart = r["START"];
					string sStop = r["STOP"];
					double dTotal = r.GetAttDouble("TOTAL");
					string sDescription = r["DESC"];
					TRACKIT_ID idOTCost = r.GetAttID("OTCOSTID");
					TRACKIT_ID idOTRate = r.GetAttID("OTRATEID");
					bool bWasLinked = r.GetAttBool("WASLINKED");
					string sOutside = r["OUTSIDE"];
					string sIntegrate = r["INTEGRATE"];

					//
					// Save Data
					//
					if( idTrans.Val == -1 )
					{
						// Insert
						idTrans = Insert(idProject, idTask, idEmployee, dDate, 
							sStart, sStop, 
							dTotal, sDescription, idOTCost, idOTRate, 
							bWasLinked, sOutside, sIntegrate, siState );

						// Db Results
						dbrTransResult = new CDBResult( idTrans );
						// Inserted rows are reported as insert results, so the caller learns the
						// generated ID.
						lstDBResults.AddInsertResult( dbrTransResult );
					}
					else
					{
						// Any ID other than -1, including 0, is treated as an existing row, and
						// every column of that row is rewritten.
						Update( idTrans, idProject, idTask, idEmployee, dDate, 
							sStart, sStop, 
							dTotal, sDescription, idOTCost, idOTRate, 
							bWasLinked, sOutside, sIntegrate,
							siState );

						// Db Results
						dbrTransResult = new CDBResult( idTrans );
						lstDBResults.AddUpdateResult( dbrTransResult );
					}
				}

				//
				// Parse Additional Info
				//
				CXmlGeneral.ParseAdditionalInfo( r, idTrans, CONSTANTS.LINKTYPE_TRANS, dbrTransResult, siState );
			}
			// The reader is closed before the result XML is built and returned.
			r.Close();

			//
			// Return Db Results
			//
			return lstDBResults.ToXMLDocument();
		}

		/// <summary>
		/// Builds the insert batch with the overlap check switched on and runs it in a single call.
		/// The returned ID is the one reserved before the SQL was built.
		/// </summary>
		public static TRACKIT_ID Insert(
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			string sDescription,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			bool bWasLinked,
			string sOutside,
			string sIntegrate,
			CStateInfo siState )
		{
			//
			// Get connection
			//
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sb = new CStringBuilderSQL();
			TRACKIT_ID idTrans = BuildSqlForTransInsert(idProject, idTask, idEmployee, dDate, sStart, 
				sStop, dTotal, sDescription, idOTCost, idOTRate, bWasLinked,
				sOutside, sIntegrate, sb, true, siState);

			// Runs the INSERT together with any audit SQL appended to the same builder.
			conTI.ExecuteNonQuery( sb );

			return idTrans;
		}

		/// <summary>
		/// Reserves the next TRANS ID, then validates and completes the entry. It appends the
		/// INSERT, plus an audit insert, to sbSql without running it, so callers can batch several
		/// entries. The VALUES list is positional, so its order must match the TRANS column order.
		/// bCheckForOverlap lets callers skip the overlap query.
		/// </summary>
		public static TRACKIT_ID BuildSqlForTransInsert(
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			string sDescription,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			bool bWasLinked,
			string sOutside,
			string sIntegrate,
			CStringBuilderSQL sbSql,
			bool bCheckForOverlap,
			CStateInfo siState )
		{
			//
			// Get connection
			//
			CNorleraConnection conTI = siState.Connection;

			//
			// Query ID generator for TRANS table ID
			//
			TRACKIT_ID idTrans = CDatabase.GetNextID("TRANS", conTI);
			// The string form is reused both in the INSERT and as the audit record key.
			string sTransID = idTrans.ToString();

			//
			//This block is used for overriding
			//project/task - employee assignment values
			//
			TRACKIT_ID idWorkflowLevel;
			// Filled by GetInfoForAssignmentOverride below. They supply the workflow group,
			// employee rate and cost, project rate and the rate/cost IDs written into the row.
			TRACKIT_ID idProjectTask;
			TRACKIT_ID idAssignment;
			double dEmpHourlyCost;
			double dEmpHourlyRate;
			double dRate;

			//
			// Validate Data
			//
			ValidateData( idProject, idTask, idEmployee, dTotal );

			//
			// Get Assignment Info
			//
			CAssignment.GetInfoForAssignmentOverride(
				idProject, idTask, idEmployee,
				out idWorkflowLevel, out idProjectTask, out idAssignment, 
				out dEmpHourlyCost, out dEmpHourlyRate, out dRate, conTI);

			//
			// Split start stop & total
			//
			CalculateStartStopTotal(idEmployee, dDate, ref sStart, ref sStop, ref dTotal, CONSTANTS.RECORD_NEW_GUID, new TRACKIT_ID(-1), siState);

			// Only the insert path can switch the overlap check off; Update always runs it.
			if( bCheckForOverlap )
			{
				// Passes "-1" as the TRANS ID to skip, because the new row is not stored yet. The
				// false flag makes the TEMPTRANS side skip CONSTANTS.RECORD_NEW_GUID instead.
				CheckForOverlap(idEmployee, dDate, sStart, sStop, "-1", false, conTI );
			}

			// Positional VALUES list: every append below fills the next column in table order.
			sbSql.Append("INSERT INTO TRANS VALUES (", sTransID);
			sbSql.Append(",", idProject);
			sbSql.Append(",", idTask);
			sbSql.Append(",", idEmployee);
			sbSql.Append(",", idWorkflowLevel);
			sbSql.Append(",'", dDate);
			sbSql.Append("','", sStart);
			sbSql.Append("','", sStop);
			sbSql.Append("',", dTotal);
			sbSql.Append(",'", sDescription);
			// The billable flag is derived from the overtime rate ID: ID 1 makes the entry
			// non-billable, and any other ID makes it billable.
			sbSql.Append("','", !(idOTRate.Val == 1));
			sbSql.Append("','F");
			sbSql.Append("','T");
			sbSql.Append("',", dEmpHourlyRate);                
			sbSql.Append(",", dEmpHourlyCost);
			sbSql.Append(",", dRate);
			// Each overtime ID is turned into its prorating value by a lookup on the connection;
			// the IDs themselves are stored a few columns later.
			sbSql.Append(",", COvertime.GetProratingForOvertime(idOTCost, conTI));
			sbSql.Append(",", COvertime.GetProratingForOvertime(idOTRate, conTI));
			sbSql.Append(",", idAssignment);
			sbSql.Append(",", idProjectTask);
			sbSql.Append(",", idOTCost);
			sbSql.Append(",", idOTRate);
			sbSql.Append(",'F");
			sbSql.Append("','", bWasLinked);
			sbSql.Append("','", sOutside);
			sbSql.Append("','", sIntegrate);
			// Ends the statement with a semicolon so audit SQL can follow in the same batch.
			sbSql.Append("');");

			//
			// Audit Trail
			//
			if((int)siState.AuditLevel >= (int)CONSTANTS.CTAUDITLEVEL_LEVEL3)
			{
				// The audit name is the formatted date, " - ", and the combined
				// project/task/employee name.
				CStringBuilderEx sName = new CStringBuilderEx();
				sName.Append( CAuditTrail.FormatDate(dDate) );
				sName.Append( " - " );
				sName.Append( CSQL.GetProjectTaskEmployeeName(idProject, idTask, idEmployee, conTI) );

				CAuditTrail.BuildSqlForAddAuditInsert( "Approved Time Entries", sTransID, sName, sbSql, siState );
			}

			return idTrans;
		}

		/// <summary>
		/// Follows the same steps as the insert path, but the overlap check skips this row's own
		/// ID, and the UPDATE plus any audit SQL runs at once. It always returns true; every
		/// failure surfaces as an exception.
		/// </summary>
		public static bool Update(
			TRACKIT_ID idTrans,
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			string sDescription,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			bool bWaslinked,
			string sOutside,
			string sIntegrate,
			CStateInfo siState )
		{
			//
			// Get connection
			//
			CStringBuilderSQL sb = new CStringBuilderSQL();
			// The UPDATE and the audit SQL share this builder and run in one call at the end.
			CNorleraConnection conTI = siState.Connection;
            
			string sTransID = idTrans.ToString();

			//
			//This block is used for overriding
			//project/task - employee assignment values
			//
			TRACKIT_ID idWorkflowLevel;
			TRACKIT_ID idProjectTask;
			TRACKIT_ID idAssignment;
			double dEmpHourlyCost;
			double dEmpHourlyRate;
			double dRate;
			CAssignment.GetInfoForAssignmentOverride(
				idProject, idTask, idEmployee,
				out idWorkflowLevel, out idProjectTask, out idAssignment, 
				out dEmpHourlyCost, out dEmpHourlyRate, out dRate, conTI);

			//
			// Validate Data
			//
			ValidateData( idProject, idTask, idEmployee, dTotal );

			//
			// Split start stop & total
			//
			CalculateStartStopTotal(idEmployee, dDate, ref sStart, ref sStop, ref dTotal, CONSTANTS.RECORD_NEW_GUID, idTrans, siState);

			// 
			// Check for overlap
			//
			CheckForOverlap(idEmployee, dDate, sStart, sStop, idTrans.ToString(), false, conTI);

			sb.Append("UPDATE TRANS SET ");
			sb.Append("PROJECT=", idProject);
			sb.Append(",TASK=", idTask);
			sb.Append(",EMPLOYEE=", idEmployee);
			sb.Append(",[GROUP]=", idWorkflowLevel);
			sb.Append(",DATE='", dDate);
			sb.Append("',[START]='", sStart);
			sb.Append("',[STOP]='", sStop);
			sb.Append("',TOTAL=", dTotal);
			sb.Append(",[DESC]='", sDescription);
			// Uses the same billable rule as the insert: overtime rate ID 1 means not billable.
			sb.Append("',BILLABLE='", !(idOTRate.Val == 1));
			sb.Append("',EMPRATE=", dEmpHourlyRate);
			sb.Append(",EMPCOST=", dEmpHourlyCost);
			sb.Append(",PRORATE=", dRate);
			sb.Append(",RATEID=", idAssignment);
			sb.Append(",COSTID=", idProjectTask);
			sb.Append(",OTCOSTID=", idOTCost);
			sb.Append(",OTCOST=", COvertime.GetProratingForOvertime(idOTCost, conTI));
			sb.Append(",OTRATEID=", idOTRate);
			sb.Append(",OTRATE=", COvertime.GetProratingForOvertime(idOTRate, conTI));
			sb.Append(",WASLINKED='", bWaslinked);
			sb.Append("',OUTSIDE='", sOutside);
			sb.Append("',INTEGRATE='", sIntegrate );
			// Every column is keyed by ID; if no row has this ID, the statement changes nothing.
			sb.Append("' WHERE ID=", sTransID);
			sb.Append(";");

			if( (int)siState.AuditLevel >= (int)CONSTANTS.CTAUDITLEVEL_LEVEL3 )
			{
				// The audit update row is appended to the same batch, so it runs together with the
				// UPDATE.
				CAuditTrail.BuildSqlForAddAuditUpdate( "Approved Time Entries", sTransID, sb, siState );
			}

			//
			// execute statement
			//
			conTI.ExecuteNonQuery( sb );

			return true;
		}

		/// <summary>
		/// Throws on the first rule that fails. A zero project, task or employee ID gives codes
		/// 1900-1902. A total outside the open range 0 to 24 hours gives 1904: 0 and 24 fail, while
		/// 23.99 passes. Only 0 counts as a missing ID, so -1 passes.
		/// </summary>
		internal static void ValidateData( 
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			double dTotal )
		{
			//
			// Validate project
			//
			if( idProject.Val == 0 )
			{
				throw new CTIAPIException( 
					String.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_PROJECT, "Time Entry"),
					1900);
			}

			//
			// Validate task
			//
			if( idTask.Val == 0 )
			{
				throw new CTIAPIException( 
					String.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_TASK, "Time Entry"),
					1901);
			}
			
			//
			// Validate employee
			//
			if( idEmployee.Val == 0 )
			{
				throw new CTIAPIException( 
					String.Format(CTIResource.GetString("IDS_VALIDATE_CHOICE"), CONSTANTS.CT_TAG_EMPLOYEE, "Time Entry"),
					1902);
			}

			//
			// Validate duration
			//
			if (dTotal <= 0 || dTotal >= 24)
			{
				throw new CTIAPIException (
					CTIResource.GetString("IDS_VALIDATE_TIME_ZERO_DURATION"),
					1904);	 
			}
		}
		#endregion

		#region Delete
		// ---------------------------------------------------------------------
		// Delete - need to also delete child table INVTRANS
		// ---------------------------------------------------------------------
        [WMSupport]
		public static string Delete( string sXml, CStateInfo siState )
		{
			//
			// Parse Xml
			//
			CTRACKIT_IDList lstDelIDs = ParseIDSchema(sXml);
			// Each ID is deleted in its own batch and execution, in list order. A failure stops
			// the loop, and the earlier deletes have already run.
			for( int i = 0; i < lstDelIDs.Count; i++ )
			{
				Delete( lstDelIDs[i], siState );
			}
			// Returns an empty string; there is no per-ID result.
			return "";
		}

		// ---------------------------------------------------------------------
		// Delete - need to also delete child tables INVTRANS
		// ---------------------------------------------------------------------
		public static bool Delete( TRACKIT_ID idItem, CStateInfo siState )
		{
			//
			// Forumulate sql statement to delete selection
			//
			CStringBuilderSQL sb = new CStringBuilderSQL();
			// Appends nothing for ID -1 or a missing row, so the execute below may run an empty
			// batch.
			BuildSqlForTransDelete(idItem, sb, siState);

			//
			// Get connection
			//
			siState.Connection.ExecuteNonQuery( sb );
			return true;
		}
		#endregion

		#region GetInfo
		/// <summary>
		/// Reads one TRANS row by ID and returns it as a transaction element, with its columns as
		/// attributes, followed by the common additional-info XML. A missing row raises
		/// record-not-found.
		/// </summary>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo( string sXml, CStateInfo siState )
		{
			CNorleraConnection conTI = siState.Connection;

			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);

			//
			// Parse Xml
			//
			TRACKIT_ID idTrans = CTrackITAPIBO.ParseGetInfoSchema(sXml);

			//
			// Formulate SQL statement & run it
			//
			sbSql.Append("SELECT * FROM TRANS WHERE ID=", idTrans);
			// The reader is closed as soon as the row is copied, before the common data is built
			// with siState; the finally block closes it again on every path.
			CNorleraDataReader dbr = conTI.ExecuteReader(sbSql);
			try
			{
				if (dbr.Read() )
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_TRAN);
					sbXml.Append(" ID=\"",			dbr.GetID("ID"));
					sbXml.Append("\" PROJECT=\"",		dbr.GetID("PROJECT"));
					// The task ID is kept in a variable because BuildXMLForCommonData needs it as
					// well as the attribute.
					TRACKIT_ID idTask = dbr.GetID("TASK");
					sbXml.Append("\" TASK=\"",		idTask);
					sbXml.Append("\" EMPLOYEE=\"",		dbr.GetID("EMPLOYEE"));
					sbXml.Append("\" GROUP=\"",			dbr.GetID("GROUP"));
					sbXml.Append("\" DATE=\"",			dbr.GetDate("DATE"));
					sbXml.Append("\" START=\"",		dbr.GetString("START"));
					sbXml.Append("\" STOP=\"",			dbr.GetString("STOP")); 
					sbXml.Append("\" TOTAL=\"",		dbr.GetDouble("TOTAL"));
					sbXml.Append("\" DESC=\"",			dbr.GetString("DESC"));
					sbXml.Append("\" BILLABLE=\"",		dbr.GetString("BILLABLE"));
					sbXml.Append("\" BILLED=\"",		dbr.GetString("BILLED"));
					sbXml.Append("\" APPROVED=\"",		dbr.GetString("APPROVED"));
					sbXml.Append("\" EMPRATE=\"",		dbr.GetDouble("EMPRATE"));
					sbXml.Append("\" EMPCOST=\"",		dbr.GetDouble("EMPCOST"));
					sbXml.Append("\" PRORATE=\"",		dbr.GetDouble("PRORATE"));
					sbXml.Append("\" OTCOST=\"",		dbr.GetDouble("OTCOST"));
					sbXml.Append("\" OTRATE=\"",		dbr.GetDouble("OTRATE"));
					sbXml.Append("\" RATEID=\"",		dbr.GetID("RATEID"));
					sbXml.Append("\" COSTID=\"",		dbr.GetID("COSTID"));
					sbXml.Append("\" OTCOSTID=\"",		dbr.GetID("OTCOSTID"));
					sbXml.Append("\" OTRATEID=\"",		dbr.GetID("OTRATEID"));
					sbXml.Append("\" ERROR=\"",		dbr.GetString("ERROR"));
					sbXml.Append("\" WASLINKED=\"",		dbr.GetString("WASLINKED"));
					sbXml.Append("\" OUTSIDE=\"",		dbr.GetString("OUTSIDE"));
					sbXml.Append("\" INTEGRATE=\"",		dbr.GetString("INTEGRATE"));
					sbXml.Append("\">");
					dbr.Close();

					//
					//Get the common information for all XML structures
					//w/ additional infor
					//
					CXmlGeneral.BuildXMLForCommonData(idTrans, CONSTANTS.LINKTYPE_TRANS, idTask, sbXml, siState);

					sbXml.AppendEndTag(CONSTANTS.XMLTAG_TRAN);
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
				}
			}
			catch( Exception e )
			{
				// Every exception, including the not-found one, is rethrown as a new
				// CTIAPIException that carries only the message.
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				dbr.Close();
			}
			// Returned through the XML builder's conversion to string.
			return (sbXml);
		}
		#endregion
 
		///////////////////////////////////////////
		// Utility functions
		///////////////////////////////////////////
		#region overlap
		public static void BuildSqlForTransDelete(TRACKIT_ID idTrans, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// Deleting ID -1 or a row that no longer exists appends nothing, so repeat deletes do
			// nothing. Otherwise the TRANS row, its INVTRANS children, its additional info and, at
			// audit level 3 or above, an audit delete are queued into sbDelete for the caller to
			// execute.
			if (idTrans.Val == -1 || !ObjectExists("TRANS", idTrans, siState))
			{
				return;
			}

			string sIdTrans = idTrans.ToString();

			sbDelete.Append("DELETE FROM TRANS WHERE ID=", sIdTrans);
			sbDelete.Append("; DELETE FROM INVTRANS WHERE TRANS=", sIdTrans);
			sbDelete.Append(";");

			//
			// BuildSqlForCustomFieldDelete
			//
			CSQL.BuildSQLForAdditionalInfoDelete( idTrans, CONSTANTS.LINKTYPE_TRANS, sbDelete, siState );

			//
			// Build SQL for audit trail
			//
			if( (int)siState.AuditLevel >= (int)CONSTANTS.CTAUDITLEVEL_LEVEL3 )
			{
				CAuditTrail.BuildSqlForAddAuditDelete( "Approved Time Entries", sIdTrans, sbDelete, siState );
			}
		}

		// ---------------------------------------------------------------------
		// CalculateStartStopTotal
		// ---------------------------------------------------------------------
		// Split start stop & total
		// ---------------------------------------------------------------------
		public static void CalculateStartStopTotal(TRACKIT_ID idEmployee, DateTime dDate, ref string sStart, ref string sStop, 
			ref double dTotal, Guid guidIgnoreTempTrans, TRACKIT_ID idIgnoreTrans, CStateInfo siState)
		{
			// Fills in whichever of start, stop and total is missing, so all three agree, and
			// writes them back through the ref parameters. The two ignore IDs keep the entry being
			// saved out of the lookups of other entries on that day. It throws if start is not
			// before stop, or if an entry that crosses the day boundary finds no gap long enough.
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			
			// Only strings that CTimeConvert accepts count as given; anything else is treated as
			// missing and recomputed.
			bool bHasStart = CTimeConvert.IsValidTime(sStart);
			bool bHasStop = CTimeConvert.IsValidTime(sStop);
			
			// Placeholders. When start and stop are both valid but total is 0, no case below
			// matches, both stay equal to Now, and the start-before-stop check throws 1905.
			DateTime dStart = DateTime.Now;
			DateTime dStop = DateTime.Now;
			TimeSpan tsTotal = new TimeSpan(0,0,0);

			//
			// case 1: valid start, valid end & valid total
			//
			// CTimeConvert
			if( bHasStart && bHasStop && dTotal != 0)
			{
				dStart = CTimeConvert.StringToTime(dDate, sStart);
				dStop = CTimeConvert.StringToTime(dDate, sStop);
				TimeSpan ts = dStop - dStart;
				// Total is rounded to whole minutes and compared with the start-to-stop gap. For
				// example, 1.5 hours gives 90 minutes, so 9:00 to 10:30 passes and 9:00 to 10:31
				// throws 1906.
				int iCalcTotalMin = (int)Math.Round((double)dTotal*60, 0);
				if( iCalcTotalMin != ts.TotalMinutes )
				{
					// decimal value derived from start & stop conflicts with
					// decimal value of total
					throw new CTIAPIException(CTIResource.GetString("IDS_TRANS_DURATION_DISCREPENCY"), 
						1906);
				}
				// When all three values agree, the ref values are left exactly as passed in.
				return;
			}
			
			if( !bHasStart && !bHasStop )
			{
				//
				// case 2: invalid start & invalid stop 
				//
				// get max stop time between Trans and TempTrans 
				// that day + total = start & stop
				//
				
				// get max stop time between Trans and TempTrans 
				// for given day - retaining select columns order
				// as on employee day
				sbSql.Append("SELECT (SELECT TOP 1 STOP FROM TEMPTRANS WHERE EMPLOYEE=",idEmployee);
				sbSql.Append(" AND [DATE]='",dDate);
				// TEMPTRANS IDs are GUIDs and are quoted, while TRANS IDs are numbers and are not.
				sbSql.Append("' AND ID<>'",guidIgnoreTempTrans);
				sbSql.Append("' ORDER BY STOP DESC) AS TEMPTRANSSTOP, ");
				sbSql.Append("(SELECT TOP 1 STOP FROM TRANS WHERE EMPLOYEE=",idEmployee);
				sbSql.Append(" AND [DATE]='",dDate);
				sbSql.Append("' AND ID<>",idIgnoreTrans);
				sbSql.Append(" ORDER BY STOP DESC) AS TRANSSTOP");	
				// The query returns one row holding the latest stop from each table on that day.
				CNorleraDataReader dbr = conTI.ExecuteReader(sbSql);
				
				string sTTStop;
				string sTStop;
				if(dbr.Read())
				{
					sTTStop=dbr.GetString("TEMPTRANSSTOP");
					sTStop=dbr.GetString("TRANSSTOP");
				}
				else
				{
					// With no row, both are set to the same value, so the comparison below simply
					// takes it.
					sTTStop=sTStop="0000";
				}
				dbr.Close();

				string sTimeToUse;
				// An empty string means that table has no entry on that day. With neither table
				// having one, the employee's configured day start is used; otherwise the later
				// stop, by string comparison, becomes the new start.
				if (sTTStop=="" && sTStop=="")
				{
					sTimeToUse=CEmployee.GetMyDayStartsAt(idEmployee, conTI);
				}
				else if (sTStop=="")
				{
					sTimeToUse=sTTStop;
				}
				else if (sTTStop=="")
				{
					sTimeToUse=sTStop;
				}
				else
				{
					sTimeToUse=(sTTStop.CompareTo(sTStop)>0)? sTTStop : sTStop ;
				}

				// The entry is placed straight after the latest existing stop: for example, a last
				// stop of 10:00 and a total of 1.5 gives 10:00 to 11:30.
				dStart = CTimeConvert.StringToTime(dDate, sTimeToUse);
				tsTotal = CTimeConvert.DurationToTimeSpan(dTotal);
				dStop = dStart + tsTotal;
			}
			else if( bHasStart && !bHasStop )
			{
				//
				// case 3: a valid start w/out a stop date
				//
				dStart = CTimeConvert.StringToTime(dDate, sStart);
				tsTotal = CTimeConvert.DurationToTimeSpan(dTotal);
				dStop = dStart + tsTotal;
			}
			else if( !bHasStart )
			{
				//
				// case 4: invalid start w/ valid stop
				//
				if(bHasStop)
				{
					//We intentionally keep the stop data at its current state
					tsTotal = CTimeConvert.DurationToTimeSpan(dTotal);
					// The given stop is kept, and start is computed backwards from it by the
					// total.
					dStop = CTimeConvert.StringToTime(dDate, sStop);
					dStart = dStop - tsTotal;
				}
			}

			//
			// Validate start time before stop time
			//
			if (dStart >= dStop)//equal times on start stop not legal
			{
				// Equal times also fail here, so a zero-length entry is never accepted.
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_TRANS_START_BEFORE_STOP"),
					1905);
			}

			// 
			// Validate day overflow ex: start day 1 to end day 2
			//
			if( dStart.Day != dStop.Day)
			{
				//
				// We have day overflow - time entry would cross a day boundary
				//
				// 1) check if you have blank space @ the beginning of the day boundary
				// 2) check if you have blank space between the existing time entries
				// 
				//

				//
				// Get all Trans and TTT values for this records day except this actual record
				//
				sbSql.Clear();
				// Fetches the start and stop of every other entry on that day from both tables,
				// sorted by start, so the loop can look for a gap at least as long as tsTotal.
				sbSql.Append("SELECT START,STOP FROM TRANS WHERE EMPLOYEE=",idEmployee);
				sbSql.Append(" AND [DATE]='",dDate);
				sbSql.Append("' AND ID<>",idIgnoreTrans);
				sbSql.Append(" UNION SELECT START,STOP FROM TEMPTRANS WHERE EMPLOYEE=",idEmployee);
				sbSql.Append(" AND [DATE]='",dDate);
				sbSql.Append("' AND ID<>'",guidIgnoreTempTrans);
				sbSql.Append("' ORDER BY START,STOP");

				bool bStartTimeFound = false;
				bool bBeginningOfDay = true;
				int iCounter = 0;
				CNorleraDataReader dbr = conTI.ExecuteReader(sbSql);
				// Holds the previous entry's stop. Because it starts a day after dDate, the gap
				// test is negative for the first row, so only the beginning-of-day test can place
				// the entry before that row.
				DateTime dStartOfPreceedingTimeEntry = dDate.AddDays(1);
				while(dbr.Read())
				{
					iCounter++;
					DateTime dCurrentTimeEntryStart = CTimeConvert.StringToTime(dDate, dbr.GetString("START"));				
					//
					// ensure the start time doesn't begin @ the start of the day overtop of a time entry
					//
					if(bBeginningOfDay)
					{
						bBeginningOfDay = false;
						// If there is room before the first entry, the entry starts at dDate
						// itself. For example, a first entry at 2:00 leaves space for a 1.5-hour
						// total.
						if(dCurrentTimeEntryStart - dDate >= tsTotal)
						{
							// 
							// We have room at the beginning of the day
							// 
							bStartTimeFound = true;
							dStart = dDate;
							dStop = dStart + tsTotal;
							break;
						}
					}
					
					// Otherwise the gap between the previous stop and this start is tried, and the
					// first gap long enough wins.
					if(dCurrentTimeEntryStart - dStartOfPreceedingTimeEntry >= tsTotal)
					{
						dStart = dStartOfPreceedingTimeEntry;
						dStop = dStart + tsTotal;
						bStartTimeFound = true;
						break;
					}
					dStartOfPreceedingTimeEntry = CTimeConvert.StringToTime(dDate, dbr.GetString("STOP"));
				}
				dbr.Close();

				// # 0 records in list @ this point means full open day
				if(iCounter == 0)
				{
					// With no other entries on that day, the entry starts at dDate.
					dStart = dDate;
					dStop = dStart + tsTotal;
					bStartTimeFound = true;
				}

				// This error is thrown without a numeric code, unlike the other validation errors.
				if(!bStartTimeFound)
				{
					//throw data entry error
					throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_TIME_LIMIT_EXCEEDED"));
				}
			}
			// The completed values are written back; dTotal is rebuilt from tsTotal, so it
			// reflects the computed span.
			sStart = CTimeConvert.TimeToString(dStart);
			sStop = CTimeConvert.TimeToString(dStop);
			dTotal = CTimeConvert.TimeSpanToDuration(tsTotal);
		}

		// ---------------------------------------------------------------------
		// CheckForOverlap
		// ---------------------------------------------------------------------
		// Make sure times for this employee do not overlap
		// ---------------------------------------------------------------------
		public static void CheckForOverlap( TRACKIT_ID idEmployee, DateTime dDate, string sStart, string sStop, 
			string sSkipID, bool bTempTrans, CNorleraConnection conTI )
		{
			//
			// Make sure new record does not overlap with exsiting records
			//

			//
			// Query combined iCnt of TTT & trans values
			//
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			// Sums the overlap counts from TEMPTRANS and TRANS in one scalar query and throws 1903
			// on any overlap. bTempTrans says which table sSkipID belongs to; the other table gets
			// a skip value instead, the new-record GUID or -1.
			sbSql.Append("SELECT (");

			// TempTrans clause
			string sSkipTempID;
			if( bTempTrans )
			{
				// TEMPTRANS IDs are GUIDs, so the skip value is wrapped in quotes.
				sSkipTempID = "'"+sSkipID+"'";
			}
			else
			{
				sSkipTempID = "'"+CONSTANTS.RECORD_NEW_GUID+"'";
			}
			BuildSQLForOverlapCheck("TEMPTRANS", idEmployee, dDate, 
				sStart, sStop, sSkipTempID, sbSql);

			sbSql.Append(") + (");
			// A TEMPTRANS caller skips nothing in TRANS, because "-1" is the new-record ID.
			string sSkipID1 = bTempTrans ? "-1" : sSkipID;
			// Trans clause
			BuildSQLForOverlapCheck("TRANS", idEmployee, dDate, sStart, sStop, sSkipID1, sbSql);

			sbSql.Append(")");
			int iCount = conTI.ExecuteScalarInt(sbSql);
			if( iCount > 0 )
			{
				throw new CTIAPIException( CTIResource.GetString("IDS_VALIDATE_TIME_OVERLAP"), 
					1903);
			}
		}

		// ---------------------------------------------------------------------
		// BuildSQLForOverlapCheck
		// ---------------------------------------------------------------------
		// Build sql for checking for overlapping 
		// TTT or Trans values
		// ---------------------------------------------------------------------
		public static void BuildSQLForOverlapCheck( string sTable, TRACKIT_ID idEmployee, DateTime dDate,
			string sStart, string sStop, string sSkipID, CStringBuilderSQL sbSql)
		{
			// Start count sql
			sbSql.Append("SELECT COUNT(START) AS THECOUNT FROM ",sTable);

			// Where clause
			sbSql.Append(" WHERE [DATE]='", dDate);
			// The count is limited to one employee and one date; the three tests below cover
			// partial and full overlaps.
			sbSql.Append("' AND EMPLOYEE=", idEmployee);

			// Overlap clause
			// Look for these possible cases of overlapping between an existing time entry (xx) and a new/updated one (--)
			// 
			//      xxxxxxxxxxxxxxxxxxxxxx
			//      ------
			//
			// or						
			//
			//           xxxxxxxxxxx
			//      ---------
			//
			// or						
			//
			//      xxxxxxxxxxx
			//            ---------
			//
			// or						
			//
			//      xxxxxxxxxxxxxxxxxxx
			//        ------     
			//
			sbSql.Append(" AND (('", sStart);
			// Times are compared as strings against START and STOP, so they must share one
			// sortable format. Touching entries do not count: a new 10:00-11:00 next to an
			// existing 9:00-10:00 fails all three tests.
			sbSql.Append("'>=START AND '", sStart);
			sbSql.Append("'<STOP) OR ('", sStop);
			sbSql.Append("'>START AND '", sStop);
			sbSql.Append("'<=STOP) OR ('", sStart);
			sbSql.Append("'<=START AND '", sStop);

			// Is target record
			sbSql.Append("'>=STOP)) AND ID<>");
			// Appended as given, so callers pass GUIDs already quoted and TRANS IDs as bare
			// numbers.
			sbSql.Append(sSkipID);
		}
		#endregion

		/// <summary>
		/// Queues deletes for every TRANS row whose sColumnName column equals idItem. Each row goes
		/// through BuildSqlForTransDelete, so its INVTRANS rows, additional info and audit rows are
		/// handled too. The column name is inserted into the SQL as given.
		/// </summary>
		internal static void BuildSqlForRelationalTransDelete( TRACKIT_ID idItem, string sColumnName, 
			CStringBuilderSQL sbDelete, CStateInfo siState )
		{
			//
			// Utility routine to delete relational data.
			// Preserves all ref integrity

			//
			// Get connection
			//
			string sIdItem = idItem.ToString();
			CNorleraConnection conTI = siState.Connection;

			//
			// Get all ids from the TRANS table that's linked to the target idItem
			//
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT ID FROM TRANS WHERE ", sColumnName);
			sbSql.Append("=", sIdItem);
			// The IDs are read before any delete is appended, so the list reflects the rows as
			// they stand now.
			CTRACKIT_IDList lstIDs = BuildIDListFromSql(sbSql, siState);

			//
			// Iterate: delete trans records
			//
			for( int i = 0; i < lstIDs.Count; i++ )
			{
				BuildSqlForTransDelete(lstIDs[i], sbDelete, siState);
			}
		} 
	}
}
