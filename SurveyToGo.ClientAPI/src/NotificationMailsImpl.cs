/*
 * Exposes an instance's notification mail settings through the client interface.
 * NotificationMailsImpl loads the instance's notify infos from the assigner service once, in its
 * constructor. It wraps each entry in a NotificationMailImpl only when the entry is first reached
 * by index, ID, type or enumeration, and keeps the wrappers in an array parallel to the loaded
 * list. NotificationMailImpl is a read-only view of one entry that lazily loads its brand and
 * sends notifications through the assigner service. Server failures are rethrown as
 * STGAPIServerError.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.ClientAPI
{
    internal class NotificationMailsImpl : BaseObject , SurveyToGo.ClientInterface.Instances.INotificationMails
    {
        NotifyInfos mInfosLog;
        /// <summary>
        /// Wrapper cache parallel to mInfosLog: slot i stays null until GetAt(i) builds it.
        /// InitImpl allocates it, so each reader calls InitImpl first.
        /// </summary>
        NotificationMailImpl[] mInfoImpl;

        /// <summary>
        /// Factory handed to the enumerator for building wrappers from NotifyInfo entries.
        /// </summary>
        NotificationMailCreator mCreator;
        InstanceImpl mInstanceImpl;

        #region Public Methods
        /// <summary>
        /// The notify infos are fetched here, so a server error surfaces from the constructor as
        /// STGAPIServerError. Later reads use the loaded list without further server calls.
        /// </summary>
        public NotificationMailsImpl(InstanceImpl inInstance) : base(inInstance)
        {
            try
            {
                mInstanceImpl = inInstance;

                System.Data.DataSet lData = Provider.AssignerService.GetInstanceNotifyInfos(mInstanceImpl.ID);

                mInfosLog = new NotifyInfos(mInstanceImpl.ID);

                mInfosLog.LoadFromDataSet(lData);
            }
            catch (Exception e)
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While retrieving notify infos", e);
            }
            // SetBase binds the creator to this collection before any enumeration uses it.
            mCreator = new NotificationMailCreator(mInstanceImpl);
            mCreator.SetBase(this);
        }
        #endregion
        #region ISTGListLogin Members
        /// <summary>
        /// Linear search by notify info ID that stops at the first match and returns null when
        /// nothing matches. Each slot it passes gets its wrapper built and cached.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.INotificationMail this[decimal id]
        {
            get
            {
                NotificationMailImpl lRetVal = null;
                InitImpl();

                int lLength = mInfoImpl.Length;
                for (int i = 0; lRetVal == null && i < lLength; i++)
                {
                    NotificationMailImpl lInfo = GetAt(i);
                    if (lInfo.ID == id)
                    {
                        lRetVal = lInfo;
                    }
                }
                return lRetVal;
            }
        }

        /// <summary>
        /// Returns the first entry. With no entries the wrapper array has zero length, and GetAt(0)
        /// throws IndexOutOfRangeException.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.INotificationMail GetDefualt()
        {
            InitImpl();
            return GetAt(0);
        }
        /// <summary>
        /// Same search as the indexer but matches on Type, so the first entry of that type wins,
        /// and null comes back when none has it.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.INotificationMail GetByType(SurveyToGo.ClientInterface.Instances.eNotificationMailType inType)
        {
            NotificationMailImpl lRetVal = null;
            InitImpl();

            int lLength = mInfoImpl.Length;
            for (int i = 0; lRetVal == null && i < lLength; i++)
            {
                NotificationMailImpl lInfo = GetAt(i);
                if (lInfo.Type == inType)
                {
                    lRetVal = lInfo;
                }
            }
            return lRetVal;
        }

        #endregion
        #region ISTGEnumBase Members
        public bool IsSynchronized
        {
            get { return false; }
        }
        public int Count
        {
            get
            {
                InitImpl();
                return mInfosLog.Count;
            }
        }

        public void CopyTo(Array array, int index)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public object SyncRoot
        {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The enumerator receives the loaded list, its count, the creator and the same wrapper
        /// array that GetAt fills.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            InitImpl();
            return new ArrayEnum(mInfosLog, mInfosLog.Count, mCreator, mInfoImpl);
        }
        #endregion
        /// <summary>
        /// Allocated once and sized to the list loaded in the constructor; the list is never
        /// reloaded afterwards.
        /// </summary>
        protected void InitImpl()
        {
            //create internal implemenadon objects array
            if (mInfoImpl == null)
            {
                mInfoImpl = new NotificationMailImpl[mInfosLog.Count];
            }
        }

        /// <summary>
        /// Builds the wrapper for slot inIdx on first access and reuses it afterwards, so repeated
        /// lookups return the same object. InitImpl must have run first.
        /// </summary>
        protected NotificationMailImpl GetAt(int inIdx)
        {
            NotificationMailImpl lRetVal;
            if ((lRetVal = mInfoImpl[inIdx]) == null)
            {
                lRetVal = mInfoImpl[inIdx] = new NotificationMailImpl(mInfosLog[inIdx], mInstanceImpl);
            }
            return lRetVal;
        }
    }

    /// <summary>
    /// Builds NotificationMailImpl wrappers for the instance it was created with. Create casts its
    /// argument to NotifyInfo, so any other type throws InvalidCastException.
    /// </summary>
    internal class NotificationMailCreator : ObjectCreatorBase
    {
        InstanceImpl mInstanceImpl;

        public NotificationMailCreator(InstanceImpl inInstance)
        {
            mInstanceImpl = inInstance;
        }
        #region ObjectCreatorBase Members

        public override object Create(object inObject)
        {
            return new NotificationMailImpl((NotifyInfo)inObject, mInstanceImpl);
        }

        #endregion
    }

    /// <summary>
    /// Exposes one NotifyInfo through INotificationMail; the text properties read straight from it.
    /// </summary>
    internal class NotificationMailImpl : BaseObject, SurveyToGo.ClientInterface.Instances.INotificationMail
    {
        NotifyInfo mInfoLog;
        BrandImpl mBrand;
        InstanceImpl mInstanceImpl;

        public NotificationMailImpl(NotifyInfo inInfo, InstanceImpl inInstance) : base(inInstance)
        {
            mInfoLog = inInfo;
            mInstanceImpl = inInstance;
        }

        #region ISTGEmailMessage Members

        public string BCC
        {
            get
            {
                return mInfoLog.BCC;
            }
        }

        public string Message
        {
            get
            {
                return mInfoLog.Message;
            }

        }

        public bool HTML
        {
            get
            {
                return mInfoLog.IsHTML;
            }
        }

        public string LinkText
        {
            get
            {
                return mInfoLog.LinkText;
            }
        }

        public string From
        {
            get
            {
                return mInfoLog.From;
            }
        }
        public SurveyToGo.ClientInterface.Instances.IInstance Instance
        {
            get { return mInstanceImpl; }
        }

        public bool RTL
        {
            get
            {
                return mInfoLog.RTL;
            }
        }
        /// <summary>
        /// Loads the brand on first access by asking DBMainService for the entry's BrandID and
        /// taking the first row. A loaded brand is cached. A failure is rethrown as
        /// STGAPIServerError, and the load is tried again on the next access.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.IBrand Brand
        {
            get
            {
                if (mBrand == null)
                {
                    try
                    {
                        //ensure brand is loaded
                        System.Data.DataSet lData = Provider.DBMainService.GetBrands(mInfoLog.BrandID);
                        Brands lBrandsLog = new Brands();
                        lBrandsLog.LoadFromDataSet(lData);
                        mBrand = new BrandImpl(this, lBrandsLog[0]);

                    }
                    catch (Exception e)
                    {
                        throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While retrieving NotifyInfo Brand", e);
                    }
                }
                return mBrand;
            }
        }

        public string Name
        {
            get
            {
                return mInfoLog.Name;
            }
        }

        public string ReportTo
        {
            get
            {
                return mInfoLog.ReportTo;
            }
        }

        public string Subject
        {
            get
            {
                return mInfoLog.Subject;
            }
        }

        public string CC
        {
            get
            {
                return mInfoLog.CC;
            }
        }

        public decimal ID
        {
            get
            {
                return mInfoLog.NotifyInfoID;
            }
        }
        /// <summary>
        /// Casts the stored numeric type straight to the interface enum, so the two numberings must
        /// match.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.eNotificationMailType Type
        {
            get { return (SurveyToGo.ClientInterface.Instances.eNotificationMailType)mInfoLog.Type; }
        }

        /// <summary>
        /// Notifies one subject with fixed options: quota results and all subjects on, survey
        /// results off. InstanceAssignmentImpl.PrepareRecord turns the subject into an
        /// AssignedSubject record, and the service's result is returned.
        /// </summary>
        public bool Notify(SurveyToGo.ClientInterface.Subjects.ISubject inSubject)
        {
            bool lRetVal = false;
            bool lWithSurveyResult = false;
            bool lWithQuotaResults = true;
            bool lAllSubjects = true;

            try
            {
                AssignedSubject lRecord = InstanceAssignmentImpl.PrepareRecord(inSubject);

                lRetVal = Provider.AssignerService.NotifyAssignedSubjects(this.ID, lWithSurveyResult, lWithQuotaResults, lAllSubjects, new AssignedSubject[] { lRecord }, 0, -1);
            }
            catch (Exception e)
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While notifiying", e);
            }

            return lRetVal;
        }

        /// <summary>
        /// Each flag is tested on its own, e.g. ViewSurveyResult | ToAllSubjects turns survey
        /// results and all subjects on and quota results off. Each subject in the list becomes one
        /// AssignedSubject record, and all records go in a single service call.
        /// </summary>
        public bool Notify(SurveyToGo.ClientInterface.Subjects.ISubjectList inSubjectList, SurveyToGo.ClientInterface.Instances.eNotificationType inFlags)
        {
            bool lRetVal = false;
            bool lWithSurveyResult = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ViewSurveyResult) != 0;
            bool lWithQuotaResults = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ViewQuotaResult) != 0;
            bool lAllSubjects = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ToAllSubjects) != 0;


            try
            {
                System.Collections.ArrayList lRecords = new System.Collections.ArrayList();

                foreach (SurveyToGo.ClientInterface.Subjects.ISubject lSubject in inSubjectList.GetSubjects())
                {
                    lRecords.Add(InstanceAssignmentImpl.PrepareRecord(lSubject));
                }
                // ArrayList.ToArray with the element type gives the typed AssignedSubject[] that
                // the service call takes.
                AssignedSubject[] lAssignedSubs = (AssignedSubject[])lRecords.ToArray(typeof(AssignedSubject));

                lRetVal = Provider.AssignerService.NotifyAssignedSubjects(this.ID, lWithSurveyResult, lWithQuotaResults, lAllSubjects, lAssignedSubs, 0, -1);


            }
            catch (Exception e)
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While notifiying", e);
            }

            return lRetVal;

        }

        /// <summary>
        /// Handles the flags the same way, but sends no subject records: null is passed in their
        /// place.
        /// </summary>
        public bool Notify(SurveyToGo.ClientInterface.Instances.eNotificationType inFlags)
        {
            bool lRetVal = false;
            bool lWithSurveyResult = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ViewSurveyResult) != 0;
            bool lWithQuotaResults = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ViewQuotaResult) != 0;
            bool lAllSubjects = (inFlags & SurveyToGo.ClientInterface.Instances.eNotificationType.ToAllSubjects) != 0;
            try
            {

                lRetVal = Provider.AssignerService.NotifyAssignedSubjects(this.ID, lWithSurveyResult, lWithQuotaResults, lAllSubjects, null, 0, -1);
            }
            catch (Exception e)
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While notifiying", e);
            }

            return lRetVal;

        }
        #endregion
    }
}
