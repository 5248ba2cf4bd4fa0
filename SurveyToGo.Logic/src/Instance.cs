/*
 * Holds one deployable instance of a survey and maps it to a row of the "Instances" table. sNames
 * and sTypes list the thirteen columns in the same order as the cases of GetColumnData and
 * SetColumnData, so position N means the same field in all of them. Deployment is a bit mask of
 * client types, handled by IsActiveOn and SetActiveOn. mFlags packs four boolean options that are
 * read and written through Utils. Conversion to and from InstanceHeader copies only some of the
 * fields.
 */
using System;
using System.Data;

namespace SurveyToGo.Logic
{
	public class Instance: SurveyObject
	{
        protected const string kStrNoDescription = "[no description]";
        /// <summary>
        /// Bit values packed into mFlags. Each boolean option property below passes one of them to
        /// the Utils flag helpers, so each option has its own bit in Flags.
        /// </summary>
        private const uint kFlagCATIMode = 1u;
        private const uint kFlagCantStopContinue = 2u;
        private const uint kFlagUseQuotas = 4u;
        private const uint kFlagMustFillOneOfQuotas = 8u;

        /// <summary>
        /// Column types in the order of sNames. Flags is declared int while the property is uint,
        /// and SetColumnData accepts either.
        /// </summary>
        private static Type[] sTypes = {	typeof(decimal),         
										     typeof(string),
										     typeof(Guid),
                                             typeof(int),
										     typeof(uint),
										     typeof(bool),
										     typeof(string),
										     typeof(DateTime),
                                             typeof(bool),
                                             typeof(int),   //Flags
                                             typeof(int),   //MaxQuota
                                             typeof(int),   //MinTimeQuotaRecheck
                                             typeof(int),   //MaxTimeReturnSubject
										 };

		private static String[] sNames = {	
											   "InstanceID",
											   "InstanceName",
											   "SurveyID",
                                               "Deleted",
											   "Deployment",
											   "Sealed",
											   "Description",
											   "TimeCreated",
                                               "Active",
                                               "Flags",   
                                               "MaxQuota",
                                               "MinTimeQuotaRecheck",
                                               "MaxTimeReturnSubject",
										   };

        protected decimal mInstanceID = -1; // -1 = new
        protected string mInstanceName = "Instance1";
        protected Guid mSurveyID = Guid.Empty;
        internal int mDeleted;
        protected string mDescription = kStrNoDescription;
        /// <summary>
        /// Set in local time when the object is constructed; a loaded row overwrites it.
        /// </summary>
        protected DateTime mTimeCreated = DateTime.Now;
        protected uint mDeployment = 0;
        protected bool mSealed = false;
        protected bool mActive = true;
        protected uint mFlags = 0;
        protected int mMinTimeQuotaRecheck = 0;
        protected int mMaxTimeReturnSubject = 0;
        protected int mMaxQuota = -1;       //-1 = non utilizzo le quote

		/// <summary>
		/// Only Load sets this, and only to true.
		/// </summary>
		private bool mLoaded;

		private DataSet mDataSet = null;

		public Instance()
		{
		}

		/// <summary>
		/// The instance takes the same SurveyID and Deleted values as the survey passed in.
		/// </summary>
		public Instance(Survey inSurvey)
		{
			mSurveyID = inSurvey.ID;
            mDeleted = inSurvey.mDeleted;

		}
			public decimal InstanceID
		{
			get { return mInstanceID; }
			set
			{
                if (mInstanceID != value)
                {
                    mInstanceID = value;
                }
			}
		}

		public string InstanceName
		{
			get { return mInstanceName; }
			set { mInstanceName = value;}
		}

		public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value; }
		}

        /// <summary>
        /// Stored as an int for the Deleted column. Any nonzero value reads as true, and setting
        /// writes 1 or 0.
        /// </summary>
        public bool Deleted
        {
            get { return Convert.ToBoolean(mDeleted); }
            set { mDeleted = Convert.ToInt16(value); }
        }

		public uint Deployment
		{
			get { return mDeployment; }
			set { mDeployment = value; }
		}

		public bool Sealed
		{
			get { return mSealed; }
			set { mSealed = value; }
		}

		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; }
		}

		public DateTime TimeCreated
		{
			get { return mTimeCreated; }
			set { mTimeCreated = value; }
		}

        public bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        /// <summary>
        /// qui vengono messi i bit di stato dell'intervista
        /// </summary>
        public uint Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        public int MaxQuota
        {
            get { return mMaxQuota; }
            set { mMaxQuota = value; }
        }

        /// <summary>
        /// Uses bit 1. CantStopContinue, UseQuotas and MustFillOneOfQuotas use 2, 4 and 8 in the
        /// same way, so all four can be combined in one Flags value.
        /// </summary>
        public bool CATIMode
        {
            get { return Utils.IsFlagSet(mFlags, kFlagCATIMode); }
            set { Utils.UpdateFlags(ref mFlags, kFlagCATIMode, value); }
        }

        public bool CantStopContinue
        {
            get { return Utils.IsFlagSet(mFlags, kFlagCantStopContinue); }
            set { Utils.UpdateFlags(ref mFlags, kFlagCantStopContinue, value); }
        }

        public bool UseQuotas
        {
            get { return Utils.IsFlagSet(mFlags, kFlagUseQuotas); }
            set { Utils.UpdateFlags(ref mFlags, kFlagUseQuotas, value); }
        }

        public bool MustFillOneOfQuotas
        {
            get { return Utils.IsFlagSet(mFlags, kFlagMustFillOneOfQuotas); }
            set { Utils.UpdateFlags(ref mFlags, kFlagMustFillOneOfQuotas, value); }
        }

        public int MinTimeQuotaRecheck
        {
            get { return mMinTimeQuotaRecheck; }
            set { mMinTimeQuotaRecheck = value; }
        }

        public int MaxTimeReturnSubject
        {
            get { return mMaxTimeReturnSubject; }
            set { mMaxTimeReturnSubject = value; }
        }

        /// <summary>
        /// True when Deployment shares at least one bit with the client type's value. Example: with
        /// Deployment 5, a type valued 4 gives 5 &amp; 4 = 4, so true, and a type valued 2 gives 0,
        /// so false.
        /// </summary>
        public bool IsActiveOn(eClientTypes inClientType)
        {
            bool lRet = ((Deployment & (uint)(inClientType)) == 0);
            return !lRet;
        }

        /// <summary>
        /// Setta il flag di deopyment su di un clienttype
        /// </summary>
        /// <param name="inClientType">Il tipo di client</param>
        /// <param name="inActive">A settarsi (verifica che non siano già settati)</param>
        public void SetActiveOn(eClientTypes inClientType, bool inActive)
        {
            // Deployment changes only when the current state differs. Activating ORs in the type's
            // bits, and deactivating masks them out with the complement.
            if (IsActiveOn(inClientType) != inActive)
            {
                if (inActive)
                {
                    mDeployment |= (uint)(inClientType);
                }
                else
                {
                    mDeployment &= ~(uint)(inClientType);
                }
            }
        }
        public void ResetDeployment()
        {
            mDeployment = 0;
        }

		/// <summary>
		/// The header receives ID, name, deployment, sealed, description, creation time, active and
		/// flags. SurveyID, Deleted and the three quota and timing values are not passed.
		/// </summary>
		public InstanceHeader NewInstanceHeader()
		{
            return new InstanceHeader(InstanceID, InstanceName, Deployment, Sealed, Description, TimeCreated, Active, Flags);
		}

		/// <summary>
		/// Rebuilds an Instance from a header and carries over its mChanged state. SurveyID,
		/// Deleted and the quota and timing fields keep their defaults, with MaxQuota at -1, so
		/// they must be set separately after a round trip.
		/// </summary>
		public static Instance NewFromHeader(InstanceHeader inHeader)
		{
			Instance lInstance = new Instance();
			lInstance.Deployment = inHeader.Deployement;
			lInstance.Description = inHeader.Description;
			lInstance.InstanceID = inHeader.InstanceID;
			lInstance.InstanceName = inHeader.InstanceName;
			lInstance.mChanged = inHeader.mChanged;
			lInstance.Sealed = inHeader.Sealed;
			lInstance.TimeCreated = inHeader.TimeCreated;
            lInstance.Active = inHeader.Active;
            lInstance.Flags = inHeader.Flags;
			return lInstance;
		}

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool InitInstanceSpecs()
        {
            return false;
        }

        protected void Load()
        {
            Load(false);
        }

		/// <summary>
		/// Marks the instance loaded and drops the stored data set reference; inFullLoad does not
		/// change what it does.
		/// </summary>
		protected void Load(bool inFullLoad)
		{
			if (!mLoaded)
			{
				mLoaded = true;
			}
            mDataSet = null;
		}

		#region SurveyObject implementation

		/// <summary>
		/// Keeps the data set. A full load then calls Load(true), which clears it again. The method
		/// always reports success.
		/// </summary>
		public override bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
		{
			mDataSet = inSet;
			if (inFullLoad)
			{
				Load(true);
			}
			return true;	
		}

		public override bool SaveNestedCollections(ref DataSet ioSet)
		{
			return true;	//no nested collections, avoid useless virtual calls
		}

		#endregion

		#region SurveyObjectCollection implementation

		/// <summary>
		/// Position N returns the field named sNames[N], and Deleted goes out as the raw int. An
		/// index outside 0..12 returns null.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object loRet = null;
			int iint =	inIdx;
			switch(iint)
			{
				case 0:
					loRet = InstanceID;
					break;
				case 1:
					loRet = InstanceName;
					break;
				case 2:
					loRet = SurveyID;
					break;
				case 3:
					loRet = mDeleted;
					break;
				case 4:
					loRet = Deployment;
					break;
				case 5:
					loRet = Sealed;
					break;
				case 6:
					loRet = Description;
					break;
				case 7:
					loRet = TimeCreated;
                    break;
                case 8:
                    loRet = Active;
                    break;
                case 9:
                    loRet = Flags;
                    break;
                case 10:
                    loRet = MaxQuota;
                    break;
                case 11:
                    loRet = MinTimeQuotaRecheck;
                    break;
                case 12:
                    loRet = MaxTimeReturnSubject;
                    break;
			}
			return loRet;
		}
		/// <summary>
		/// Cases 0 to 8 cast directly, so a DBNull or mistyped value there throws
		/// InvalidCastException. Cases 9 to 12 assign only when the value has the expected type and
		/// otherwise keep the current value. The method returns false only for an unknown index.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lbRet = true;
			int iint = inIdx;
			switch(iint)
			{
				case 0:
					InstanceID = (decimal)inData;
					break;
				case 1:
					InstanceName = (string)inData;
					break;
				case 2:
					SurveyID = (Guid)inData;
					break;
				case 3:
                    mDeleted = ((int)inData);
					break;
				case 4:
					// Convert accepts an int, uint or other numeric column value, but a negative
					// value throws OverflowException.
					Deployment = Convert.ToUInt32(inData);
					break;
				case 5:
					Sealed = (bool)inData;
					break;
				case 6:
					Description = (string)inData;
					break;
				case 7:
					TimeCreated = (DateTime)inData;
                    break;
                case 8:
                    Active = (bool)inData;
                    break;
                case 9:
                    // Accepts both the declared int column type and a uint. Convert.ToUInt32
                    // throws OverflowException on a negative int.
                    if (inData is int || inData is uint)
                    {
                        Flags = Convert.ToUInt32(inData);
                    }
                    break;
                case 10:
                    if (inData is int)
                    {
                        MaxQuota = Convert.ToInt32(inData);
                    }
                    break;
                case 11:
                    if (inData is int)
                    {
                        MinTimeQuotaRecheck = Convert.ToInt32(inData);
                    }
                    break;
                case 12:
                    if (inData is int)
                    {
                        MaxTimeReturnSubject = Convert.ToInt32(inData);
                    }
                    break;
				default:
					lbRet = false;
					break;

			}
			return lbRet;		
		}
		/// <summary>
		/// Returns 13, the length of sNames; sTypes must keep the same length and order.
		/// </summary>
		internal override int GetNumOfCols()
		{
			return sNames.Length;
		}
		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];		
		}
		internal override System.Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];		
		}
		#endregion
	}
}
