/*
 * Builds the save XML for copying a record. GetSaveXml loads a GETINFO-style XML string and
 * rewrites it node by node into a string builder, and the result is passed to a Save call as a new
 * record. CopyValue looks up a handler for each node in the shared exception table, first by
 * path-qualified name and then by bare name. Without a handler, attributes are copied verbatim and
 * elements recurse through CopyDefault. The handlers in the Exception Methods region reset, blank,
 * reshape or drop single values, for instance forcing ID to -1 and generating unique names through
 * GetCopyOfString.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	public class CCopyValues : CTrackITAPIBO
	{
		/// <summary>
		/// Maps keys such as "NAME" or "\RATE.NAME" to copy handler delegates; filled once by the
		/// static constructor and afterwards only read by CopyValue.
		/// </summary>
		protected static Hashtable m_hshCopyExceptions;

		public CCopyValues()
		{
		}

		/// <summary>
		/// Runs once before the class is first used, so every CopyValue call sees the loaded table.
		/// </summary>
		static CCopyValues() 
		{
			m_hshCopyExceptions = CAPISupport.LoadCopyExceptions();
		}

		/// <summary>
		/// Copies an element and recurses: each attribute and each child node goes back through
		/// CopyValue with this element's path, so handlers can apply at any depth.
		/// </summary>
		protected static void CopyDefault(string sOrigPath, XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Each level appends a backslash and the element name, so a handler's Path must spell
			// out every element above the item; e.g. top element RATE gives "\RATE", and its NAME
			// attribute is then looked up as "\RATE.NAME".
			string sPath = sOrigPath + "\\" + xmlNode.Name;
			sbXml.AppendStartTagNoClose(xmlNode.Name);
			XmlAttributeCollection xmlAttColl = xmlNode.Attributes;

			for (int i = 0; i < xmlAttColl.Count; i++)
			{
				XmlAttribute xmlAtt = xmlAttColl[i];
				CopyValue(sPath, xmlAtt, sbXml, siState);
			}
			// The start tag stays open until the attributes are written, because attribute
			// handlers append text such as ' NAME="..."' straight into the tag.
			sbXml.Append(">");
			for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
			{
				CopyValue(sPath, xmlNode.ChildNodes[i], sbXml, siState);
			}
			sbXml.AppendEndTag(xmlNode.Name);
		}

		public static string GetSaveXml(string sGetInfoXml, CStateInfo siState)
		{
			CNorleraXmlTextReader xtr = new CNorleraXmlTextReader(sGetInfoXml);
			CStringBuilderXML sbXml = new CStringBuilderXML(false);
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver keeps the load from fetching external entities or DTDs.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(sGetInfoXml);

			// An empty starting path makes the top element's path a backslash plus its own name.
			CopyValue("", xmlDoc.FirstChild, sbXml, siState);

			return sbXml;
		}

		/// <summary>
		/// Does a mixed mode navigation/stream copy of a xmlnode, special 
		/// cases should be handled in a soft-coded way.
		/// </summary>
		public static void CopyValue(string sPath, XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Trying the path-qualified key first lets a specific handler such as "\RATE.NAME" win
			// over the generic "NAME" one. The key has the same shape as
			// CopyException.HashTableKey.
			object hshObj = m_hshCopyExceptions[sPath + "." + xmlNode.Name];
			if (hshObj == null)
			{
				hshObj = m_hshCopyExceptions[xmlNode.Name];
			}
			// A handler fully replaces the node's output, so one that writes nothing drops the
			// node from the copy.
			if (hshObj != null)
			{
				((CDelCopyException)hshObj)(xmlNode, sbXml, siState);
			}
			else if (xmlNode.NodeType == XmlNodeType.Attribute) 
			{
				// An attribute with no handler keeps its original value.
				sbXml.Append(" " + xmlNode.Name + "=\"", xmlNode.Value);
				sbXml.Append("\"");
			}
			else
			{
				CopyDefault(sPath, xmlNode, sbXml, siState);
			}
		}


		/// <summary>
		/// Generates Copy of text denoted by sCopyFormat.
		/// </summary>
		/// <param name="sTableName">Table containing data</param>
		/// <param name="sColumn">Column containing data</param>
		/// <param name="sName">Name being copied</param>
		/// <param name="siState">State Info</param>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		public static string GetCopyOfString(string sTableName, string sColumn, string sName, CStateInfo siState)
		{
			return GetCopyOfString(CONSTANTS.COPY_GENERAL_COPY_OF, sTableName, sColumn, sName, siState);
		}

		/// <summary>
		/// Generates Copy of text denoted by sCopyFormat.
		/// </summary>
		/// <param name="sCopyFormat">Format of new Copy of string</param>
		/// <param name="sTableName">Table containing data</param>
		/// <param name="sColumn">Column containing data</param>
		/// <param name="sName">Name being copied</param>
		/// <param name="siState">State Info</param>
		/// <exception cref="Privotia.TrackITAPI.CTIAPIException" />
		public static string GetCopyOfString(string sCopyFormat, string sTableName, string sColumn, string sName, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;
			string sCopyString;
			// Start off at 1
			int nCopyNumber = 1;
			// Tries copy numbers 1, 2, 3 and so on until the formatted string is not yet in the
			// column; e.g. if the strings built with 1 and 2 exist, the one built with 3 is
			// returned.
			while(true)
			{
				// Placeholder {0} receives the copy number and {1} the original name.
				sCopyString = string.Format(sCopyFormat, nCopyNumber, sName);
				// Handle Truncation by getting the length of each column to copy into
				DataSet dsSchema = CDatabase.GetTableSchema(sTableName, siState);
				DataColumn dcData = dsSchema.Tables[0].Columns[sColumn];
				// If the formatted text exceeds the column's MaxLength, the copy fails at once
				// with code 4 and no further numbers are tried.
				if (dcData.MaxLength < sCopyString.Length)
				{
					throw new CTIAPIException(CTIResource.GetString("IDS_COPY_TOO_LONG"), 4);
				}
				// Check for unique name
				if(IsNameUnique((TRACKIT_ID)(-1L), sCopyString, sTableName, sColumn, conTI))
				{
					// The uniqueness check passes ID -1, the same value currency Insert validation
					// uses for a record that is not yet stored.
					break;
				}	// end if
				nCopyNumber++;
			}	// end while
			return sCopyString;
		}

		#region Exception Methods

		/// <summary>
		/// ID -1 makes a Save such as CCurrency.Save insert a new row instead of updating the
		/// source record.
		/// </summary>
		[CopyException(Item="ID")]
		public static void CopyID(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			sbXml.Append(" ID=\"-1\"");
		}

		/// <summary>
		/// Copies the name as "Copy of %NAME%"
		/// </summary>
		[CopyException(Item="NAME")]
		public static void CopyName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Determine the name of the table being copied
			XmlNode xmlRoot = xmlNode.OwnerDocument.FirstChild;
			// The uniqueness check runs against the table named like the document's top element.
			string sTableName = xmlRoot.Name;

			// Generate the copy of text
			string sCopyOf = GetCopyOfString(sTableName, "NAME", xmlNode.Value, siState);
			// Generic NAME handler; the RATE, WORKFLOW and GROUP paths have their own NAME
			// handlers, which take precedence.
			sbXml.Append(" NAME=\"", sCopyOf);
			sbXml.Append("\"");
		}

		/// <summary>
		/// The copy carries an empty OUTSIDE value; INTEGRATE below is blanked the same way.
		/// </summary>
		[CopyException(Item="OUTSIDE")]
		public static void CopyOutside(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			sbXml.Append(" OUTSIDE=\"\"");
		}

		[CopyException(Item="INTEGRATE")]
		public static void CopyIntegrate(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			sbXml.Append(" INTEGRATE=\"\"");
		}

		/// <summary>
		/// Copies the name as "Copy of %NAME%"
		/// </summary>
		[CopyException(Path="\\RATE", Item="NAME")]
		public static void CopyRateName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			sbXml.Append(" NAME=\"", GetCopyOfString("RATE", "NAME", xmlNode.Value, siState));
			sbXml.Append("\"");
		}

		[CopyException(Path="\\PROJECT", Item="LINK")]
		public static void CopyProjectLink(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// The copied project gets LINK "F", and the next handler empties LINKPATH.
			sbXml.Append(" LINK=\"F\"");
		}

		[CopyException(Path="\\PROJECT", Item="LINKPATH")]
		public static void CopyProjectLinkpath(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			sbXml.Append(" LINKPATH=\"\"");
		}

		/// <summary>
		/// Copies the name as "Copy of %NAME%"
		/// </summary>
		[CopyException(Path="\\WORKFLOW", Item="NAME")]
		public static void CopyWorkflowName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			XmlNode xmlRoot = xmlNode.OwnerDocument.FirstChild;
			// Needs PROJECT and TEMPLATE attributes on the top element, because the workflow name
			// is made unique within them by CWorkflow.GetCopyOfString.
			TRACKIT_ID idProject = TRACKIT_ID.Parse(xmlRoot.Attributes["PROJECT"].Value);
			TRACKIT_ID idTemplate = TRACKIT_ID.Parse(xmlRoot.Attributes["TEMPLATE"].Value);
			// Generate the copy of text
			string sCopyOf = CWorkflow.GetCopyOfString(idProject, idTemplate, xmlNode.Value, siState);
			sbXml.Append(" NAME=\"", sCopyOf);
			sbXml.Append("\"");
		}

		[CopyException(Item="VALUE")]
		public static void CopyValue(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			CNorleraConnection conTI = siState.Connection;

			// Get the custom template type
			TRACKIT_ID idCustomTemplate = TRACKIT_ID.Parse(xmlNode.ParentNode.ParentNode.Attributes["CUSTOMTEMPLATE"].Value);
			CStringBuilderSQL sbSQL = new CStringBuilderSQL();
			// The custom template ID comes from the CUSTOMTEMPLATE attribute two levels up, and
			// its TYPE decides whether an empty value gets a default.
			sbSQL.Append("SELECT TYPE FROM CUSTOMTEMPLATE WHERE ID =", (long) idCustomTemplate);
			string sType = null;
			CNorleraDataReader dataReader = conTI.ExecuteReader(sbSQL);
			if (dataReader.Read()) 
			{
				sType = dataReader.GetString("TYPE");
			}
			// If no row matches, sType stays null and the value is copied unchanged.
			dataReader.Close();

			sbXml.Append("<VALUE>");
			// E.g. an empty VALUE under a date-type template becomes today's date in
			// XML_CF_DATE_FORMAT, while a non-empty one is copied as is.
			if(sType == CONSTANTS.CF_TYPE_DATE && xmlNode.InnerXml == "")
			{
				// "Today" is the default value for date custom fields
				sbXml.Append(DateTime.Today.ToString(CONSTANTS.XML_CF_DATE_FORMAT));
			}
			else
			{
				sbXml.Append(xmlNode.InnerXml);
			}
			sbXml.Append("</VALUE>");
		}

		[CopyException(Item="NOTES")]
		public static void CopyNotes(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Rebuilds NOTES with LINKID -1 and a LINKTYPE derived from the parent element's name;
			// the original element's own attributes are not carried over.
			sbXml.AppendStartTagNoClose("NOTES");
			string sLinkType = xmlNode.ParentNode.Name;
			sbXml.Append(" LINKID=\"", -1L);
			sbXml.Append("\" LINKTYPE=\"", GetLinkTypeFromTable(sLinkType));
			sbXml.Append("\">");
			for(int nPhone=0;nPhone<xmlNode.ChildNodes.Count;nPhone++)
			{
				// Children restart with an empty path and skip their own handler lookup, although
				// their attributes and descendants still go through CopyValue, with paths
				// beginning at the child's name.
				CopyDefault("", xmlNode.ChildNodes[nPhone], sbXml, siState);
			}
			sbXml.AppendEndTag("NOTES");
		}

		[CopyException(Item="PHONES")]
		public static void CopyPhones(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Same rebuild as NOTES: LINKID -1, LINKTYPE from the parent's name, children copied
			// from an empty path.
			sbXml.AppendStartTagNoClose("PHONES");
			string sLinkType = xmlNode.ParentNode.Name;
			sbXml.Append(" LINKID=\"", -1L);
			sbXml.Append("\" LINKTYPE=\"", GetLinkTypeFromTable(sLinkType));
			sbXml.Append("\">");
			for(int nPhone=0;nPhone<xmlNode.ChildNodes.Count;nPhone++)
			{
				CopyDefault("", xmlNode.ChildNodes[nPhone], sbXml, siState);
			}
			sbXml.AppendEndTag("PHONES");
		}

		[CopyException(Item="ADDRESSES")]
		public static void CopyAddresses(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// Same rebuild as NOTES and PHONES, applied to addresses.
			sbXml.AppendStartTagNoClose("ADDRESSES");
			string sLinkType = xmlNode.ParentNode.Name;
			sbXml.Append(" LINKID=\"", -1L);
			sbXml.Append("\" LINKTYPE=\"", GetLinkTypeFromTable(sLinkType));
			sbXml.Append("\">");
			for(int nAddress=0;nAddress<xmlNode.ChildNodes.Count;nAddress++)
			{
				CopyDefault("", xmlNode.ChildNodes[nAddress], sbXml, siState);
			}
			sbXml.AppendEndTag("ADDRESSES");
		}

		[CopyException(Path="\\RATE", Item="OVERTIMES")]
		public static void CopyRateOvertiems(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Reshapes OVERTIMES so that each child's ID attribute becomes an ID element and all
			// other child attributes are dropped.
			sbXml.Append("<OVERTIMES>");
			for(int nOT = 0; nOT < xmlNode.ChildNodes.Count ; nOT++)
			{
				XmlNode node = xmlNode.ChildNodes[nOT];
				string sID = node.Attributes["ID"].Value;
				sbXml.Append("<ID>", sID);
				sbXml.Append("</ID>");
			}
			sbXml.Append("</OVERTIMES>");
		}

		/// <summary>
		/// An empty handler drops the item from the copy entirely.
		/// </summary>
		[CopyException(Path="\\RATE", Item="AVAILABLEOVERTIMES")]
		public static void CopyRateAvailableOvertimes(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore Available overtimes
		}

		[CopyException(Path="\\GROUP", Item="NAME")]
		public static void CopyGroupName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// The group's TYPE on the top element is passed to CGroup.GetCopyOfString, which
			// generates the new name.
			string sGroupType = xmlNode.OwnerDocument.FirstChild.Attributes["TYPE"].Value;
			// Generate the copy of text
			string sCopyOf = CGroup.GetCopyOfString(sGroupType, xmlNode.Value, siState);
			sbXml.Append(" NAME=\"", sCopyOf);
			sbXml.Append("\"");
		}

		[CopyException(Path="\\CLIENT", Item="ACR")]
		public static void CopyClientAcr(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			// The acronym is made unique in CLIENT.ACR with the COPY_CLIENT_ACR_COPY_OF format
			// instead of the general one.
			string sOldAcronym = xmlNode.Value;
			// Generate the copy of text
			sbXml.Append(" ACR=\"", GetCopyOfString(CONSTANTS.COPY_CLIENT_ACR_COPY_OF, "CLIENT", "ACR", sOldAcronym, siState));
			sbXml.Append("\"");
		}

		[CopyException(Path="\\WORKFLOW", Item="AVAILABLEWORKFLOWMANAGERS")]
		public static void CopyWorkflowAvailableWorkflowManagers(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore AvailableWorkflowManagers
		}

		[CopyException(Path="\\WORKFLOW", Item="AVAILABLEWORKFLOWEMPLOYEES")]
		public static void CopyWorkflowAvailableWorkflowEmployees(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore AvailableWorkflowEmployees
		}


		/// <summary>
		/// EMPNAME is dropped only at this exact nesting path, and the handler below drops it for
		/// workflow employees.
		/// </summary>
		[CopyException(Path="\\WORKFLOW\\WORKFLOWMANAGERS\\WORKFLOWMANAGER", Item="EMPNAME")]
		public static void CopyWorkflowManagerName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore EMPNAME
		}

		[CopyException(Path="\\WORKFLOW\\WORKFLOWEMPLOYEES\\WORKFLOWEMPLOYEE", Item="EMPNAME")]
		public static void CopyWorkflowEmployeeName(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore EMPNAME
		}


		[CopyException(Path="\\TIMATT\\TIMATTACCS\\TIMATTACC", Item="TASNAME")]
		public static void CopyTimattTimattaccTasname(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore TASNAME
		}

		[CopyException(Path="\\EMPLOYEE\\EMPLOYEETIMATTACCS\\EMPLOYEETIMATTACC", Item="TASNAME")]
		public static void CopyEmployeeTimattaccTasname(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Ignore TASNAME
		}

		[CopyException(Path="\\EMPLOYEE\\EMPLOYEETIMATTACCS\\EMPLOYEETIMATTACC", Item="ADJUSTMENT")]
		public static void CopyEmployeeTimattaccAdjustment(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// The copied accrual starts with a zero adjustment.
			sbXml.Append(" ADJUSTMENT=\"0\"");
		}

		[CopyException(Path="\\EMPLOYEE\\EMPLOYEETIMATTACCS\\EMPLOYEETIMATTACC", Item="START")]
		public static void CopyEmployeeTimattaccStart(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// Set to today
			sbXml.Append(" START=\"", DateTime.Today);
			sbXml.Append("\"");
		}

		[CopyException(Path="\\EMPLOYEE", Item="SOFTWARE")]
		public static void CopyEmployeeSoftware(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// No software
			sbXml.Append(" SOFTWARE=\"", CONSTANTS.SOFTWARE_NONE);
			// The copied employee gets SOFTWARE_NONE, whatever the source had.
			sbXml.Append("\"");
		}

		[CopyException(Path="\\EMPLOYEE", Item="LAST")]
		public static void CopyEmployeeLast(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// The last name is made unique in EMPLOYEE.LAST with the general copy format.
			string sCopyOf = GetCopyOfString("EMPLOYEE", "LAST", xmlNode.Value, siState);
			sbXml.Append(" LAST=\"", sCopyOf);
			sbXml.Append("\"");
		}

		[CopyException(Path="\\EMPLOYEE", Item="USERID")]
		public static void CopyEmployeeUserid(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{	
			// CEmployee.GetUserIDCopyOfString generates the user ID of the copied employee.
			sbXml.Append(" USERID=\"", CEmployee.GetUserIDCopyOfString(xmlNode.Value, siState));
			sbXml.Append("\"");
		}

		/// <summary>
		/// Copies the group description, leaving it empty for built-in security groups.
		/// </summary>
		[CopyException(Path="\\GROUP", Item="DESC")]
		public static void CopyGroupDescription(XmlNode xmlNode, CStringBuilderXML sbXml, CStateInfo siState)
		{
			XmlNode xmlHead = xmlNode.OwnerDocument.FirstChild;

			string sGroupType = xmlHead.Attributes["TYPE"].Value;
			// The security test reads TYPE and ID from the top element of the document.
			TRACKIT_ID idGroup = TRACKIT_ID.Parse(xmlHead.Attributes["ID"].Value);
			string sNewDescription;

			// Note that no description is put in Security Groups
			if (sGroupType == CONSTANTS.GROUP_TYPE_SECURITY && (long) idGroup < 100L) 
			{
				// E.g. a security group with ID 5 gets an empty description, while ID 150 or any
				// non-security group keeps the original text.
				sNewDescription = "";
			}
			else 
			{
				sNewDescription = xmlNode.Value;
			}

			sbXml.Append(" DESC=\"", sNewDescription);
			sbXml.Append("\"");
		}
		#endregion //Exception Methods
	}
}
