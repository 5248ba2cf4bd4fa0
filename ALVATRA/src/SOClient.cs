/*
 * Client record that mirrors the SOClientWire service object: GetSoClient copies each wire field
 * into a new SOClient, and GetSoClientWire copies the same seven values back. OrganizationID and
 * ClientId have no public setters. They are filled only through the internal SetOrganizationID and
 * SetClientID, which the inbound conversion calls. Two SOClient instances are equal when their
 * ClientId values match, whatever their names or flags. The static SafeGetName and SafeGetID
 * helpers return an empty string for a null client instead of failing.
 */
namespace ALVATRA
{
    using System;
    using System.Data.SqlClient;
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents an SO client.
    /// </summary>
    public class SOClient
    {
        /// <summary>
        /// Every string field starts as an empty string and the ID as Guid.Empty, so a client made
        /// with the default constructor reads back empty values, not null, until it is filled.
        /// </summary>
        private string  mOrganizationID = string.Empty;
        private Guid    mClientID = Guid.Empty;
        private string  mClientName = string.Empty;
        private string  mDescription = string.Empty;
        /// <summary>
        /// Bit field. IsDefaultClient reads one bit of it, so assigning Flags wholesale also
        /// changes that property.
        /// </summary>
        int         mFlags = 0;
        string      mURL = string.Empty;

        private string mClientEngishName = string.Empty;

        #region Static Utilities

        /// <summary>
        /// The SafeX methods are useful for NULL checking.
        /// </summary>
        /// <param name="inClient">The client to get data for.</param>
        /// <returns>Returns the name of a client or empty string if null.</returns>
        public static string SafeGetName(SOClient inClient)
        {
            // A null client yields an empty string, so callers can display the result without
            // their own null check.
            if (inClient == null)
            {
                return string.Empty;
            }
            return inClient.ClientName;
        }

        /// <summary>
        /// Returns the ID of a client as a string, or empty string if client is null.
        /// </summary>
        /// <param name="inClient">The client to get data for.</param>
        /// <returns>Returns the ID of a client or empty string if null.</returns>
        public static string SafeGetID(SOClient inClient)
        {
            if (inClient == null)
            {
                return string.Empty;
            }
            // Uses the default Guid string format. A non-null client always yields a non-empty
            // string, even before SetClientID has run.
            return inClient.ClientId.ToString();
        }

        #endregion Static Utilities

        #region Public Properties

        public string URL
        {
            get { return mURL; }
            set { mURL = value; }
        }
        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public string ClientName
        {
            get { return mClientName; }
            set { mClientName = value; }
        }

        public string OrganizationID
        {
            get { return mOrganizationID; }
        }

        public Guid ClientId
        {
            get { return mClientID; }
        }

        public string ClientEnglishName
        {
            get { return mClientEngishName; }
            set { mClientEngishName = value; }
        }

        public bool IsDefaultClient
        {
            get
            {
                // Passes Flags and the IsDefault member of eSOClientFlags, cast to int, to
                // Utils.IsFlagSet. The result follows whatever value Flags currently holds.
                return Utils.IsFlagSet(mFlags, (int)eSOClientFlags.IsDefault);
            }
        }
        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// These internal setters are the only way to assign identity, so only code in this
        /// assembly, such as GetSoClient, can set ClientId and OrganizationID.
        /// </summary>
        internal void SetClientID(Guid inClientId) { mClientID = inClientId; }
        internal void SetOrganizationID(string inOrgId) { mOrganizationID = inOrgId; }
        #endregion Internal Methods

        #region Conversion Utilities

        /// <summary>
        /// Reads every member of inSOClient directly, so the argument must not be null. Identity
        /// goes through the internal setters and the rest through the public properties.
        /// </summary>
        internal static SOClient GetSoClient(SOClientWire inSOClient)
        {
            SOClient client = new SOClient();
            client.SetOrganizationID(inSOClient.OrganizationID);
            client.SetClientID(inSOClient.ClientID);
            client.ClientName = inSOClient.ClientName;
            client.Description = inSOClient.Description;
            client.Flags = inSOClient.Flags;
            client.URL = inSOClient.URL;
            client.ClientEnglishName = inSOClient.ClientEnglishName;
            return client;
        }

        /// <summary>
        /// Inverse of GetSoClient. Converting a client to a wire object and back keeps the same
        /// seven values.
        /// </summary>
        internal static SOClientWire GetSoClientWire(SOClient inClient)
        {
            SOClientWire lResult = new SOClientWire();
            lResult.OrganizationID = inClient.OrganizationID;
            lResult.ClientID = inClient.ClientId;
            lResult.ClientName = inClient.ClientName;
            lResult.Description = inClient.Description;
            lResult.Flags = inClient.Flags;
            lResult.URL = inClient.URL;
            lResult.ClientEnglishName = inClient.ClientEnglishName;
            return lResult;
        }

        #endregion Conversion Utilities

        public override string ToString()
        {
            return mClientName;
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for any object that is not an SOClient. Such objects fall
            // through to base.Equals, which compares references. For example, two clients with the
            // same ClientId but different ClientName compare equal.
            SOClient lR = (obj as SOClient);
            if (lR != null)
            {
                return (lR.ClientId == ClientId);
            }
            return base.Equals(obj);
        }
    }
}
