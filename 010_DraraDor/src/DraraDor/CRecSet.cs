/*
 * Adapts two kinds of data source to the common CRecSet record-set interface. CDataSet forwards
 * cursor moves and typed field reads to a wrapped data set. CXmlRecSet walks an XML string with a
 * reader and reads each field from an attribute of the current element. Booleans come back as 1 or
 * 0 and dates as OLE Automation doubles. CGetInfo advances one node at a time, and
 * CCustomFieldGetInfo gathers the text nodes of its XML into a list.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections;

namespace DraraDor
{
	internal partial class CDataSet : CRecSet
	{
		/// <summary>
		/// Wrapped data set that every override delegates to; GetDataSet hands it out directly.
		/// </summary>
		private Privotia.TrackITAPI.CNorleraDataSet m_gcDataSet;

		public override int Read()
		{
			// Success maps to 1 and end of data to 0, matching the int-based interface.
			return (m_gcDataSet.Read()==true ? 1 : 0);
		}

		public override void Close()
		{
		}

		public override void MoveFirst()
		{
			m_gcDataSet.MoveFirst();
		}

		public override int GetBool(String gcsField)
		{
			return (m_gcDataSet.GetBool(gcsField) ? 1 : 0);
		}

		public override double GetDouble(String gcsField)
		{
			return (m_gcDataSet.GetDouble(gcsField));
		}

		public override long GetID(String gcsField)
		{
			Privotia.Shared.TRACKIT_ID id = m_gcDataSet.GetID(gcsField);
			long result = (long) id;
			return result;
		}

		public override int GetInt(String gcsField)
		{
			return (m_gcDataSet.GetInt(gcsField));
		}

		public override double GetDate(String gcsField)
		{
			DateTime dt = m_gcDataSet.GetDate(gcsField);
			// An OLE Automation date holds whole days and the time of day as a fraction, so a
			// value at noon ends in .5.
			double result = dt.ToOADate();
			return result;
		}

		public override System.Guid GetGuid(String gcsField)
		{
			System.Guid gd = m_gcDataSet.GetGuid(gcsField);
			return gd;
		}

		public Privotia.TrackITAPI.CNorleraDataSet GetDataSet()
		{
			return m_gcDataSet;
		}
	}

	internal partial class CRecSet
	{
		public CRecSet()
		{
		}
	} //CRecSet

	internal class CXmlRecSet : CRecSet
	{
		protected Privotia.Shared.CNorleraXmlTextReader m_gcReader;
		/// <summary>
		/// Stays 0 until Read first reaches the list-delimiter element; after that Read accepts
		/// only element nodes.
		/// </summary>
		protected int m_bInitialized = 0;
		protected String m_gcsListDelimiter;
		protected String m_gcsOrigXml;

		public override int Read()
		{
			int result = (m_gcReader.Read() == true ? 1 : 0);

			// Once positioned, Read returns 0 as soon as the next node is not an element, so a
			// closing tag ends the list.
			if (m_bInitialized ==1)
			{
				if (m_gcReader.NodeType != XmlNodeType.Element)	// only catch elements (for GetList list)
					result = 0;
			}
			else
			{
				//start by finding our list delimiter
				while (result != 0)
				{
					// The first Read skips nodes until an element whose name matches
					// m_gcsListDelimiter case-sensitively; if none exists it returns 0 and the
					// flag stays 0.
					if (m_gcReader.NodeType == XmlNodeType.Element && String.Compare(m_gcReader.Name, m_gcsListDelimiter) ==0)
						break;	//found it
					result = (m_gcReader.Read() == true ? 1 : 0);
				} //while
				if (result != 0)
					m_bInitialized = 1;
			}
			return result;
		}

		public override void Close()
		{
			m_gcReader.Close();
		}

		public override void MoveFirst()
		{
			// Re-parses the saved XML with a fresh reader and clears the flag, so the next Read
			// searches for the delimiter again.
			m_gcReader = new Privotia.Shared.CNorleraXmlTextReader(m_gcsOrigXml);
			// With a null XmlResolver, external resources are not resolved.
			m_gcReader.XmlResolver = null;
			m_bInitialized = 0;
		}

		public override String GetString(String gcsField)
		{
			return m_gcReader.GetAttribute(gcsField);
		}

		public override int GetBool(String gcsField)
		{
			return (m_gcReader.GetAttBool(gcsField) ? 1 : 0);
		}

		public override double GetDouble(String gcsField)
		{
			return (m_gcReader.GetAttDouble(gcsField));
		}

		public override long GetID(String gcsField)
		{
			Privotia.Shared.TRACKIT_ID id =  m_gcReader.GetAttID(gcsField);
			long result = (long)id;
			return result;
		}

		public override int GetInt(String gcsField)
		{
			return (m_gcReader.GetAttInt(gcsField));
		}

		public override double GetDate(String gcsField)
		{
			DateTime dt = m_gcReader.GetAttDate(gcsField);
			double result = dt.ToOADate();
			return result;
		}

		public override System.Guid GetGuid(String gcsField)
		{
			System.Guid gd = m_gcReader.GetAttGuid(gcsField);
			return gd;
		}

	}	//CXmlRecSet

	internal class CCustomFieldGetInfo : CGetInfo
	{
		private ArrayList m_gcValues;

		public ArrayList GetValues()
		{
			return m_gcValues;
		}

		/// <summary>
		/// These members hide the base versions with new, so a call through a CGetInfo reference
		/// still reaches the base method.
		/// </summary>
		public new ArrayList GetCustomFields()
		{
			return null;
		}

		public new CXmlRecSet GetNotes()
		{
			return null;
		}
		public new CXmlRecSet GetPhones()
		{
			return null;
		}
		public new CXmlRecSet GetAddresses()
		{
			return null;
		}

		protected override void ParseGetInfo()
		{
			Privotia.Shared.CNorleraXmlTextReader reader =null; 
			// Reset so a re-parse starts empty; it stays null if the XML has no text nodes.
			m_gcValues = null;

			reader = new Privotia.Shared.CNorleraXmlTextReader(m_gcsOriginalXml);
			reader.XmlResolver = null;

			while (reader.Read())
			{
				// Only text content is kept, in document order, so two value elements holding x
				// and y yield [x, y].
				if (reader.NodeType == XmlNodeType.Text) 
				{
					if (m_gcValues == null)
						m_gcValues = new ArrayList();
					m_gcValues.Add(reader.Value);
				}
			} //while
		}
	}

	internal partial class CGetInfo : CXmlRecSet
	{
		protected String m_gcsOriginalXml;
		private ArrayList m_gcCustomFields;

		public override int Read()
		{
			int result;

			// Unlike CXmlRecSet, this never searches for a delimiter: it stops at 0 once
			// initialized and otherwise advances one node.
			if (m_bInitialized ==1)
				return 0;
			else 
				result = (m_gcReader.Read()==true ? 1 : 0);
			return result;
		}

		public new ArrayList GetCustomFields()
		{
			return m_gcCustomFields;
		}
	}
}
