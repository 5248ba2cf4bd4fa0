/*
 * Holds survey search criteria set through plain properties and turns them into other filter
 * forms. Each criterion has an unset value: an empty string, a null array, zero flags, -1 for the
 * external system or int.MinValue for the location store. Clear puts every field back to that
 * value. GetWireFilter copies the criteria into a wire object and raises a mask bit only for those
 * that differ from their unset value, while GetFilter copies them onto a search filter created by
 * a given store. Filter checks a single survey locally against the name and deleted criteria only.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
    #region SurveyFilterImpl

    internal class SurveyFilterImpl : ISurveyFilter
    {
        private eFilter mDeletedCriteria;
        private eFilter mSealedCriteria;
        private string mNameCriteria = string.Empty;
        private string mClientData = string.Empty;
        private string[] mClientDatas;
        private eSurveyFilterFlags mFlags;
        private eSurveyFilterFlags mNotFlags;
        private Guid[] mSurveys;
        private int[] mFolders;
        /// <summary>
        /// -1 cast to the enum marks that no external system is chosen; both conversion methods
        /// test for it.
        /// </summary>
        private eExternalSystem mExternalSystem = (eExternalSystem)(-1);
        /// <summary>
        /// int.MinValue marks that no location store is chosen.
        /// </summary>
        private int mLocationStoreID = int.MinValue;
        private eSrvMode[] mModes;

        public string ToXml()
        {
            throw new STGAPINotImplException();
        }

        public void LoadFromXML(string inXML)
        {
            throw new STGAPINotImplException();
        }

        /// <summary>
        /// Returns true when the survey fails the criteria: either a set name differs ignoring
        /// case, such as "Poll" against "Census", or FilterHelper rejects the survey's deleted
        /// state under mDeletedCriteria. A survey named "poll" passes a name of "Poll".
        /// </summary>
        public bool Filter(ISurveyStoreSurvey inSurvey)
        {
            return ((mNameCriteria != string.Empty && string.Compare(inSurvey.Name, mNameCriteria, true) != 0) ||
                    (!FilterHelper.ShouldInclude(mDeletedCriteria, inSurvey.Deleted)));
        }

        public eFilter Deleted
        {
            get { return mDeletedCriteria; }
            set { mDeletedCriteria = value; }
        }

        public eFilter Sealed
        {
            get { return mSealedCriteria; }
            set { mSealedCriteria = value; }
        }

        public string SurveyName
        {
            get { return mNameCriteria; }
            set { mNameCriteria = value; }
        }

        public string ClientData
        {
            get { return mClientData; }
            set { mClientData = value; }
        }

        public string[] ClientDatas
        {
            get { return mClientDatas; }
            set { mClientDatas = value; }
        }

        public eSurveyFilterFlags Flags
        {
            get { return mFlags; }
            set { mFlags = value; }            
        }

        public eSurveyFilterFlags NotFlags
        {
            get { return mNotFlags; }
            set { mNotFlags = value; }
        }

        public eExternalSystem ExternalSystem
        {
            get { return mExternalSystem; }
            set { mExternalSystem = value; }
        }

        public Guid[] SurveyIDs
        {
            get { return mSurveys; }
            set { mSurveys = value; }
        }

        public int[] FolderIDs
        {
            get { return mFolders; }
            set { mFolders = value; }
        }

        public int LocationStoreID
        {
            get { return mLocationStoreID; }
            set { mLocationStoreID = value; }
        }

        public eSrvMode[] Modes
        {
            get { return mModes; }
            set { mModes = value; }
        }

        /// <summary>
        /// Restores the same unset values that the field initializers give, so GetWireFilter adds
        /// no mask bits for a cleared filter.
        /// </summary>
        public void Clear()
        {
            mDeletedCriteria = 0;
            mSealedCriteria = 0;
            mNameCriteria = string.Empty;
            mClientData = string.Empty;
            mClientDatas = null;
            mSurveys = null;
            mFlags = 0;
            mNotFlags = 0;
            mFolders = null;
            mExternalSystem = (eExternalSystem)(-1);
            mLocationStoreID = int.MinValue;
            mModes = null;
        }

        internal SurveyFilterWire GetWireFilter()
        {
            SurveyFilterWire wireFilter = new SurveyFilterWire();

            wireFilter.ClientData = this.mClientData;
            // Each value is copied whether set or not, and only the mask tells set ones apart;
            // null and empty both count as unset here, so a filter with only SurveyName set gets
            // just the Name bit.
            wireFilter.Mask |= (this.mClientData != null && this.mClientData != string.Empty ? eSurveyFilterMask.ClientData : 0);

            wireFilter.ClientDatas = this.mClientDatas;
            wireFilter.Mask |= (this.mClientDatas != null ? eSurveyFilterMask.ClientDatas : 0);

            wireFilter.ExternalSystem = (int)this.mExternalSystem;
            wireFilter.Mask |= ((int)this.mExternalSystem != -1 ? eSurveyFilterMask.ExternalSystem : 0);

            wireFilter.Flags = (uint)this.mFlags;
            wireFilter.Mask |= (this.mFlags != 0 ? eSurveyFilterMask.Flags : 0);

            wireFilter.NotFlags = (uint)this.mNotFlags;
            wireFilter.Mask |= (this.mNotFlags != 0 ? eSurveyFilterMask.NotFlags : 0);

            wireFilter.FolderIDs = this.mFolders;
            wireFilter.Mask |= (this.mFolders != null ? eSurveyFilterMask.FolderIDs : 0);

            wireFilter.Name = this.mNameCriteria;
            wireFilter.Mask |= (mNameCriteria != null && this.mNameCriteria != string.Empty ? eSurveyFilterMask.Name : 0);            

            wireFilter.SurveyIDs = this.mSurveys;
            wireFilter.Mask |= (this.mSurveys != null ? eSurveyFilterMask.SurveyIDs : 0);            

            // Unlike the fields above, LocationStoreID is copied only when it is set.
            if (mLocationStoreID != int.MinValue)
            {
                wireFilter.Mask |= eSurveyFilterMask.LocationStoreID;
                wireFilter.LocationStoreID = mLocationStoreID;
            }

            int[] arrModes = null;

            // Each mode goes through byte before widening to int, so the wire carries the enum's
            // numeric value in the 0 to 255 range; an empty but non-null array still sets the
            // Modes bit.
            if (mModes != null)
            {
                arrModes = new int[mModes.Length];

                for (int i = 0; i < mModes.Length; i++)
                {
                    arrModes[i] = (byte)mModes[i];
                }
            }

            if (arrModes != null)
            {
                wireFilter.Mask |= eSurveyFilterMask.Modes;
                wireFilter.Modes = arrModes;
            }

            return wireFilter;
        }

        /// <summary>
        /// The same criteria as GetWireFilter, put on the store's own search filter.
        /// </summary>
        internal ISurveySearchFilter GetFilter(ISurveyStore inStore)
        {
            // The store decides which concrete filter type is created.
            ISurveySearchFilter searchFilter = inStore.CreateSurveySearchFilter();
            SurveyToGo.Storing.WebService.SurveySearchFilterImpl wsFilter = searchFilter as SurveyToGo.Storing.WebService.SurveySearchFilterImpl;
            // Criteria other than survey IDs are copied only when the store returned the
            // web-service filter type; with any other type, only SurveyIDs is set.
            if (wsFilter != null)
            {
                wsFilter.Name = this.mNameCriteria;
                wsFilter.ClientData = this.mClientData;
                wsFilter.ClientDatas = this.mClientDatas;
                wsFilter.Flags = (uint)this.mFlags;
                wsFilter.NotFlags = (uint)this.mNotFlags;
                // The external system is assigned only when it is set, so the search filter keeps
                // its own default otherwise; LocationStoreID is copied even when it is
                // int.MinValue.
                if ((int)this.mExternalSystem != -1)
                    wsFilter.ExternalSystem = (SurveyToGo.ServerClientEnums.eExternalSystems)this.mExternalSystem;
                wsFilter.FolderIDs = this.mFolders;
                wsFilter.LocationStoreID = this.mLocationStoreID;
                // Each mode is cast to eSurveyMode by its numeric value.
                if (mModes != null)
                    wsFilter.Modes = Array.ConvertAll(mModes, delegate(eSrvMode inMode) { return (eSurveyMode)inMode; });
            }
            searchFilter.SurveyIDs = this.mSurveys;
            return searchFilter;
        }
    }

    #endregion
}
