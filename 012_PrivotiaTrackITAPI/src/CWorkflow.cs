using System;
using System.Collections;
using System.Xml;
using System.Data;
using System.Data.SqlClient;

using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CWorkflow : CTrackITAPIBO
	{
		public CWorkflow()
		{
		}

		#region Public Methods
		[WMSupport()]
		public static string Save(string sXml, CStateInfo siState)
		{
			CDBResultList cResultList = new CDBResultList();
			cResultList.ElementName = CONSTANTS.XMLTAG_WORKFLOWS;
			CDBResult cResult = null;
			CNorleraConnection conTI = siState.Connection;
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
			TRACKIT_ID idWorkflow = 0, idProject = 0, idTemplate = 0, idEmployee = 0;
			string sName = "", sType = "", sDescription = "", sOutside = "";
			bool bArchive = false, bHide = false;

			ArrayList alWorkflowEmployees = null, alWorkflowManagers = null;
			
			//Parse XML string into specific parameter
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOW)
				{
					idWorkflow = xmlReader.GetAttID("ID");
					idProject = xmlReader.GetAttID("PROJECT");
					idTemplate = xmlReader.GetAttID("TEMPLATE");
					idEmployee = xmlReader.GetAttID("EMPLOYEE");
					sName = xmlReader["NAME"];
					sType = xmlReader["TYPE"];
					sDescription = xmlReader["DESC"];
					bArchive = xmlReader.GetAttBool("ARCHIVE");
					sOutside = xmlReader["OUTSIDE"];
					bHide = xmlReader.GetAttBool("HIDE");
				}
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES)
				{
					alWorkflowEmployees = ParseWorkflowEmployeesSchema(xmlReader.ReadOuterXml());
				}
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGERS)
				{
					alWorkflowManagers = ParseWorkflowManagersSchema(xmlReader.ReadOuterXml());
				}
				if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOW)
				{
					int iApprovingManagerCount = alWorkflowManagers == null ? 0 : alWorkflowManagers.Count;

					if (idWorkflow == -1)
					{
						idWorkflow = Insert(idProject, idTemplate, idEmployee, sName, sType, sDescription, bArchive,
							sOutside, bHide, iApprovingManagerCount, siState);
						cResult = new CDBResult(idWorkflow);
						cResultList.AddInsertResult(cResult);
					}
					else
					{
						Update(idWorkflow, idProject, idTemplate, idEmployee, sName, sType, sDescription, bArchive,
							sOutside, bHide, iApprovingManagerCount, siState);
						cResult = new CDBResult(idWorkflow);
						cResultList.AddUpdateResult(cResult);
					}

					//Now save the assignments between workflow and employees
					if (alWorkflowEmployees != null && ((long)idProject != 0 || (long)idTemplate != -1))
					{
						ChangeWorkflowEmployees(idWorkflow, alWorkflowEmployees, sType, idProject, conTI);
					}

					//Now save the assignments between workflow and managers
					if (alWorkflowManagers != null)
					{
						ChangeWorkflowManagers(idWorkflow, alWorkflowManagers, conTI);
					}
				}
			}

			xmlReader.Close();
			return cResultList.ToXMLDocument();
		}

		public static TRACKIT_ID Insert(TRACKIT_ID idProject, TRACKIT_ID idTemplate, TRACKIT_ID idEmployee,
			string sName, string sType, string sDescription, bool bArchive, string sOutside, bool bHide,
			int iApprovingManagerCount, CStateInfo siState)
		{

			CStringBuilderSQL query = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			ValidateData((TRACKIT_ID)(-1L), sName, idProject, idTemplate, sType, iApprovingManagerCount, conTI);
			TRACKIT_ID nextID = CDatabase.GetNextID("WORKFLOW", conTI);
			string workflowID = nextID.ToString();

			//Insert the workflow record
			query.Append("INSERT INTO WORKFLOW VALUES (", workflowID);
			query.Append(",", idProject);
			query.Append(",", idTemplate);
			query.Append(",", idEmployee);
			query.Append(",'", sName);
			query.Append("','", sType);
			query.Append("','", sDescription);
			query.Append("','", bArchive);
			query.Append("','", sOutside);
			query.Append("','", bHide);
			query.Append("');");

			//Insert audit record if required
			if ((int)siState.AuditLevel >= (int)AUDIT_TYPES.ADD_UPDATE_DELETE)
			{
				CAuditTrail.BuildSqlForAddAuditInsert("Workflows", workflowID, sName, 
					query, siState);
			}

			// Make the change to the database
			conTI.ExecuteNonQuery(query);
			
			//Return the newly created workflow id
			return nextID;
		}

		public static bool Update(TRACKIT_ID idWorkflow, TRACKIT_ID idProject, TRACKIT_ID idTemplate, 
			TRACKIT_ID idEmployee, string sName, string sType, string sDescription, 
			bool bArchive, string sOutside, bool bHide, int iApprovingManagerCount, CStateInfo siState)
		{
			CStringBuilderSQL query = new CStringBuilderSQL();
			CNorleraConnection conTI = siState.Connection;

			ValidateData(idWorkflow, sName, idProject, idTemplate, sType, iApprovingManagerCount, conTI);

			string workflowID = idWorkflow.ToString();

			query.Append("UPDATE WORKFLOW SET ");
			query.Append("PROJECT=", idProject);
			query.Append(",TEMPLATE=", idTemplate);
			query.Append(",EMPLOYEE=", idEmployee);
			query.Append(",NAME='", sName);
			query.Append("',TYPE='", sType);
			query.Append("',[DESC]='", sDescription);
			query.Append("',ARCHIVE='", bArchive);
			query.Append("',OUTSIDE='", sOutside);
			query.Append("',HIDE='", bHide);
			query.Append("' WHERE ID=", workflowID);
			query.Append(";");

			//Check to see if this is a template and the the TYPE has changed then update
			//all child workflows with new type
			if ((long)idTemplate == 0)
			{
				CStringBuilderSQL sbSelectOrigType = new CStringBuilderSQL();
				sbSelectOrigType.Append("SELECT TYPE FROM WORKFLOW WHERE ID=", idWorkflow);
				string sTempOrigType = conTI.ExecuteScalarString(sbSelectOrigType);
				if (sTempOrigType != sType)
				{
					query.Append("UPDATE WORKFLOW SET TEMPLATE=-1 WHERE TEMPLATE=", idWorkflow);
					query.Append(";");
				}
			}

			//Insert audit record if required
			if ((int)siState.AuditLevel >= (int)AUDIT_TYPES.ADD_UPDATE_DELETE)
			{
				CAuditTrail.BuildSqlForAddAuditUpdate("Workflows", workflowID, 
					query, siState);
			}

			// Make the changes to the database
			conTI.ExecuteNonQuery(query);
			
			return true;
		}

		internal static void ValidateData(TRACKIT_ID idWorkflow, string sName, TRACKIT_ID idProject, 
			TRACKIT_ID idTemplate, string sType, int iApprovingManagerCount, CNorleraConnection conTI)
		{
			if (sName.Trim() == "")
			{
				throw new CTIAPIException(CTrackITAPIBO.GetValidateNameError("Workflow"),
					(int)API_ERROR_INDEXES.WORKFLOW_MISSING_REQUIRED_FIELD);
			}

			// Make sure the name is unique
			CStringBuilderSQL query = new CStringBuilderSQL();
			int iCount = 0;
			query.Append("SELECT COUNT(ID) FROM WORKFLOW WHERE ");

			if ((long)idProject == 0 && (long)idTemplate == -1)
			{
				query.Append(" PROJECT=0 AND TEMPLATE=-1 ");
			}
			else if ((long)idTemplate == 0)
			{
				query.Append(" TEMPLATE=0 ");
			}
			else
			{
				query.Append(" PROJECT=", idProject);
				query.Append(" ");
			}

			query.Append(" AND NAME='", sName);
			query.Append("' AND ID<>",idWorkflow);
			iCount = conTI.ExecuteScalarInt(query);
			if (iCount > 0)
			{
				throw new CTIAPIException(CTrackITAPIBO.GetValidateUniqueNameError("Workflow"),
					(int)API_ERROR_INDEXES.WORKFLOW_NAME_ALREADY_USED);
			}

			//Make sure the workflow has at least one approving manager
			if ((long)idTemplate != 0 && iApprovingManagerCount <= 0)
			{
				throw new CTIAPIException(CTIResource.GetString("IDS_VALIDATE_WORKFLOW_APPROVING_MANAGER"),
					(int)API_ERROR_INDEXES.WORKFLOW_MISSING_APPROVING_MANAGER);
			}
		}
		
		public static ArrayList ParseWorkflowEmployeesSchema(string sXml)
		{
			ArrayList alWorkflowEmployees = new ArrayList(100);
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);

			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE)
				{
					CWorkflowAssignment cWkflAssign = new CWorkflowAssignment();
					cWkflAssign.EmployeeID = xmlReader.GetAttID("EMPLOYEE");
					alWorkflowEmployees.Add(cWkflAssign);
				}
				else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES)
				{
					break;
				}
			}
			xmlReader.Close();
			return alWorkflowEmployees;
		}

		public static void ChangeWorkflowEmployees(TRACKIT_ID idWorkflow, ArrayList alWorkflowEmployees,
			string sWorkflowType, TRACKIT_ID idProject, CNorleraConnection conTI)
		{
			string workflowID = idWorkflow.ToString();
			CStringBuilderSQL query = new CStringBuilderSQL();
			CStringBuilderSQL sbValidationQuery = new CStringBuilderSQL();

			//Remove all employee assignments for this workflow then add the new ones
			query.Append("DELETE FROM WORKFLOWEMPLOYEE WHERE WORKFLOW=", workflowID);
			query.Append(";");
			conTI.ExecuteNonQuery(query);

			//now add the assignments
			query.Clear();
			for (int i = 0; i < alWorkflowEmployees.Count; i++)
			{
				CWorkflowAssignment cWkflAssign = (CWorkflowAssignment)alWorkflowEmployees[i];

				//Don't save a timesheet assignment for an employee who is not assigned to the project
				//if this is not a global project
				if (sWorkflowType == CONSTANTS.WORKFLOW_TYPE_TIMESHEET && !CProject.IsGlobalProject(idProject, conTI))
				{
					sbValidationQuery.Clear();
					sbValidationQuery.Append("SELECT COUNT(ID) FROM ASSIGN WHERE EMPLOYEE=", cWkflAssign.EmployeeID);
					sbValidationQuery.Append(" AND PROJECT=",idProject);
					if (conTI.ExecuteScalarInt(sbValidationQuery) == 0)
					{
						continue;
					}
				}

				//Don't save the assignment if the employee already has another workflow of this type for this project
				if ((long)idProject != 0)
				{
					sbValidationQuery.Clear();
					sbValidationQuery.Append("SELECT COUNT(WORKFLOWEMPLOYEE.EMPLOYEE) FROM WORKFLOWEMPLOYEE, WORKFLOW WHERE ");
					sbValidationQuery.Append("WORKFLOW.ID=WORKFLOWEMPLOYEE.WORKFLOW AND WORKFLOW.PROJECT=",idProject);
					sbValidationQuery.Append(" AND WORKFLOW.TYPE='",sWorkflowType);
					sbValidationQuery.Append("' AND WORKFLOWEMPLOYEE.EMPLOYEE=",cWkflAssign.EmployeeID);
					int iSameTypeCount = conTI.ExecuteScalarInt(sbValidationQuery);
					if (iSameTypeCount > 0)
					{
						continue;
					}
				}

				query.Append("INSERT INTO WORKFLOWEMPLOYEE VALUES (", workflowID);
				query.Append(",", cWkflAssign.EmployeeID);
				query.Append(");");
			}

			if ((string)query != "")
			{
				conTI.ExecuteNonQuery(query);
			}
		}

		public static ArrayList ParseWorkflowManagersSchema(string sXml)
		{
			ArrayList alWorkflowManager = new ArrayList(100);
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);

			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGER)
				{
					CWorkflowAssignment cWkflAssign = new CWorkflowAssignment();
					cWkflAssign.EmployeeID = xmlReader.GetAttID("EMPLOYEE");
					cWkflAssign.Order = xmlReader.GetAttInt("ORDER");
					alWorkflowManager.Add(cWkflAssign);
				}
				else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGERS)
				{
					break;
				}
			}
			xmlReader.Close();
			return alWorkflowManager;
		}

		public static void ChangeWorkflowManagers(TRACKIT_ID idWorkflow, ArrayList alWorkflowManagers, 
			CNorleraConnection conTI)
		{
			string workflowID = idWorkflow.ToString();
			CStringBuilderSQL query = new CStringBuilderSQL();

			query.Append("DELETE FROM WORKFLOWMANAGER WHERE WORKFLOW=", workflowID);
			query.Append(";");

			//now add the assignments and assign the new order
			for (int i = 0; i < alWorkflowManagers.Count; i++)
			{
				CWorkflowAssignment cWkflAssign = (CWorkflowAssignment)alWorkflowManagers[i];

				query.Append("INSERT INTO WORKFLOWMANAGER VALUES (", workflowID);
				query.Append(",", cWkflAssign.EmployeeID);
				query.Append(",", cWkflAssign.Order);
				query.Append(");");
			}

			conTI.ExecuteNonQuery(query);
		}

		[WMSupport()]
		public static string Delete(string sXml, CStateInfo siState)
		{
			CTRACKIT_IDList alIDs = CTrackITAPIBO.ParseIDSchema(sXml);
			
			for (int i = 0; i < alIDs.Count; i++)
			{
				CWorkflow.Delete(alIDs[i], siState);
			}
			return "";
		}
		
		public static bool Delete(TRACKIT_ID idItem, CStateInfo siState)
		{
			if ((long)idItem == -1 || !CTrackITAPIBO.ObjectExists("WORKFLOW", idItem,siState))
			{
				return true;
			}

			CStringBuilderSQL query = new CStringBuilderSQL();
			string workflowID = idItem.ToString();

			//List of tables to remove 
			query.Append("DELETE FROM WORKFLOWMANAGER WHERE WORKFLOW=",workflowID);
			query.Append(";DELETE FROM WORKFLOWEMPLOYEE WHERE WORKFLOW=",workflowID);
			query.Append(";UPDATE EMPLOYEE SET TRAWORKFLOW=0 WHERE TRAWORKFLOW=",workflowID);
			query.Append(";UPDATE EMPLOYEE SET EXPWORKFLOW=0 WHERE EXPWORKFLOW=",workflowID);
			query.Append(";UPDATE WORKFLOW SET TEMPLATE=-1 WHERE TEMPLATE=",workflowID);
			query.Append("DELETE FROM WORKFLOW WHERE ID=",workflowID);
			query.Append(";");

			//Check the audit level
			if ((int)siState.AuditLevel >= (int)AUDIT_TYPES.DELETE_ONLY)
			{
				CAuditTrail.BuildSqlForAddAuditDelete("Workflows", workflowID, 
					query, siState);
			}

			// Make the delete query
			siState.Connection.ExecuteNonQuery(query);
			return true;
		}

		[WMSupport(Transacted = true, ValidateXml = true)]
		public static string GetInfo(string sXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL query = new CStringBuilderSQL(); 
			CStringBuilderXML responseXml = new CStringBuilderXML(false);

			//ParseXML
			TRACKIT_ID idWorkflow = CTrackITAPIBO.ParseGetInfoSchema(sXml);
			TRACKIT_ID idProject, idTemplate;
			string workflowID = idWorkflow.ToString();
			string strProjectID;
			string sWorkflowType = "";

			//Do the select query
			query.Append("SELECT * FROM WORKFLOW WHERE ID=",workflowID);
			CNorleraDataReader dr = conTI.ExecuteReader(query);

			//Dim up results
			try
			{
				if (dr.Read())
				{
					idProject = dr.GetID("PROJECT");
					idTemplate = dr.GetID("TEMPLATE");

					strProjectID = idProject.ToString();
					sWorkflowType = dr.GetString("TYPE");

					responseXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOW);
					responseXml.Append(" ID=\"" , workflowID);
					responseXml.Append("\" PROJECT=\"" , strProjectID);
					responseXml.Append("\" TEMPLATE=\"" , idTemplate);
					responseXml.Append("\" EMPLOYEE=\"" , dr.GetID("EMPLOYEE"));
					responseXml.Append("\" NAME=\"" , dr.GetString("NAME"));
					responseXml.Append("\" TYPE=\"" , sWorkflowType);
					responseXml.Append("\" DESC=\"" , dr.GetString("DESC"));
					responseXml.Append("\" ARCHIVE=\"", dr.GetString("ARCHIVE"));
					responseXml.Append("\" OUTSIDE=\"", dr.GetString("OUTSIDE"));
					responseXml.Append("\" HIDE=\"", dr.GetString("HIDE"));
					responseXml.Append("\">");

					dr.Close();

					//Perform a small amount of cleanup: delete from the manlist table all records between this 
					//workflow and any employees that are not assigned to the project.  Since the front end can 
					//add people to their local manlist when the workflow is first opened
					if ((long)idProject != 0 && !CProject.IsGlobalProject(idProject, conTI))
					{
						query.Clear();
						query.Append("DELETE FROM WORKFLOWEMPLOYEE WHERE WORKFLOW=",workflowID);
						query.Append(" AND EMPLOYEE NOT IN (SELECT DISTINCT EMPLOYEE FROM ASSIGN WHERE PROJECT=",strProjectID);
						query.Append(") AND NOT ((SELECT COUNT(ID) FROM ASSIGN WHERE PROJECT=",strProjectID);
						query.Append(") = 0 AND (SELECT COUNT(ID) FROM TASK WHERE [GLOBAL]='T') > 0)");
						conTI.ExecuteNonQuery(query);
					}

					//Get available dropdown and manlist data
					//Don't write available employees if this is a global template workflow
					if ((long)idProject != 0 || ((long)idProject == 0 && (long)idTemplate == 0))
					{
						BuildXmlForAvailableMatrixEmployees(sWorkflowType, idProject, idWorkflow, false, responseXml,
							siState);

						//Now write out workflow employees
						responseXml.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);
						query.Clear();
						query.Append("SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS EMPNAME,");
						query.Append(" EMPLOYEE FROM EMPLOYEE,WORKFLOWEMPLOYEE WHERE EMPLOYEE.ID=WORKFLOWEMPLOYEE.EMPLOYEE AND WORKFLOWEMPLOYEE.WORKFLOW=",workflowID);
						query.Append(" ORDER BY EMPLOYEE.[LAST], EMPLOYEE.[FIRST]");

						//Do select
						CNorleraDataReader drEmployee = conTI.ExecuteReader(query);
						while(drEmployee.Read())
						{
							responseXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
							responseXml.Append(" EMPLOYEE=\"" , drEmployee.GetID("ID"));
							responseXml.Append("\" EMPNAME=\"" , drEmployee.GetString("EMPNAME"));
							responseXml.Append("\"/>");
						}
						drEmployee.Close();

						responseXml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);
					}
					else
					{
						//Else if this is a global template, just spit out empty available employees and 
						//empty workflow employee lists.  We don't care about any previous data -- and there
						//SHOULD be nothing.
						responseXml.AppendStartTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES);
						responseXml.AppendEndTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES);

						responseXml.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);
						responseXml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES);
					}

					BuildXmlForAvailableMatrixManagers(idWorkflow, false, responseXml, siState);

					//Now write out workflow manager order
					responseXml.AppendStartTag(CONSTANTS.XMLTAG_WORKFLOWMANAGERS);
					query.Clear();
					query.Append("SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS EMPNAME,");
					query.Append(" WORKFLOWMANAGER.[ORDER] FROM EMPLOYEE, WORKFLOWMANAGER WHERE ");
					query.Append("EMPLOYEE.ID=WORKFLOWMANAGER.EMPLOYEE AND WORKFLOWMANAGER.WORKFLOW=",workflowID);
					query.Append(" ORDER BY WORKFLOWMANAGER.[ORDER]");

					//Do select
					CNorleraDataReader drManager = conTI.ExecuteReader(query);
					while(drManager.Read())
					{
						responseXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWMANAGER);
						responseXml.Append(" EMPLOYEE=\"" , drManager.GetID("ID"));
						responseXml.Append("\" ORDER=\"" , drManager.GetInt("ORDER"));
						responseXml.Append("\" EMPNAME=\"" , drManager.GetString("EMPNAME"));
						responseXml.Append("\"/>");
					}
					drManager.Close();

					responseXml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOWMANAGERS);

					
					responseXml.AppendEndTag(CONSTANTS.XMLTAG_WORKFLOW);
				}
				else
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_ERROR_RECORD_NOT_FOUND")); 
				}
			}
			catch (Exception ex)
			{ 
				throw new CTIAPIException(ex.Message); 
			}
			finally
			{
				dr.Close();
			}
			return responseXml;
		}

		/// <summary>
		/// All this method does is change the available employees and/or the workflow
		/// managers of a list of workflows ids.  Right now its used for the template
		/// workflows so an admin can update all names at once.
		/// 
		/// The structure of the input param:
		/// <WKFL:WORKFLOWS xmlns:WKFL="http://www.privotia.com/schemas/workflow.xsd">
		///		<WKFL:IDS>
		///		 	<WKFL:ID ID="2"/>
		///			<WKFL:ID ID="14"/>
		///		</WKFL:IDS>
		///		<WKFL:WORKFLOWEMPLOYEES>
		///			<WKFL:WORKFLOWEMPLOYEE EMPLOYEE="100"/>
		///			<WKFL:WORKFLOWEMPLOYEE EMPLOYEE="150"/>
		///			<WKFL:WORKFLOWEMPLOYEE EMPLOYEE="200"/>
		///		</WKFL:WORKFLOWEMPLOYEES>
		///		<WKFL:WORKFLOWMANAGERS>
		///			<WKFL:WORKFLOWMANAGER EMPLOYEE="100" ORDER="1"/>
		///			<WKFL:WORKFLOWMANAGER EMPLOYEE="150" ORDER="2"/>
		///			<WKFL:WORKFLOWMANAGER EMPLOYEE="200" ORDER="3"/>
		///		</WKFL:WORKFLOWMANAGERS>
		/// </WKFL:WORKFLOWS>
		/// </summary>
		[WMSupport()]
		public static string TemplateUpdate(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
			ArrayList alWorkflowEmployees = null;
			ArrayList alWorkflowManagers = null;
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL query = new CStringBuilderSQL();

			//More {ick} for WM, need to readout elements manually because having the
			//old list out there is not preferred
			xmlReader.Read(); //WKFL:WORKFLOWS
			xmlReader.Read(); //WKFL:IDS

			CTRACKIT_IDList alWorkflowIDs = ParseIDSchema(xmlReader.ReadOuterXml());
			if (xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWEMPLOYEES)
			{
				alWorkflowEmployees = ParseWorkflowEmployeesSchema(xmlReader.ReadOuterXml());
			}
			else
			{
				//if there was none, just create an empty array
				alWorkflowEmployees = new ArrayList(1);
			}			
			if (xmlReader.Name == CONSTANTS.XMLTAG_WORKFLOWMANAGERS)
			{
				alWorkflowManagers = ParseWorkflowManagersSchema(xmlReader.ReadOuterXml());
			}
			else
			{
				//if there was none, just create an empty array
				alWorkflowManagers = new ArrayList(1);
			}			

			//now make the saves one at a time.  seems to lock up db if I dynamically concatenate id's and insert
			//methods or there were A LOT ... but a for loop here does the trick.
			for (int i = 0; i < alWorkflowIDs.Count; i++)
			{
				TRACKIT_ID idWorkflow = alWorkflowIDs[i];

				if (alWorkflowEmployees.Count > 0)
				{
					//Get the type from the db
					query.Clear();
					query.Append("SELECT PROJECT,TYPE FROM WORKFLOW WHERE ID=",idWorkflow);
					CNorleraDataReader dr = conTI.ExecuteReader(query);
					string sWorkflowType;
					TRACKIT_ID idProject;
					if (dr.Read())
					{
						idProject = dr.GetID("PROJECT");
						sWorkflowType = dr.GetString("TYPE");
						dr.Close();

						ChangeWorkflowEmployees(idWorkflow, alWorkflowEmployees, sWorkflowType, idProject, conTI);
					}
					else
					{
						dr.Close();
					}
				}

				if (alWorkflowManagers.Count > 0)
				{
					ChangeWorkflowManagers(idWorkflow, alWorkflowManagers, conTI);
				}
			}

			xmlReader.Close();
			return "";
		}

		[WMSupport(Transacted = false, ValidateXml = true)]
		public static string GetAvailableMatrixEmployees(string sXml, CStateInfo siState)
		{
			CStringBuilderXML responseXml = new CStringBuilderXML(false);

			//ParseXML
			CNorleraXmlTextReader xmlReader = new CNorleraXmlTextReader(sXml);
			xmlReader.Read();
			TRACKIT_ID idWorkflow = xmlReader.GetAttID("WORKFLOWID");
			string sWorkflowType = xmlReader["WORKFLOWTYPE"];
			TRACKIT_ID idProject = xmlReader.GetAttID("PROJECTID");
			bool bIgnoreWorkflow = xmlReader.GetAttBool("IGNOREWORKFLOW");

			responseXml.AppendStartTag(CONSTANTS.XMLTAG_RESULTS);
			BuildXmlForAvailableMatrixEmployees(sWorkflowType, idProject, idWorkflow, bIgnoreWorkflow, responseXml, siState);
			BuildXmlForAvailableMatrixManagers(idWorkflow, bIgnoreWorkflow, responseXml, siState);
			responseXml.AppendEndTag(CONSTANTS.XMLTAG_RESULTS);

			xmlReader.Close();
			return responseXml;
		}

		public static void BuildXmlForAvailableMatrixEmployees(string sWorkflowType, TRACKIT_ID idProject, 
			TRACKIT_ID idWorkflow, bool bIgnoreWorkflow, CStringBuilderXML sbXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			CStringBuilderSQL query = new CStringBuilderSQL();

			//Note: the reason a subquery selects all employees from the workflow table and not the manlist
			//is because its possible to have people in the manlist but they are not valid via the business
			//logic (people in the manlist who have another project workflow).  However, a workflow should
			//be return with an employee that is in the manlist but invalid because we are supporting that
			//scenario of replacing them with another list.  There was a call to update the manlist after
			//every workflow load, but that causes more problems then its worth.  Specifically with when an
			//employee who is currently in the workflow is about to be removed from a project. So leave it.

			//select people not assigned to a workflow for this project and type, and are not in the built in groups
			query.Append("SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS EMPNAME");
			query.Append(" FROM EMPLOYEE WHERE EMPLOYEE.ID>=100");
			if ((long)idProject != 0)
			{
				query.Append(" AND EMPLOYEE.ID NOT IN ");
				query.Append("(SELECT WORKFLOWEMPLOYEE.EMPLOYEE FROM WORKFLOW, WORKFLOWEMPLOYEE WHERE ");
				query.Append("WORKFLOW.ID=WORKFLOWEMPLOYEE.WORKFLOW AND WORKFLOW.PROJECT=", idProject);
				query.Append(" AND WORKFLOW.TYPE='", sWorkflowType);
				query.Append("' ");
				if (bIgnoreWorkflow)
				{
					query.Append(" AND WORKFLOW.ID<>", idWorkflow);
				}
				query.Append(")");

				if (!CProject.IsGlobalProject(idProject, conTI) && (long)idProject != 0)
				{
					query.Append(" AND EMPLOYEE.ID IN (SELECT EMPLOYEE FROM ASSIGN WHERE PROJECT=", idProject);
					query.Append(" GROUP BY EMPLOYEE)");
				}
			}
			else
			{
				query.Append(" AND EMPLOYEE.ID NOT IN (SELECT EMPLOYEE FROM WORKFLOWEMPLOYEE WHERE WORKFLOW=", idWorkflow);
				query.Append(")");
			}
			query.Append(" ORDER BY EMPLOYEE.[LAST], EMPLOYEE.[FIRST]");

			//Write start tag
			sbXml.AppendStartTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES);
			
			//Do select
			CNorleraDataReader dr = conTI.ExecuteReader(query);
			while(dr.Read())
			{
				sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWEMPLOYEE);
				sbXml.Append(" EMPLOYEE=\"" , dr.GetID("ID"));
				sbXml.Append("\" EMPNAME=\"" , dr.GetString("EMPNAME"));
				sbXml.Append("\"/>");
			}
			dr.Close();

			//Write end tag
			sbXml.AppendEndTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWEMPLOYEES);
		}

		public static void BuildXmlForAvailableMatrixManagers(TRACKIT_ID idWorkflow, bool bIgnoreWorkflow, 
			CStringBuilderXML sbXml, CStateInfo siState)
		{
			//Construct query
			CStringBuilderSQL query = new CStringBuilderSQL();

			//select people who can approve and are not in the built in groups
			query.Append("SELECT EMPLOYEE.ID, RTRIM(EMPLOYEE.[LAST]) + ', ' + RTRIM(EMPLOYEE.[FIRST]) AS EMPNAME");
			query.Append(" FROM EMPLOYEE WHERE (SOFTWARE='", CONSTANTS.SOFTWARE_BOTH);
			query.Append("' OR SOFTWARE='", CONSTANTS.SOFTWARE_PRO);
			query.Append("') AND ID>=100");
			if (!bIgnoreWorkflow)
			{
				query.Append(" AND ID NOT IN (SELECT EMPLOYEE FROM WORKFLOWMANAGER WHERE WORKFLOW=", idWorkflow);
				query.Append(")");
			}
			query.Append(" ORDER BY EMPLOYEE.[LAST], EMPLOYEE.[FIRST]");

			//Write start tag
			sbXml.AppendStartTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWMANAGERS);

			//Do select
			CNorleraDataReader dr = siState.Connection.ExecuteReader(query);
			while(dr.Read())
			{
				sbXml.AppendStartTagNoClose(CONSTANTS.XMLTAG_WORKFLOWMANAGER);
				sbXml.Append(" EMPLOYEE=\"" , dr.GetID("ID"));
				sbXml.Append("\" EMPNAME=\"" , dr.GetString("EMPNAME"));
				sbXml.Append("\"/>");
			}
			
			//Write end tag
			sbXml.AppendEndTag(CONSTANTS.XMLTAG_AVAILABLE_WORKFLOWMANAGERS);

			dr.Close();
		}

		[WMSupport(Transacted = true, ValidateXml = true)]
		public static string Copy(string sXml, CStateInfo siState)
		{
			return Copy(sXml, (TRACKIT_ID)(-1L), siState);
		}

		public static string Copy(string sXml, TRACKIT_ID idNewProject, CStateInfo siState)
		{
			CTRACKIT_IDList cIDList = CTrackITAPIBO.ParseIDSchema(sXml);
			XmlDocument cXMLDoc = new XmlDocument();
			CStringBuilderXML sbGetInfo = new CStringBuilderXML(false);
			CStringBuilderXML sbResults = new CStringBuilderXML(false);

			CTrackITAPIBO.BuildDBResultStartTag(CONSTANTS.XMLTAG_WORKFLOWS, sbResults);

			int iCount = cIDList.Count;
			CStringBuilderXML sbSaveDoc = new CStringBuilderXML(false);

			for (int i = 0; i < iCount; i++)
			{
				//Need to build a save doc for each id
				sbGetInfo.Clear();
				sbGetInfo.Append(CONSTANTS.XML_GETINFO_HEADER, cIDList[i]);
				sbGetInfo.Append(CONSTANTS.XML_GETINFO_FOOTER);

				string sGetInfoDoc, sSaveXml;
				sGetInfoDoc = GetInfo(sbGetInfo, siState);

				//set the new project on the copy.
				if ((long)idNewProject != -1)
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(sGetInfoDoc);
					XmlNode child = doc.FirstChild; //WORKFLOW Element
					XmlAttribute attribProjID = child.Attributes["PROJECT"];
					attribProjID.Value = idNewProject.ToString();
					sGetInfoDoc = doc.OuterXml;
				}

				//Get back save xml without ids
				sSaveXml = CCopyValues.GetSaveXml(sGetInfoDoc, siState);

				sbSaveDoc.Clear();
				sbSaveDoc.Append("<Workflow:WORKFLOWS xmlns:Workflow=\"http://www.privotia.com/schemas/workflow.xsd\">");
				sbSaveDoc.Append(sSaveXml);
				sbSaveDoc.Append("</Workflow:WORKFLOWS>");

				//call save with newly insert record
				string sText;
				sText = Save(sbSaveDoc, siState);
				cXMLDoc.LoadXml(sText);
				//pick out specific xml parts from this save text and append to save message
				XmlNode insertNode = cXMLDoc.SelectSingleNode(BuildInsertXPath(CONSTANTS.XMLTAG_WORKFLOWS));

				sbResults.Append(insertNode.InnerXml);
			}
			
			//Add trailer
			CTrackITAPIBO.BuildDBResultEndtTag(CONSTANTS.XMLTAG_WORKFLOWS, sbResults);
			return sbResults;
		}

		public static string GetCopyOfString(TRACKIT_ID idProject, TRACKIT_ID idTemplate, string sOrigName, 
			CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			string sTestName = sOrigName;
			int iTryCount = 0;
			while (!IsNameUnique((TRACKIT_ID)(-1L), idProject, idTemplate, sTestName, conTI))
			{
				iTryCount++;
				sTestName = string.Format(CONSTANTS.COPY_GENERAL_COPY_OF, iTryCount, sOrigName);
				//Check
				DataSet ds = CDatabase.GetTableSchema("WORKFLOW", siState);
				DataColumn dc = ds.Tables[0].Columns["NAME"];
				if (dc.MaxLength < sTestName.Length)
				{
					//Too Long
					throw new CTIAPIException(CTIResource.GetString("IDS_COPY_TOO_LONG"),
						(int)API_ERROR_INDEXES.COPY_TOO_LONG);
				}
			}

			//Return test name
			return sTestName;
		}

		public static bool IsNameUnique(TRACKIT_ID idWorkflow, TRACKIT_ID idProject, TRACKIT_ID idTemplate, 
			string sTestName, CNorleraConnection conTI)
		{
			// Make sure the name is unique
			CStringBuilderSQL query = new CStringBuilderSQL();
			int iCount = 0;
			query.Append("SELECT COUNT(ID) FROM WORKFLOW WHERE ");

			if ((long)idProject == 0 && (long)idTemplate == -1)
			{
				query.Append(" PROJECT=0 AND TEMPLATE=-1 ");
			}
			else if ((long)idTemplate == 0)
			{
				query.Append(" TEMPLATE=0 ");
			}
			else
			{
				query.Append(" PROJECT=", idProject);
				query.Append(" ");
			}

			query.Append(" AND NAME='", sTestName);
			query.Append("' AND ID<>",idWorkflow);
			iCount = conTI.ExecuteScalarInt(query);
			if (iCount > 0)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
