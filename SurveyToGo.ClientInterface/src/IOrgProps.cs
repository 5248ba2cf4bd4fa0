/*
 * Holds an organization's properties: public contact details, client behavior and branding
 * switches, purchase and creation permissions, three sets of alert contacts, feature flags and
 * storage limits. Name, ID, the registration and subscription dates, the parent user and the
 * parent organization are read-only. Most other values have setters. Save is the only method
 * declared.
 */
using System;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientInterface
{
    public interface IOrgProps
    {
        #region save contact info
        /// <summary>
        /// Returns a bool and has no out error string, unlike many calls on the other managers.
        /// </summary>
        bool Save();
        #endregion
        string OrgName { get; }
        string OrgID { get; }

        #region public info
        string OrgEnglishName { get; set; }
        string ContactUserName { get; set; }
        string ContactEmail { get; set; }
        string ContactPhone { get; set; }
        string ContactMobilePhone { get; set; }
        string ContactAddress { get; set; }
        string ContactWebSite { get; set; }
        string ContactFirstName { get; set; }
        string ContactLastName { get; set; }
        string ContactMiddle { get; set; }
        string ContactCompanyName { get; set; }
        string ContactCountry { get; set; }
        /// <summary>
        /// These three dates have no setter, so they cannot be changed through this interface.
        /// </summary>
        DateTime RegisteredDate { get; }
        DateTime SubscriptionStarted { get; }
        DateTime SubscriptionExpires { get; }
        /// <summary>
        /// Status and Type are plain integers with no enum here, so the code that reads them
        /// defines what the values mean.
        /// </summary>
        int Status { get; set; }
        int Type { get; set; }
        bool ClientGoesToTasks { get; set; }
        bool ClientUseHTTPS { get; set; }
        bool ClientHideTasks { get; set; }
        bool DoNotCheckServerConnectivity { get; set; }
        bool NoPocketBranding { get; set; }
        bool NoPCBranding { get; set; }
        string SMSServiceProvider { get; set; }
        string SMSServiceInfo { get; set; }
        #endregion

        #region no email
        /// <summary>
        /// ParentUser and ParentOrg are read-only, while PricingPlan and Threshold are settable
        /// integers.
        /// </summary>
        string ParentUser { get; }
        int PricingPlan { get; set; }
        string ParentOrg { get; }
        int Threshold { get; set; }
        bool CanBuy { get; set; }
        bool CanCreateOrgs { get; set; }
        bool  CanUseNoBrandedPCClient { get; set; }
        bool CanUseNoBrandedPocketClient { get; set; }
        bool CanUseHTTPS { get; set; }
        /// <summary>
        /// The property has no setter, but the members of the IMailInfo it returns can be set.
        /// </summary>
        IMailInfo AlertMailInfo { get; }
        #endregion

        #region alert contacts
        /// <summary>
        /// Billing, management and technical contacts each use the same five fields: first name,
        /// last name, email, phone and mobile.
        /// </summary>
        string BillingContactFirstName { get; set; }
        string BillingContactLastName { get; set; }
        string BillingContactEmail { get; set; }
        string BillingContactPhone { get; set; }
        string BillingContactMobile { get; set; }

        string ManagmentContactFirstName { get; set; }
        string ManagmentContactLastName { get; set; }
        string ManagmentContactEmail { get; set; }
        string ManagmentContactPhone { get; set; }
        string ManagmentContactMobile { get; set; }

        string TechnicalContactFirstName { get; set; }
        string TechnicalContactLastName { get; set; }
        string TechnicalContactEmail { get; set; }
        string TechnicalContactPhone { get; set; }
        string TechnicalContactMobile { get; set; }
        #endregion

        #region flags
        bool SurveyorNodeTestProdMode { get; set; }
        bool FolderViewMode { get; set; }
        bool AllowSimpleProjects { get; set; }
        bool AllowFullProjects { get; set; }
        #endregion
        #region storage
        int MaxSizePerFileMB { get; set; }
        int MaxTotalStorageMB { get; set; }
        #endregion
        

    }
}
