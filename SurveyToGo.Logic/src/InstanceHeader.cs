/*
 * Holds one instance record (ID, name, deployment number, sealed and active states, description,
 * creation time and flag bits) and maps it to eight table columns. Rows are read and written
 * through the index-based SurveyObject overrides. GetNumOfCols, GetColumnName and GetColumnType
 * describe each column from the parallel sNames and sTypes arrays, while GetColumnData and
 * SetColumnData move values by the same indices 0 to 7. Reordering a column therefore means
 * changing both arrays and both switches together.
 */
using System;

namespace SurveyToGo.Logic
{
    public class InstanceHeader : SurveyObject
    {
        /// <summary>
        /// Stays -1 until an ID is assigned by the constructor, the InstanceID setter or column 0.
        /// </summary>
        protected decimal mInstanceID = -1;
        protected string mInstanceName = "Instance1";
        protected uint mDeployment;
        protected bool mSealed;
        protected const string kStrNoDescription = "[no description]";
        private const int sNumOfCols = 7;
        /// <summary>
        /// Starts as the placeholder text, so a header built with the default constructor reports
        /// "[no description]" rather than null.
        /// </summary>
        protected string mDescription = kStrNoDescription;
        /// <summary>
        /// Defaults to the local time at construction; a loaded row overwrites it through column 5.
        /// </summary>
        protected DateTime mTimeCreated = DateTime.Now;
        protected bool mActive = true;
        protected uint mFlags;

        public InstanceHeader() : base()
        {            
        }

        /// <summary>
        /// Assigns every field through its property, so a null name or description passed here
        /// replaces the defaults.
        /// </summary>
        public InstanceHeader(decimal inInstanceID, string inInstanceName, uint inDeployment, bool inSealed, string inDesc, DateTime inTimeCreated, bool inActive, uint inFlags)
        {
            InstanceID = inInstanceID;
            InstanceName = inInstanceName;
            Deployement = inDeployment;
            Sealed = inSealed;
            Description = inDesc;
            TimeCreated = inTimeCreated;
            Active = inActive;
            Flags = inFlags;
        }

        public decimal InstanceID { get { return mInstanceID; } set { mInstanceID = value; } }
        public string InstanceName { get { return mInstanceName; } set { mInstanceName = value; } }
        public uint Deployement { get { return mDeployment; } set { mDeployment = value; } }
        public bool Sealed { get { return mSealed; } set { mSealed = value; } }
        public string Description { get { return mDescription; } set { mDescription = value; } }
        public DateTime TimeCreated { get { return mTimeCreated; } set { mTimeCreated = value; } }
        public bool Active { get { return mActive; } set { mActive = value; } }
        public uint Flags { get { return mFlags; } set { mFlags = value; } }

        #region Create/retrieve/update data functions

       /// <summary>
       /// Returns each value boxed in its property's type, so column 7 yields a uint although
       /// sTypes lists that column as int; an index outside 0 to 7 returns null.
       /// </summary>
       internal override object GetColumnData(int inIdx)
        {
            object lObj = null;
            switch (inIdx)
            {
                case 0: lObj = InstanceID; break;
                case 1: lObj = InstanceName; break;
                case 2: lObj = Deployement; break;
                case 3: lObj = Sealed; break;
                case 4: lObj = Description; break;
                case 5: lObj = TimeCreated; break;
                case 6: lObj = Active; break;
                case 7: lObj = mFlags; break;
            }
            return lObj;
        }

        /// <summary>
        /// Each value but Flags is cast directly, so a value of another boxed type throws
        /// InvalidCastException to the caller. An unknown index returns false.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool lRet = true;
            try
            {
                switch (inIdx)
                {
                    case 0: InstanceID = (decimal)inData; break;
                    case 1: InstanceName = (string)inData; break;
                    case 2: Deployement = (uint)inData; break;
                    case 3: Sealed = (bool)inData; break;
                    case 4: Description = (string)inData; break;
                    case 5: TimeCreated = (DateTime)inData; break;
                    case 6: Active = (bool)inData; break;
                    // Flags is an int column (sTypes), so a loaded row holds an int.
                    case 7: if (inData is int || inData is uint) Flags = Convert.ToUInt32(inData); break;
                    default: lRet = false; break;
                }
            }
            catch (Exception ee)
            {
                throw (ee);
            }
            return lRet;
        }

        /// <summary>
        /// Declared type of each column, in the same order as sNames; the last entry is int while
        /// the Flags property is uint.
        /// </summary>
        static Type[] sTypes = new Type[] 
            {typeof(decimal),
                 typeof(string)
                 ,typeof(uint)
                 ,typeof(bool)
                 ,typeof(string)
                 ,typeof(DateTime),
                 typeof(bool)
                 ,typeof(int)};

        /// <summary>
        /// Column names of the table; index 2 is spelled Deployment here while the property is
        /// Deployement, and only the index links the two.
        /// </summary>
        static string[] sNames = new string[] 
            {
                "InstanceID",
                "InstanceName",
                "Deployment",
                "Sealed",
                "Description",
                "TimeCreated",
                "Active"
                , "Flags"
                };

        /// <summary>
        /// Reports one column per entry in sNames and sTypes, Flags at index 7 included.
        /// </summary>
        internal override int GetNumOfCols()
        {
            return sNames.Length;
        }

        /// <summary>
        /// Indexes sNames directly, so an index outside 0 to 7 throws IndexOutOfRangeException;
        /// GetColumnType behaves the same way with sTypes.
        /// </summary>
        internal override string GetColumnName(int inIdx)
        {
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }
        #endregion

    }
}
