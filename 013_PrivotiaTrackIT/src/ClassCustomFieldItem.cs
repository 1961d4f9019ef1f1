using System;
using System.Collections;

namespace Privotia.TrackIT
{
    /// <summary>
    /// According to current implementation, one CustomFieldItem would
    /// store all options of a given Custom Field.
    /// </summary>
    [Serializable()]
    public class CustomFieldItem
    {
        private Privotia.Shared.TRACKIT_ID m_iTemplateID; //Template ID in db
        private Guid m_guidItemID; //The id in form of GUID to identify the element
        private string m_sName; //Element Name
        private ArrayList m_alValue; //Array list storing all of the choice

        private CFElementType m_enumDataType; //Define the type of the element
        private bool m_bRequired; //Whether it is required
        private bool m_bUsingDefault; //Whether it is using default choice
        private bool m_bNoDisplay;//Not display for non-developer user.

        /// <summary>
        /// Public Constructor.
        /// </summary>
        /// <param name="iTemplateID">The template ID in the database</param>
        /// <param name="sName">Name shown on Form</param>
        /// <param name="enumType">Element Type</param>
        /// <param name="bRequired">Whether it is required</param>
        /// <param name="guidItemID">The id in form of GUID to identify the element</param>
        public CustomFieldItem(Privotia.Shared.TRACKIT_ID iTemplateID, String sName, CFElementType enumType, bool bRequired, Guid guidItemID)
        {
            // ElementType and Value must be set before AddValue below, which switches on the type
            // and writes into the list.
            ElementType = enumType;
            TemplateID = iTemplateID;                                             
            Value = new ArrayList();
            ItemID = guidItemID;


            Name = sName;
            REQUIRED = bRequired;

            // An optional alphanumeric field starts with one selected "0" entry, so Value[0]
            // exists when the field is written out.
            if (!bRequired && enumType == CFElementType.alphanumeric)
                AddValue("0", false, true);

            // Set to true for every new item, whatever its type.
            IsUsingDefault = true;

        }

        /// <summary>
        /// ItemID.The id in form of GUID to identify the element.
        /// </summary>
        public Guid ItemID
        {
            set { m_guidItemID = value; }
            get { return m_guidItemID; }
        }
        /// <summary>
        /// CustomField Template ID.
        /// </summary>
        public Privotia.Shared.TRACKIT_ID TemplateID
        {
            set { m_iTemplateID = value; }
            get { return m_iTemplateID; }
        }

        /// <summary>
        /// Element Name. As shown on Form
        /// </summary>
        public string Name
        {
            // Trims on set, so a null name throws NullReferenceException.
            set { m_sName = value.Trim(); }
            get { return m_sName; }
        }

        /// <summary>
        /// Arraylist storing the values of this custom field element, 
        /// it may contains only User-Selected choice if the type is
        /// Multiple-choices, or only default value if the type is Alphanumeric,, or all of the values for exlcusive choices
        /// </summary>
        public ArrayList Value
        {
            set { m_alValue = value; }
            get { return m_alValue; }
        }

        /// <summary>
        /// Element Data Type
        /// </summary>
        public CFElementType ElementType
        {
            set { m_enumDataType = value; }
            get { return m_enumDataType; }
        }

        /// <summary>
        /// Add options of the element. Notice that if the type is Alphanumeric, all of the previous options will be discarded
        /// </summary>
        /// <param name="sNewValue">Options as string normally</param>
        /// <param name="bIsDefault">Whether this Option is the default one</param>
        /// <param name="bSelected">Whether this Option is user selected</param>
        /// <returns>Succeeded or not</returns>
        public bool AddValue(string sNewValue, bool bIsDefault, bool bSelected)
        {
            // Any exception, such as trimming a null value or a failed cast on Value[0], makes the
            // method return false instead of throwing.
            try
            {
                string trimmedValue = sNewValue;
                switch (ElementType)    //For Alphanumeric, only one value is available
                {
                    case CFElementType.numeric:
                    case CFElementType.date:
                    case CFElementType.alphanumeric:
                        // Single-value types keep only one entry. A later call overwrites the text
                        // and Default of Value[0], while its Selected flag keeps its first value.
                        if (Value.Count > 0)
                        {
                            ((CustomFieldsSelectionValue)Value[0]).Value = trimmedValue.Trim();
                            ((CustomFieldsSelectionValue)Value[0]).Default = bIsDefault;
                        }
                        else
                        {
                            Value.Add(new CustomFieldsSelectionValue(trimmedValue, bIsDefault, bSelected));
                        }
                        break;

                    default:
                        // Choice types append on every call, so adding the same option twice gives
                        // two entries.
                        Value.Add(new CustomFieldsSelectionValue(sNewValue, bIsDefault, bSelected));
                        break;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Required or not
        /// </summary>
        public bool REQUIRED
        {
            set { m_bRequired = value; }
            get { return m_bRequired; }
        }

        /// <summary>
        /// Is it use default value as selected.
        /// </summary>
        public bool IsUsingDefault
        {
            set { m_bUsingDefault = value; }
            get { return m_bUsingDefault; }
        }

        /// <summary>
        /// Mark this field if we shall not display it for common users
        /// </summary>
        public bool NoDisplay
        {
            set { m_bNoDisplay = value; }
            get { return m_bNoDisplay; }
        }
    }

    /// <summary>
    /// Class containing certain information of one Choice element.
    /// </summary>
    [Serializable()]
    public class CustomFieldsSelectionValue
    {
        /// <summary>
        /// Selected is what the user picked and Default marks the template's default; the two flags
        /// are stored independently.
        /// </summary>
        public bool Selected;
        public string Value;
        public bool Default;

        public CustomFieldsSelectionValue(string sValue, bool bDefault, bool bSelected)
        {
            Value = sValue;
            Default = bDefault;
            Selected = bSelected;
        }
    }
}
