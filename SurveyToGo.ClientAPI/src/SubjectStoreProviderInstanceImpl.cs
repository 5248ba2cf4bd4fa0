/*
 * Wraps a subject store provider instance record from the active-management service and lets
 * callers reach its subject stores and their subjects through the Assigner service.
 * SubjectStoreProviderInstanceImpl reads its values from the ActiveDll record and builds its
 * SubjectStoreProviderImpl only on first use. GetSubStores fetches the store list for the instance
 * ID and hands it to SubjectStoresImpl. Its SubjectStoreCreator turns each STGSubStore into a
 * SubjectStoreImpl tied back to this instance. A SubjectStoreImpl queries subjects by passing both
 * the instance ID and its own store ID to GetStoreSubjects.
 */
using System;

using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.ActiveMng;
using SurveyToGo;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Creator for SubjectStoreProviderInstance
    /// </summary>
    class SubjectStoreProviderInstanceCreator : ObjectCreatorBase
    {
        /// <summary>
        /// mBaseObject is inherited from ObjectCreatorBase; nothing in this class assigns it.
        /// </summary>
        public override object Create(object inObject) 
        {
            return new SubjectStoreProviderInstanceImpl(mBaseObject, (ActiveDll)inObject); 
        }
    }

    /// <summary>
    /// SubjectStoreProviderInstanceImpl - Actual implementation of ISubjectStoreProviderInstance.
    /// </summary>
    class SubjectStoreProviderInstanceImpl : BaseObject, ISubjectStoreProviderInstance 
    {
        public SubjectStoreProviderInstanceImpl(BaseObject inObj,
            ActiveDll inActiveDll) : base(inObj)
        {
            mActiveDllWS = inActiveDll;
            // A null InitValues is replaced with an empty array inside the wire record itself, so
            // ParameterValues never returns null.
            if (null == mActiveDllWS.InitValues) mActiveDllWS.InitValues = new string [0];
        }

        SubjectStoreProviderImpl mProvider = null;
        ActiveDll               mActiveDllWS = null;  

        #region ISubjectStoreProviderInstance Members

        public string Description
        {
            get { return mActiveDllWS.Description; }
        }

        public string[] ParameterValues
        {
            get 
            {
                // Returns the wire record's own array, so changing its elements changes the
                // record.
                return mActiveDllWS.InitValues; 
            }
        }

        public int ID
        {
            get { return mActiveDllWS.ID; }
        }

        /// <summary>
        /// Calls the service on every call, and returns null rather than an empty collection when
        /// the service returns no array.
        /// </summary>
        public SurveyToGo.ClientInterface.Subjects.ISubjectStores GetSubStores()
        {
            ISubjectStores retStores = null;
            SurveyToGo.WebServices.Services.Assigner.STGSubStore[] subStores =
                Provider.AssignerService.GetSubStores(ID);
            if (null != subStores) 
            {
                retStores = new SubjectStoresImpl(this, subStores);
            }

            return retStores;
        }

        public ISubjectStoreProvider StoreProvider
        {
            get 
            {
                // Created once from the record's Dll value and cached for later calls.
                if (null == mProvider) 
                {
                    mProvider = new SubjectStoreProviderImpl(this, mActiveDllWS.Dll);
                }
                return mProvider; 
            }
        }

        public string Name
        {
            get { return mActiveDllWS.Name; }
        }

        #endregion
    }

    /// <summary>
    /// SubjectStoresImpl - Implementaiton of the ISubjectStores enum holder.
    /// </summary>
    class SubjectStoresImpl : EnumBaseImpl, ISubjectStores 
    {
        /// <summary>
        /// Both fields are assigned before InitBase runs; CreateBaseCreator reads
        /// mProviderInstanceImpl.
        /// </summary>
        public SubjectStoresImpl(SubjectStoreProviderInstanceImpl inProviderInstanceImpl,
            SurveyToGo.WebServices.Services.Assigner.STGSubStore[] inSubStores) : base(inProviderInstanceImpl)
        {
            mProviderInstanceImpl = inProviderInstanceImpl;
            mSource = inSubStores;
            InitBase();
        }

        /// <summary>
        /// Supplies the creator that turns each STGSubStore into a SubjectStoreImpl linked to this
        /// provider instance.
        /// </summary>
        protected override ObjectCreatorBase CreateBaseCreator()
        {
            return new SubjectStoreCreator(mProviderInstanceImpl);
        }

        #region ISubjectStores Members

        public ISubjectStore this[int idx]
        {
            // The as cast yields null if the stored item is not an ISubjectStore.
            get { return GetAt(idx) as ISubjectStore; }
        }

        public ISubjectStore this[string inID]
        {
            get {
                return null;
            }
        }

        #endregion

        SubjectStoreProviderInstanceImpl mProviderInstanceImpl = null;
    }

    /// <summary>
    /// SubjectStoreCreator - Creator for SubjectStoreImpl
    /// </summary>
    class SubjectStoreCreator : ObjectCreatorBase
    {
        /// <summary>
        /// Only the provider instance is set here; the parent passed to each SubjectStoreImpl is
        /// the inherited mBaseObject.
        /// </summary>
        public SubjectStoreCreator(SubjectStoreProviderInstanceImpl inProviderInstanceImpl) 
        {
            mProviderInstanceImpl = inProviderInstanceImpl;
        }

        public override object Create(object inObject) 
        {
            return new SubjectStoreImpl(mBaseObject, mProviderInstanceImpl, (SurveyToGo.WebServices.Services.Assigner.STGSubStore)inObject); 
        }

        SubjectStoreProviderInstanceImpl mProviderInstanceImpl = null;
    }

    /// <summary>
    /// SubjectStoreImpl - Actual implementation of a ISubjectStore.
    /// </summary>
    class SubjectStoreImpl : BaseObject, ISubjectStore 
    {
        public SubjectStoreImpl(BaseObject inObj,
            SubjectStoreProviderInstanceImpl inProviderInstanceImpl, SurveyToGo.WebServices.Services.Assigner.STGSubStore inStore) : base(inObj)
        {
            mStore = inStore;
            mProviderInstanceImpl = inProviderInstanceImpl;
        }

        #region ISubjectStore Members

        public SurveyToGo.ClientInterface.Subjects.ISubjectStoreProviderInstance StoreProviderInstance
        {
            get { return mProviderInstanceImpl; }
        }

        internal SurveyToGo.WebServices.Services.Assigner.STGSubStore SubStoreWS
        {
            get { return mStore; }
        }

        internal string NameColName
        {
            get { return mStore.NameColName; }
        }

        public string ID
        {
            // ID and Name are read from the wire store.
            get { return mStore.SubStoreID; }
        }

        public string Name
        {
            get { return mStore.Name; }
        }

        public IStoreSubjects GetSubjects()
        {
            // The instance ID and the store ID are sent as strings, together with the fixed
            // decimal -1 and false arguments.
            System.Data.DataSet dataSet =
                Provider.AssignerService.GetStoreSubjects(new System.Decimal(-1),
                mProviderInstanceImpl.ID.ToString(), ID.ToString(), false);

            // Only the first table of the returned DataSet is used; Select() with no arguments
            // returns all of its rows.
            return new StoreSubjectsImpl(this, dataSet.Tables[0].Select());
        }

        /// <summary>
        /// Both out indexes start at -1 and stay -1 unless the matching column is found below.
        /// </summary>
        public System.Data.DataTable GetSubjectsTable(out int outUserUniqueColIdx, out int outUserNameColIdx)
        {
            outUserNameColIdx = -1;
            outUserUniqueColIdx = -1;

            System.Data.DataSet dataSet =
                Provider.AssignerService.GetStoreSubjects(new System.Decimal(-1),
                mProviderInstanceImpl.ID.ToString(), ID.ToString(), false);

            System.Data.DataTable data = dataSet.Tables[0];

            //
            // Get the name column
            System.Data.DataColumn nameColumn = data.Columns[NameColName];
            // The string indexer of DataColumnCollection returns null for an unknown name, so a
            // table without a NameColName column leaves the name index at -1.
            if (null != nameColumn) outUserNameColIdx = nameColumn.Ordinal;

            //
            // Get the primary key
            outUserUniqueColIdx = data.PrimaryKey[0].Ordinal;

            return data;
        }
        #endregion

        SurveyToGo.WebServices.Services.Assigner.STGSubStore mStore = null;
        SubjectStoreProviderInstanceImpl mProviderInstanceImpl = null;
    }
}
