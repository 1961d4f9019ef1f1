using System.Xml;
using System.Data.SqlClient;
using Privotia.Shared;

namespace Privotia.TrackITAPI
{
	//This Class handles all SQL in the TrackIT data layer dealing with Security and Permissions.
	public class CSecurity : CTrackITAPIBO
	{
		///<summary>
		///Constructor
		///</summary>
		public CSecurity()
		{
		}

		///<summary>
		///Get the list of permissions for a group
		///</summary>
		///<param name="sIDXml">The XML that contains the ID of the group</param>
		///<param name="siState">The connection info and state object that is being used by the data layer
		///that can be used to execute queries against TrackIT data sources.</param>
		///<returns>An XML string that contains all of the permissions for the group.</returns>
		[WMSupport(Transacted=false,ValidateXml=true)]
		public static string GetPermissionsForGroup(string sIDXml, CStateInfo siState)
		{
			CStringBuilderXML xml = new CStringBuilderXML(false);
			
			xml.Append("<PERMISSIONS>");

			CTRACKIT_IDList idl = ParseIDSchema(sIDXml);
			TRACKIT_ID idGroup = idl[0];

			CStringBuilderSQL sb = new CStringBuilderSQL();
			// Only rows with at least one access bit set are listed. Only the first ID in the
			// request is used.
			sb.Append("SELECT SECURITY,ACCESS FROM PERMISSION WHERE ACCESS<>0 AND [GROUP]=", (long)idGroup);
			CNorleraDataReader dr = siState.Connection.ExecuteReader((string)sb);

			while (dr.Read())
			{
				long lAccess = dr.GetLong("ACCESS");

				// ACCESS is a bit mask: 1 ACCESS, 2 READ, 4 MODIFY, 8 DELETE, 16 LIMITED. For
				// example, 6 gives READ and MODIFY true and the rest false. Bits above 16 are not
				// reported.
				xml.Append("<PERMISSION SECURITY=\"", (long)dr.GetID("SECURITY"));
				xml.Append("\" READ=\"",   ((lAccess & 2L)  != 0));
				xml.Append("\" MODIFY=\"", ((lAccess & 4L)  != 0));
				xml.Append("\" DELETE=\"", ((lAccess & 8L)  != 0));
				xml.Append("\" LIMITED=\"",((lAccess & 16L) != 0));
                xml.Append("\" ACCESS=\"", ((lAccess & 1L) != 0));
				xml.Append("\"/>");
			}

			dr.Close();
			
			xml.Append("</PERMISSIONS>");

			return (string)xml;
		}

		///<summary>
		///Get the list of permissions for an employee.
		///</summary>
		///<param name="sIDXml">The ID of the employee</param>
		///<param name="siState">The connection info and state object that is being used by the data layer
		///that can be used to execute queries against TrackIT data sources.</param>
		///<returns>An XML string that contains all of the permissions for that employee.</returns>
		[WMSupport(Transacted=false,ValidateXml=true)]
		public static string GetPermissionsForEmployee(string sIDXml, CStateInfo siState)
		{
			CTRACKIT_IDList idl = ParseIDSchema(sIDXml);
			TRACKIT_ID idEmployee = idl[0];

			CStringBuilderSQL sb = new CStringBuilderSQL();
			sb.Append("SELECT SECURITY FROM EMPLOYEE WHERE ID=", (long)idEmployee);
			// The employee's SECURITY column holds its group ID. The employee's permissions are
			// therefore those of that group, read by building the same ID XML that the group
			// method parses.
			TRACKIT_ID idGroup = siState.Connection.ExecuteScalarID((string)sb);

            CStringBuilderXML idsXml = new CStringBuilderXML(false);
            idsXml.Append("<IDS><ID>", (long)idGroup);
            idsXml.Append("</ID></IDS>");

			return GetPermissionsForGroup((string)idsXml, siState);
		}

		///<summary>
		///Apply a set of permissions for a group or employee.
		///</summary>
		///<param name="sXml">The TETPERMISSIONS-DWL XML request.</param>
		///<param name="siState">The connection info and state object that is being used by the data layer
		///that can be used to execute queries against TrackIT data sources.</param>
		///<returns>An empty string</returns>
		///<exception cref="CTIAPIException">Thrown if the XML specifies a group and that group is internal.</exception>
		[WMSupport]
		public static string ApplyPermissions(string sXml, CStateInfo siState)
		{
			CNorleraXmlTextReader textReader = new CNorleraXmlTextReader(sXml);

			//advance to the first Node, it's the roots PERMISSION-LIST node
			textReader.Read();
			string sTarget = textReader["TARGET"];
			TRACKIT_ID idTarget = textReader.GetAttID("TARGETID");

			if( sTarget == CONSTANTS.PERMISSION_TARGET_GROUP )
			{
                // This runs before any SQL is built, so an internal group throws before its
                // permissions are deleted.
                CGroup.ValidateNotInternal(idTarget);
			}

			//we have the target, now apply the individual permissions
			TRACKIT_ID idSecurity;
			TRACKIT_ID idAccess;

			CStringBuilderSQL sb = new CStringBuilderSQL();

			// delete existing permissions using idTarget
			sb.Append("DELETE FROM PERMISSION WHERE ");

			// Any TARGET other than the group constant is matched against the SECURITY column.
			if( sTarget == CONSTANTS.PERMISSION_TARGET_GROUP )
                sb.Append("[GROUP]=", (long)idTarget);
			else
				sb.Append("SECURITY=", (long)idTarget);

			// The DELETE and all INSERTs go out as one batch, so the listed permissions replace
			// the old set. A list with no PERMISSION elements leaves the target with none.
			sb.Append(";");

			//advance until the end of this Node
			while( textReader.Read() )
			{
				if( textReader.NodeType == XmlNodeType.Element && textReader.Name == "PERMISSION" )
				{
					idSecurity = textReader.GetAttID("ID");
					idAccess   = textReader.GetAttID("ACCESS");

					sb.Append("");

					// VALUES is positional: group, security, access. For a group target, the
					// target fills the first column. Otherwise each element's ID fills the first
					// column and the target fills the second.
					if( sTarget == CONSTANTS.PERMISSION_TARGET_GROUP )
					{
						sb.Append("INSERT INTO PERMISSION VALUES (", (long)idTarget);
						sb.Append(",", (long)idSecurity);
					}
					else
					{
						sb.Append("INSERT INTO PERMISSION VALUES (", (long)idSecurity);
						sb.Append(",", (long)idTarget);
					}

					sb.Append(",", (long)idAccess);
					sb.Append(");");
				}
			}

			siState.Connection.ExecuteNonQuery((string)sb);

			textReader.Close();

			return "";
		}

		///<summary>
		///Copy the permissions of one group to another group.
		///</summary>
		///<param name="idOriginalGroup">The ID of the original group</param>
		///<param name="idNewGroup">The ID of the new group</param>
		///<param name="siState">The connection info and state object that is being used by the data layer
		///that can be used to execute queries against TrackIT data sources.</param>
		public static void CopyPermissions(TRACKIT_ID idOriginalGroup, TRACKIT_ID idNewGroup, CStateInfo siState)
		{
			CStringBuilderSQL sb = new CStringBuilderSQL();

			// Copies every row of the original group under the new group ID. Rows the new group
			// already has are kept, not replaced.
			sb.Append("INSERT INTO PERMISSION SELECT ", (long)idNewGroup);
			sb.Append(", SECURITY, ACCESS FROM PERMISSION WHERE [GROUP] =", (long)idOriginalGroup);

			siState.Connection.ExecuteNonQuery((string)sb);
		}
	}
}
