/*
 * Caches table schemas in one static DataSet shared by all callers: GetTableInfo loads a table's
 * schema through CDataWrapper on first request and keeps a renamed copy, and GetColumnInfo looks a
 * column up in that cached table.
 */
namespace webservicesUI.classes
{
	using System.Data;
	using System.Xml.Serialization;	

	public class CDBSchema
	{
		public CDBSchema()
		{

		}

		static CDBSchema()
		{
			m_dsDBSchema = new DataSet();
		}

        public static DataColumn GetColumnInfo(string sTableName, string sColumnName, object objSessionToken)
        {
            DataTable tblSchema = GetTableInfo(sTableName, objSessionToken);
            return tblSchema.Columns[sColumnName];
        }

        public static DataTable GetTableInfo(string sTableName, object objSessionToken)
        {
            // Locking the shared DataSet makes the lookup and the add one step, so concurrent
            // requests cannot add the same table name twice.
            lock (m_dsDBSchema)
            {
            DataTable tblSchema = m_dsDBSchema.Tables[sTableName];
            if (tblSchema == null)
            {
                DataSet dsSchema = CDataWrapper.DatabaseGetTableSchema(sTableName, objSessionToken);
                tblSchema = dsSchema.Tables[0].Copy();
                tblSchema.TableName = sTableName;
                m_dsDBSchema.Tables.Add(tblSchema);
            }

            return tblSchema;
            }
       }

		protected static DataSet m_dsDBSchema = null;
	}
}
