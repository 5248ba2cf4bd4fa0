/*
 * Organization stores an organization's ID and name and exposes them as two columns, index 0 for
 * the Guid and index 1 for the string, through the SurveyObject overrides. Base-class code can
 * then read, write, name and type each field by column index alone.
 */
using System;

namespace SurveyToGo.Logic
{
    public class Organization : SurveyObject
    {
        protected Guid mID = Guid.Empty;
        public Guid ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public string mOrganizationName;

        const int sNumOfCols = 2;

        /// <summary>
        /// Index 0 yields the ID and index 1 the name; any other index returns null rather than
        /// throwing.
        /// </summary>
        internal override object GetColumnData(int inIdx)
        {
            object retVal = null;
            switch (inIdx)
            {
                case 0:
                    retVal = ID;
                    break;
                case 1:
                    retVal = mOrganizationName;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// The casts expect the column's own type, so passing a string at index 0 throws
        /// InvalidCastException. An unknown index leaves the object unchanged and returns false.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool retVal = true;
            switch (inIdx)
            {

                case 0:
                    ID = (Guid)inData;
                    break;
                case 1:
                    mOrganizationName = (string)inData;
                    break;
                default: retVal = false;
                    break;
            }
            return retVal;
        }

        internal override int GetNumOfCols()
        {
            return sNumOfCols;
        }

        static Type[] sTypes = 
        {typeof(Guid), typeof(string)};

        /// <summary>
        /// Both arrays are read with the same index as the switches above, so their order must
        /// match, and an index past 1 throws IndexOutOfRangeException.
        /// </summary>
        static string[] sNames = { "OrgId", "OrgName" };




        internal override string GetColumnName(int inIdx)
        {
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }
    }
}
