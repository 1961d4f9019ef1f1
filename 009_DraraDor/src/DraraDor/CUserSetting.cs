/*
 * Puts XML text and a wrapped data set behind one CRecSet interface whose typed getters return 1/0
 * for booleans and OLE automation doubles for dates. CXmlRecSet treats the current XML element as
 * a row and its attributes as fields. Its first Read skips ahead to the first element named by the
 * list delimiter, and each later Read moves one node and stops at anything that is not an element.
 * MoveFirst builds the reader from the stored XML and resets that first-read state, so it has to
 * run before Read. CGetInfo and CCustomFieldGetInfo reuse that reader state for single-record XML,
 * and CDataSet forwards each getter to a CNorleraDataSet.
 */
namespace DraraDor {
    internal class CCustomFieldGetInfo : CGetInfo {
        private System.Collections.ArrayList m_gcValues;

        /// <summary>
        /// Makes one pass over the original XML and collects the value of every text node in
        /// document order. If there are no text nodes the list stays null rather than empty, and
        /// GetValues returns that null.
        /// </summary>
        protected override void ParseGetInfo() {
            m_gcValues = null;

            Privotia.Shared.CNorleraXmlTextReader reader = new Privotia.Shared.CNorleraXmlTextReader(m_gcsOriginalXml);

            if (reader.Read()) {
                do {
                    if (reader.NodeType == System.Xml.XmlNodeType.Text) {
                        // The list is created only when the first text node turns up, which is why
                        // an input with no text yields null.
                        if (m_gcValues is null) m_gcValues = new System.Collections.ArrayList();
                        m_gcValues.Add(reader.Value);
                    }
                } while (reader.Read());
            }
        }

        public System.Collections.ArrayList GetValues() {
            return m_gcValues;
        }

        /// <summary>
        /// Hides CGetInfo.GetCustomFields without overriding it, so a call made through a CGetInfo
        /// reference still returns the base list.
        /// </summary>
        public new System.Collections.ArrayList GetCustomFields() {
            return null;
        }

        public CXmlRecSet GetNotes() {
            return null;
        }

        public CXmlRecSet GetPhones() {
            return null;
        }

        public CXmlRecSet GetAddresses() {
            return null;
        }
    }

    internal class CXmlRecSet : CRecSet {
        protected Privotia.Shared.CNorleraXmlTextReader m_gcReader;
        protected int m_bInitialized;
        protected string m_gcsListDelimiter;
        protected string m_gcsOrigXml;

        /// <summary>
        /// The first call moves forward until it reaches an element whose name equals
        /// m_gcsListDelimiter, or until the input ends. Each later call moves exactly one node and
        /// returns 1 only if that node is an element. For example, with the delimiter "Item" and
        /// the input &lt;L&gt;&lt;Item a="1"/&gt;&lt;Item a="2"/&gt;&lt;/L&gt;, the calls return 1,
        /// 1 and then 0 at the closing L.
        /// </summary>
        public override int Read() {

            int ret = m_gcReader.Read() ? 1 : 0;
            if (m_bInitialized == 1)
                return m_gcReader.NodeType == System.Xml.XmlNodeType.Element ? ret : 0;

            // The node reached by the opening Read is checked first, so a delimiter element at the
            // very start becomes the first row.
            while (ret != 0) {
                if (m_gcReader.NodeType == System.Xml.XmlNodeType.Element && string.Compare(m_gcReader.Name, m_gcsListDelimiter) == 0)
                    break;

                ret = m_gcReader.Read() ? 1 : 0;
            }
            // If the delimiter is never found, initialization stays unset and the loop has already
            // consumed the whole input.
            if (ret != 0)
                m_bInitialized = 1;

            return ret;
        }

        public override void Close() {
            m_gcReader.Close();
        }

        /// <summary>
        /// A fresh reader is the only way to rewind, because the reader moves forward only.
        /// </summary>
        public override void MoveFirst() {
            m_gcReader = new Privotia.Shared.CNorleraXmlTextReader(m_gcsOrigXml);
            m_bInitialized = 0;
        }

        /// <summary>
        /// Every getter reads an attribute of the element the last Read stopped on.
        /// </summary>
        public override string GetString(string gcsField) {
            return m_gcReader.GetAttribute(gcsField);
        }

        public override int GetBool(string gcsField) {
            return m_gcReader.GetAttBool(gcsField) ? 1 : 0;
        }

        public override double GetDouble(string gcsField) {
            return m_gcReader.GetAttDouble(gcsField);
        }

        public override long GetID(string gcsField) {
            Privotia.Shared.TRACKIT_ID intRet = m_gcReader.GetAttID(gcsField);

            return (long)intRet;
        }

        public override int GetInt(string gcsField) {
            return m_gcReader.GetAttInt(gcsField);
        }

        /// <summary>
        /// The value is returned as an OLE automation date, counted in days from 1899-12-30. For
        /// example, 1900-01-01 12:00 becomes 2.5.
        /// </summary>
        public override double GetDate(string gcsField) {
            System.DateTime dtmRet = m_gcReader.GetAttDate(gcsField);

            return dtmRet.ToOADate();
        }

        public override double GetDateTime(string gcsField) {
            System.DateTime dtmRet = m_gcReader.GetAttDateTime(gcsField);

            return dtmRet.ToOADate();
        }

        public override System.Guid GetGuid(string gcsField) {
            System.Guid gcZone = m_gcReader.GetAttGuid(gcsField);

            return gcZone;
        }
    };

    internal class CGetInfo : CXmlRecSet {
        protected string m_gcsOriginalXml;
        private System.Collections.ArrayList m_gcCustomFields;

        /// <summary>
        /// Advances the reader one node at a time with no element or delimiter filtering, and
        /// returns 0 without reading once the initialization flag equals 1.
        /// </summary>
        public override int Read() {
            bool bRet = true;
            if (m_bInitialized == 1) return 0;
            return m_gcReader.Read() == bRet ? 1 : 0;
        }

        public System.Collections.ArrayList GetCustomFields() {
            return m_gcCustomFields;
        }

        /// <summary>
        /// SuppressFinalize keeps the runtime from finalizing this object later.
        /// </summary>
        public override void __dtor() {
            System.GC.SuppressFinalize(this);
        }
    };

    internal class CDataSet : CRecSet {
        private Privotia.TrackITAPI.CNorleraDataSet m_gcDataSet;

        /// <summary>
        /// Turns the data set's boolean result into the 1/0 form that CRecSet callers expect.
        /// </summary>
        public override int Read() {
            bool bRet = true;

            return m_gcDataSet.Read() == bRet ? 1 : 0;
        }

        public override void Close() {
        }

        public override void MoveFirst() {
            m_gcDataSet.MoveFirst();
        }

        public override int GetBool(string gcsField) {
            return m_gcDataSet.GetBool(gcsField) ? 1 : 0;
        }

        public override double GetDouble(string gcsField) {
            return m_gcDataSet.GetDouble(gcsField);
        }

        public override long GetID(string gcsField) {
            Privotia.Shared.TRACKIT_ID intRet = m_gcDataSet.GetID(gcsField);

            return (long)intRet;
        }

        public override int GetInt(string gcsField) {
            return m_gcDataSet.GetInt(gcsField);
        }

        public override double GetDate(string gcsField) {
            System.DateTime dtmRet = m_gcDataSet.GetDate(gcsField);

            return dtmRet.ToOADate();
        }

        public override System.Guid GetGuid(string gcsField) {
            System.Guid gcZone = m_gcDataSet.GetGuid(gcsField);

            return gcZone;
        }

        /// <summary>
        /// Exposes the wrapped data set itself, so callers share its current row position with this
        /// wrapper.
        /// </summary>
        public Privotia.TrackITAPI.CNorleraDataSet GetDataSet() {
            return m_gcDataSet;
        }
    };

    internal partial class CRecSet {
        public CRecSet() {
        }

        /// <summary>
        /// This is the default for subclasses that do not override it, such as CDataSet, where the
        /// value comes from GetDate.
        /// </summary>
        public virtual double GetDateTime(string gcsField) {
            return GetDate(gcsField);
        }
    };
}
