/*
 * Describes one custom field of a project: a name, a bind string, a group, a TranTabID and a flag
 * word. Five Boolean properties each map to their own mask of that flag word: 1, 2, 4, 8 and 16.
 * SelectFromList and SelectFromFixedList exclude each other. GetSOProjectCustomFields and
 * GetSOProjectCustomFieldsWire copy all fields, with the flag word as a raw int, to and from
 * SOProjectCustomFieldsWire. Clone copies the same fields into a new instance.
 */
using System;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public class SOProjectCustomFields
    {
        #region private members
        /// <summary>
        /// Holds the masks behind the Boolean properties. It is set directly by the wire conversion
        /// and by Clone, which skips the exclusion rule between masks 1 and 2.
        /// </summary>
        private Int32 mFlags = 0;
        private Guid  mProjectID = Guid.Empty;
        private string mName = String.Empty;
        private string mBind = String.Empty;
        private string mGroup = String.Empty;
		/// <summary>
		/// -1 until a wire object, Clone or the setter supplies a value.
		/// </summary>
		private Int32 mTranTabID = -1;

		#endregion
       
        public SOProjectCustomFields(){}

        #region public properties
        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Bind
        {
            get { return mBind; }
            set { mBind = value; }
        }

        public string Group
        {
            get { return mGroup; }
            set { mGroup = value; }
        }

		public Int32 TranTabID
		{
			get{ return mTranTabID; }
			set{ mTranTabID = value; }
		}

        /// <summary>
        /// Setting this true also clears mask 2, so SelectFromFixedList reads false afterwards.
        /// Setting it false leaves mask 2 as it was.
        /// </summary>
        public Boolean SelectFromList
        {
            get { return Utils.IsFlagSet(mFlags, 1); }
            set 
            { 
                Utils.UpdateFlags(ref mFlags, 1, value);
                if (value == true)
                    Utils.UpdateFlags(ref mFlags, 2, false);
            }
        }
        public Boolean UseColor
        {
            get { return Utils.IsFlagSet(mFlags, 4); }
            set
            {
                Utils.UpdateFlags(ref mFlags, 4, value);
            }
        }

        public Boolean UseCode
        {
            get { return Utils.IsFlagSet(mFlags, 8); }
            set
            {
                Utils.UpdateFlags(ref mFlags, 8, value);
            }
        }

        public Boolean UseBigText
        {
            get { return Utils.IsFlagSet(mFlags, 16); }
            set
            {
                Utils.UpdateFlags(ref mFlags, 16, value);
            }
        }
        /// <summary>
        /// The mirror of SelectFromList: true clears mask 1. After SelectFromList = true and then
        /// SelectFromFixedList = true, only SelectFromFixedList reads true.
        /// </summary>
        public Boolean SelectFromFixedList
        {
            get { return Utils.IsFlagSet(mFlags, 2); }
            set
            {
                Utils.UpdateFlags(ref mFlags, 2, value);
                if (value == true)
                    Utils.UpdateFlags(ref mFlags, 1, false);
            }
        }
        #endregion

        #region internal methods
        internal void SetProjectID(Guid inProjectID)
        {
            mProjectID = inProjectID;
        }
        #endregion

        #region static methods
        /// <summary>
        /// Copies mFlags straight from the wire. If both masks 1 and 2 are set there, both list
        /// properties read true.
        /// </summary>
        internal static SOProjectCustomFields GetSOProjectCustomFields(SOProjectCustomFieldsWire inSOProjectCustomFieldsWire)
        {
            SOProjectCustomFields lSOGroup = new SOProjectCustomFields();

            lSOGroup.SetProjectID(inSOProjectCustomFieldsWire.ProjectID);
            lSOGroup.Name = inSOProjectCustomFieldsWire.Name;
            lSOGroup.Group = inSOProjectCustomFieldsWire.Group;
            lSOGroup.Bind = inSOProjectCustomFieldsWire.Bind;
            lSOGroup.mFlags = inSOProjectCustomFieldsWire.Flags;
			lSOGroup.TranTabID = inSOProjectCustomFieldsWire.TranTabID;
            return lSOGroup;
        }

        internal static SOProjectCustomFieldsWire GetSOProjectCustomFieldsWire(SOProjectCustomFields inSOProjectCustomFields)
        {
            SOProjectCustomFieldsWire lSOProjectCustomFields = new SOProjectCustomFieldsWire();
            lSOProjectCustomFields.ProjectID = inSOProjectCustomFields.ProjectID;
            lSOProjectCustomFields.Name = inSOProjectCustomFields.Name;
            lSOProjectCustomFields.Group = inSOProjectCustomFields.Group;
            lSOProjectCustomFields.Bind = inSOProjectCustomFields.Bind;
            lSOProjectCustomFields.Flags = inSOProjectCustomFields.mFlags;
			lSOProjectCustomFields.TranTabID = inSOProjectCustomFields.TranTabID;
            return lSOProjectCustomFields;
        }
        #endregion
        #region public methods
        /// <summary>
        /// Copies all six fields, including the raw flag word, into a new instance; a caught
        /// exception still returns lClone.
        /// </summary>
        public SOProjectCustomFields Clone()
        {
            SOProjectCustomFields lClone = new SOProjectCustomFields();
            try
            {
                lClone.SetProjectID(mProjectID);
                lClone.Name = mName;
                lClone.Group = mGroup;
                lClone.Bind = mBind;
                lClone.mFlags = mFlags;
				lClone.TranTabID = mTranTabID;
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lClone;
        }

        public override string ToString()
        {
            return this.mName;
        }
        #endregion
    }
}
