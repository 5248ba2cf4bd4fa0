/*
 * Exposes an array of surveyor sync wire records as a read-only ISurveyorSync collection, wrapping
 * each record in a SurveyorSyncImpl only when it is first asked for. SurveyorSyncsImpl keeps the
 * wire array and a parallel cache array of the same length, which InitImpl allocates lazily. The
 * indexer, Count and GetEnumerator each call InitImpl first. GetEnumerator hands the wire array,
 * the SurveyorSyncCreator and that cache to ArrayEnum. SurveyorSyncImpl passes each property
 * straight through to its wire record.
 */
using System;
using System.Collections;

using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// SurveyorSyncsImpl - Implementaiton of the ISurveyorSyncs enum holder.
    /// </summary>
    class SurveyorSyncsImpl : BaseObject, ISurveyorSyncs
    {
        /// <summary>
        /// inSurveyorSyncs must not be null, because InitImpl reads its Length on the first
        /// indexer, Count or enumerator call.
        /// </summary>
        public SurveyorSyncsImpl(BaseObject inObj, SurveyorSyncWire[] inSurveyorSyncs)
            :base(inObj)
        {
            mSurveyorSyncsWS = inSurveyorSyncs;
            mSurveyorSynvCreator = new SurveyorSyncCreator(this);
        }

        #region ISurveyors Members

        /// <summary>
        /// Wraps the record on first access and returns the cached wrapper afterwards; an index
        /// outside 0..Count-1 throws IndexOutOfRangeException from the array.
        /// </summary>
        public ISurveyorSync this[int idx]
        {
            get { InitImpl(); return GetAt(idx); }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public int Count
        {
            // Equals the wire array length, since InitImpl sizes the cache from it.
            get { InitImpl(); return mSurveyorSyncs.Length; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // IsSynchronized is false and SyncRoot is null, so callers sharing this collection
            // across threads have to lock on an object of their own.
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            InitImpl();

            Array src;
            if (null != mSurveyorSyncsWS) src = mSurveyorSyncsWS; else src = mSurveyorSyncs;
            // The creator field is assigned in the constructor.
            return new ArrayEnum(src, mSurveyorSynvCreator, 
                mSurveyorSyncs);
        }

        #endregion

        protected void InitImpl()
        {
            if (null == mSurveyorSyncs) mSurveyorSyncs = 
                    new SurveyorSyncImpl[mSurveyorSyncsWS.Length];
        }

        /// <summary>
        /// Assumes InitImpl has run. A null slot means no wrapper has been built yet, so one is
        /// created and stored, and later calls for the same index return that same instance.
        /// </summary>
        protected SurveyorSyncImpl GetAt(int inIdx)
        {
            SurveyorSyncImpl retVal = null;
            if (null == (retVal = mSurveyorSyncs[inIdx]))
            {
                retVal = mSurveyorSyncs[inIdx] = 
                    new SurveyorSyncImpl(this, mSurveyorSyncsWS[inIdx]); 
            }

            return retVal;
        }

        /// <summary>
        /// The Surveyor sync objects wrapper array.
        /// </summary>
        SurveyorSyncWire [] mSurveyorSyncsWS = null;

        /// <summary>
        /// Holds references for SurveyorSyncImpl.
        /// </summary>
        SurveyorSyncImpl[] mSurveyorSyncs = null;

        /// <summary>
        /// Surveyor sync creator.
        /// </summary>
        SurveyorSyncCreator mSurveyorSynvCreator = null;
    }

    /// <summary>
    /// SurveyorSyncCreator - Creator for SurveyorSyncImpl
    /// </summary>
    class SurveyorSyncCreator : ObjectCreatorBase
    {
        /// <summary>
        /// mBaseObject is inherited from ObjectCreatorBase, and Create passes it as the parent of
        /// every SurveyorSyncImpl it builds.
        /// </summary>
        public SurveyorSyncCreator(BaseObject inObj)
        {
            mBaseObject = inObj;
        }

        public override object Create(object inObject)
        {
            return new SurveyorSyncImpl(mBaseObject, (SurveyorSyncWire)inObject);
        }
    }

    /// <summary>
    /// SurveyorSyncImpl - Actual implementation of a ISurveyorSync.
    /// </summary>
    class SurveyorSyncImpl : BaseObject, ISurveyorSync
    {
        /// <summary>
        /// Keeps the wire record by reference, and every property below reads from it on each
        /// access.
        /// </summary>
        public SurveyorSyncImpl(BaseObject inObj, SurveyorSyncWire inSurveyorSync) : base(inObj)
        {
            mSurveyorSyncWS = inSurveyorSync;
        }

        #region ISurveyor Members

        public string UserId
        {
            get { return mSurveyorSyncWS.UserID; }
        }

        public string OrgID
        {
            get { return mSurveyorSyncWS.OrgID; }
        }

        public DateTime SyncDate
        {
            get { return mSurveyorSyncWS.SyncDate; }
        }

        public string Ticket
        {
            get { return mSurveyorSyncWS.Ticket; }
        }

        public int BlockCount
        {
            get { return mSurveyorSyncWS.BlockCount; }
        }

        public bool Completed
        {
            get { return mSurveyorSyncWS.Completed; }
        }

        public string SyncData
        {
            get { return mSurveyorSyncWS.SyncData; }
        }

        #endregion

        /// <summary>
        /// The wire structure.
        /// </summary>
        SurveyorSyncWire mSurveyorSyncWS = null;
    }
}
