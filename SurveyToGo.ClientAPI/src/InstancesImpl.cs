/*
 * Exposes a survey's instances as a collection of InstanceImpl wrappers, built lazily over store
 * records or fetched by ID through the provider. The indexer, the name and ID lookups, Contains
 * and the enumerator all fill and reuse one wrapper array, so each slot is wrapped at most once.
 * Each instance wrapper reads its fields from its store record and sends activation, quota,
 * bucket, notification and result requests to the provider's web services. Platform, web and
 * statistics views are built from an instance on demand; the statistics object takes a summary
 * snapshot when created and changes it only on Refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using SurveyToGo.Storing;
using SurveyToGo.Logic;

using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.WebServices.Services.Assigner;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Misc;

namespace SurveyToGo.ClientAPI
{
	#region Instances Impl

	/// <summary>
	/// Summary description for InstancesImpl.
	/// </summary>
	internal class InstancesImpl : BaseObject, IInstances
	{
		/// <summary>
		/// Raw store records, set only by the first constructor; null when the collection was built
		/// from IDs.
		/// </summary>
		protected ISurveyStoreInstance[] mInstancesSInt;
		/// <summary>
		/// Wrapper cache parallel to the records; slots stay null until first read, except in the
		/// ID constructor, which fills it completely.
		/// </summary>
		protected InstanceImpl[] mInstancesImpl;

		protected SurveyImpl mSurveyImpl;
		protected InstanceCreator mCreator;

		/// <summary>
		/// Defines Count and drives enumeration: the store records in the first mode, the wrappers
		/// in the second.
		/// </summary>
		protected Array mChiefArray;

		public InstancesImpl(ISurveyStoreInstance[] inInstances, SurveyImpl inSurvey)
			: base(inSurvey)
		{
			mInstancesSInt = inInstances;
			mSurveyImpl = inSurvey;

			// Enumeration builds its wrappers through this creator, and SetBase hands it this
			// collection.
			mCreator = new InstanceCreator(mSurveyImpl);
			mCreator.SetBase(this);

			mChiefArray = mInstancesSInt;
		}

        public InstancesImpl(BaseObject inObj, decimal[] inIDs)
            : base(inObj)
        {
            ArrayList lst = new ArrayList();

            InstanceImpl tmpImpl;

            // Each ID is cast to int and looked up through the provider; an ID that yields null or
            // something other than an InstanceImpl is skipped, so Count can be smaller than the
            // number of IDs.
            foreach (decimal i in inIDs)
            {
                tmpImpl = Provider.GetInstanceByID((int)i) as InstanceImpl;

                if(tmpImpl != null)
                {
                    lst.Add(tmpImpl);
                }
            }

            mInstancesImpl = (InstanceImpl[]) lst.ToArray(typeof(InstanceImpl));
            // mInstancesSInt and mCreator stay null in this mode; InitImpl leaves the filled cache
            // alone, so GetAt never reaches the store records.
            mChiefArray = mInstancesImpl;
        }

		#region IInstances Members

		public IInstance CreateNewInstance()
		{
			throw new STGAPINotImplException();
		}

		public IInstance this[int idx]
		{
			get
			{
				// InitImpl must run before GetAt, which indexes the wrapper cache directly; an
				// index outside 0 to Count-1 throws from the array access.
				InitImpl();

				return GetAt(idx);
			}
		}

		public IInstance this[string name]
		{
			get 
			{
				InstanceImpl tmp;
				IInstance result = null;

				int Count = mChiefArray.Length;
				InitImpl();

				// Linear scan that wraps each entry it visits; the first name equal ignoring case
				// wins, and null comes back when none match. Example: "wave a" finds an instance
				// named "Wave A".
				for (int i=0; result == null && i < Count; i++)
				{
					tmp = this.GetAt(i);
					if (string.Compare(tmp.Name, name, true) == 0)
					{
						result = tmp;
					}
				}
					
				return result;
			}
		}

		public IInstance GetByID( int inID )
		{
			InstanceImpl tmp;
			IInstance result = null;

			int Count = mChiefArray.Length;
			InitImpl();

			// The decimal ID is compared with the int argument; the scan stops at the first match
			// and returns null when there is none.
			for (int i=0; result == null && i < Count; i++)
			{
				tmp = this.GetAt(i);
				if (tmp.ID == inID)
				{
					result = tmp;
				}
			}
					
			return result;
		}

		public bool Contains(IInstance inInstance )
		{
			InstanceImpl tmp;
			bool result = false;

			int Count = mChiefArray.Length;
			InitImpl();

			// Equality goes through InstanceImpl.Equals, so any InstanceImpl with the same ID
			// counts as contained, not only this exact object.
			for (int i=0; !result && i < Count; i++)
			{
				tmp = this.GetAt(i);
				result = tmp.Equals( inInstance );
			}
					
			return result;
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get	{ return false;	}
		}

		public int Count
		{
			get	{ return mChiefArray.Length;	}
		}

		public void CopyTo(Array array, int index)
		{
			// we DO NOT support this, since it is used for threadsafeness
			throw new STGAPINotImplException();
		}

		public object SyncRoot
		{
			get	{ return null;	}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			this.InitImpl();		// just in case we don't have it

			// The enumerator shares mInstancesImpl, so wrappers it creates are the ones the
			// indexers return later, and the other way round.
			return new ArrayEnum(mChiefArray, mCreator, mInstancesImpl);
		}

		#endregion

		#region Impl Methods

		protected void InitImpl()
		{
			// Allocated once with the record count; slots that are already filled are never
			// replaced.
			if(mInstancesImpl == null)
			{
				mInstancesImpl = new InstanceImpl[mInstancesSInt.Length];
			}
		}

		protected InstanceImpl GetAt(int inIdx)
		{
			InstanceImpl inst = mInstancesImpl[inIdx];
			if (inst == null)
			{
				// Created on first access and cached, with this collection as its base.
				mInstancesImpl[inIdx] = inst = new InstanceImpl(this, mInstancesSInt[inIdx], mSurveyImpl);
			}

			return inst;
		}

		#endregion

	}

	#endregion

	#region Instance Creator

	/// <summary>
	/// Summary description for InstanceCreator.
	/// </summary>
	internal class InstanceCreator : ObjectCreatorBase
	{
		protected SurveyImpl mSurveyImpl;

		public InstanceCreator( SurveyImpl inSurvey )
		{
			mSurveyImpl = inSurvey;
		}


		public override Object Create( Object inObject)
		{
			// The raw item must be an ISurveyStoreInstance; any other type throws
			// InvalidCastException on the cast.
			return new InstanceImpl(mBaseObject, (ISurveyStoreInstance)inObject, mSurveyImpl);
		}
	}

	#endregion

	#region Instance Impl

	/// <summary>
	/// Summary description for InstanceImpl.
	/// </summary>
	internal class InstanceImpl : BaseObject, IInstance
	{
		protected ISurveyStoreInstance mInstanceSInt;

		protected SurveyImpl mSurveyImpl;

		public InstanceImpl(BaseObject inObj, ISurveyStoreInstance inInstance, SurveyImpl inSurvey) : base(inObj)
		{
			mInstanceSInt = inInstance;
			mSurveyImpl = inSurvey;
		}
		
		#region IInstance Members

		public decimal ID
		{
			get { return mInstanceSInt.ID; }
		}

		public IInstanceStatistics GetStatistics()
		{
			return new InstanceStatsImpl(this);
		}

		public void ActivateOn(eDeploymentPlatforms inPlatforms, bool inActivate)
		{
			// i takes the values 1, 2, 4 and 8. Each of these four bits that is set in inPlatforms
			// becomes one SetActiveOn call, with the bit cast to the store's client type; higher
			// bits are ignored. Example: a value of 5 gives calls for 1 and 4.
			for (int i=1; i <= 8; i <<= 1)
			{
				if ( ((int)inPlatforms & i) != 0 )
				{
					mInstanceSInt.SetActiveOn( (SurveyToGo.Logic.eClientTypes)i, inActivate);
				}
			}
		}

		public IBasePlatformInstance GetPlatformInstance(eDeploymentPlatforms inPlatform)
		{
			// The properties are fetched before the platform is checked, so a non-Web platform
			// still makes this service call and then throws.
			DataSet ds = Provider.DBMainService.GetInstanceAndClientProps( this.ID, GetWSClientType(inPlatform), false );

			IBasePlatformInstance result = null;
			switch(inPlatform)
			{
				case eDeploymentPlatforms.Web:
					result = new WebInstanceImpl(this, ds);
					break;
				default:
					throw new STGAPINotImplException();
			}

			return result;
		}

		private SurveyToGo.WebServices.Services.DBMain.eClientTypes GetWSClientType( eDeploymentPlatforms inPlatform )
		{
			// A platform not listed below maps to None.
			SurveyToGo.WebServices.Services.DBMain.eClientTypes result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.None;
			switch(inPlatform)
			{
				case eDeploymentPlatforms.Web:
					result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.Web;
					break;

				case eDeploymentPlatforms.Pocket:
					result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.PDA;
					break;

				case eDeploymentPlatforms.Standalone:
					result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.PC;
					break;

				case eDeploymentPlatforms.Windows:
					result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.AllWindows;
					break;

				case eDeploymentPlatforms.Any:
					result = SurveyToGo.WebServices.Services.DBMain.eClientTypes.All;
					break;
			}
			return result;
		}

		public DateTime DateCreated
		{
			get	{ return mInstanceSInt.TimeCreated;	}
		}

		public string Name
		{
			get	{ return mInstanceSInt.Name; }
			set	{ throw new STGAPINotImplException();	}
		}

		public eDeploymentPlatforms ActiveOn
		{
			// The store's deployment value is cast through int, which keeps its bit pattern as the
			// platform flags.
			get	{ return (eDeploymentPlatforms) (int)mInstanceSInt.Deployement;	}
		}

		public IInstanceProps Properties
		{
			get 
			{
				throw new STGAPINotImplException();
			}
		}

		public void Activate(bool inActivate)
		{
			mInstanceSInt.SetActive(inActivate);
		}

		public bool Active
		{
			get	{ return mInstanceSInt.IsActive;	}
		}	

		public IInstanceQuestions GetInstanceQuestions()
		{
			return new InstanceQuestionsImpl(mSurveyImpl.QuestionsLog, mSurveyImpl, this);
		}

		public IResults GetResults()
		{
			return new ResultsImpl(mSurveyImpl.StoringSurvey.Result, mSurveyImpl, this);
		}

		public IResult GetResult( int inSubjectID )
		{
			// Get from DB, without saving on user side, we need only for reading.
			DataSet ds = Provider.DBMainService.GetSubject(this.Survey.ID, inSubjectID);
			// The first row loaded becomes the result, and null is passed as ResultImpl's third
			// argument.
			Subjects log = new Subjects();
			log.LoadFromDataSet(ds);

			return new ResultImpl(log[0], mSurveyImpl, null, this);
		}

		public ISurvey Survey
		{
			get { return mSurveyImpl; }
		}

		public IInstanceAssignment GetInstanceAssignments()
		{
			return new InstanceAssignmentImpl(this);
		}

		public INotificationMails GetNotificationMails()
		{
			return new NotificationMailsImpl(this);
		}

		public System.Data.DataTable GetDefaultQuotaProgress()
		{
			return this.GetQuotaProgress(null, true, false);
		}
	
		public System.Data.DataTable GetAllQuotaProgress()
		{
			return this.GetQuotaProgress(null, false, false);
		}

		public System.Data.DataTable GetQuotaProgress(string inUserID)
		{
			return this.GetQuotaProgress(inUserID, false, false);
		}

		public System.Data.DataTable GetQuotaProgressWithQaResp()
		{
			return this.GetQuotaProgress(null, false, true);
		}
	

		/// <summary>
		/// The public wrappers pick the flags: default progress sets inDefault, all progress clears
		/// every flag, the per-user overload passes the user ID, and the QA variant sets
		/// inWithQaResp. The first table of the DataSet is returned, or null when the service
		/// returns no DataSet.
		/// </summary>
		private System.Data.DataTable GetQuotaProgress(string inUserID, bool inDefault, bool inWithQaResp) 
		{
			DataSet ds = Provider.DBMainService.GetQuotaProgress(this.ID, inDefault, inUserID, inWithQaResp);
			if(ds == null)
			{
				return null;
			}
			return ds.Tables[0];
		}
		

		public System.Data.DataTable GetAnySurveyorQuotaProgress(bool inWithQaResp)
		{
			// Same shape as GetQuotaProgress, but covering any surveyor; null when the service
			// returns no DataSet.
			DataSet ds = Provider.DBMainService.GetAnySurveyorQuotaProgress(this.ID, inWithQaResp);
			if(ds == null)
			{
				return null;
			}
			
			return ds.Tables[0];

		}

        public IBucketAndSubject[] GetBucketsSubjects(IBucketsSurveyWire inWire, string inUserID, bool inWithQAResp)
        {
            List<IBucketAndSubject> result = new List<IBucketAndSubject>();
            BucketsAndSubjects[] bucketSub = null;

            // The interface wire is copied field by field into the service's own wire type.
            BucketsSurveyWire wire = new BucketsSurveyWire();
            wire.BucketIDs = inWire.BucketIDs;
            wire.InstanceID = inWire.InstanceID;
            wire.SurveyID = inWire.SurveyID;

            String message = String.Empty;
            try
            {
                // A failed call, one that throws or answers null with a message, is raised
                // rather than looking like an empty result.
                bucketSub = Provider.DBMainService.GetSubjectIDsForBuckets(wire, inUserID, inWithQAResp, out message);
                if (bucketSub == null && !String.IsNullOrEmpty(message))
                    throw new STGAPIServerError(message);

                // A null answer with no message, or an empty array, yields an empty result.
                if(bucketSub != null && bucketSub.Length > 0)
                {
                    BucketAndSubjectImpl tmp;
                    foreach(BucketsAndSubjects bas in bucketSub)
                    {
                        tmp = new BucketAndSubjectImpl();
                        tmp.BucketID = bas.BucketID;
                        tmp.SubjectID = bas.SubjectID;

                        result.Add(tmp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception is wrapped again here, including the STGAPIServerError raised
                // above for a message, so callers see this message with the original as the inner
                // exception.
                throw new STGAPIServerError("While getting the buckets' subjects", ex);
            }

            return result.ToArray();
        }

		public bool NotifyBySMS( ISubject inSubject )
		{
			// This overload uses fixed options: no email, subject and survey included, and a
			// single record for the given subject.
			bool sendEmail = false;
			bool incSubj = true;
			bool incSurv = true;

			bool result = false;
			try
			{
				AssignedSubject rec = InstanceAssignmentImpl.PrepareRecord( inSubject );

				// The call is limited to OnlyForNotified and scoped to this instance's ID; a
				// failure in preparing the record or in the call is rethrown wrapped.
				result = Provider.AssignerService.NotifyAssignedSubjects( new decimal(-1), sendEmail, incSubj, incSurv, new AssignedSubject[] { rec }, (int)eOpVector.OnlyForNotified, this.ID );
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While notifiying", ex);
			}

			return result;
		}

		public bool NotifyBySMS( ISubjectList inSubjectList, eNotificationType inFlags )
		{
			// Each option is one bit of inFlags. For example, passing only Email sets sendEmail
			// and leaves incSubj and incSurv false.
			bool sendEmail = (((int)inFlags & (int)eNotificationType.Email) !=0);
			bool incSubj = (((int)inFlags & (int)eNotificationType.Subject) !=0);
			bool incSurv = (((int)inFlags & (int)eNotificationType.Survey) !=0);

			bool result = false;
			try
			{
				ArrayList lst = new ArrayList();
				// Every subject becomes a record before the single service call, so one failing
				// record aborts the whole notification.
				foreach(ISubject item in inSubjectList.GetSubjects())
				{
					lst.Add( InstanceAssignmentImpl.PrepareRecord( item ));
				}

				AssignedSubject[] recs = (AssignedSubject[]) lst.ToArray(typeof(AssignedSubject));

				result = Provider.AssignerService.NotifyAssignedSubjects( new decimal(-1), sendEmail, incSubj, incSurv, recs, (int)eOpVector.OnlyForNotified, this.ID );
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While notifiying", ex);
			}

			return result;
		}

		public bool NotifyBySMS( eNotificationType inFlags )
		{
			bool sendEmail = (((int)inFlags & (int)eNotificationType.Email) !=0);
			bool incSubj = (((int)inFlags & (int)eNotificationType.Subject) !=0);
			bool incSurv = (((int)inFlags & (int)eNotificationType.Survey) !=0);

			bool result = false;
			try
			{
				// No record list is passed here, unlike the other overloads, so the request
				// carries only the flags and this instance's ID.
				result = Provider.AssignerService.NotifyAssignedSubjects( new decimal(-1), sendEmail, incSubj, incSurv, null, (int)eOpVector.OnlyForNotified, this.ID );
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While notifiying", ex);
			}

			return result;
		}

		#endregion

		#region Base Methods

		public override bool Equals(object obj)
		{
			// Two wrappers are equal when their IDs match, even if they wrap different store
			// records; otherwise the base comparison decides.
			InstanceImpl compare = obj as InstanceImpl;

			if(compare != null && compare.ID == this.ID)
			{
				return true;
			}

			// else, IDs don't match
			return base.Equals (obj);
		}
		
		public override int GetHashCode()
		{
			// Hashes the same ID that Equals compares, so wrappers that are equal by ID hash
			// alike.
			return mInstanceSInt.ID.GetHashCode();
		}

		#endregion

		#region ICSTGSavable Members

		public bool Saved
		{
			get { throw new STGAPINotImplException(); }
		}

		public bool Save()
		{
			throw new STGAPINotImplException();
		}

		#endregion

		#region IUDFContainer Members

		public IUDFValue GetUDFValue( string inUDFName )
		{
			// Looks up this instance's UDF values by its store ID and then the named field; a null
			// lookup returns null instead of a wrapper.
			UserDefinedFields.UDFValue val = mSurveyImpl.UDFObjectSet.GetInstanceValues(mInstanceSInt.ID)[inUDFName];
			return val!=null?new UDFValueImpl(val):null;
		}

		#endregion
	}

	#endregion

	#region Web Instance Impl

	/// <summary>
	/// Summary description for WebInstanceImpl.
	/// </summary>
	internal class WebInstanceImpl : BaseObject, IWebInstance
	{
		protected WebInstanceProp mWebPropLog;
		protected BrandImpl mBrand;

		protected InstanceImpl mInstanceImpl;
		
		public WebInstanceImpl(InstanceImpl inInstance, DataSet inDS) : base(inInstance)
		{
			mInstanceImpl = inInstance;

			// The DataSet is loaded into a WebInstanceProps log for this instance ID, and only its
			// first row is kept.
			WebInstanceProps web = new WebInstanceProps( inInstance.ID );
			web.LoadFromDataSet(inDS);
			mWebPropLog = web[0];
		}

		public WebInstanceImpl(InstanceImpl inInstance, WebInstanceProp inProp) : base(inInstance)
		{
			mWebPropLog = inProp;
			mInstanceImpl = inInstance;
		}

		#region IWebInstance Members

		public string FinishPage
		{
			get	{ return mWebPropLog.FinishPage;	}
		}

		public bool ShowCancel
		{
			get	{ return mWebPropLog.ShowCancel; }
		}

		public string NonActivePage
		{
			get { return mWebPropLog.NonActivePage; }
		}

		public string ErrorPage
		{
			get { return mWebPropLog.ErrorPage; }
		}

		public string CancelPage
		{
			get { return mWebPropLog.CancelPage; }
		}

		public string FilterPage
		{
			get { return mWebPropLog.FilterPage; }
		}

		public string AlreadyConductedPage
		{
			get { return mWebPropLog.AlreadyConductedPage; }
		}


		public IBrand Brand
		{
			get 
			{ 
				// Fetched once and cached; a failed fetch leaves mBrand null, so the next read
				// tries again, and the error comes back wrapped as STGAPIServerError.
				if (mBrand == null)
				{
					try
					{
						DataSet ds = Provider.DBMainService.GetBrands(mWebPropLog.BrandID);

						Brands log = new Brands();
						log.LoadFromDataSet(ds);
						mBrand = new BrandImpl(this, log[0]);
					}
					catch(Exception ex)
					{
						throw new STGAPIServerError("While retrieving Brand", ex);
					}
				}

				return mBrand; 
			}
		}

		public string URL
		{
			get	{ return mWebPropLog.FullUrl;	}
		}

		public bool ShowHomeEnd
		{
			get	{ return mWebPropLog.ShowHomeEnd; }
		}

		public eWebPositionFormat PositionFormat
		{
			get	{ return (eWebPositionFormat)mWebPropLog.PositionFormat; }
		}

		public string CreateLink(ISubject inSubject)
		{
			return CreateLink(inSubject.Ticket);
		}

		public string CreateLink(string inTicket)
		{
			// FullUrl is joined to the page name with no separator added, and the ticket is
			// inserted as given, without URL escaping.
			return string.Format("{0}Survey.aspx?Ticket={1}", mWebPropLog.FullUrl, inTicket);
		}

		#endregion

		#region IBasePlatformInstance Members

		public IInstance Instance
		{
			get { return mInstanceImpl; }
		}

		#endregion
	}

	#endregion

	#region Instance Stats Impl

	/// <summary>
	/// Summary description for InstanceStatsImpl.
	/// </summary>
	internal class InstanceStatsImpl : BaseObject, IInstanceStatistics
	{
		protected InstanceImpl mInstanceImpl;
		protected ExecutesSummary mExecSummary;

		public InstanceStatsImpl(InstanceImpl inInstance) : base(inInstance)
		{
			// The summary is fetched in the constructor, so creating statistics makes a service
			// call and can throw STGAPIServerError; every counter reads this snapshot until the
			// next Refresh.
			mInstanceImpl = inInstance;
			Refresh();
		}

		#region IInstanceStatistics Members

		public int NotStartedAssigned
		{
			get { return mExecSummary.NotStarted; }
		}

		public int CompletedAssigned
		{
			get { return mExecSummary.Completed; }
		}

		public int Assigned
		{
			get	{ return mExecSummary.Assigned;	}
		}

		public int FilteredTotal
		{
			// Totals add the anonymous and assigned counts. Example: AnonymCompletedFiltered 2 and
			// CompletedFiltered 3 give 5.
			get { return mExecSummary.AnonymCompletedFiltered + mExecSummary.CompletedFiltered; }
		}

		public int CompletedAnonymous
		{
			get { return mExecSummary.AnonymCompleted; }
		}

		public IInstance Instance
		{
			get { return mInstanceImpl; }
		}

		public int FilteredAssigned
		{
			get { return mExecSummary.CompletedFiltered;	}
		}

		public int InProgressTotal
		{
			get { return mExecSummary.AnonymPartial + mExecSummary.Partial;	}
		}

		public int InProgressAnonymous
		{
			get { return mExecSummary.AnonymPartial; }
		}

		public int FilteredAnonymous
		{
			get { return mExecSummary.AnonymCompletedFiltered; }
		}

		public void Refresh()
		{
			try
			{
				// If the call throws, mExecSummary is not assigned, so the previous snapshot
				// stays.
				mExecSummary = Provider.DBMainService.GetExecutesSummary(mInstanceImpl.ID);
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While refreshing Instance execute summary ", ex);
			}
		}

		public int CompletedTotal
		{
			get { return mExecSummary.AnonymCompleted + mExecSummary.Completed; }
		}

		public int InProgressAssigned
		{
			get { return mExecSummary.Partial; }
		}

		public int NotStartedTotal
		{
			// Reads the same NotStarted field as NotStartedAssigned.
			get	{ return mExecSummary.NotStarted; }
		}
		
		public int MailOpen
		{
			get { return mExecSummary.MailOpen; }
		}

		#endregion
	}

	#endregion
}
