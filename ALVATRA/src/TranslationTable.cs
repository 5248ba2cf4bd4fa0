/*
 * Read-only client copy of a translation table's ID, name and hierarchy ID, filled only from a
 * service wire record. Until then the ID and hierarchy ID are -1 and the name is empty. ToString
 * returns the name.
 */
using System;


namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class TranslationTable
    {
        int mID = -1;
        public int ID
        {
            get
            {
                return mID;
            }
        }

        string mName = String.Empty;
        public string Name
        {
            get
            {
                return mName;
            }
        }

        int mHierarchyID = -1;
        public int HierarchyID {
            get
            {
                return mHierarchyID;
            }
        }

        internal void SetID(int inID)
        {
            mID = inID;
        }

        internal void SetName(string inName)
        {
            mName = inName;
        }

        /// <summary>
        /// Any exception while copying is caught and ignored, and the object is still returned with
        /// whatever fields were set before it. A null wire therefore gives a table with the
        /// defaults.
        /// </summary>
        static internal TranslationTable GetTranslationTable( SOServices.TranslationTableWire inTranslationTable )
        {
            TranslationTable aResult = null;
            try
            {
                aResult = new TranslationTable();
                aResult.SetID( inTranslationTable.ID );
                aResult.SetName( inTranslationTable.Name );
                aResult.mHierarchyID = inTranslationTable.HierarchyID;
            }
            catch (Exception e)
            {
                String str = e.ToString();
            }

            return aResult;
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
