/*
 * Read-only view of a location built from a StoreDesc service record. GetSOLoaction copies the
 * store's ID, name, last-modify date, description and deleted flag into private fields. The public
 * accessors expose these values and have no setters.
 */
namespace ALVATRA
{
    using System;
    using SurveyToGo.WebServices.Services.STGSubjStore;

    /// <summary>
    /// Represents a location.
    /// </summary>
    public class SOLocation
    {
        #region Private Variables

        int         mID;
        string      mDisplayName;
        DateTime    mLastModifyDate;
        string      mDescription;
        bool        mDeleted;
        #endregion

        public SOLocation()
        {
        }
        #region Public Accessors

        public bool Deleted
        {
            get { return this.mDeleted; }
        }

        public string Description
        {
            get { return this.mDescription; }
        }

        public DateTime LastModifyDate
        {
            get { return this.mLastModifyDate; }
        }

        public string DisplayName
        {
            get { return this.mDisplayName; }
        }

        public int ID
        {
            get { return this.mID; }
        }

        #endregion Public Accessors
        #region Internal Methods

        /// <summary>
        /// Writes the private fields directly because the properties are get-only. inLocation must
        /// be non-null, since its members are read without a check.
        /// </summary>
        internal static SOLocation GetSOLoaction(StoreDesc inLocation)
        {
            SOLocation lResult = new SOLocation();
            lResult.mID = inLocation.storeID;
            lResult.mDisplayName = inLocation.storeName;
            lResult.mLastModifyDate = inLocation.LastModifyDate;
            lResult.mDescription = inLocation.Description;
            lResult.mDeleted = inLocation.Deleted;
            return lResult;
        }

        #endregion Internal Methods

        /// <summary>
        /// Returns DisplayName, so lists and combo boxes of locations show each location by its
        /// store name.
        /// </summary>
        public override string ToString()
        {
            return mDisplayName;
        }
    }
}
