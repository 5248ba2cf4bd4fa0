/*
 * Holds a custom field name and its values, kept as one comma-separated string, together with a
 * project ID and a group flag. AddValueToValuesArray builds that string and GetValuesArray splits
 * it back. The two static methods copy all four fields between this class and
 * CustomFieldNameValueWire.
 */
using System;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public class SOCustomFieldNameValue
    {
        public SOCustomFieldNameValue()
        {

        }
        #region private members
        private string mFieldName;
        private string mFieldValues;
        private Guid mProjectID;
        private bool mIsGroup;
        #endregion

        #region public properties
        public bool IsGroup
        {
            get { return mIsGroup; }
            set { mIsGroup = value; }
        }

        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        public string FieldName
        {
            get { return mFieldName; }
            set { mFieldName = value; }
        }

        public string FieldValues
        {
            get { return mFieldValues; }
            set { mFieldValues = value; }
        }
        /// <summary>
        /// Splits on ',' only, so values joined by AddValueToValuesArray keep their leading space:
        /// "a, b" gives "a" and " b". An empty string gives one empty element, and a null
        /// FieldValues makes the Split call throw.
        /// </summary>
        public string[] GetValuesArray()
        {
            return mFieldValues.Split(new char[] { ',' });
        }
        public void AddValueToValuesArray(string inValue)
        {
            // On null or empty, the first value is stored alone, so no separator comes before it;
            // after that, each value is appended after ", ".
            if (String.IsNullOrEmpty(mFieldValues))
            {
                mFieldValues = inValue;
            }
            else
            {
                mFieldValues = mFieldValues + ", " + inValue;
            }
        }
        #endregion

        #region static methods
        /// <summary>
        /// Builds a new instance and copies the four wire fields through the public setters.
        /// </summary>
        internal static SOCustomFieldNameValue GetSOCustomFieldANameValue(CustomFieldNameValueWire inCustomFieldNameValueWire)
        {
            SOCustomFieldNameValue lSOCustomFieldNameValue = new SOCustomFieldNameValue();
            lSOCustomFieldNameValue.FieldName = inCustomFieldNameValueWire.FieldName;
            lSOCustomFieldNameValue.FieldValues = inCustomFieldNameValueWire.FieldValues;
            lSOCustomFieldNameValue.ProjectID = inCustomFieldNameValueWire.ProjectID;
            lSOCustomFieldNameValue.IsGroup = inCustomFieldNameValueWire.IsGroup;
            return lSOCustomFieldNameValue;
        }

        internal static CustomFieldNameValueWire GetCustomFieldNameValueWire(SOCustomFieldNameValue inSOCustomFieldNameValue)
        {
            CustomFieldNameValueWire lCustomFieldNameValueWire = new CustomFieldNameValueWire();
            lCustomFieldNameValueWire.FieldName = inSOCustomFieldNameValue.FieldName;
            lCustomFieldNameValueWire.FieldValues = inSOCustomFieldNameValue.FieldValues;
            lCustomFieldNameValueWire.ProjectID = inSOCustomFieldNameValue.ProjectID;
            lCustomFieldNameValueWire.IsGroup = inSOCustomFieldNameValue.IsGroup;
            return lCustomFieldNameValueWire;
        }
        #endregion
    }
}
