using System;
using System.Data;
using System.Xml; 

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
//------------------------------------------------------------------------------
// CRate
//
// Provides methods to manage data associated with Rates records in the database.
//------------------------------------------------------------------------------
public class CRate : CTrackITAPIBO
{
//------------------------------------------------------------------------------
// Constructors and Destructors
//------------------------------------------------------------------------------

	public CRate()
	{
	}

//------------------------------------------------------------------------------
// Public Methods
//------------------------------------------------------------------------------

    public static double GetRateAmount(TRACKIT_ID idRate, CNorleraConnection conTI)
    {
		CStringBuilderSQL sbSQL = new CStringBuilderSQL();
		sbSQL.Append("SELECT AMOUNT FROM RATE WHERE ID=", idRate);
		object val = conTI.ExecuteScalar(sbSQL);
		
		// ExecuteScalar gives null when no RATE row matches and DBNull when AMOUNT is null; both
		// become 0.0. The unboxing cast works only if the column comes back as a double.
		return (val == null || val == DBNull.Value) ? 0.0 : (double)val;
    }

    public static string GetRateName(TRACKIT_ID idRate, CNorleraConnection conTI)
    {
		CStringBuilderSQL sbSQL = new CStringBuilderSQL();
		sbSQL.Append("SELECT NAME FROM RATE WHERE ID=", idRate);
		object val = conTI.ExecuteScalar(sbSQL);
		
		// A missing row or a null NAME both return an empty string, so callers cannot tell them
		// apart.
		return (val == null || val == DBNull.Value) ? "" : (string)val;
    }

    //--------------------------------------------------------------------------
    //  Save()
    //
    [WMSupport()]  
    public static string Save(string sXml, CStateInfo siState) 
    {
        // Create a list to keep track of all the saved results.
        //
        CDBResultList dbrList = new CDBResultList();
        dbrList.ElementName = CONSTANTS.XMLTAG_RATES;

        // This stays null until a RATE element is read and is passed to ParseAdditionalInfo in
        // that state.
        CDBResult dbrResult = null;

        // Parse the xml
        //
        CNorleraXmlTextReader reader = new CNorleraXmlTextReader(sXml);
        
        // TrackIT ID
        //
        TRACKIT_ID idRate = (TRACKIT_ID)0;
        string sName = "";
        string sDescription = "";
        string sOutside;
        bool bArchive;
        bool bHide;
        double dAmount = 0;

        // While there is something to read...
        //
        while (reader.Read())
        {
            // Get the Rates information
            //
            if  (reader.NodeType == XmlNodeType.Element && 
                 reader.Name == CONSTANTS.XMLTAG_RATE)
            {		
                idRate		= reader.GetAttID("ID");
                sName		= reader["NAME"];
                dAmount		= reader.GetAttDouble("AMOUNT");
                sDescription = reader["DESC"];
                bArchive	= reader.GetAttBool("ARCHIVE");
				sOutside	= reader["OUTSIDE"];
				bHide		= reader.GetAttBool("HIDE");

                // Attempt to save the rate
				//
                if (idRate == -1)
                {
                    // An ID of -1 marks a new rate; any other ID updates the existing row.
                    idRate = Insert(sName, dAmount, sDescription, bArchive,  sOutside, bHide, siState);
                    		    
                    // Make a DBResult object to contain the results.  
                    //
                    dbrResult = new CDBResult(idRate);

                    // Add the Result object to the list.
                    // 
                    dbrList.AddInsertResult(dbrResult);
                }
                else
                {
                    Update(idRate, sName, dAmount, sDescription, bArchive, sOutside, bHide, siState);
                    
                    // Make a DBResult object to contain the results.  
                    //
                    dbrResult = new CDBResult(idRate);

                    // Add the Result object to the list.
                    // 
                    dbrList.AddUpdateResult(dbrResult);
                }                
            }

            // Any Additional Info?
            //
            CXmlGeneral.ParseAdditionalInfo(reader, idRate, CONSTANTS.LINKTYPE_RATE, dbrResult, siState);

            // Re-assign the overtimes?
            //
            if (reader.NodeType == XmlNodeType.Element && 
                reader.Name == CONSTANTS.XMLTAG_OVERTIMES)
            {
                // idRate is the rate from the most recent RATE element, or 0 if none came first.
                // ReadOuterXml moves the reader past the whole OVERTIMES element.
                AssignOvertimeRates(idRate, reader.ReadOuterXml(), siState);
            }

            // Rate changes?
            //
            if (reader.NodeType == XmlNodeType.Element &&
                reader.Name == CONSTANTS.XMLTAG_RATECHANGES)
            {
                // This advances exactly one node, so only the first child of RATECHANGES is
                // checked, and only a rate-amount change is acted on.
                reader.Read(); // advance to the begin-node of the change element
                if (reader["ID"] == CONSTANTS.RATECHANGE_RATE_AMOUNT)
                {
                    // The rate id, name and new amount come from the RATE element read earlier in
                    // this document, so RATE must come before RATECHANGES. For a new rate, idRate
                    // is already the id that Insert returned.
                    ChangeRateAmount(idRate,
                                     sName,
                                     reader.GetAttInt("TYPE"),
                                     reader.GetAttDate("EFFDATE"),
                                     dAmount,
                                     reader.GetAttDouble("PREVIOUSRATE"),
                                     siState);
                }
            }
        }
        
        reader.Close();

        // Return the result.
        //
        return dbrList.ToXMLDocument();
    }
    

    //------------------------------------------------------------------------------
    // Insert()
    //
    public static TRACKIT_ID Insert(string sName, double dAmount, string sDescription,
        bool bArchive, string sOutside, bool bHide, CStateInfo siState)
    {
        CStringBuilderSQL sbSql = new CStringBuilderSQL();
        CNorleraConnection conTrackIT = siState.Connection;

        // Validate all information
        //
        ValidateData(TRACKIT_ID.NO_VALUE, sName, conTrackIT);
        
		// Build the query
		//
        TRACKIT_ID id = CDatabase.GetNextID("RATE", conTrackIT);
        string sId = id.ToString();

		// There is no column list, so the values must follow the RATE table's column order: ID,
		// NAME, AMOUNT, DESC, ARCHIVE, OUTSIDE, HIDE.
		sbSql.Append("INSERT INTO RATE VALUES (", sId);
		sbSql.Append(",'", sName);
		sbSql.Append("',", dAmount);
		sbSql.Append(",'", sDescription);
		sbSql.Append("','", bArchive);		
		sbSql.Append("','", sOutside);		
		sbSql.Append("','", bHide);
		sbSql.Append("');");  

		// Add Audit Trail info if necessary
		if (CConst.AUDIT_ADD <= siState.AuditLevel)
		{
		    // The audit SQL joins the same batch, so it runs in the same ExecuteNonQuery as the
		    // insert.
		    CAuditTrail.BuildSqlForAddAuditInsert("Rates", sId, sName, sbSql, siState);
		}

		// Query
		//
		conTrackIT.ExecuteNonQuery(sbSql);

        // Return the id.
        //
        return id;
    }

    //------------------------------------------------------------------------------
    // Update()
    //
    public static bool Update(TRACKIT_ID idRate, string sName, double dAmount, 
		string sDescription, bool bArchive, string sOutside, bool bHide,
		CStateInfo siState)
    {
        CStringBuilderSQL   sbSql = new CStringBuilderSQL();
        CNorleraConnection		conTrackIT = siState.Connection;
        
        // Validate all information
        //
        ValidateData(idRate, sName, conTrackIT);
        
        // Build the query  
        //
        string sId = idRate.ToString();

        sbSql.Append("UPDATE RATE SET ");
        sbSql.Append("NAME='", sName);
        sbSql.Append("',AMOUNT=", dAmount);
        // DESC is bracketed because it is an SQL keyword; the same applies to [DATE] in
        // ChangeRateAmount.
        sbSql.Append(",[DESC]='", sDescription);
	    sbSql.Append("',ARCHIVE='", bArchive);
	    sbSql.Append("',OUTSIDE='", sOutside);
		sbSql.Append("',HIDE='", bHide);
        sbSql.Append("' WHERE ID=", sId);
        sbSql.Append(";");  

		// Add Audit Trail info if necessary
		if (CConst.AUDIT_ADD <= siState.AuditLevel)
		{
		    CAuditTrail.BuildSqlForAddAuditUpdate("Rates", sId, sbSql, siState);
		}


		// Query
		//
		conTrackIT.ExecuteNonQuery(sbSql);

        return true;
    }
    
    //--------------------------------------------------------------------------
    // ValidateData()
    //
    // Verifies that the rate details are valid for all requirements.  
    //
    internal static void ValidateData(TRACKIT_ID idRate, string sName, CNorleraConnection conTI)
    {
		// The name must not be null because Trim is called on it. An empty or whitespace-only name
		// is rejected with code 900, and a duplicate name with code 901. Insert passes NO_VALUE as
		// the id; Update passes the rate's own id.
		if (sName.Trim() == "")
		{
	        throw new CTIAPIException(GetValidateNameError(CONSTANTS.CT_TAG_RATE), 900);
		}

		if (!IsNameUnique(idRate, sName, "RATE", "NAME", conTI))
		{
	        throw new CTIAPIException(GetValidateUniqueNameError(CONSTANTS.CT_TAG_RATE), 901);
		}
    }
    //--------------------------------------------------------------------------

	// AssignOvertimeRates
	//
	// Pass in a rate and an Overtimes XML segment. This function will check to see
	// if the rate's overtime assignments match the ones that are in the segment and,
	// if they don't, replaces them.
	//
	public static void AssignOvertimeRates(TRACKIT_ID idRate, string sOvertimeXml, CStateInfo siState)
	{
		CNorleraConnection conTI = siState.Connection;

		CStringBuilderSQL sbSQLDelete = new CStringBuilderSQL();
		CStringBuilderSQL sbSQLInsert = new CStringBuilderSQL();

		string sIdRate = idRate.ToString();

		// Parse the list of overtimes
		//
		CTRACKIT_IDList colIdOvertimes = ParseIDSchema(sOvertimeXml);

		int iOvertimeCount;
		int iOvertimes = colIdOvertimes.Count;

		// We're going to want to know which records are in both lists, so that we won't
		// delete something then insert it right back again!
		//
		sbSQLInsert.Append("SELECT (SELECT COUNT(OVERTIME) FROM RATEASS WHERE RATE=", idRate);

		// With an empty list there is no AND clause, so OVERTIMECOUNT equals TOTALOVERTIMECOUNT.
		if (iOvertimes > 0)
		{
	        sbSQLInsert.Append(" AND (");
    
		    for (iOvertimeCount = 0; iOvertimeCount < iOvertimes; iOvertimeCount++)
		    {
		        // Each id adds "OVERTIME=n OR ". The trailing " OR " is 4 characters and is cut
		        // below, so ids 5,7 give "(OVERTIME=5 OR OVERTIME=7)".
		        sbSQLInsert.Append("OVERTIME=", colIdOvertimes[iOvertimeCount]);
		        sbSQLInsert.Append(" OR ");
		    }
        
		    // Clear the last OR
		    //
		    sbSQLInsert.Length = sbSQLInsert.Length - 4;

			sbSQLInsert.Append(")");
		}

		sbSQLInsert.Append(") AS OVERTIMECOUNT, (SELECT COUNT(RATE) FROM RATEASS WHERE RATE=", idRate);
		sbSQLInsert.Append(") AS TOTALOVERTIMECOUNT");

		CNorleraDataReader dr = conTI.ExecuteReader(sbSQLInsert);
		// If the count query returns no row, the assignments are not touched.
		if (!dr.Read())
		{
			dr.Close();
			return;
		}

		int iOTSame = dr.GetInt("OVERTIMECOUNT");
		int iOTTotalSame = dr.GetInt("TOTALOVERTIMECOUNT");
		dr.Close();

		// The stored assignments are left alone when every listed overtime is assigned and nothing
		// else is. For example, with list {5,7}: rows 5,7 give counts 2,2 and nothing changes;
		// rows 5,7,9 give 2,3 and everything is rewritten. An empty list with no rows gives 0,0
		// and also returns.
		if (iOTSame == iOvertimes && iOTTotalSame == iOvertimes)
		{
			return;
		}

		// Build the queries to delete old assignments
		//
    	sbSQLDelete.Append("DELETE FROM RATEASS WHERE RATE=", sIdRate);
    	sbSQLDelete.Append(";");

		// ASSIGNOT rows for employees whose wage or charge is this rate are removed, then rebuilt
		// below for each overtime. Everything goes into one batch that runs once at the end.
		BuildSqlForAssignOTCleanup(idRate, CONSTANTS.OVERTIME_RATE_WAGE, sbSQLDelete);
		BuildSqlForAssignOTCleanup(idRate, CONSTANTS.OVERTIME_RATE_CHARGE, sbSQLDelete);

		for (iOvertimeCount = 0; iOvertimeCount < iOvertimes; iOvertimeCount++)
		{
			TRACKIT_ID idOvertime = colIdOvertimes[iOvertimeCount];
		    // Insert the information into the database.
		    //
		    sbSQLDelete.Append("INSERT INTO RATEASS VALUES (", sIdRate);
		    sbSQLDelete.Append(",", idOvertime);
		    sbSQLDelete.Append(");");
				
			// Each overtime gets one ASSIGNOT row per task assignment (TASK<>0) of every employee
			// whose wage or charge is this rate.
			BuildSqlForAssignOTInserts(idRate, idOvertime, CONSTANTS.OVERTIME_RATE_WAGE, sbSQLDelete);
			BuildSqlForAssignOTInserts(idRate, idOvertime, CONSTANTS.OVERTIME_RATE_CHARGE, sbSQLDelete);
		} // end overtime loop


		// Save the info
		//
		siState.Connection.ExecuteNonQuery(sbSQLDelete);
	}

	// We build the queries in different functions because we might want to use these in Delete(), too.
	//
	protected static void BuildSqlForAssignOTCleanup(TRACKIT_ID idRate, string sOvertimeType, CStringBuilderSQL sbSql)
	{
    	sbSql.Append("DELETE FROM ASSIGNOT WHERE TYPE='", sOvertimeType);
    	sbSql.Append("' AND EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE ");
    	// The wage type matches the EMPLOYEE.WAGE column; any other type matches CHARGE.
    	sbSql.Append(sOvertimeType == CONSTANTS.OVERTIME_RATE_WAGE ? "WAGE" : "CHARGE");
    	sbSql.Append("=", idRate);
    	sbSql.Append(");");
	}

	protected static void BuildSqlForAssignOTInserts(TRACKIT_ID idRate, TRACKIT_ID idOvertime, string sOvertimeType, CStringBuilderSQL sbSql)
	{
        sbSql.Append("INSERT INTO ASSIGNOT SELECT PROJECT, TASK, EMPLOYEE, ", idOvertime);
		sbSql.Append(", '", sOvertimeType);

        sbSql.Append("' FROM ASSIGN WHERE TASK<>0 AND EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE ");
    	sbSql.Append(sOvertimeType == CONSTANTS.OVERTIME_RATE_WAGE ? "WAGE" : "CHARGE");
    	sbSql.Append("=", idRate);
    	sbSql.Append(");");

	}
	// ChangeRateAmount()
	//
	// Various Rate queries that are called as part of Save
	//
	public static void ChangeRateAmount(TRACKIT_ID idRate, string sRateName, int iChangeType, DateTime dEffDate, double dNewAmount, double dOldAmount, CStateInfo siState)
	{
		CStringBuilderSQL sbSQL = new CStringBuilderSQL();
        
		string sIdRate = idRate.ToString();

		//
		// Always do these queries
		//
		sbSQL.Append("UPDATE ASSIGN SET EMPCOST=", dNewAmount);
		// Only assignments still at the old amount move to the new one. With old 50 and new 60, an
		// assignment at 50 becomes 60 and one at 55 is kept.
		sbSQL.Append(" WHERE EMPCOST=", dOldAmount);
		sbSQL.Append(" AND COSTID=", sIdRate);

		sbSQL.Append(";UPDATE ASSIGN SET EMPRATE=", dNewAmount);
		sbSQL.Append(" WHERE EMPRATE=", dOldAmount);
		sbSQL.Append(" AND RATEID=", sIdRate);
		sbSQL.Append(";");

		// We might want to update some transaction records, depending on the update type selected
		switch (iChangeType)
		{
			// 1: All previous time entries for this rate will use the current amount
			case CRATE_CHANGE.TYPE_ALL:

				// TYPE_ALL changes only time entries still at the old amount, regardless of date.
				sbSQL.Append("UPDATE TRANS SET EMPRATE=", dNewAmount);
				sbSQL.Append(" WHERE EMPRATE=", dOldAmount);
				sbSQL.Append(" AND RATEID=", sIdRate);

				sbSQL.Append(";UPDATE TRANS SET EMPCOST=", dNewAmount);
				sbSQL.Append(" WHERE EMPCOST=", dOldAmount);
				sbSQL.Append(" AND COSTID=", sIdRate);
				sbSQL.Append(";");

				break;

			// 2: Only time entries on or after the effective date are affected
			case CRATE_CHANGE.TYPE_EFFDATE:
			
				// TYPE_EFFDATE changes entries dated on or after the effective date, whatever
				// their previous amount. Any other type updates ASSIGN only.
				sbSQL.Append("UPDATE TRANS SET EMPRATE=", dNewAmount);
				sbSQL.Append(" WHERE RATEID=", sIdRate);
				sbSQL.Append(" AND [DATE]>='", dEffDate);
				sbSQL.Append("';");

				sbSQL.Append("UPDATE TRANS SET EMPCOST=", dNewAmount);
				sbSQL.Append(" WHERE COSTID=", sIdRate);
				sbSQL.Append(" AND [DATE]>='", dEffDate);
				sbSQL.Append("';");
			
				break;
		}

		// Amount changes are audited at the AUDIT_CHANGE level, while Insert and Update use
		// AUDIT_ADD.
		if (CConst.AUDIT_CHANGE <= siState.AuditLevel)
		{
			CAuditTrail.BuildSqlForAddAudit("Rates", sIdRate, String.Format(CTIResource.GetString("IDS_AUDIT_CHANGE"), "Amount", sRateName, dOldAmount, dNewAmount), sbSQL, siState);
		}

		siState.Connection.ExecuteNonQuery(sbSQL);

	}
    //------------------------------------------------------------------------------
    // Delete()
    //
	[WMSupport()] 
	public static string Delete(string sXml, CStateInfo siState) 
    {
        // Get the ID list
	    //
	    CTRACKIT_IDList idList = ParseIDSchema(sXml);
      
	    // Loop through and delete each recordItem
	    //
	    int iTotal = idList.Count;
	    for (int i = 0; i < iTotal; i++)
        {
          Delete(idList[i], siState);
        } // End delete loop

		// This always returns an empty string; a failure inside the per-id Delete propagates
		// instead.
		return "";
	}
    //--------------------------------------------------------------------------
    // Delete()
    //
	public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
	{
	    CStringBuilderSQL sbSql = new CStringBuilderSQL();

		string sId = idItem.ToString();

        sbSql.Append("DELETE FROM RATEASS WHERE RATE=", sId);
        // References in assignments and time entries are set to 0 rather than deleted, so those
        // rows survive the rate's removal.
        sbSql.Append(";UPDATE ASSIGN SET COSTID=0 WHERE COSTID=", sId);
        sbSql.Append(";UPDATE ASSIGN SET RATEID=0 WHERE RATEID=", sId);
        sbSql.Append(";UPDATE TRANS SET COSTID=0 WHERE COSTID=", sId);
        sbSql.Append(";UPDATE TRANS SET RATEID=0 WHERE RATEID=", sId);

        // These ASSIGNOT deletes find employees through EMPLOYEE.WAGE and CHARGE, so they must run
        // before those columns are reset to 0 below. Otherwise the subqueries would match no one.
        sbSql.Append(";DELETE FROM ASSIGNOT WHERE TYPE='", CONSTANTS.OVERTIME_RATE_WAGE);
        sbSql.Append("' AND EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE WAGE=", sId);
        sbSql.Append(");DELETE FROM ASSIGNOT WHERE TYPE='", CONSTANTS.OVERTIME_RATE_CHARGE);
        sbSql.Append("' AND EMPLOYEE IN (SELECT ID FROM EMPLOYEE WHERE CHARGE=", sId);
    	sbSql.Append(");");

		CSQL.BuildSQLForAdditionalInfoDelete(idItem, CONSTANTS.LINKTYPE_RATE, sbSql, siState);

        // Make the actual delete
        //
        sbSql.Append("DELETE FROM RATE WHERE ID=", sId);

        // Employees whose wage or charge used this rate are left with 0.
        sbSql.Append(";UPDATE EMPLOYEE SET WAGE=0 WHERE WAGE=", sId);
        sbSql.Append(";UPDATE EMPLOYEE SET CHARGE=0 WHERE CHARGE=", sId);
        sbSql.Append(";");
		// Add Audit Trail info if necessary
		if (CConst.AUDIT_DELETE <= siState.AuditLevel)
		{
		    CAuditTrail.BuildSqlForAddAuditDelete("Rates", sId, sbSql, siState);
		}

		// Query
		//
		siState.Connection.ExecuteNonQuery(sbSql);

        return true;
	}

    //------------------------------------------------------------------------------
    //  GetInfo()
    //
    //  Gets the data for a particular rate and returns it in
    //  an xml document.
    //
    [WMSupport(Transacted = false, ValidateXml = true)]  
    public static string GetInfo(string sXml, CStateInfo siState) 
    {
        CNorleraConnection connDatabase = siState.Connection;
           
        CStringBuilderSQL sbSQL = new CStringBuilderSQL();
        CStringBuilderXML sbXml = new CStringBuilderXML(false);

        TRACKIT_ID idRate = CTrackITAPIBO.ParseGetInfoSchema(sXml);
        sbSQL.Append("SELECT * FROM RATE WHERE ID=", idRate);
        			
		CNorleraDataReader dr = connDatabase.ExecuteReader(sbSQL);

		try
		{	        
    		if (dr.Read())
    		{
		        // START
		        //
		        sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_RATE);
		        sbXml.Append(" ID=\"", dr.GetID("ID"));
		        sbXml.Append("\" NAME=\"", dr.GetString("NAME"));
		        sbXml.Append("\" AMOUNT=\"", dr.GetDouble("AMOUNT"));
		        sbXml.Append("\" DESC=\"", dr.GetString("DESC"));
		        sbXml.Append("\" ARCHIVE=\"", dr.GetString("ARCHIVE"));
		        sbXml.Append("\" OUTSIDE=\"", dr.GetString("OUTSIDE"));
				sbXml.Append("\" HIDE=\"", dr.GetString("HIDE"));
		        sbXml.Append("\">");
		
                // The reader is closed before more queries run on the same connection. The finally
                // block closes it again.
                dr.Close();

		        // Retrieve & Build the xml associated with this rate
		        //
		        CXmlGeneral.BuildXMLForCommonData(idRate, CONSTANTS.LINKTYPE_RATE, (TRACKIT_ID)0, sbXml, siState);

				// Build available overtimes first
				//
				BuildXmlForAvailableOvertimes(idRate, sbXml, siState);

				// Build the overtime XML
				//
				sbSQL.Clear();
				// Assigned overtimes are listed here, and BuildXmlForAvailableOvertimes excludes
				// them, so the two lists never overlap.
				sbSQL.Append("SELECT ID,NAME FROM OVERTIME WHERE ID IN (SELECT OVERTIME FROM RATEASS WHERE RATE=", idRate);
				sbSQL.Append(")");

				sbXml.AppendStartTag(CONSTANTS.XMLTAG_OVERTIMES);
				
				CNorleraDataReader dr2 = connDatabase.ExecuteReader(sbSQL);
				while (dr2.Read())
				{
					sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_OVERTIME);
					sbXml.Append(" ID=\"", dr2.GetID("ID"));
					sbXml.Append("\" NAME=\"", dr2.GetString("NAME"));
					sbXml.Append("\"/>");
				}
				dr2.Close();

				sbXml.AppendEndTag(CONSTANTS.XMLTAG_OVERTIMES);

		        sbXml.AppendEndTag(CONSTANTS.XMLTAG_RATE);
            }
		    else // Record not found
		    {           
				// Make a resource string that is specifically for this error, since 
				// there's no xml-specific error.
                throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND"));
            } // end if record was found
        }
        catch(Exception e)
		{
			// Every exception, including record-not-found, is rethrown as a CTIAPIException that
			// keeps only the message.
			throw new CTIAPIException(e.Message);
		}
		finally	{ dr.Close(); }

        // Return the xml string
        //
        return sbXml;
    }
    
	
	internal static void BuildXmlForAvailableOvertimes(TRACKIT_ID idRate, CStringBuilderXML sbXml, CStateInfo siState)
	{
		CNorleraConnection connDatabase = siState.Connection;

        CStringBuilderSQL sbSQL = new CStringBuilderSQL();

		sbXml.AppendStartTag(CONSTANTS.XMLTAG_AVAILABLE_OVERTIMES);

		// Don't include the system hourly rates
		sbSQL.Append("SELECT ID, NAME FROM OVERTIME WHERE ID>=100 AND ID NOT IN (SELECT OVERTIME FROM RATEASS WHERE RATE=", idRate);
		sbSQL.Append(")");
	
		CNorleraDataReader dr = connDatabase.ExecuteReader(sbSQL);
		while (dr.Read())
		{
			sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_OVERTIME);
			sbXml.Append(" ID=\"", dr.GetID("ID"));
			sbXml.Append("\" NAME=\"", dr.GetString("NAME"));
			sbXml.Append("\"/>");
		}

		dr.Close();

		sbXml.AppendEndTag(CONSTANTS.XMLTAG_AVAILABLE_OVERTIMES);
	}



    //------------------------------------------------------------------------------
    //  Copy()
    //
    //  Copies the data and returns the results in an xml document.
    //
    [WMSupport(Transacted = true, ValidateXml = true)]  
    public static string Copy(string sXml, CStateInfo siState) 
    {
        CTRACKIT_IDList idList = ParseIDSchema(sXml);

        XmlDocument  xmlDoc = new XmlDocument();

        CStringBuilderXML sbGetInfo = new CStringBuilderXML(false);
        CStringBuilderXML sbResult = new CStringBuilderXML(false);

		BuildDBResultStartTag(CONSTANTS.XMLTAG_RATES, sbResult);

        int iTotal = idList.Count;
        CStringBuilderXML sbNewXml = new CStringBuilderXML(false);  // move outside of loop for performance reasons
        
        for (int idx = 0; idx < iTotal; idx++)
        {         
            // Get the xml
            //
            sbGetInfo.Clear();

            // This builds a GetInfo request for the single id being copied.
            sbGetInfo.Append(CONSTANTS.XML_GETINFO_HEADER, idList[idx]);
      	    sbGetInfo.Append(CONSTANTS.XML_GETINFO_FOOTER);
            
            // Each copy round-trips: the rate is read with GetInfo, turned into save XML, wrapped
            // in a RATES root and passed to Save.
            string sTempXml = GetInfo(sbGetInfo, siState);
            
            string sNewXml = CCopyValues.GetSaveXml(sTempXml, siState);

            sbNewXml.Clear();

            sbNewXml.Append("<Rate:RATES xmlns:Rate=\"http://www.timetracker.example/schemas/rate.xsd\">");
            sbNewXml.Append(sNewXml);
            sbNewXml.Append("</Rate:RATES>");

            // Save the data
            //
            string sResult = Save(sbNewXml, siState);

            xmlDoc.LoadXml(sResult);

            //  Copy the results to the final xml document 
            //
            XmlNode nodeResults =  
                 xmlDoc.SelectSingleNode(CTrackITAPIBO.BuildInsertXPath(CONSTANTS.XMLTAG_RATES));

            // Only the insert section of the Save result is copied into the combined result.
            sbResult.Append(nodeResults.InnerXml);

        } // end loop

		BuildDBResultEndtTag(CONSTANTS.XMLTAG_RATES, sbResult);

        return sbResult;
    }

    //--------------------------------------------------------------------------

}
}
