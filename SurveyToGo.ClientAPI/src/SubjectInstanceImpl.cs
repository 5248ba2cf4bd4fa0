using System;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// One subject's execute of one instance. The instance and the subject are looked up from
	/// the execute record when they were not given.
	/// </summary>
	internal class SubjectInstanceImpl : BaseObject, ISubjectInstance
	{
		private ExecuteInfo		mExecInfoWS;
		private IInstance		mInstance;
		private ISubject		mSubject;

		public SubjectInstanceImpl(BaseObject inObj, IInstance inInstance, ISubject inSubject, ExecuteInfo inExecInfo)
			: base(inObj)
		{
			mInstance	= inInstance;
			mSubject	= inSubject;
			mExecInfoWS	= inExecInfo;
		}

		#region ISubjectInstance Members

		public IInstance Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = Provider.GetInstanceByID((int)mExecInfoWS.InstanceID);
				}
				return mInstance;
			}
		}

		public void LoadSubject()
		{
			if (mSubject == null)
			{
				mSubject = Provider.GetSubject(mExecInfoWS);
			}
		}

		public ISubject Subject
		{
			get
			{
				LoadSubject();
				return mSubject;
			}
		}

		public string Ticket
		{
			get { return mExecInfoWS.Ticket; }
		}

		/// <summary>
		/// The execute's status is a subject status: a result that is neither missing nor still
		/// with the surveyor counts as completed.
		/// </summary>
		public bool Compeleted
		{
			get
			{
				int status = mExecInfoWS.Completed;
				return status != (int)SurveyToGo.Logic.eSubjectStatus.None
					&& status != (int)SurveyToGo.Logic.eSubjectStatus.ObservationInProgress
					&& status != (int)SurveyToGo.Logic.eSubjectStatus.ReturnedToObserver;
			}
		}

		public bool Started
		{
			get { return mExecInfoWS.Completed != (int)SurveyToGo.Logic.eSubjectStatus.None; }
		}

		public bool Notified
		{
			get { return mExecInfoWS.NotifyCount > 0; }
		}

		public int NotifiedCount
		{
			get { return mExecInfoWS.NotifyCount; }
		}

		public string UserUnique
		{
			get { return mExecInfoWS.UserUnique; }
		}

		public string Name
		{
			get { return mExecInfoWS.UserName; }
		}

		public string SubjStoreID
		{
			get { return mExecInfoWS.SubjStoreID; }
		}

		public string SubSubjStoreID
		{
			get { return mExecInfoWS.SubSubjStoreID; }
		}

		public bool MailOpen
		{
			get { return mExecInfoWS.MailOpen; }
		}

		#endregion
	}
}
