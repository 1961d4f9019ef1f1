/*
 * Saves, deletes and reads unapproved time entries in TEMPTRANS through XML entry points. Save
 * reads the request node by node. Each TEMPTRAN element is inserted when its ID is RECORD_NEW_GUID
 * and updated otherwise, and every node is also handed to CXmlGeneral.ParseTempAdditionalInfo with
 * the current entry's guid and result so that custom fields join the entry read last. Insert and
 * Update first validate and recompute the times through CTrans. The BuildSql methods only append
 * statements to a shared builder, and Insert, Update and Delete execute that builder. A delete
 * takes the entry's custom fields with it, and audit rows are added when the audit level is
 * Detailed or higher.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Unapproved time entries (TEMPTRANS), keyed by Guid and grouped in a SHEET until CSubmit
	/// approves them into TRANS. The same rules as CTrans apply.
	/// </summary>
	public class CTempTrans : CTrackITAPIBO
	{
		public CTempTrans()
		{
		}

		#region Save
		/// <summary>
		/// With the attribute's defaults, so the inserts, updates and custom field saves of one
		/// request are transacted together.
		/// </summary>
		[WMSupport]
		public static string Save( string sXml, CStateInfo siState )
		{
			CDBResultList lstDBResults = new CDBResultList();
			lstDBResults.ElementName = CONSTANTS.XMLTAG_TEMPTRANS;

			//
			// Parse Xml
			//
			CDBResult dbrTempTransResult = null;
			CNorleraXmlTextReader r = new CNorleraXmlTextReader( sXml );
			// Holds the ID of the TEMPTRAN read last, so nodes read before any TEMPTRAN element
			// reach ParseTempAdditionalInfo with RECORD_NEW_GUID and a null result.
			Guid guidTempTrans = CONSTANTS.RECORD_NEW_GUID;
			while( r.Read() )
			{
				if( r.NodeType == XmlNodeType.Element
					&& r.Name == CONSTANTS.XMLTAG_TEMPTRAN )
				{
					// RECORD_NEW_GUID here selects Insert below; any other guid is updated in
					// place.
					guidTempTrans = r.GetAttGuid("ID");
					TRACKIT_ID idProject = r.GetAttID("PROJECT");
					TRACKIT_ID idTask = r.GetAttID("TASK");
					TRACKIT_ID idEmployee = r.GetAttID("EMPLOYEE");
					DateTime dDate = r.GetAttDate("DATE");
					// START and STOP stay raw strings, because CalculateStartStopTotal may rewrite
					// them together with TOTAL.
					string sStart = r["START"];
					string sStop = r["STOP"];
					double dTotal = r.GetAttDouble("TOTAL");
					TRACKIT_ID idOTCost = r.GetAttID("OTCOSTID");
					TRACKIT_ID idOTRate = r.GetAttID("OTRATEID");
					string sDescription = r["DESC"];

					//
					// Save Data
					//
					if( guidTempTrans == CONSTANTS.RECORD_NEW_GUID )
					{
						// Insert
						guidTempTrans = Insert(idProject, idTask, idEmployee, dDate, sStart, sStop,
							dTotal, idOTCost, idOTRate, sDescription, siState);

						// guidTempTrans now holds the generated guid, so the custom fields that
						// follow are linked to the new row.
						dbrTempTransResult = new CDBResult( guidTempTrans );
						lstDBResults.AddInsertResult( dbrTempTransResult );
					}
					else
					{
						Update(guidTempTrans, idProject, idTask, idEmployee, dDate, sStart, sStop,
							dTotal, idOTCost, idOTRate, sDescription, siState);

						dbrTempTransResult = new CDBResult( guidTempTrans );
						lstDBResults.AddUpdateResult( dbrTempTransResult );
					}
				}

				//
				// Parse custom fields
				//
				CXmlGeneral.ParseTempAdditionalInfo( r, guidTempTrans, CONSTANTS.LINKTYPE_TRANS, dbrTempTransResult, siState );
			}
			r.Close();

			// One insert or update result per TEMPTRAN element, in document order.
			return lstDBResults.ToXMLDocument();
		}

		/// <summary>
		/// A new entry goes on the internal NO_SHEET sheet until it is submitted.
		/// </summary>
		public static Guid Insert(
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			string sDescription,
			CStateInfo siState )
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			// Overlap checking is on for a single insert.
			Guid guidTempTrans = BuildSqlForTempTransInsert(new Guid(CONSTANTS.NO_SHEET), idProject, idTask, idEmployee,
				dDate, sStart, sStop, dTotal, idOTCost, idOTRate, sDescription, sb, true, siState);

			// Validation and overlap errors are thrown while the SQL is built, before this call,
			// so a rejected entry writes nothing.
			siState.Connection.ExecuteNonQuery( sb );

			return guidTempTrans;
		}

		public static Guid BuildSqlForTempTransInsert(
			Guid guidSheet,
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			string sDescription,
			CStringBuilderSQL sbSql,
			bool bCheckForOverlap,
			CStateInfo siState )
		{
			CNorleraConnection conTI = siState.Connection;
			// The guid is made here rather than by the database, so it can be returned and used by
			// later statements of the same batch before anything runs.
			Guid guidTempTrans = Guid.NewGuid();

			//
			// Validate Data
			//
			CTrans.ValidateData( idProject, idTask, idEmployee, dTotal );

			//
			// Split start stop & total
			//
			CTrans.CalculateStartStopTotal(idEmployee, dDate, ref sStart, ref sStop, ref dTotal, CONSTANTS.RECORD_NEW_GUID, new TRACKIT_ID(-1), siState);

			// Callers that build several entries into one batch can pass false and skip the check.
			if( bCheckForOverlap )
			{
				// The new entry is not in the table yet, so there is no real ID to leave out of
				// the check.
				CTrans.CheckForOverlap(idEmployee, dDate, sStart, sStop, CONSTANTS.RECORD_NEW_GUID.ToString(), true, conTI );
			}

			// The values are positional, so their order must match the TEMPTRANS columns: ID,
			// SHEET, PROJECT, TASK, EMPLOYEE, DATE, START, STOP, TOTAL, OTCOSTID, OTRATEID, DESC.
			sbSql.Append("INSERT INTO TEMPTRANS VALUES ('", guidTempTrans);
			sbSql.Append("','", guidSheet);
			sbSql.Append("',", idProject);
			sbSql.Append(",", idTask);
			sbSql.Append(",", idEmployee);
			// Guids, the date and strings are quoted; IDs and the total are not.
			sbSql.Append(",'", dDate);
			sbSql.Append("','", sStart);
			sbSql.Append("','", sStop);
			sbSql.Append("',", dTotal);
			sbSql.Append(",", idOTCost);
			sbSql.Append(",", idOTRate);
			sbSql.Append(",'", sDescription);
			sbSql.Append("');");

			//
			// Audit Trail
			//
			if( siState.AuditLevel >= AuditLevel.Detailed )
			{
				// The audit name reads as the formatted date, " - ", then the project, task and
				// employee name.
				CStringBuilderEx sName = new CStringBuilderEx();
				sName.Append( CAuditTrail.FormatDate(dDate) );
				sName.Append( " - " );
				sName.Append( CSQL.GetProjectTaskEmployeeName(idProject, idTask, idEmployee, conTI) );

				// The audit insert joins the same batch, so it runs only when the entry insert is
				// executed.
				CAuditTrail.BuildSqlForAddAuditInsert( AuditObject.TEMPTRANS, guidTempTrans.ToString(), sName, sbSql, siState );
			}

			return guidTempTrans;
		}

		/// <summary>
		/// The entry stays on its sheet.
		/// </summary>
		public static bool Update(
			Guid guidTempTrans,
			TRACKIT_ID idProject,
			TRACKIT_ID idTask,
			TRACKIT_ID idEmployee,
			DateTime dDate,
			string sStart,
			string sStop,
			double dTotal,
			TRACKIT_ID idOTCost,
			TRACKIT_ID idOTRate,
			string sDescription,
			CStateInfo siState )
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			//
			// Validate Data
			//
			CTrans.ValidateData( idProject, idTask, idEmployee, dTotal );

			//
			// Split start stop & total, leaving this entry's own times out
			//
			CTrans.CalculateStartStopTotal(idEmployee, dDate, ref sStart, ref sStop, ref dTotal, guidTempTrans, new TRACKIT_ID(-1), siState);

			// 
			// Check for overlap
			//
			CTrans.CheckForOverlap(idEmployee, dDate, sStart, sStop, guidTempTrans.ToString(), true, conTI);

			// DATE, START, STOP and DESC are bracketed because SQL Server treats those names as
			// keywords.
			sb.Append("UPDATE TEMPTRANS SET ");
			sb.Append("PROJECT=", idProject);
			sb.Append(",TASK=", idTask);
			sb.Append(",EMPLOYEE=", idEmployee);
			sb.Append(",[DATE]='", dDate);
			sb.Append("',[START]='", sStart);
			sb.Append("',[STOP]='", sStop);
			sb.Append("',TOTAL=", dTotal);
			sb.Append(",OTCOSTID=", idOTCost);
			sb.Append(",OTRATEID=", idOTRate);
			sb.Append(",[DESC]='", sDescription);
			sb.Append("' WHERE ID='", guidTempTrans);
			sb.Append("';");

			// Unlike an insert, an update audit takes no display name.
			if( siState.AuditLevel >= AuditLevel.Detailed )
			{
				CAuditTrail.BuildSqlForAddAuditUpdate( AuditObject.TEMPTRANS, guidTempTrans.ToString(), sb, siState );
			}

			conTI.ExecuteNonQuery( sb );

			return true;
		}
		#endregion

		#region Delete
		[WMSupport]
		public static string Delete( string sXml, CStateInfo siState )
		{
			// Each ID comes back as text; XmlConvert.ToGuid throws a FormatException on malformed
			// input.
			StringCollection scDelIDs = ParseGuidSchema(sXml);
			for( int i = 0; i < scDelIDs.Count; i++ )
			{
				// Each entry runs as its own batch, so an exception stops the remaining IDs.
				Delete( XmlConvert.ToGuid(scDelIDs[i]), siState );
			}
			// The result is always empty, whatever was deleted.
			return "";
		}

		public static bool Delete( Guid guidItem, CStateInfo siState )
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();
			BuildSqlForTempTransDelete(guidItem, sb, siState);

			// The builder stays empty for a new or missing entry, and then nothing is executed.
			if( sb.Length > 0 )
			{
				siState.Connection.ExecuteNonQuery( sb );
			}
			return true;
		}

		/// <summary>
		/// Appends the delete of the entry and its custom fields; nothing for a new or missing entry.
		/// </summary>
		public static void BuildSqlForTempTransDelete(Guid guidTempTrans, CStringBuilderSQL sbDelete, CStateInfo siState)
		{
			// Because of the existence check, deleting the same guid twice adds no statements the
			// second time.
			if( guidTempTrans == CONSTANTS.RECORD_NEW_GUID || !ObjectExists("TEMPTRANS", "ID", guidTempTrans, siState) )
			{
				return;
			}

			sbDelete.Append("DELETE FROM TEMPTRANS WHERE ID='", guidTempTrans);
			sbDelete.Append("';");

			// The custom field deletes follow the entry delete in the same batch.
			CTempCustomField.BuildSqlForTempCustomDelete( guidTempTrans, sbDelete );

			if( siState.AuditLevel >= AuditLevel.Detailed )
			{
				CAuditTrail.BuildSqlForAddAuditDelete( AuditObject.TEMPTRANS, guidTempTrans.ToString(), sbDelete, siState );
			}
		}

		/// <summary>
		/// Appends the deletes of every entry whose sColumnName is idItem (a project, task or
		/// employee being deleted).
		/// </summary>
		internal static void BuildSqlForRelationalTempTransDelete( TRACKIT_ID idItem, string sColumnName, 
			CStringBuilderSQL sbDelete, CStateInfo siState )
		{
			// sColumnName is put into the SQL as given, so it must be a TEMPTRANS column such as
			// PROJECT, TASK or EMPLOYEE.
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			sbSql.Append("SELECT ID FROM TEMPTRANS WHERE ", sColumnName);
			sbSql.Append("=", idItem);

			// The IDs are gathered and the reader is closed first, because
			// BuildSqlForTempTransDelete runs its own existence query on the same connection.
			ArrayList alIDs = new ArrayList();
			CNorleraDataReader dbr = siState.Connection.ExecuteReader(sbSql);
			while( dbr.Read() )
			{
				alIDs.Add( dbr.GetGuid("ID") );
			}
			dbr.Close();

			for( int i = 0; i < alIDs.Count; i++ )
			{
				BuildSqlForTempTransDelete( (Guid)alIDs[i], sbDelete, siState );
			}
		}
		#endregion

		#region GetInfo
		/// <summary>
		/// Returns "" when the entry no longer exists (approved or deleted meanwhile): the sites
		/// then reload their list.
		/// </summary>
		[WMSupport(Transacted=false, ValidateXml=true)]
		public static string GetInfo( string sXml, CStateInfo siState )
		{
			CStringBuilderSQL sbSql = new CStringBuilderSQL();
			CStringBuilderXML sbXml = new CStringBuilderXML(false);

			Guid guidTempTrans = ParseGetInfoSchemaForGuid(sXml);

			sbSql.Append("SELECT * FROM TEMPTRANS WHERE ID='", guidTempTrans);
			sbSql.Append("'");
			CNorleraDataReader dbr = siState.Connection.ExecuteReader(sbSql);
			try
			{
				// With no row, sbXml stays empty and "" is returned.
				if( dbr.Read() )
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_TEMPTRAN);
					sbXml.Append(" ID=\"",				guidTempTrans);
					sbXml.Append("\" SHEET=\"",			dbr.GetGuid("SHEET"));
					sbXml.Append("\" PROJECT=\"",		dbr.GetID("PROJECT"));
					// The task is kept because it also filters the custom fields below.
					TRACKIT_ID idTask = dbr.GetID("TASK");
					sbXml.Append("\" TASK=\"",			idTask);
					sbXml.Append("\" EMPLOYEE=\"",		dbr.GetID("EMPLOYEE"));
					sbXml.Append("\" DATE=\"",			dbr.GetDate("DATE"));
					sbXml.Append("\" START=\"",			dbr.GetString("START"));
					sbXml.Append("\" STOP=\"",			dbr.GetString("STOP"));
					sbXml.Append("\" TOTAL=\"",			dbr.GetDouble("TOTAL"));
					sbXml.Append("\" OTCOSTID=\"",		dbr.GetID("OTCOSTID"));
					sbXml.Append("\" OTRATEID=\"",		dbr.GetID("OTRATEID"));
					sbXml.Append("\" DESC=\"",			dbr.GetString("DESC"));
					sbXml.Append("\">");
					// Closed before BuildXMLForTempCustomFields issues its own queries on the
					// connection; the finally block closes it again.
					dbr.Close();

					// Custom fields, filtered by the entry's task as for approved time
					CXmlGeneral.BuildXMLForTempCustomFields(guidTempTrans, CONSTANTS.LINKTYPE_TRANS, idTask, sbXml, siState);

					sbXml.AppendEndTag(CONSTANTS.XMLTAG_TEMPTRAN);
				}
			}
			catch( Exception e )
			{
				// Only the message is kept; the original exception type is lost.
				throw new CTIAPIException(e.Message);
			}
			finally
			{
				dbr.Close();
			}
			// Converted to string on return.
			return sbXml;
		}
		#endregion
	}
}
