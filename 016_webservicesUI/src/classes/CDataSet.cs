/*
 * Keeps CDataTable objects in a serializable collection keyed by table name, reachable by name or
 * by position through the nested NameObjectCollectionBase subclass.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;


namespace webservicesUI.classes
{
	[Serializable]
	public class CDataSet
	{
		public CTableNameObjectCollectionBase Tables;
		
		public CDataSet()
		{
			Tables = new CTableNameObjectCollectionBase();
		}
		public CDataSet(SerializationInfo info, StreamingContext context)
		{
			Tables = new CTableNameObjectCollectionBase(info, context);
		}

		[Serializable]
		public class CTableNameObjectCollectionBase : NameObjectCollectionBase
		{
			/// <summary>
			/// Returns null for an unknown name; the setter replaces the first entry with that name
			/// or adds one, without setting TableName as Add does.
			/// </summary>
			public CDataTable this[string sKey]
			{
				get { 
					return (CDataTable) BaseGet(sKey); 
				}
				set {
					BaseSet(sKey, value);
				}
			}

			public CDataTable this[int iKey]
			{
				get { 
					return (CDataTable) BaseGet(iKey); 
				}
				set {
					BaseSet(iKey, value);
				}
			}
			public CTableNameObjectCollectionBase()
			{
			}

			public CTableNameObjectCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}

			/// <summary>
			/// Keeps the table's TableName equal to its key; adding an existing name again keeps
			/// both entries, and name lookups find the first.
			/// </summary>
			public virtual void Add(CDataTable cdtTable, string sTableName)
			{
				cdtTable.TableName = sTableName;
				BaseAdd(sTableName, cdtTable);
			}

			public virtual void Remove(string sTableName)
			{
				BaseRemove(sTableName);
			}

			public virtual void Remove(int iTableIndex)
			{
				BaseRemoveAt(iTableIndex);
			}

			/// <summary>
			/// A name stored with a null table also counts as absent.
			/// </summary>
			public virtual bool Contains(string sTableName)
			{
				if(BaseGet(sTableName) == null) {
					return false;
				} 
				return true;
			}

		}
	}
}
