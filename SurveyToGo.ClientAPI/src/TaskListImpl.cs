using System;
using System.Collections;
using System.Data;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.Logic;
using Convert = System.Convert;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Task list backed by BaseList. Items are TaskImpl, as GetListType declares, and are sent to
	/// the task service in list order.
	/// </summary>
	internal class TaskListImpl : BaseList, ITaskList
	{
		public TaskListImpl(BaseObject inObj) : base(inObj)
		{
		}

		public void Clear()
		{
			ClearList();
		}


		public bool Add(ITask inTask)
		{
			return AddList(inTask);
		}


		public bool Remove(ITask inTask)
		{
			return RemoveList(inTask);
		}

		public ITask AddNew()
		{
			// The new task is added to this list right away, so it is part of the next UpdateAll
			// or ExistingUpdateAll.
			TaskImpl t = new TaskImpl(this, null, false);
			Add(t);
			return t;
		}



		public bool UpdateAll()
		{
			bool retVal = false;
			DataSet dsDiff = new DataSet();
			SurveyToGo.Logic.Tasks log = new SurveyToGo.Logic.Tasks();
			foreach(TaskImpl impl in this)
				log.Add(impl.TaskLog);
			log.SaveToDataSet(ref dsDiff);
			// Tasks are saved to and loaded from the DataSet in list order. The service reply must
			// hold the same tasks in the same order, because results are matched back to items by
			// position only.
			dsDiff = Provider.TaskMngService.UpdateTasks(dsDiff);
			// A null reply leaves every item's TaskLog as it was and returns false, so callers can
			// tell nothing was applied.
			if(dsDiff != null)
			{
				// Results are assigned by index: the first task in this list gets log[0], and so
				// on. If the reply had fewer rows than the list, log[i++] would run past its end.
				log.LoadFromDataSet(dsDiff, true);
				int i = 0;
				foreach(TaskImpl impl in this)
					impl.TaskLog = log[i++];
				retVal = true;
			}
			return retVal;
		}

		public bool ExistingUpdateAll()
		{
			bool retVal = false;
			DataSet dsDiff = new DataSet();
			SurveyToGo.Logic.Tasks log = new SurveyToGo.Logic.Tasks();
			foreach(TaskImpl impl in this)
				log.Add(impl.TaskLog);
			// Same round trip as UpdateAll, but only modified rows go into the DataSet. The reply
			// is still mapped back to every item by position.
			log.SaveToDataSetModified(ref dsDiff);
			dsDiff = Provider.TaskMngService.UpdateTasks(dsDiff);
			if(dsDiff != null)
			{
				log.LoadFromDataSet(dsDiff, true);
				int i = 0;
				foreach(TaskImpl impl in this)
					impl.TaskLog = log[i++];
				retVal = true;
			}
			return retVal;
		}

		public ITasks GetTasks()
		{
			// The array is cast to TaskImpl[], so this relies on GetListType returning TaskImpl
			// for the array that ToArray builds.
			return new TasksImpl(this, (TaskImpl[])ToArray());
		}

		protected override System.Type GetListType()
		{
			return (typeof(TaskImpl));
		}

		public ITask[] ToArray()
		{
			return((ITask[])base.ToArray());
		}
	}

    /// <summary>
    /// Class SubjectsImpl implements the interface ISubjects
    /// </summary>
    internal class SubjectsImpl : EnumBaseImpl, SurveyToGo.ClientInterface.Subjects.ISubjects
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="inObj"></param>
        /// <param name="inSubjects"></param>
        public SubjectsImpl(BaseObject inObj, SurveyToGo.ClientInterface.Subjects.ISubject[] inSubjects) :
            base(inObj)
        {
            // The supplied array is the full set of items. Indexing past it depends on GetAt in
            // the base class.
            mCreated = inSubjects;
        }

        /// <summary>
        /// Returning null means no items are created on demand. Every subject must already be in
        /// the array passed to the constructor.
        /// </summary>
        protected override ObjectCreatorBase CreateBaseCreator()
        {
            //no creation as we usually consumed the entire collection of subjects
            return null;
        }

        /// <summary>
        /// Property returns the subject at the given index
        /// </summary>
        public ClientInterface.Subjects.ISubject this[int idx]
        {
            get
            {
                // The "as" cast gives null rather than throwing when the stored item is not an
                // ISubject.
                return GetAt(idx) as SurveyToGo.ClientInterface.Subjects.ISubject;
            }
        }
    }

    internal class SubjectListImpl : BaseList, SurveyToGo.ClientInterface.Subjects.ISubjectList
    {
        public SubjectListImpl(BaseObject inObj) : base(inObj) { }

        public void Clear()
        {
            ClearList();
        }

        public bool Add(SurveyToGo.ClientInterface.Subjects.ISubject inSubject)
        {
            return AddList(inSubject);
        }

        public bool Remove(SurveyToGo.ClientInterface.Subjects.ISubject inSubject)
        {
            return RemoveList(inSubject);
        }

        public SurveyToGo.ClientInterface.Subjects.ISubjects GetSubjects()
        {
            // The snapshot array is typed as ISubject so it can be handed to SubjectsImpl. Items
            // added to the list later are not in an earlier snapshot.
            return new SubjectsImpl(this, (SurveyToGo.ClientInterface.Subjects.ISubject[])ToArray(typeof(SurveyToGo.ClientInterface.Subjects.ISubject)));
        }

        protected override System.Type GetListType()
        {
            // The list declares EMailSubjectImpl as its element type, while Add accepts any
            // ISubject.
            return typeof(EMailSubjectImpl);
        }

        public SurveyToGo.ClientInterface.Subjects.ISubject[] ToArray()
        {
            return (SurveyToGo.ClientInterface.Subjects.ISubject[])base.ToArray();
        }
    }

    /// <summary>
    /// Read-only view over a Logic.ScoreParts log. Wrappers are built on first access and then
    /// reused, so the same index always returns the same ScorePartImpl object.
    /// </summary>
    internal class ScorePartsImpl : SurveyToGo.ClientInterface.Surveys.IScoreParts
    {
        private SurveyToGo.Logic.ScoreParts mScorePartsLog;
        private ScorePartImpl[] mScorePartImpl;

        private ScoreImpl mScoreImpl;
        private SurveyImpl mSurveyImpl;

        private ScorePartCreator mScorePartCreator;

        public ScorePartsImpl(SurveyToGo.Logic.ScoreParts inScoreParts, ScoreImpl inScore, SurveyImpl inSurvey)
        {
            mSurveyImpl = inSurvey;
            mScoreImpl = inScore;
            mScorePartsLog = inScoreParts;

            mScorePartCreator = new ScorePartCreator(mScoreImpl, mSurveyImpl);
        }

        #region IScorePartsImpl Members

        public SurveyToGo.ClientInterface.Surveys.IScorePart this[int idx]
        {
            get
            {
                return GetAt(idx);
            }
        }

        #endregion IScorePartsImpl Members

        #region ICollectionImpl Members

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                return mScorePartsLog.Count;
            }
        }

        public void CopyTo(Array array, int index)
        {
            // CopyTo always throws. Callers have to use the indexer or enumeration.
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public object SyncRoot
        {
            get
            {
                // SyncRoot is null and IsSynchronized is false, so callers cannot lock on this
                // collection through ICollection.
                return null;
            }
        }

        #endregion ICollectionImpl Members

        #region IEnumerableImpl Members

        protected void InitImpl()
        {
            // The cache is sized once, from Count at the first access. It is never resized after
            // that, so indexes must stay below that first Count.
            if (mScorePartImpl == null)
            {
                mScorePartImpl = new ScorePartImpl[mScorePartsLog.Count];
            }
        }

        protected ScorePartImpl GetAt(int inIdx)
        {
            InitImpl();
            ScorePartImpl retVal;
            // A null slot means that index has not been wrapped yet. Once filled, the slot is
            // never replaced.
            if ((retVal = mScorePartImpl[inIdx]) == null)
            {
                retVal = mScorePartImpl[inIdx] = new ScorePartImpl(mScorePartsLog[inIdx], mScoreImpl, mSurveyImpl);
            }
            return retVal;

        }

        public IEnumerator GetEnumerator()
        {
            InitImpl();
            // The enumerator gets the same cache array and the creator. Parts reached through
            // enumeration or through the indexer can therefore share wrapper objects.
            return new ArrayEnum(mScorePartsLog, mScorePartsLog.Count, mScorePartCreator, mScorePartImpl);
        }

        #endregion IEnumerableImpl Members
    }

    /// <summary>
    /// Builds ScorePartImpl wrappers for ArrayEnum. Every part it creates shares the same parent
    /// score and survey.
    /// </summary>
    internal class ScorePartCreator : ObjectCreatorBase
    {
        private SurveyImpl mSurveyImpl;
        private ScoreImpl mScoreImpl;

        public ScorePartCreator(ScoreImpl inScore, SurveyImpl inSurvey)
        {
            mSurveyImpl = inSurvey;
            mScoreImpl = inScore;
        }

        public override object Create(object inObject)
        {
            // inObject must be a Logic.ScorePart, otherwise the cast throws InvalidCastException.
            return new ScorePartImpl((SurveyToGo.Logic.ScorePart)inObject, mScoreImpl, mSurveyImpl);
        }
    }

    /// <summary>
    /// Wraps one score part. ChildID holds either a question ID or a score ID, and ScorePartType
    /// decides which one.
    /// </summary>
    internal class ScorePartImpl : BaseObject, SurveyToGo.ClientInterface.Surveys.IScorePart
    {
        private ScoreImpl mParentScoreImpl;
        private SurveyToGo.Logic.ScorePart mScorePartLog;
        private SurveyImpl mSurveyImpl;
        private QuestionImpl mQuestionImpl;
        // The score here could be a child score. In such case, the score property uses mScorePartLog.ChildID to create the child score impl.
        private ScoreImpl mScoreImpl;

        public ScorePartImpl(SurveyToGo.Logic.ScorePart inScorePart, ScoreImpl inParentScore, SurveyImpl inSurvey) : base(inSurvey)
        {
            mSurveyImpl = inSurvey;
            mParentScoreImpl = inParentScore;
            mScorePartLog = inScorePart;
        }

        #region IScorePartImpl Members

        public SurveyToGo.ClientInterface.Surveys.ISurvey Survey
        {
            get
            {
                return mSurveyImpl;
            }
        }

        public SurveyToGo.ClientInterface.eScorePartType ScorePartType
        {
            get
            {
                return (SurveyToGo.ClientInterface.eScorePartType)mScorePartLog.ScorePartType;
            }
        }

        public int QuestionID
        {
            get
            {
                // ChildID is only a question ID when the part type is Question. For any other type
                // this returns -1, never ChildID.
                if (mScorePartLog.ScorePartType != SurveyToGo.Logic.eScorePartType.Question)
                {
                    return -1;
                }
                return mScorePartLog.ChildID;
            }
        }

        public int ScoreID
        {
            get
            {
                // Same rule as QuestionID: it returns -1 unless the part type is Score.
                if (mScorePartLog.ScorePartType != SurveyToGo.Logic.eScorePartType.Score)
                {
                    return -1;
                }
                return mScorePartLog.ChildID;
            }
        }

        public SurveyToGo.ClientInterface.Surveys.IScore ParentScore
        {
            get
            {
                return mParentScoreImpl;
            }
        }
        /// <summary>
        /// Get the score object for this part
        /// </summary>
		/// <devdoc> To get the score in the part, use it's child ID to retrieve the score object from the owning survey</devdoc>
        public SurveyToGo.ClientInterface.Surveys.IScore Score
        {
            get
            {
				// If the score is null and the score is for this part, get it from the local surveys log
	            if (mScoreImpl == null && mScorePartLog.ScorePartType == SurveyToGo.Logic.eScorePartType.Score)
					mScoreImpl = (SurveyToGo.ClientAPI.ScoreImpl) mSurveyImpl.Scores[mSurveyImpl.Scores.GetIdxByID(mScorePartLog.ChildID)];
	            return mScoreImpl;
            }
        }
        /// <summary>
        /// Get the question object for this part
        /// </summary>
        /// <devdoc> To get the question in the part, use it's child ID to retrieve the question object from the owning survey</devdoc>
        public SurveyToGo.ClientInterface.Surveys.IQuestion Question
        {
            get
            {
				// The same lazy lookup applies here. Parts that are not Question type always
				// return null.
				if(mQuestionImpl == null && mScorePartLog.ScorePartType == SurveyToGo.Logic.eScorePartType.Question)
					mQuestionImpl = (SurveyToGo.ClientAPI.QuestionImpl) mSurveyImpl.Questions[mSurveyImpl.Questions.GetIdxByID(mScorePartLog.ChildID)];
				
                return mQuestionImpl;
            }
        }

        public int Weight
        {
            get
            {
                return mScorePartLog.Weight;
            }
        }

        #endregion IScorePartImpl Members
    }

	/// <summary>
	/// Creates QuestionImpl wrappers that are all tied to the same survey and chapter.
	/// </summary>
	internal class QuestionCreator : ObjectCreatorBase
	{
		private SurveyImpl mSurveyImpl;
		private ChapterImpl mChapterImpl;

		public QuestionCreator(SurveyImpl inSurvey, ChapterImpl inChapter)
		{
			mSurveyImpl = inSurvey;
			mChapterImpl = inChapter;
		}
		public override object Create(object inObject)
		{
			return new QuestionImpl((SurveyToGo.Logic.Question)inObject, mSurveyImpl, mChapterImpl);
		}
	}

	/// <summary>
	/// Interface class for task management 
	/// </summary>
	internal class OrganizationManagerImpl : BaseObject, IOrganizationManager
	{
		public OrganizationManagerImpl(BaseObject inObj) : base(inObj)
		{
		}

		#region IOrganizationManager Members
		/// <summary>
		/// Method adds new organization to the system.
		///	</summary>
		/// <param name="inOrgName">The new Organization Name</param>
		/// <param name="inAdminUserName">Admin user name</param>
		/// <param name="inAdminPassword">Password of the admin user name</param>
		/// <returns> True if success </returns>
		public bool CreateNewOrg(string inOrgName, string inAdminUserName, string inAdminPassword)
		{
			string orgid = Provider.STGUserStoreService.AddOrg(inOrgName, inAdminUserName, inAdminPassword);
			// Success needs a real ID. A null, an empty string or the empty Guid text all count as
			// failure.
			return (orgid != null && orgid != String.Empty && orgid != Guid.Empty.ToString());
		}

		/// <summary>
		/// This method destroy ("roll the databases back to the start state ...")
		/// the named organization. Note this is a permanent operation.
		/// All the org's related data will be destroyed.
		///	</summary>
		/// <param name="inOrgName">Name of the org to delete.</param>
		/// <returns> True if success </returns>
		/// <returns> False in case that the org does not exist or some other error occurred </returns>
		public bool DestroyOrg( string inOrgName )
		{
			// The result comes straight from the service call. This call is permanent for the
			// named organisation.
			return Provider.DBMainService.DestroyOrg( inOrgName );
		}

		public  SurveyToGo.ClientInterface.IOrgProps GetOrgProps( string inOrgID )
		{
			OrgPropsImpl impl = null;
			SurveyToGo.WebServices.Services.DBMain.OrgPropsWire orgPropsWire = Provider.DBMainService.GetOrgProps( inOrgID );

			// Returns null when the service returns nothing. It never returns an empty
			// OrgPropsImpl.
			if ( orgPropsWire != null )
			{
				impl = new OrgPropsImpl( this, orgPropsWire );
			}
			return impl;
		}


		public SurveyToGo.ClientInterface.IOrgProps[] GetAllOrgProps( string inParentUser )
		{
			OrgPropsImpl[] retVal = null;
			SurveyToGo.WebServices.Services.DBMain.OrgPropsWire[] orgPropsWire = Provider.DBMainService.GetChildOrgProps( inParentUser );

			// A null reply gives null, not an empty array, so callers must check for both.
			if ( orgPropsWire != null )
			{
				retVal = new OrgPropsImpl[orgPropsWire.Length];
				for ( int i = 0; i < orgPropsWire.Length; ++i )
					retVal[i] = new OrgPropsImpl( this, orgPropsWire[i] );
			}
			return retVal;
		}

		public SurveyToGo.ClientInterface.IOrgProps CreateEmptyProps()
		{
			return new OrgPropsImpl( this );
		}

		public SurveyToGo.ClientInterface.IOrgProps CreateMyOrgProps()
		{
			// Properties built locally for the current user's organisation. Dates are set
			// client-side, and nothing is sent until Save.
			return new OrgPropsImpl( this, Provider.LocalUser.OrgID );
		}

		public bool CreateOrgWitProps(string inOrgName, string inAdminUserName, string inAdminPassword, SurveyToGo.ClientInterface.IOrgProps inOrgProps, out string outErrors)
		{
			bool retval = false;

			// Call the web to create the org
			SurveyToGo.WebServices.Services.DBMain.eRegisterError errorCode;
			errorCode = Provider.DBMainService.AddOrgWithPropsMail( inOrgName, inAdminUserName,
				inAdminPassword, ((OrgPropsImpl) inOrgProps).OrgProp, false );
			// Retrieve the error out
			outErrors = Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage;
			// Check if everything went well
			retval = errorCode == SurveyToGo.WebServices.Services.DBMain.eRegisterError.REG_SUCCESS;

			return retval;
		}

		public SurveyToGo.ClientInterface.IOrgProps[] GetManagedOrgs()
		{
			OrgPropsImpl[] retVal = null;
			SurveyToGo.WebServices.Services.DBMain.OrgPropsWire[] orgPropsWire = Provider.DBMainService.GetManagedOrgs();

			// Same null-versus-array rule as GetAllOrgProps.
			if (orgPropsWire != null)
			{
				retVal = new OrgPropsImpl[orgPropsWire.Length];
				for (int i = 0; i < orgPropsWire.Length; ++i)
					retVal[i] = new OrgPropsImpl(this, orgPropsWire[i]);
			}
			return retVal;
		}

		#endregion

		public SurveyToGo.ClientInterface.IOrgProps[] GetManagedOrgsWithNames()
		{
			OrgPropsImpl[] retVal = null;
			SurveyToGo.WebServices.Services.DBMain.OrgPropsWire[] orgPropsWire = Provider.DBMainService.GetManagedOrgsWithNames();

			// Same null-versus-array rule as GetAllOrgProps.
			if (orgPropsWire != null)
			{
				retVal = new OrgPropsImpl[orgPropsWire.Length];
				for (int i = 0; i < orgPropsWire.Length; ++i)
					retVal[i] = new OrgPropsImpl(this, orgPropsWire[i]);
			}
			return retVal;
		}

    }


	/// <summary>
	/// Organization propeties class. This class is implements the IOrgProps.
	/// </summary>
	internal class OrgPropsImpl : BaseObject, IOrgProps
	{ 
		// Organization flags
		private const int NO_POCKET_BRANDING = 1;
		/// <summary>
		/// Flag values are single bits: 1, 2, 4 and so on up to 1024. Each property sets or clears
		/// only its own bit.
		/// </summary>
		private const int NO_PC_BRANDING = 2;
		private const int NO_SIMPLE_PROJECTS = 4;
		private const int ALLOW_FULL_PROJECTS = 8;
		private const int SURVEYPOCKET_NODE_TEST_PROD_MODE = 16;
		private const int NEW_FOLDER_VIEW_MODE = 32;
		private const int CLIENT_GOES_TO_TASKS = 64;
		private const int CLIENT_HIDE_TASKS = 128;
		private const int DO_NOT_ASK_PDA_UPGRADE = 256;
		private const int DO_NOT_CHECK_SERVER_CONNECTIVITY = 512;
		private const int CLIENT_USE_HTTPS = 1024;

		// Organization rights
		private const int CAN_BUY = 1;
		/// <summary>
		/// Rights are single bits kept in OrgRights, which is separate from Flags. The value 4 is
		/// not used here.
		/// </summary>
		private const int CAN_CREATE_ORGS = 2;
		private const int HAS_NO_BRANDED_PCC = 8;
		private const int HAS_NO_BRANDED_POCKET_CLIENT = 16;
		private const int HAS_HTTPS_RIGHTS = 32;

		protected SurveyToGo.WebServices.Services.DBMain.OrgPropsWire mOrgPropsWire;
		// Internal log for all the different flags
		protected int mFlags;
		private MailInfoImpl mAlertMailInfoImpl;
		#region Constructor
		public OrgPropsImpl( BaseObject inObj ) : base( inObj )
		{
			mOrgPropsWire = new SurveyToGo.WebServices.Services.DBMain.OrgPropsWire();
			mFlags = mOrgPropsWire.Flags; // The flag instance is constantly updated with every set on any flag
		}

		public OrgPropsImpl( BaseObject inObj, string inOrgID ) : base( inObj )
		{
			mOrgPropsWire = new SurveyToGo.WebServices.Services.DBMain.OrgPropsWire();
			mOrgPropsWire.OrgID = inOrgID;
			// The registered date uses the local clock at construction time.
			mOrgPropsWire.RegisteredDate = System.DateTime.Now;
			// Both subscription dates start at DateTime.MaxValue until they are set from
			// elsewhere.
			mOrgPropsWire.SubscriptionExpires = System.DateTime.MaxValue;
			mOrgPropsWire.SubscriptionStarted = System.DateTime.MaxValue;
			mFlags = mOrgPropsWire.Flags; // The flag instance is constantly updated with every set on any flag
		}
		public OrgPropsImpl( BaseObject inObj, SurveyToGo.WebServices.Services.DBMain.OrgPropsWire inOrgProps ) : base( inObj )
		{
			// The wire object is kept, not copied. Later changes to it through this wrapper or
			// through OrgProp are visible in both places.
			mOrgPropsWire = inOrgProps;
			mFlags = mOrgPropsWire.Flags; // The flag instance is constantly updated with every set on any flag
		}
		#endregion
		#region IOrgProps Members
		/// <summary>
		/// Gets the organization name
		/// Affects: None
		/// </summary>
		public string OrgName
		{
			get
			{
				return mOrgPropsWire.OrgName;
			}
		}
		/// <summary>
		/// Gets the organization id
		/// Affects: None
		/// </summary>
		public string OrgID
		{
			get
			{
				return mOrgPropsWire.OrgID;
			}
		}

		/// <summary>
		/// Gets or sets the English name of the organization.
		/// Note: if there is only one name, set it either in this property or in the OrgName property (of the IOrgmProps interface).
		/// </summary>
		public string OrgEnglishName
		{
			set
			{
				mOrgPropsWire.OrgEnglishName = value;
			}
			get
			{
				return mOrgPropsWire.OrgEnglishName;
			}
		}
		public string ContactUserName
		{
			get
			{
				return mOrgPropsWire.ContactUserName;
			}
			set
			{
				mOrgPropsWire.ContactUserName = value;
			}
		}
		/// <summary>
		/// Gets or sets the email address of the organization contact.
		/// </summary>
		public string ContactEmail
		{
			set
			{
				mOrgPropsWire.ContactEMail = value;
			}
			get
			{
				return mOrgPropsWire.ContactEMail;
			}
		}
		/// <summary>
		/// Gets or sets the phone of the organization.
		/// </summary>
		public string ContactPhone
		{
			set
			{
				mOrgPropsWire.ContactPhone = value;
			}

			get
			{
				return mOrgPropsWire.ContactPhone;
			}
		}

		public string ContactMobilePhone
		{
			set
			{
				mOrgPropsWire.ContactMobilePhone  = value;
			}

			get
			{
				return mOrgPropsWire.ContactMobilePhone;
			}
		}

		public string ContactAddress
		{
			set
			{
				mOrgPropsWire.ContactAddress = value;
			}
			get
			{
				return mOrgPropsWire.ContactAddress;
			}
		}
		public string ContactWebSite
		{
			set
			{
				mOrgPropsWire.ContactWebSite = value;
			}
			get
			{
				return mOrgPropsWire.ContactWebSite;
			}
		}
		public string ContactFirstName
		{
			get
			{
				return mOrgPropsWire.ContactFirstName;
			}
			set
			{
				mOrgPropsWire.ContactFirstName = value;
			}
		}
		public string ContactLastName
		{
			get
			{
				return mOrgPropsWire.ContactLastName;
			}
			set
			{
				mOrgPropsWire.ContactLastName = value;
			}
		}

		public string ContactMiddle
		{
			get
			{
				return mOrgPropsWire.ContactMiddle;
			}
			set
			{
				mOrgPropsWire.ContactMiddle = value;
			}
		}

		public string ContactCompanyName
		{
			get
			{
				return mOrgPropsWire.ContactCompanyName;
			}
			set
			{
				mOrgPropsWire.ContactCompanyName = value;
			}
		}
		
		public string ContactCountry
		{
			get
			{
				return mOrgPropsWire.ContactCountry;
			}
			set
			{
				mOrgPropsWire.ContactCountry = value;
			}
		}

		/// <summary>
		/// Gets the registration date
		/// </summary>
		public System.DateTime RegisteredDate
		{
			get
			{
				return mOrgPropsWire.RegisteredDate;
			}
		}
		/// <summary>
		/// Gets the subscription starting date
		/// </summary>
		public System.DateTime SubscriptionStarted
		{
			get
			{
				return mOrgPropsWire.SubscriptionStarted;
			}
		}

		/// <summary>
		/// Gets the subscription expiration date
		/// </summary>
		public System.DateTime SubscriptionExpires
		{
			get
			{
				return mOrgPropsWire.SubscriptionExpires;
			}
		}
		/// <summary>
		/// Gets billing contact first name
		/// </summary>
		public string BillingContactFirstName
		{
			get
			{
				return mOrgPropsWire.BillingFName;
			}
			set
			{
				mOrgPropsWire.BillingFName = value;
			}
		}
		/// <summary>
		/// Gets billing contact last name
		/// </summary>
		public string BillingContactLastName
		{
			get
			{
				return mOrgPropsWire.BillingLName;
			}
			set
			{
				mOrgPropsWire.BillingLName = value;
			}
		}
		/// <summary>
		/// Gets billing contact email
		/// </summary>
		public string BillingContactEmail
		{
			get
			{
				return mOrgPropsWire.BillingEmail;
			}
			set
			{
				mOrgPropsWire.BillingEmail = value;
			}
		}
		/// <summary>
		/// Gets billing contact office phone
		/// </summary>
		public string BillingContactPhone
		{
			get
			{
				return mOrgPropsWire.BillingPhone;
			}
			set
			{
				mOrgPropsWire.BillingPhone = value;
			}
		}
		/// <summary>
		/// Gets billing contact mobile phone
		/// </summary>
		public string BillingContactMobile
		{
			get
			{
				return mOrgPropsWire.BillingMobile;
			}
			set
			{
				mOrgPropsWire.BillingMobile = value;
			}
		}
		/// <summary>
		/// Sets or gets the Managment contact first name
		/// </summary>
		public string ManagmentContactFirstName
		{
			set
			{
				mOrgPropsWire.ManagmentFName = value;
			}
			get
			{
				return mOrgPropsWire.ManagmentFName;
			}
		}
		/// <summary>
		/// Sets or gets the Managment contact last name
		/// </summary>
		public string ManagmentContactLastName
		{
			set
			{
				mOrgPropsWire.ManagmentLName = value;
			}
			get
			{
				return mOrgPropsWire.ManagmentLName;
			}
		}
		/// <summary>
		/// Sets or gets the Managment contact e-mail
		/// </summary>
		public string ManagmentContactEmail
		{
			set
			{
				mOrgPropsWire.ManagmentEmail = value;
			}
			get
			{
				return mOrgPropsWire.ManagmentEmail;
			}
		}
		/// <summary>
		/// Sets or gets the Managment contact office phone
		/// </summary>
		public string ManagmentContactPhone
		{
			set
			{
				mOrgPropsWire.ManagmentPhone = value;
			}
			get
			{
				return mOrgPropsWire.ManagmentPhone;
			}
		}
		/// <summary>
		/// Sets or gets the Managment contact mobile phone
		/// </summary>
		public string ManagmentContactMobile
		{
			set
			{
				mOrgPropsWire.ManagmentMobile = value;
			}
			get
			{
				return mOrgPropsWire.ManagmentMobile;
			}
		}
		/// <summary>
		/// Sets or gets the Technical contact first name
		/// </summary>
		public string TechnicalContactFirstName
		{
			set
			{
				mOrgPropsWire.TechnicalFName = value;
			}
			get
			{
				return mOrgPropsWire.TechnicalFName;
			}
		}
		/// <summary>
		/// Sets or gets the Technical contact lastname name
		/// </summary>
		public string TechnicalContactLastName
		{
			set
			{
				mOrgPropsWire.TechnicalLName = value;
			}
			get
			{
				return mOrgPropsWire.TechnicalLName;
			}
		}
		/// <summary>
		/// Sets or gets the Technical contact e-mail
		/// </summary>
		public string TechnicalContactEmail
		{
			set
			{
				mOrgPropsWire.TechnicalEmail = value;
			}
			get
			{
				return mOrgPropsWire.TechnicalEmail;
			}
		}
		/// <summary>
		/// Sets or gets the Technical contact phone
		/// </summary>
		public string TechnicalContactPhone
		{
			set
			{
				mOrgPropsWire.TechnicalPhone = value;
			}
			get
			{
				return mOrgPropsWire.TechnicalPhone;
			}
		}
		/// <summary>
		/// Sets or gets the Technical contact mobile phone
		/// </summary>
		public string TechnicalContactMobile
		{
			set
			{
				mOrgPropsWire.TechnicalMobile = value;
			}
			get
			{
				return mOrgPropsWire.TechnicalMobile;
			}
		}

		public int Status
		{
			set
			{
				mOrgPropsWire.Status = value;
			}
			get
			{
				return mOrgPropsWire.Status;
			}
		}

		public int Type
		{
			set
			{
				mOrgPropsWire.Type = value;
			}
			get
			{
				return mOrgPropsWire.Type;
			}
		}
			
		/// <summary>
		/// Used to set or retrieve if the organization is allwoed to remove Pocket branding for the Pocket Controller application
		/// </summary>
		public bool NoPocketBranding
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, NO_POCKET_BRANDING, value);
				// The whole mFlags value is written back. Bits changed directly on the wire after
				// construction are overwritten by the next flag setter.
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				// Getters read the wire rather than mFlags. A getter can therefore differ from
				// mFlags if the wire was changed directly.
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, NO_POCKET_BRANDING);
			}
		}
		/// <summary>
		/// Used to set or retrieve if the organization is run in the ClientGoesToTasks mode or not
		/// </summary>
		public bool ClientGoesToTasks
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, CLIENT_GOES_TO_TASKS, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, CLIENT_GOES_TO_TASKS);
			}
		}
		/// <summary>
		/// Used to set or retrieve if the organization is allowed to use ssl
		/// </summary>
		public bool ClientUseHTTPS
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, CLIENT_USE_HTTPS, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, CLIENT_USE_HTTPS);
			}
		}

		public int PricingPlan
		{
			set
			{
				mOrgPropsWire.PricingPlan = value;
			}
			get 
			{
				return mOrgPropsWire.PricingPlan;
			}
		}

		public bool ClientHideTasks 
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, CLIENT_HIDE_TASKS, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, CLIENT_HIDE_TASKS);
			}
		}

		/// <summary>
		/// Used to set or retrieve if the organization does not want to ask a user a pdaupgrade
		/// </summary>
		public bool DoNotAskPDAUpgrade
		{
			set
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, DO_NOT_ASK_PDA_UPGRADE, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, DO_NOT_ASK_PDA_UPGRADE);
			}
		}

		/// <summary>
		/// Used to set or retrieve if the organization wants the device not to check whether he is connected to the server to 
		/// sync.
		/// </summary>
		public bool DoNotCheckServerConnectivity
		{
			set
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, DO_NOT_CHECK_SERVER_CONNECTIVITY, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, DO_NOT_CHECK_SERVER_CONNECTIVITY);
			}
		}

		/// <summary>
		/// Used to set or retrieve if the organization pocket controller client is allowed to remove PC branding
		/// </summary>
		public bool NoPCBranding 
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, NO_PC_BRANDING, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, NO_PC_BRANDING);
			}
		}

		/// <summary>
		/// Gets or sets the folder view mode for the Admin console.
		/// </summary>
		public bool FolderViewMode 
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, NEW_FOLDER_VIEW_MODE, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, NEW_FOLDER_VIEW_MODE);
			}
		}

		/// <summary>
		/// Used to set or retrieve if the organization surveyor node is in prod test mode
		/// </summary>
		public bool SurveyorNodeTestProdMode 
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, SURVEYPOCKET_NODE_TEST_PROD_MODE, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, SURVEYPOCKET_NODE_TEST_PROD_MODE);
			}
		}

		public bool AllowSimpleProjects 
		{
			set 
			{
				// The stored bit has the opposite meaning. Setting this property to true clears
				// NO_SIMPLE_PROJECTS, and the getter negates the bit.
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, NO_SIMPLE_PROJECTS, !value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return !SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, NO_SIMPLE_PROJECTS);
			}
		}

		public bool AllowFullProjects
		{
			set 
			{
				SurveyToGo.Logic.Utils.UpdateFlags(ref mFlags, ALLOW_FULL_PROJECTS, value);
				mOrgPropsWire.Flags = mFlags;
			}
			get
			{
				return SurveyToGo.Logic.Utils.IsFlagSet(mOrgPropsWire.Flags, ALLOW_FULL_PROJECTS);
			}
		}

		/// <summary>
		/// Used to set or retrieve the max size per all files in MB the organization can upload
		/// </summary>
		public int MaxSizePerFileMB
		{
			set 
			{
				mOrgPropsWire.MaxSizePerFileMB = value;
			}
			get
			{
				return mOrgPropsWire.MaxSizePerFileMB;
			}
		}

		/// <summary>
		/// Used to set or retrieve the max total storage in MB the organization can upload
		/// </summary>
		public int MaxTotalStorageMB
		{
			set 
			{
				mOrgPropsWire.MaxTotalStorageMB = value;
			}
			get
			{
				return mOrgPropsWire.MaxTotalStorageMB;
			}
		}

		/// <summary>
		/// Equals to the name of the SMS API Dll name
		/// </summary>
		public string SMSServiceProvider 
		{
			set 
			{
				mOrgPropsWire.SMSServiceProvider = value;
			}
			get
			{
				return mOrgPropsWire.SMSServiceProvider;
			}
		}
		/// <summary>
		/// Holds the information of the organization belonging to the SMS service (e.g. account, password etc.)
		/// </summary>
		public string SMSServiceInfo 
		{
			set 
			{
				mOrgPropsWire.SMSServiceInfo = value;
			}
			get
			{
				return mOrgPropsWire.SMSServiceInfo;
			}
		}
		/// <summary>
		/// Parent of this organization's user.
		/// </summary>
		public string ParentUser
		{
			get
			{
				return mOrgPropsWire.ParentUser;
			}
		}

        /// <summary>
        /// Parent of this organization's org (for reselling).
        /// </summary>
        public string ParentOrg
        {
            get
            {
                return mOrgPropsWire.ParentOrg;
            }
        }

		/// <summary>
		/// Threshold for an organization, below which it is reported as a security breach.
		/// </summary>
		public int Threshold
		{
			get { return mOrgPropsWire.Threshold; }
			set { mOrgPropsWire.Threshold = value; }
		}

		/// <summary>
		/// Can a user in this account buy a new PocketX with this Org account
		/// </summary>
		public bool CanBuy
		{
			get { return ((mOrgPropsWire.OrgRights & CAN_BUY) != 0); }
			set
			{
				// Rights change OrgRights on the wire directly, unlike flags, which go through
				// mFlags. For example, with rights at 3, setting this to false gives 2.
				if (value)
					mOrgPropsWire.OrgRights |= CAN_BUY;
				else
					mOrgPropsWire.OrgRights &= ~CAN_BUY;
			}
		}

		/// <summary>
		/// Can a user in this account create new organizations
		/// </summary>
		public bool CanCreateOrgs
		{
			get { return ((mOrgPropsWire.OrgRights & CAN_CREATE_ORGS) != 0); }
			set
			{
				if (value)
					mOrgPropsWire.OrgRights |= CAN_CREATE_ORGS;
				else
					mOrgPropsWire.OrgRights &= ~CAN_CREATE_ORGS;
			}
		}

		/// <summary>
		/// Can a user in this account create start using the non branded (native) PC client 
		/// </summary>
		public bool CanUseNoBrandedPCClient
		{
			get { return ((mOrgPropsWire.OrgRights & HAS_NO_BRANDED_PCC) != 0); }
			set
			{
				if (value)
					mOrgPropsWire.OrgRights |= HAS_NO_BRANDED_PCC;
				else
					mOrgPropsWire.OrgRights &= ~HAS_NO_BRANDED_PCC;
			}
		}

		/// <summary>
		/// Can a user in this account create start using the non branded (native) Pocket Controller
		/// </summary>
		public bool CanUseNoBrandedPocketClient
		{
			get { return ((mOrgPropsWire.OrgRights & HAS_NO_BRANDED_POCKET_CLIENT) != 0); }
			set
			{
				if (value)
					mOrgPropsWire.OrgRights |= HAS_NO_BRANDED_POCKET_CLIENT;
				else
					mOrgPropsWire.OrgRights &= ~HAS_NO_BRANDED_POCKET_CLIENT;
			}
		}

		/// <summary>
		/// Can a user in this account use HTTPS
		/// </summary>
		public bool CanUseHTTPS
		{
			get { return ((mOrgPropsWire.OrgRights & HAS_HTTPS_RIGHTS) != 0); }
			set
			{
				if (value)
					mOrgPropsWire.OrgRights |= HAS_HTTPS_RIGHTS;
				else
					mOrgPropsWire.OrgRights &= ~HAS_HTTPS_RIGHTS;
			}
		}

		/// <summary>
		/// Class generating instance for the MailInfoImpl
		/// </summary>
		public SurveyToGo.ClientInterface.IMailInfo AlertMailInfo 
		{
			get 
			{
				// Created on first use and then reused. It is built over the same wire object, so
				// its changes are sent by Save.
				if (mAlertMailInfoImpl == null) 
				{
					mAlertMailInfoImpl = new MailInfoImpl(mOrgPropsWire, MailInfoImpl.eMailType.Alert);
				}
				return mAlertMailInfoImpl;
			}
		}

		/// <summary>
		/// Gets the web object orgprops holding all the properties
		/// </summary>
		public SurveyToGo.WebServices.Services.DBMain.OrgPropsWire OrgProp
		{
			get 
			{
				// The live wire object is returned, not a copy.
				return mOrgPropsWire;
			}
		}
		/// <summary>
		/// Saves tha changes made to the organization properties.
		/// </summary>
		public bool Save()
		{

			// Sends every property on the wire, not only the changed ones.
			return Provider.DBMainService.UpdateOrgProps( mOrgPropsWire );
		}

	

		#endregion
            }
}
