/*
 * Wraps the survey server's web services in one client object that callers log in through and then
 * query. The constructor creates one wrapper per service and runs each service type's static
 * BaseInit with one shared settings object. Login then gives the same credentials to every service
 * type and asks DBMain to log in, which fills LocalUser. The store, managers and list factories
 * are built on first use with BaseObject.Create(this) and kept in fields. Org-derived flags are
 * read through OrganizationManager and cached in nullable fields. Most queries turn interface
 * filters into wire filters, call a static Service, and report failure as null, false or -1.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Xml;
using System.IO;

using SST=SurveyToGo.ServerClientEnums;
using CI = SurveyToGo.ClientInterface;
using STGCI = SurveyToGo.ClientInterface;

using L=SurveyToGo.Logic;
using S=SurveyToGo.Storing;
using D=System.Data;
using WS=SurveyToGo.WebServices;
using WSF=SurveyToGo.WebServices.Services;
using STG=SurveyToGo.ClientInterface;
using STGSec = SurveyToGo.ClientInterface.Security;
using STGUDF = SurveyToGo.UserDefinedFields;
namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Every cached field in this class starts as null and is filled on its first access, then kept
    /// for the life of this instance.
    /// </summary>
    public class APIProvider : STG.ISTGAPI
    {
        /// <summary>
        /// Signature for a hook that builds user logic from a survey ID, a version number and a
        /// user-logic string.
        /// </summary>
        public delegate SurveyToGo.UserLogic.Interfaces.IUserLogic GetJSUserLogicHandler(Guid inSurveyID, int inVersion, string inUserLogic);

        /// <summary>
        /// The server's user record, filled through the out parameter of DBMain's Login. It stays
        /// null until the first successful Login, and LoggedUser returns it.
        /// </summary>
        private WSF.DBMain.User mUser = null;
        /// <summary>
        /// The client-side view of the logged-in user, built from mUser in Login. LocalUser returns
        /// it, and the org-flag properties read its OrgID, so they need a successful Login first.
        /// </summary>
        private STGSec.IUser mLocalUser = null;
        /// <summary>
        /// Backing field for Store, null until Store is first read.
        /// </summary>
        private Storing.WebService.WSStore mStore = null;
        private STGUDF.UDFManager mUDFManager = null;
        /// <summary>
        /// Backing fields for the manager properties. Each stays null until its property is first
        /// read, then holds one instance bound to this object through BaseObject.Create(this).
        /// </summary>
        private LogImpl mLog = null;
        private LicenseManagerImpl mLicenseManger = null;
        private MapMgrImpl mMapMgr = null;
        private TaskManagerImpl mTaskMgr = null;
        private FeatureManagerImpl mFeatureMgr = null;
        private SurveyAttachmentMgrImpl mSrvAttachMgr = null;
        private OrganizationManagerImpl mOrgMgr = null;
        private UserManagerImpl mUserMgr = null;
        private ProfileManagerImpl mProfileMgr = null;
        private LocationPropsMgrImpl mLocationPropsMgr = null;
        private SurveyorPropsMgrImpl mSurveyorPropsMgr = null;
        private PaymentsMgrImpl mPaymentsMgr = null;
        /// <summary>
        /// Per-instance service wrappers, created in the constructor and returned by the DBMain,
        /// Assigner and similar properties. The properties ending in Service do not use these
        /// fields; they read each wrapper type's static Service member.
        /// </summary>
        private WS.DBMain mDBMain;
        private WS.Assigner mAssigner;
        private WS.Billing mBilling;
        private WS.Payments mPayments;
        private WS.Security mSecurity;
        private WS.ActiveMng mActiveMng;
        private WS.TaskMng mTaskMng;
        private WS.STGSubjStore mSTGSubjStore;
        private WS.STGUsersStore mSTGUsersStore;
        /// <summary>
        /// Cached per-file size limit in bytes. Null means it has not been read yet, and -1 means
        /// the org props could not be read.
        /// </summary>
        private long? mMaxFileSize = null;
        /// <summary>
        /// Settings object built around this instance and handed to each service type's BaseInit.
        /// </summary>
        private WS.IWSSettings mSettings;
        
        /// <summary>
        /// Each service proxy shares these settings. BaseInit runs here, before any Login call
        /// passes credentials.
        /// </summary>
        private APIProvider()
        {
            // These instance wrappers are what Store and UDFManager are later built from.
            mAssigner = new SurveyToGo.WebServices.Assigner();
            mDBMain = new SurveyToGo.WebServices.DBMain();
            mSecurity = new SurveyToGo.WebServices.Security();
            mActiveMng = new SurveyToGo.WebServices.ActiveMng();
            mTaskMng = new SurveyToGo.WebServices.TaskMng();
            mSTGSubjStore = new SurveyToGo.WebServices.STGSubjStore();
            mSTGUsersStore = new SurveyToGo.WebServices.STGUsersStore();
            mBilling = new SurveyToGo.WebServices.Billing();
            mPayments = new SurveyToGo.WebServices.Payments();
            
            // This must exist before the BaseInit calls below, because each of them receives it.
            mSettings = new LocalSettings(this);
            
            // BaseInit is called through the type name, so it acts on the type and not on this
            // instance. Each new APIProvider runs it again, and every call gets its own new
            // LocaWSKeeper.
            SurveyToGo.WebServices.Assigner.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.DBMain.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.Security.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.ActiveMng.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.TaskMng.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.STGSubjStore.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.STGUsersStore.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.Billing.BaseInit(new LocaWSKeeper(), mSettings);
            SurveyToGo.WebServices.Payments.BaseInit(new LocaWSKeeper(), mSettings);
        }
        /// <summary>
        /// The store is created on first use from the DBMain and Assigner proxies.
        /// </summary>
        internal Storing.WebService.WSStore Store
        {
            get
            {
                // The first read builds the store, and later reads return the same object. Every
                // survey, folder and item lookup in this class therefore shares one store.
                if (mStore == null)
                {
                    mStore = new Storing.WebService.WSStore(DBMain, Assigner);
                }
                return mStore;
            }
        }

        /// <summary>
        /// Store is internal, so this public property hands out the same lazily created object,
        /// typed as object.
        /// </summary>
        public object SrvStore
        {
            get
            {
                return Store;
            }
        }
        /// <summary>
        /// Returns the same settings object that the constructor passed to every BaseInit.
        /// </summary>
        public WS.IWSSettings WSSettings
        {
            get
            {
                return mSettings;
            }
        }
        /// <summary>
        /// These return the wrappers created in the constructor. No code here assigns the fields
        /// again, so they are never null after construction.
        /// </summary>
        public WS.DBMain DBMain { get { return mDBMain; } }
        public WS.Assigner Assigner { get { return mAssigner; } }
        public WS.Payments Payments { get { return mPayments; } }
        public WS.Billing Billing { get { return mBilling; } }
        public WS.Security Security { get { return mSecurity; } }
        public WS.ActiveMng ActiveMng { get{ return mActiveMng; } }
        public WS.TaskMng TaskMng { get { return mTaskMng; } }
        public WS.STGSubjStore STGSubjStore { get { return mSTGSubjStore; } }
        public WS.STGUsersStore STGUsersStore { get { return mSTGUsersStore; } }
        /// <summary>
        /// These read the static Service member of each wrapper type, so every APIProvider in the
        /// process reaches the same member through them.
        /// </summary>
        public WSF.Assigner.WSAssigner AssignerService { get { return WS.Assigner.Service; } }
        public WSF.DBMain.WSDBMain DBMainService { get { return WS.DBMain.Service; } }
        public WSF.Security.WSSecurity SecurityService { get { return WS.Security.Service; } }
        public WSF.ActiveMng.WSActiveMng ActiveMngService { get { return WS.ActiveMng.Service; } }
        public WSF.TaskMng.WSTaskMng TaskMngService { get { return WS.TaskMng.Service; } }
        public WSF.Billing.WSBilling BillingService { get { return WS.Billing.Service; } }
        public WSF.Payments.WSPayments PaymentsService { get { return WS.Payments.Service; } }

        /// <summary>
        /// Built on first read from the DBMain wrapper, then reused.
        /// </summary>
        internal STGUDF.UDFManager UDFManager
        {
            get {
                if (mUDFManager == null)
                {
                    mUDFManager = new STGUDF.UDFManager(DBMain);
                }
                return mUDFManager; }
        }
        /// <summary>
        /// Being static, this field is shared by every APIProvider instance. It stays null until
        /// some code assigns a handler.
        /// </summary>
        public static GetJSUserLogicHandler CreateUserLogic;       
        /// <summary>
        /// The manager properties all follow one pattern. On first read they build the Impl with a
        /// new BaseObject.Create(this), cache it, and return the cached object on every later read.
        /// </summary>
        public STGCI::ISurveyorPropsManager SurveyorPropsManager
        {
            get
            {
                if (mSurveyorPropsMgr == null)
                {
                    mSurveyorPropsMgr = new SurveyorPropsMgrImpl(BaseObject.Create(this));
                }
                return mSurveyorPropsMgr;
            }
        }
        public CI::Tasks.ITaskManager TaskManager
        {
            get
            {
                if (mTaskMgr == null)
                {
                    mTaskMgr = new TaskManagerImpl(BaseObject.Create(this));
                }
                return mTaskMgr;
            }
        }
        public CI::Tasks.IFeatureManager FeatureManager
        {
            get
            {
                if (mFeatureMgr == null)
                {
                    mFeatureMgr=new  FeatureManagerImpl(BaseObject.Create(this));
                }
                return mFeatureMgr;
            }

        }
        public STGCI::IProfileMgr ProfileManager
        {
            get
            {
                if (mProfileMgr==null)
                {
                    mProfileMgr = new ProfileManagerImpl(BaseObject.Create(this));
                }
                return mProfileMgr;
            }
        }
        /// <summary>
        /// STGUserStoreService reads the static Service of STGUsersStore; ChangeMyPassword updates
        /// the password through it.
        /// </summary>
        public WSF.STGSubjStore.WSSTGSubjStore STGSubjStoreService { get { return WS.STGSubjStore.Service; } }
        public WSF.STGUsersStore.WSSTGUsersStore STGUserStoreService { get { return WS.STGUsersStore.Service; } }
        /// <summary>
        /// Called only from ReportState. Its result decides whether usage events are sent at all.
        /// </summary>
        private bool ShouldReportState()
        {
            // The answer is fetched once and then cached for the life of this instance. A failed
            // lookup is cached as false, so reporting stays off after the first error.
            if (mReportState == null || !mReportState.HasValue)
            {
                try
                {
                    // The per-user registry option can turn reporting off without asking the
                    // server.
                    if (LocalDoNotReport())
                    {
                        mReportState = false;
                    }
                    else
                    {
                        mReportState = WS.DBMain.Service.ShouldReportState();
                    }
                }
                catch
                {
                    mReportState = false;
                }
            }
            // Every path above assigns mReportState, the catch included, so Value has a value to
            // return here.
            return mReportState.Value;
        }
        /// <summary>
        /// On first read this fetches the org props for the logged-in user's organisation and
        /// caches the byte limit.
        /// </summary>
        public long MaxFileSize
        {
            get
            {
                if (mMaxFileSize == null || !mMaxFileSize.HasValue)
                {
                    // LocalUser is null before a successful Login. In that case this line throws,
                    // the exception reaches the caller, and nothing is cached.
                    STGCI::IOrgProps oProps = OrganizationManager.GetOrgProps(LocalUser.OrgID);
                    if (oProps != null)
                    {
                        // Cache the limit in bytes. With a value of 5 this gives 5 * 1024 * 1024 =
                        // 5242880. The cast to long comes first so that the multiplication does
                        // not overflow int for large values.
                        mMaxFileSize = oProps.MaxSizePerFileMB * 1024L * 1024L;
                    }
                    else
                    {
                        // When the organisation props cannot be read, -1 is cached as the limit.
                        // Until ClearCachedOrgFlags is called it is not fetched again.
                        mMaxFileSize = -1;
                    }
                }
                // The block above always assigns mMaxFileSize, so the cast has a value to convert.
                return (long)mMaxFileSize;
            }
        }

        /// <summary>
        /// A cached org flag that is false when the org props are missing. ClearCachedOrgFlags
        /// makes the next read fetch the props again.
        /// </summary>
        public bool IsSurveyorNodeTestProdMode
        {
            get
            {
                if (mSurveyorNodeTestProdMode == null || !mSurveyorNodeTestProdMode.HasValue)
                {
                    // Each flag property calls GetOrgProps on its own. Reading several flags for
                    // the first time therefore makes a separate call for each one.
                    STGCI::IOrgProps oProps = OrganizationManager.GetOrgProps(LocalUser.OrgID);
                    if (oProps != null)
                    {
                        mSurveyorNodeTestProdMode = oProps.SurveyorNodeTestProdMode;
                    }
                    else
                    {
                        mSurveyorNodeTestProdMode = false;
                    }
                }
                return (bool)mSurveyorNodeTestProdMode;
            }
        }

        /// <summary>
        /// Same pattern as IsSurveyorNodeTestProdMode, for the folder view flag.
        /// </summary>
        public bool IsFolderViewMode
        {
            get
            {
                if (mFolderViewMode == null || !mFolderViewMode.HasValue)
                {
                    STGCI::IOrgProps oProps = OrganizationManager.GetOrgProps(LocalUser.OrgID);
                    if (oProps != null)
                    {
                        mFolderViewMode = oProps.FolderViewMode;
                    }
                    else
                    {
                        mFolderViewMode = false;
                    }
                }
                return (bool)mFolderViewMode;
            }
        }
        /// <summary>
        /// Cached like the other flags, but the value also depends on LocalUser. It reflects the
        /// user who was logged in at the first read until ClearCachedOrgFlags runs.
        /// </summary>
        public bool CanManageOrg
        {
            get
            {
                if (mCanManageOrg == null || !mCanManageOrg.HasValue)
                {
                    STGCI::IOrgProps oProps = OrganizationManager.GetOrgProps(LocalUser.OrgID);
                    if (oProps != null)
                    {
                        // A super user can manage organisations even when the org props deny it or
                        // are missing.
                        mCanManageOrg = oProps.CanCreateOrgs || LocalUser.IsSuperUser;
                    }
                    else
                    {
                        mCanManageOrg = LocalUser.IsSuperUser;
                    }
                }
                return (bool)mCanManageOrg;
            }
        }
        /// <summary>
        /// False when the org props are missing. The value is cached until ClearCachedOrgFlags.
        /// </summary>
        public bool CanBuyOwn
        {
            get
            {
                if (mCanBuyOwn == null || !mCanBuyOwn.HasValue)
                {
                    STGCI::IOrgProps oProps = OrganizationManager.GetOrgProps(LocalUser.OrgID);
                    if (oProps != null)
                    {
                        mCanBuyOwn = oProps.CanBuy;
                    }
                    else
                    {
                        mCanBuyOwn = false;
                    }
                }
                return (bool)mCanBuyOwn;
            }
        }
        /// <summary>
        /// This resets the org-derived flags so they are read again on next access. The project
        /// flags and the report state are not reset here.
        /// </summary>
        public void ClearCachedOrgFlags()
        {
            // Each field set to null makes its property fetch the org props again on its next
            // read.
            mFolderViewMode = null;
            mSurveyorNodeTestProdMode = null;
            mMaxFileSize = null;
            mCanBuyOwn = null;
            mCanManageOrg = null;
        }
        /// <summary>
        /// Compares local subject statuses with the server's. Example: input 5→2 and 7→3, server
        /// returns 5 with 2 and 7 with 4. The loop reaches 7, sets ok to false and stops. A null
        /// server reply leaves ok true.
        /// </summary>
        public bool ValidateStatus(STG.SubjectStatus[] inSubjects)
        {
            bool ok = true;
            try
            {
                List<int> subjids = new List<int>();
                Dictionary<int, int> statuses = new Dictionary<int, int>();
                foreach (STG.SubjectStatus ss in inSubjects)
                {
                    subjids.Add(ss.SubjectID);
                    // Dictionary.Add throws on a duplicate SubjectID. The catch below then turns
                    // that into a failure.
                    statuses.Add(ss.SubjectID, ss.Status);
                }
                // Only the IDs go to the server; the statuses stay local for the comparison.
                WSF.DBMain.SubjectStatusWire[] iss = DBMainService.GetSubjectStatusForVerification(subjids.ToArray());
                if (iss != null)
                {
                    int iStatus;
                    foreach (WSF.DBMain.SubjectStatusWire issw in iss)
                    {
                        // A server row fails verification if its subject was not sent, or if its
                        // status differs from the local one. Subjects the server does not return
                        // are not checked.
                        if (!statuses.TryGetValue(issw.SubjectID, out iStatus) || iStatus != issw.Status)
                        {
                            ok = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether from the server or from duplicate input, counts as
                // not verified.
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Reads a per-user opt-out flag from the registry. A missing key, a missing value (the
        /// default is false) or any exception all give false.
        /// </summary>
        private bool LocalDoNotReport()
        {
            bool help = false;
            try
            {
                Microsoft.Win32.RegistryKey option = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Lorbenix\\SurveyToGo\\EnterpriseMgr\\Options");
                if (option != null)
                {
                    // The registry value is cast straight to bool. If it is stored as another type
                    // the cast throws, the catch below swallows it, and reporting is not
                    // suppressed.
                    help = (bool)option.GetValue("LocalDoNotReport", false);
                }
            }
            catch { }

            return help;
        }
        /// <summary>
        /// Sends the Login usage event with no extra data.
        /// </summary>
        public void ReportStateLogin()
        {
            ReportState(WSF.DBMain.eUsageState.Login, string.Empty);
        }
        /// <summary>
        /// Every error is swallowed, including one from ShouldReportState or from starting the
        /// async call, so usage reporting never throws to the caller.
        /// </summary>
        public void ReportState(WSF.DBMain.eUsageState inState, string inAdditionalData)
        {
            try
            {
                if (ShouldReportState())
                {
                    // Version events are sent synchronously, with any error swallowed. All other
                    // events go asynchronously with a fresh Guid as the user state.
                    if (inState == WSF.DBMain.eUsageState.Version)
                    {//this is because I have a strange case of not working when reporting on this event
                        try
                        {
                            // The synchronous call passes an empty string as its second argument,
                            // where the async branch passes "STGCI".
                            WS.DBMain.Service.ReportState(inState, string.Empty, inAdditionalData);
                        }
                        catch { }
                    }
                    else
                    {
                        // The async call returns without waiting for the server. The new Guid is
                        // the user-state token it is given.
                        WS.DBMain.Service.ReportStateAsync(inState, "STGCI", inAdditionalData, Guid.NewGuid());
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Example: a survey named Sales with ID 12 and extra data "x" gives "Survey: Sales (12)
        /// x". A null inAdditionalData counts as empty, which leaves a trailing space.
        /// </summary>
        public void ReportState(WSF.DBMain.eUsageState inState, L.Survey inSurvey, string inAdditionalData)
        {
            try
            {
                // The survey name and ID are put in front of the extra data. A null survey leaves
                // just a leading space before that data.
                string dt = inSurvey != null ? string.Format("Survey: {0} ({1})", inSurvey.mName, inSurvey.ID) : string.Empty;
                ReportState(inState, dt + " " + (inAdditionalData == null ? string.Empty : inAdditionalData));
            }
            catch { }
        }
        
        /// <summary>
        /// outError is set to null first, so it holds a defined value even if the server call
        /// throws.
        /// </summary>
        public Dictionary<int, string> GetEffectiveProfile(STGCI::eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, out string outError)
        {
            Dictionary<int, string> help=null;
            outError = null;
            try
            {
                // The profile type enum is sent to the server as its int value.
                WSF.DBMain.ProfileDataWire[] pd = DBMainService.GetEffectiveProfile((int)inProfileType, inProfileID, inPropertyGroup, inPropertyID, out outError);
                // The dictionary is only created after the server call returns. A failed call
                // therefore yields null, while an empty result yields an empty dictionary. A
                // duplicate PropertyID throws inside the try and also gives back the partly filled
                // dictionary.
                help = new Dictionary<int, string>();
                // If the server returns a null array, this foreach throws. The catch swallows it,
                // and the empty dictionary made just above is returned.
                foreach (WSF.DBMain.ProfileDataWire pdw in pd)
                {
                    help.Add(pdw.PropertyID, pdw.Value);
                }
            }
            catch (Exception) { }
            return help;
        }
        public Dictionary<int, string> GetEffectiveProfile(STGCI::eSTGProfileType inProfileType ,out string outError)
        {
            // -1 is passed for the property group and property ID that were not given.
            return GetEffectiveProfile(inProfileType, null, -1, -1, out outError);
        }

        /// <summary>
        /// Asks for the given profile ID with no property group or property filter.
        /// </summary>
        public Dictionary<int, string> GetEffectiveProfile(STGCI::eSTGProfileType inProfileType, string inProfileID, out string outError)
        {
            return GetEffectiveProfile(inProfileType, inProfileID, -1, -1, out outError);
        }

        /// <summary>
        /// Adds a property group, while the property ID stays at -1.
        /// </summary>
        public Dictionary<int, string> GetEffectiveProfile(STGCI::eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup, out string outError)
        {
            return GetEffectiveProfile(inProfileType, inProfileID, inPropertyGroup, -1, out outError);
        }


        /// <summary>
        /// The org-flag properties and InitOrgProps all read org props through this manager.
        /// </summary>
        public STGCI::IOrganizationManager OrganizationManager
        {
            get
            {
                if (mOrgMgr == null)
                {
                    mOrgMgr = new OrganizationManagerImpl(BaseObject.Create(this));
                }
                return mOrgMgr;
            }
        }
        public STGSec.IUserManager UserManager
        {
            get
            {
                if (mUserMgr == null)
                {
                    mUserMgr = new UserManagerImpl(BaseObject.Create(this));
                }
                return mUserMgr;
            }
        }

        public STGCI::IPaymentsMgr PaymentsMgr
        {
            get
            {
                if (mPaymentsMgr == null)
                {
                    mPaymentsMgr = new PaymentsMgrImpl(BaseObject.Create(this));
                }
                return mPaymentsMgr;
            }
        }
        /// <summary>
        /// Same lazy, cached pattern as the other managers, written on one line.
        /// </summary>
        public STGCI::ILocationPropsManager LocationPropsManager {
            get { if (mLocationPropsMgr == null) { mLocationPropsMgr = new LocationPropsMgrImpl(BaseObject.Create(this)); } return mLocationPropsMgr; } }
        /// <summary>
        /// Not cached: each call builds a new AccountManagerImpl.
        /// </summary>
        public STGCI::IAccountManager GetAccountManager()
        {
            return new AccountManagerImpl(BaseObject.Create(this));
        }
        /// <summary>
        /// Builds a manager for the given org ID and name. It is also new on each call.
        /// </summary>
        public STGCI::IAccountManager GetAccountManager(string inOrgID, string inOrgName)
        {
            return new AccountManagerImpl(BaseObject.Create(this), inOrgID, inOrgName);
        }
        /// <summary>
        /// Log, LicenseManager and MapManager are cached in the same way as the other managers.
        /// </summary>
        public STGCI::ILog Log
        {
            get
            {
                if (mLog == null)
                {
                    mLog = new LogImpl(BaseObject.Create(this));
                }
                return mLog;
            }
        }
        public STGCI::ILicenseManager LicenseManager
        {
            get
            {
                if (mLicenseManger == null)
                {
                    mLicenseManger = new LicenseManagerImpl(BaseObject.Create(this));
                }
                return mLicenseManger;
            }
        }
        public STGCI::IMapMgr MapManager
        {
            get
            {
                if (mMapMgr == null)
                {
                    mMapMgr = new MapMgrImpl(BaseObject.Create(this));
                }
                return mMapMgr;
            }
        }

        /// <summary>
        /// Each call gives a new instance with its own caches and settings.
        /// </summary>
        public static STGCI::ISTGAPI GetAPI()
        {
            // The constructor is private, so this is the way callers obtain an instance.
            return new APIProvider();
        }

        /// <summary>
        /// Connection and credential values. Login builds each service's UserInfo from these
        /// strings when it runs, so a credential changed after Login does not reach the services
        /// until Login runs again.
        /// </summary>
        private string mURL=string.Empty;
        private bool mUseDefaultTimeouts=true;
        private int mTimeout=100;
        private string mProxy=string.Empty;
        private string mProxyUser=string.Empty;
        private string mProxyPassword=string.Empty;
        private string mProxyDomain=string.Empty;
        private bool mUseUserDefinedCredentials=false;
        private bool mUseIE=true;
        private string mUserName=string.Empty;
        private string mPassword=string.Empty;
        private string mExtRefNum=string.Empty;
        private string mOrg=string.Empty;
        private string mDeviceID=string.Empty;
        /// <summary>
        /// Nullable caches where null means not read yet. Each property below fills its own field
        /// on first read.
        /// </summary>
        private bool? mReportState = null;
        private bool? mSurveyorNodeTestProdMode = null;
        private bool? mFolderViewMode = null;
        private bool? mCanManageOrg = null;
        private bool? mCanBuyOwn = null;
        private bool? mAllowSimpleProjects = null;
        private bool? mAllowFullProjects = null;

        /// <summary>
        /// Reads through InitOrgProps, which also fills AllowFullProjects. Reading one project flag
        /// first therefore saves a props call for the other.
        /// </summary>
        public bool AllowSimpleProjects
        {
            get
            {
                bool help = false;
                // On a cache miss InitOrgProps fills both project flags from one props read. If
                // the props are null, false is returned and nothing is cached, so the next call
                // tries again.
                if (mAllowSimpleProjects == null || !mAllowSimpleProjects.HasValue)
                {
                    if (InitOrgProps())
                    {
                        help = mAllowSimpleProjects.Value;
                    }
                }
                else
                {
                    help = mAllowSimpleProjects.Value;
                }
                return help;
            }
        }

        /// <summary>
        /// Both AllowFullProjects and AllowSimpleProjects are set together. ClearCachedOrgFlags
        /// does not reset either of them.
        /// </summary>
        private bool InitOrgProps()
        {
            bool helpOk = false;
            STGCI::IOrgProps help = OrganizationManager.GetOrgProps(LocalUser.OrgID);
            if (help != null)
            {
                mAllowFullProjects = help.AllowFullProjects;
                mAllowSimpleProjects = help.AllowSimpleProjects;
                helpOk = true;
            }
            return helpOk;
        }

        /// <summary>
        /// Mirror of AllowSimpleProjects for the full-project flag, with the same retry on null
        /// props.
        /// </summary>
        public bool AllowFullProjects
        {
            get
            {
                bool help = false;
                if (mAllowFullProjects == null || !mAllowFullProjects.HasValue)
                {
                    if (InitOrgProps())
                    {
                        help = mAllowFullProjects.Value;
                    }
                }
                else
                {
                    help = mAllowFullProjects.Value;
                }
                return help;
            }
        }


        #region part of the ISTGAPI
        /// <summary>
        /// Reports the version of the assembly this class is built into, as four dot-separated
        /// numbers such as 1.2.3.4. It does not ask the server.
        /// </summary>
        public string Version
        {
            get {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// The connection properties below only store and return values; reading or writing them
        /// has no other effect here.
        /// </summary>
        public string URL
        {
            get
            {
                return mURL;
            }
            set
            {
                mURL = value;
            }
        }

        public int Timeout
        {
            get
            {
                return mTimeout;
            }
            set
            {
                mTimeout = value;
            }
        }
        public bool UseDefaultTimeouts
        {
            get
            {
                return mUseDefaultTimeouts;
            }
            set
            {
                mUseDefaultTimeouts = value;
            }
        }
        
        public string Proxy
        {
            get
            {
                return mProxy;
            }
            set
            {
                mProxy = value;
            }
        }
        public string ProxyUser
        {
            get
            {
                return mProxyUser;
            }
            set
            {
                mProxyUser = value;
            }
        }
        public string ProxyPassword
        {
            get
            {
                return mProxyPassword;
            }
            set
            {
                mProxyPassword = value;
            }
        }
        public string ProxyDomain
        {
            get
            {
                return mProxyDomain;
            }
            set
            {
                mProxyDomain = value;
            }
        }
        public bool UseUserDefinedCredentials
        {
            get
            {
                return mUseUserDefinedCredentials;
            }
            set
            {
                mUseUserDefinedCredentials = value;
            }
        }
        public bool UseIE
        {
            get
            {
                return mUseIE;
            }
            set
            {
                mUseIE = value;
            }
        }
        public string UserName
        {
            get
            {
                return mUserName;
            }
            set
            {
                mUserName = value;
            }
        }
        public string Password
        {
            get
            {
                return mPassword;
            }
            set
            {
                mPassword = value;
            }
        }
        public string Organization
        {
            get
            {
                return mOrg;
            }
            set
            {
                mOrg = value;
            }
        }
        public string ExtRefNum
        {
            get
            {
                return mExtRefNum;
            }
            set
            {
                mExtRefNum = value;
            }
        }
        public string DeviceID
        {
            get
            {
                return mDeviceID;
            }
            set
            {
                mDeviceID = value;
            }
        }
        /// <summary>
        /// Both accessors always throw STGAPINotImplException, as do UseLocal, ConnectIfNeeded,
        /// Connect, Disconnect and Update.
        /// </summary>
        public string LocalFileStore
        {
            get
            {
                throw new CI::Misc.STGAPINotImplException();
            }
            set
            {
                throw new CI::Misc.STGAPINotImplException();
            }
        }
        public bool UseLocal
        {
            get
            {
                throw new CI::Misc.STGAPINotImplException();
            }
            set
            {
                throw new CI::Misc.STGAPINotImplException();
            }
        }
        public bool ConnectIfNeeded
        {
            get
            {
                throw new CI::Misc.STGAPINotImplException();
            }
            set
            {
                throw new CI::Misc.STGAPINotImplException();
            }
        }
        public void Connect()
        {
            throw new CI::Misc.STGAPINotImplException();
        }
        public void Disconnect()
        {
            throw new CI::Misc.STGAPINotImplException();
        }

        /// <summary>
        /// Every service proxy has to be given the same credentials before the DBMain login call.
        /// Later calls on the other services rely on that Init.
        /// </summary>
        public void Login(string inAppName)
        {
            // DBMain is given eAuthClientType.Login, while every other service is given STGCI.
            // Each call builds its own UserInfo from the current Organization, UserName, Password
            // and ExtRefNum.
            SurveyToGo.WebServices.DBMain.Init(new SurveyToGo.WebServices.Services.DBMain.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.DBMain.eAuthClientType.Login, DeviceID, inAppName);
            SurveyToGo.WebServices.Assigner.Init(new SurveyToGo.WebServices.Services.Assigner.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.Assigner.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.Security.Init(new SurveyToGo.WebServices.Services.Security.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.Security.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.ActiveMng.Init(new SurveyToGo.WebServices.Services.ActiveMng.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.ActiveMng.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.TaskMng.Init(new SurveyToGo.WebServices.Services.TaskMng.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.TaskMng.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.STGSubjStore.Init(new SurveyToGo.WebServices.Services.STGSubjStore.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.STGSubjStore.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.STGUsersStore.Init(new SurveyToGo.WebServices.Services.STGUsersStore.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.STGUsersStore.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.Billing.Init(new SurveyToGo.WebServices.Services.Billing.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.Billing.eAuthClientType.STGCI, DeviceID, inAppName);
            SurveyToGo.WebServices.Payments.Init(new SurveyToGo.WebServices.Services.Payments.UserInfo(Organization, UserName, Password, ExtRefNum), SurveyToGo.WebServices.Services.Payments.eAuthClientType.STGCI, DeviceID, inAppName);
           
            // If the Login call throws, res stays false, but the rethrow in the catch leaves the
            // method before res is checked.
            bool res=false;
            try
            {
                // The user ID and org ID are stored only after a successful login. A failure
                // leaves any earlier mUser and mLocalUser in place.
                if ((res=SurveyToGo.WebServices.DBMain.Service.Login(out mUser)) == true)
                {
                    // ExtRefNum comes from this instance's setting and not from the server's user
                    // record.
                    mLocalUser = new UserImpl(BaseObject.Create(this), mUser.UserName, mUser.UserID, mUser.OrgID, mUser.OrgEnglishName, mExtRefNum);
                    // These are set on the DBMain type, so every instance shares them. SendMail
                    // later reads DBMain.OrgID.
                    SurveyToGo.WebServices.DBMain.UserID = mUser.UserID;
                    SurveyToGo.WebServices.DBMain.OrgID = mUser.OrgID;
                }
            }
            catch (Exception e)
            {
                // A transport or server exception is wrapped as STGAPIServerError. A clean false
                // result from the server is reported separately below as STGAPIException.
                throw new CI.Misc.STGAPIServerError("While Logining In", e);
            }
            if (!res)
            {
                throw new CI::Misc.STGAPIException("Login failed");
            }
        }

        /// <summary>
        /// The getter reports only DBMain's timeout, while the setter writes the value to most of
        /// the services.
        /// </summary>
        public int CurrentTimeout
        {
            get
            {
                return WS.DBMain.Service.Timeout;

            }
            set
            {
                // The Payments and TaskMng services are not set here. They keep their own
                // timeouts.
                WS.DBMain.Service.Timeout = value;
                WS.Assigner.Service.Timeout = value;
                WS.Security.Service.Timeout = value;
                WS.ActiveMng.Service.Timeout = value;
                WS.STGSubjStore.Service.Timeout = value;
                WS.STGUsersStore.Service.Timeout = value;
                WS.Billing.Service.Timeout = value;
            }
        }
        /// <summary>
        /// Uses "Unknown" as the application name. ChangeMyPassword calls this overload after a
        /// password change.
        /// </summary>
        public void Login()
        {
            Login("Unknown");
        }

        /// <summary>
        /// The body is empty, so the credentials already given to the services, mUser, mLocalUser
        /// and every cache are all left as they are.
        /// </summary>
        public void Logout()
        {
        }


        public void TestConnection()
        {
            // A fresh proxy is built with the current proxy and URL settings, so the connection is
            // tested without logging in. Any error reaches the caller.
            WSF.DBMain.WSDBMain ws = new SurveyToGo.WebServices.Services.DBMain.WSDBMain();
            WS.DBMain.SetProxyDefaults(ws);
            WS.DBMain.UpdateUrl(ws);
            ws.Test();
        }
        public void Update()
        {
            throw new CI::Misc.STGAPINotImplException();
        }

        /// <summary>
        /// Built with only the BaseObject, unlike GetFolderByID, which also passes a store folder.
        /// It is cached after the first read.
        /// </summary>
        CI::FileSystem.IFolder mRootFolder=null;
        public CI::FileSystem.IFolder RootFolder
        {
            get
            {
                if (mRootFolder == null)
                {
                    mRootFolder = new FolderImpl(BaseObject.Create(this));
                }
                return mRootFolder;
            }
        }

        /// <summary>
        /// Returns a new BrandsImpl on each call.
        /// </summary>
        public CI::Instances.IBrands GetBrands()
        {
            return new BrandsImpl(BaseObject.Create(this));
        }

        public STGCI::ISurveyAttachmentMgr SurveyAttachmentManager
        {
            get
            {
                if (mSrvAttachMgr == null)
                {
                    mSrvAttachMgr = new SurveyAttachmentMgrImpl(BaseObject.Create(this));
                }
                return mSrvAttachMgr;
            }
        }

        /// <summary>
        /// Both provider getters build a new object on each call.
        /// </summary>
        public CI::Subjects.ISubjectStoreProviders GetSubjectStoreProviders()
        {
            return new SubjectStoreProvidersImpl(BaseObject.Create(this));
        }
        public CI::Subjects.ISubjectStoreProviderInstances GetSubjectStoreProviderInstances()
        {
            return new SubjectStoreProviderInstancesImpl(BaseObject.Create(this));
        }

        /// <summary>
        /// new Guid throws FormatException for a malformed string and ArgumentNullException for
        /// null. Neither is caught here.
        /// </summary>
        public CI::Surveys.ISurvey GetSurveyByID(string inSurveyIDAsString)
        {
            return GetSurveyByID(new Guid(inSurveyIDAsString));
        }

        /// <summary>
        /// Returns null when the store has no survey with that ID. Store exceptions reach the
        /// caller.
        /// </summary>
        public CI::Surveys.ISurvey GetSurveyByID(Guid inSurveyID)
        {
            CI::Surveys.ISurvey help = null;
            S.ISurveyStoreSurvey srv = Store.GetSurveyByID(inSurveyID);
            if (srv != null)
            {
                help = new SurveyImpl(BaseObject.Create(this), srv);
            }
            return help;
        }

        /// <summary>
        /// Looks the survey up by one of its instance IDs and returns null when none is found.
        /// </summary>
        public CI::Surveys.ISurvey GetSurveyByInstanceID(int inInstanceID)
        {
            CI::Surveys.ISurvey help = null;
            S.ISurveyStoreSurvey srv = Store.GetSurveyByInstanceID(inInstanceID);
            if (srv != null)
            {
                help = new SurveyImpl(BaseObject.Create(this), srv);
            }
            return help ;
        }

        /// <summary>
        /// There is no null check here: whatever the store returns, null included, is passed to
        /// FolderImpl.
        /// </summary>
        public CI::FileSystem.IFolder GetFolderByID(int inFolderID)
        {
            return new FolderImpl(BaseObject.Create(this), Store.GetFolderByID(inFolderID));
        }
        /// <summary>
        /// Store errors are swallowed and give null. Errors from GetInstances or GetByID reach the
        /// caller.
        /// </summary>
        public STGCI::Instances.IInstance GetInstanceByID(int inInstanceID)
        {   
            S.ISurveyStoreSurvey srv = null;
            try
            {
                srv = Store.GetSurveyByInstanceID(inInstanceID);
            }
            catch { }
            STGCI::Instances.IInstance help = null;
            if (srv != null)
            {
                SurveyImpl s = new SurveyImpl(BaseObject.Create(this), srv);
                help = s.GetInstances().GetByID(inInstanceID);
            }
            return help;
        }

        public STGCI::Subjects.ISubject GetSubject(SurveyToGo.WebServices.Services.Assigner.ExecuteInfo inInfo)
        {
            STGCI::Subjects.ISubject help = null;
            // The Anonymous and EMail stores are matched by enum name and built locally. Only
            // other stores query the server.
            if (inInfo.SubjStoreID == SST.eSpeicalSubjStoreID.STGAnonymous.ToString())
            {
               // These two subject kinds are built from the ExecuteInfo alone, with no server
               // call.
               help=new AnonymousSubjectImpl(inInfo);
            }
            else if(inInfo.SubjStoreID == SST.eSpeicalSubjStoreID.STGFree.ToString())
            {
               help=new EMailSubjectImpl(inInfo);
            }
            else
            {
                try
                {
                    D.DataSet subj = WS.Assigner.Service.GetSubjectRow(inInfo);
                    if (subj != null)
                    {
                        // Only the first row of the first table is used. If the lookup fails or
                        // throws, null is returned.
                        help = new StoreSubjectImpl(BaseObject.Create(this), inInfo, subj.Tables[0].Rows[0]);
                    }
                }
                catch { }
            }
            return help;
        }

        /// <summary>
        /// Returns an empty string and outShow false if the server call throws. outShow is preset
        /// so that it is defined on that path.
        /// </summary>
        public string GetInfoURL(SurveyToGo.ClientInterface.eInfoUrlType inUrlType, string inSubType, int inLangCode, out bool outShow)
        {
            string help = string.Empty;
            outShow = false;
            try
            {
                // The client URL type is cast to the service's eUrlType by number, so the two
                // enums must keep matching values.
                help=WS.DBMain.Service.GetInfoUrl((SurveyToGo.WebServices.Services.DBMain.eUrlType)inUrlType, inSubType, string.Empty, inLangCode, out outShow);
            }
            catch { }
            return help;
        }

        /// <summary>
        /// Uploads the bytes again through ResultAttachmentImpl.UploadAttachment using the DBMain
        /// service. Any exception gives false.
        /// </summary>
        public bool UnArchiveAttachment(int inSubjectID, int inAttachID, Guid inSurveyID, byte[] inData)
        {
            bool help = false;
            try
            {
                help = ResultAttachmentImpl.UploadAttachment(inAttachID, inSurveyID, inData, DBMainService);
            }
            catch { }
            return help;
        }
        public bool LinkfyAttachments(string inBaseURL, int[] inSubjectIDs, int[] inAttachmentIDs)
        {
            bool help = false;
            try
            {
                string myBaseURL = inBaseURL == null ? string.Empty : inBaseURL;
                // The base URL is URL-encoded before it is sent. A null base URL is first turned
                // into an empty string.
                myBaseURL = HttpUtility.UrlEncode(myBaseURL);
                help = WS.DBMain.Service.LinkfyAttachments(inSubjectIDs, inAttachmentIDs, myBaseURL);
            }
            catch (Exception) { }
            return help;
        }

        /// <summary>
        /// Sends both ID arrays to the server. Any exception gives false.
        /// </summary>
        public bool ArchiveAttachments(int[] inSubjectIDs, int[] inAttachmentIDs)
        {
            bool help = false;
            try
            {
                help = WS.DBMain.Service.ArchiveAttachments(inSubjectIDs, inAttachmentIDs);
            }
            catch (Exception) { }
            return help;
        }

        /// <summary>
        /// Exceptions from GetExcecuteInfo are not caught here and reach the caller.
        /// </summary>
        public CI::Surveys.ISurvey GetSurveyByTicket(string inTicket)
        {
            CI::Surveys.ISurvey help = null;
            WSF.DBMain.ExecuteInfo ei=WS.DBMain.Service.GetExcecuteInfo(inTicket, string.Empty);
            if (ei != null)
            {
                // The ticket resolves to an instance, and the instance resolves to its survey. An
                // unknown ticket gives null.
                help = GetSurveyByInstanceID((int)ei.InstanceID);
            }
            return help;
        }

        public D.DataTable GetSubjectExecutionData(STGCI::Surveys.ISurveyFilter inSurveysFilter, STGCI::Surveys.IResultFilter inResultFilter)
        {
            D.DataTable help = null;
            try
            {
                D.DataSet o = null;

                SurveyFilterImpl sfi = inSurveysFilter as SurveyFilterImpl;
                ResultFilterImpl rfi = inResultFilter as ResultFilterImpl;
                // The filters must be the concrete SurveyFilterImpl and ResultFilterImpl. Any
                // other type, or null, fails on the cast and null is returned.
                o = WS.DBMain.Service.GetSubjectData(sfi.GetWireFilter(), rfi.GetWireFilter());
                // The result is used only when exactly one table comes back. Any other count gives
                // null.
                if (o != null && o.Tables.Count == 1)
                {
                    help = o.Tables[0];
                }
            }
            catch (Exception e)
            {
                // The exception text is built and then dropped, so a failure shows only as the
                // null result.
                e.ToString();
            }
            return help;

        }

        /// <summary>
        /// A null or non-Impl filter throws on GetWireFilter inside the try, which gives -1.
        /// </summary>
        public int GetSubjectSearchResultCount(STGCI::Surveys.ISurveyFilter inSurveysFilter, STGCI::Surveys.IResultFilter inResultFilter)
        {
            int help = -1;
            try
            {
                SurveyFilterImpl sfi = inSurveysFilter as SurveyFilterImpl;
                ResultFilterImpl rfi = inResultFilter as ResultFilterImpl;
                // -1 means the count could not be fetched.
                help =  WS.DBMain.Service.GetSubjectDataCount(sfi.GetWireFilter(), rfi.GetWireFilter());
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        /// <summary>
        /// Returns the matching subject IDs, or null on any failure.
        /// </summary>
        public int[] GetSubjectSearchResultIDs(STGCI::Surveys.ISurveyFilter inSurveysFilter, STGCI::Surveys.IResultFilter inResultFilter)
        {
            int[] help = null;
            try
            {
                SurveyFilterImpl sfi = inSurveysFilter as SurveyFilterImpl;
                ResultFilterImpl rfi = inResultFilter as ResultFilterImpl;
                help = WS.DBMain.Service.GetSubjectDataIDs(sfi.GetWireFilter(), rfi.GetWireFilter());
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        /// <summary>
        /// Moves the given subjects to another round across the organisation. Example: three IDs
        /// with two updated make the server return 2, so the result is true; a return of 0 sets
        /// outErrors instead.
        /// </summary>
        public bool SetSubjectsRoundID(int[] inSubjectIDs, int inNewRoundID, string inComment, out string outErrors)
        {
            bool help = false;
            outErrors = string.Empty;
            WSF.DBMain.SubjectInfo sbji = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
            sbji.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.RoundID;
            sbji.RoundID = inNewRoundID;

            // CreateFilter returns exactly these concrete types for these filter kinds, so the
            // casts succeed.
            SurveyFilterImpl fsrv=(SurveyFilterImpl)CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
            ResultFilterImpl fres=(ResultFilterImpl)CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);

            // The filter is limited to the given subject IDs. The survey filter is left at its
            // defaults, so the change applies across the organisation.
            fres.SubjectIDs = inSubjectIDs;

            WSF.DBMain.ResultFilterWire fresw=fres.GetWireFilter();

            // The call counts as a success only if at least one subject was updated. Exceptions
            // here are not caught.
            if (WS.DBMain.Service.SetSubjectInfoOrgWide(fsrv.GetWireFilter(), fresw, sbji, inComment, false) > 0)
            {
                help = true;
            }
            else
            {
                outErrors = "Could not set subject info";
            }

            return help;
        }

        /// <summary>
        /// Passes straight through to the server, and errors reach the caller.
        /// </summary>
        public D.DataSet GetSubjectsHistory(int inSubjectId, out string outErrors)
        {
            return WS.DBMain.Service.GetSubjectsHistory(inSubjectId, out outErrors);
        }

        /// <summary>
        /// The filter must be a SurveyFilterImpl. GetFilter turns it into the store's own filter,
        /// and any failure gives null.
        /// </summary>
        public STGCI::Surveys.ISurveys FindSurveys(STGCI::Surveys.ISurveyFilter inFilter)
        {
            CI::Surveys.ISurveys help=null;
            try
            {
                SurveyFilterImpl f = inFilter as SurveyFilterImpl;
                S.ISurveyStoreSurvey[] surveys = Store.FindSurveys(f.GetFilter(Store));
                help=new SurveysImpl(surveys, inFilter, BaseObject.Create(this));
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }
        /// <summary>
        /// Builds a wire filter for the single subject ID and asks for its results as XML.
        /// inWithData is sent negated. Any failure gives null.
        /// </summary>
        public STGCI::Results.IResult GetSubjectByID(int inSubjectID, bool inWithData)
        {
            ResultImpl help=null;
            try
            {
                WSF.DBMain.ResultFilterWire rf=new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
                rf.Mask = SurveyToGo.WebServices.Services.DBMain.eResultFilterMask.SubjectIDs;
                rf.SubjectIDs = new int[]{inSubjectID};
                string r=WS.DBMain.Service.FindResultsXML(rf, !inWithData, true, true);
                L.Surveyors Srvr = new L.Surveyors();
                L.Subjects Rslts = new L.Subjects();
                // Subjects are read first, then surveyors, from the same reader, so the order of
                // the two loads must match the server XML.
                if (r != string.Empty)
                {
                    XmlTextReader xmlr = new XmlTextReader(new StringReader(r));
                    // Moves the reader to the first Results element, which both loads below then
                    // read from.
                    xmlr.ReadToFollowing("Results");
                    Rslts.LoadFromNestedXmlReader(xmlr);
                    Srvr.LoadFromNestedXmlReader(xmlr);
                    if (Rslts.Count > 0)
                    {
                        // Only the first subject is wrapped, and the whole surveyor list is passed
                        // along with it.
                        help = new ResultImpl(Rslts[0], Srvr, BaseObject.Create(this));
                    }
                }
            }
            catch { }
            return help;
        }

        /// <summary>
        /// Example: "A/B/S" walks root → A → B and returns survey S. "A/S/" splits into A, S and an
        /// empty last part, so S is looked up as a folder and no survey is returned.
        /// </summary>
        public STGCI::Surveys.ISurvey GetSurveyFromPath(string inPath)
        {
            STGCI::Surveys.ISurvey help=null;
            // Both backslash and slash separate path parts. Empty parts, such as those from
            // leading or doubled separators, are skipped.
            string[] path=inPath.Split(new char[] {'\\', '/'});
            STGCI::FileSystem.IFolder folder=RootFolder;
            for (int i = 0; folder != null && i < path.Length; i++)
            {
                if (path[i].Trim() != string.Empty)
                {
                    // The last part names a survey and the earlier parts name folders. The loop
                    // stops once a folder lookup gives null.
                    if (i == path.Length - 1)
                    {
                        help = folder.GetSurveys()[path[i]];
                    }
                    else
                    {
                        folder = folder.GetFolders()[path[i]];
                    }
                }
            }
            return help;
        }
        /// <summary>
        /// Returns null when the store has no item with that ID.
        /// </summary>
        public STGCI::FileSystem.IExternalItem GetExternalItemByID(Guid inItemID)
        {
            STGCI::FileSystem.IExternalItem help=null;
            S.ISurveyStoreItem item=Store.GetItemByID(inItemID);
            if (item != null)
            {
                help = new ExternalItemImpl(BaseObject.Create(this), item);
            }
            return help;
        }

        /// <summary>
        /// Per-instance access cache keyed by item ID. It is null until GetItemAccessForMe first
        /// runs and is reset to null by ClearAccessCache.
        /// </summary>
        Dictionary<Guid, STG.eSTGAccessType> mAccessType=null;
        /// <summary>
        /// Example: the first call for an item goes to the server and caches the right that comes
        /// back. A second call returns that cached value until ClearAccessCache runs.
        /// </summary>
        public STG.eSTGAccessType GetItemAccessForMeCached(Guid inItemID)
        {
            STG.eSTGAccessType res = STG.eSTGAccessType.NONE;
            if (inItemID!=Guid.Empty)
            {
                // A cache miss goes to the server and stores the result. Guid.Empty gives NONE
                // without any call.
                if (mAccessType==null || !mAccessType.TryGetValue(inItemID, out res))
                {
                    res=GetItemAccessForMe(inItemID);
                }
            }
            return res;
        }
        public void ClearAccessCache()
        {
            mAccessType = null;
        }
        /// <summary>
        /// Always asks the server, even when a cached value exists.
        /// </summary>
        public STGCI::eSTGAccessType GetItemAccessForMe(Guid inItemID)
        {
            if (mAccessType == null)
            {
                mAccessType = new Dictionary<Guid, STG.eSTGAccessType>();
            }
            // The server's value is cast to the client enum by number, so the two must keep
            // matching values.
            STGCI::eSTGAccessType res=(STGCI::eSTGAccessType)WS.Security.Service.GetMyItemSecurityRights(inItemID);
            // The cache is refreshed even when the caller did not ask for the cached variant.
            mAccessType[inItemID] = res;
            return res;
        }

        /// <summary>
        /// The filter must be an ExternalItemFilterImpl, and any failure gives null.
        /// </summary>
        public STGCI::FileSystem.IExternalItems FindExternalItems(STGCI::FileSystem.IExternalItemFilter inFilter)
        {
            STGCI::FileSystem.IExternalItems help = null;
            try
            {
                ExternalItemFilterImpl f = inFilter as ExternalItemFilterImpl;
                S.ISurveyStoreItem[] items = Store.FindItems(f.GetFilter(Store));
                help = new ExternalItemsImpl(items, BaseObject.Create(this));
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        /// <summary>
        /// Out values are preset, so a failure before the server call leaves -1 counts,
        /// DateTime.MaxValue as first result and DateTime.MinValue as last. A null filter is
        /// replaced by an empty wire filter rather than rejected.
        /// </summary>
        public System.Data.DataSet GetBatchFormattedData(STGCI::Surveys.ISurveyFilter inSurveysFilter, STGCI::Surveys.IResultFilter inFilter, Guid inProvider, int inProviderVersion, bool inReturnEmptyTables, out int outRows, out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString, params string[] inParams)
        {
            System.Data.DataSet help = null;
            WSF.DBMain.ResultFilterWire helpW = null;
            WSF.DBMain.SurveyFilterWire helpWs = null;

            outRows = -1;
            outResults = -1;
            outFirstResult = DateTime.MaxValue;
            outLastResult = DateTime.MinValue;
            outErrorString = string.Empty;
            // Saved before the try so that the restore after the catch always has it.
            int timeoutSaved = DBMainService.Timeout;
            try
            {
                if (inFilter != null)
                {
                    ResultFilterImpl iff = inFilter as ResultFilterImpl;
                    helpW = iff.GetWireFilter();
                }
                else
                {
                    helpW=new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
                }
                if (inSurveysFilter != null)
                {
                    SurveyFilterImpl iffs = inSurveysFilter as SurveyFilterImpl;
                    helpWs = iffs.GetWireFilter();
                }
                else
                {
                    helpWs = new SurveyToGo.WebServices.Services.DBMain.SurveyFilterWire();
                }
                // Batch exports can run long, so the DBMain timeout is raised to 900000 ms for
                // this one call. The saved value is put back after the catch, so it is restored on
                // failure as well.
                DBMainService.Timeout = 900000;//15 minutes
                help = DBMainService.GetBatchFormattedResults(helpWs, helpW, inProvider, inProviderVersion, inReturnEmptyTables, inParams, out outRows, out outResults, out outFirstResult, out outLastResult, out outErrorString);
            }
            catch (Exception e)
            {
                // The exception text is appended, so any error text already set stays in front of
                // it.
                outErrorString+=e.ToString();
            }
            // This restore sits outside the try, so it runs whether the call succeeded or threw.
            // Moving it inside the try would leave the 15-minute timeout in place after an error.
            DBMainService.Timeout = timeoutSaved;
            return help;
        }
        /// <summary>
        /// Same flow as GetBatchFormattedData, but it returns the formatted output as bytes instead
        /// of a DataSet.
        /// </summary>
        public byte[] GetBatchFormattedFile(STGCI::Surveys.ISurveyFilter inSurveysFilter, STGCI::Surveys.IResultFilter inFilter, Guid inProvider, int inProviderVersion, bool inReturnEmptyTables, out int outRows, out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString, params string[] inParams)
        {
            byte[] help = null;
            WSF.DBMain.ResultFilterWire helpW = null;
            WSF.DBMain.SurveyFilterWire helpWs = null;

            outRows = -1;
            outResults = -1;
            outFirstResult = DateTime.MaxValue;
            outLastResult = DateTime.MinValue;
            outErrorString = string.Empty;
            int timeoutSaved = DBMainService.Timeout;
            try
            {
                if (inFilter != null)
                {
                    ResultFilterImpl iff = inFilter as ResultFilterImpl;
                    helpW = iff.GetWireFilter();
                }
                else
                {
                    helpW = new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
                }
                if (inSurveysFilter != null)
                {
                    SurveyFilterImpl iffs = inSurveysFilter as SurveyFilterImpl;
                    helpWs = iffs.GetWireFilter();
                }
                else
                {
                    helpWs = new SurveyToGo.WebServices.Services.DBMain.SurveyFilterWire();
                }
                // The same temporary 15-minute timeout is used as for GetBatchFormattedData. The
                // saved value is put back after the catch.
                DBMainService.Timeout = 900000;//15 minutes
                help = DBMainService.GetBatchFormattedFile(helpWs, helpW, inProvider, inProviderVersion, inReturnEmptyTables, inParams, out outRows, out outResults, out outFirstResult, out outLastResult, out outErrorString);
            }
            catch (Exception e)
            {
                outErrorString+=e.ToString();
            }
            DBMainService.Timeout = timeoutSaved;
            return help;
        }

       

        



        /// <summary>
        /// Builds an Assigner ExecuteInfo from the three keys and passes it to the other
        /// GetSubject, so the special store IDs are handled here too.
        /// </summary>
        public STGCI::Subjects.ISubject GetSubject(string inStoreID, string inSubStoreID, string inUserUnique)
        {
            WSF.Assigner.ExecuteInfo ei = new SurveyToGo.WebServices.Services.Assigner.ExecuteInfo();
            ei.UserUnique = inUserUnique;
            ei.SubjStoreID = inStoreID;
            ei.SubSubjStoreID = inSubStoreID;
            return GetSubject(ei);
        }

        public STGCI::Subjects.ISubjectInstances GetSubjectInstances(string inStoreID, string inUserUnique)
        {
            // "*" is passed as the sub-store ID for the overload that has no sub-store.
            return GetSubjectInstances(inStoreID, "*", inUserUnique);
        }

        public STGCI::Subjects.ISubjectInstances GetSubjectInstances(string inStoreID, string inSubStoreID, string inUserUnique)
        {
            // Anonymous and EMail subjects have no store executes, so this throws instead of
            // querying.
            if (inStoreID == SST.eSpeicalSubjStoreID.STGAnonymous.ToString() ||
                inStoreID == SST.eSpeicalSubjStoreID.STGFree.ToString())
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPINotAvailableException();
            }
            // Server errors are not caught and reach the caller.
            WSF.Assigner.ExecuteInfo[] eis = WS.Assigner.Service.GetStoreSubjectExecutes(inStoreID, inSubStoreID, inUserUnique);
            return new SubjectInstancesImpl(BaseObject.Create(this), eis);
        }

        /// <summary>
        /// Passes null as the second argument, where GetSurveyByTicket passes an empty string.
        /// </summary>
        public SurveyToGo.ClientInterface.Subjects.ISubjectInstance GetSubjectInstanceByTicket(string inTicket)
        {
            SubjectInstanceImpl help = null;
            WSF.Assigner.ExecuteInfo ei = Transform(WS.DBMain.Service.GetExcecuteInfo(inTicket, null));
            // A ticket that resolves to an execute not marked Exists gives null.
            if (ei != null && ei.Exists)
            {
                help = new SubjectInstanceImpl(BaseObject.Create(this), null, null, ei);
            }
            return help;
        }
        /// <summary>
        /// Copies each listed field from the DBMain ExecuteInfo into the separate Assigner
        /// ExecuteInfo class. A field added to both types must also be added here, or it is
        /// dropped. Null input gives null.
        /// </summary>
        private WSF.Assigner.ExecuteInfo Transform(WSF.DBMain.ExecuteInfo inInfo)
        {
                if (inInfo == null)
                {
                    return null;
                }
                return new SurveyToGo.WebServices.Services.Assigner.ExecuteInfo()
                {
                    Ticket = inInfo.Ticket,
                    InstanceID = inInfo.InstanceID,
                    AllowType = inInfo.AllowType,
                    UserUnique = inInfo.UserUnique,
                    SubjectID = inInfo.SubjectID,
                    Completed = inInfo.Completed,
                    Date = inInfo.Date,
                    UserName = inInfo.UserName,
                    SubSubjStoreID = inInfo.SubSubjStoreID,
                    SubjStoreID = inInfo.SubjStoreID,
                    NotifyCount = inInfo.NotifyCount,
                    Exists = inInfo.Exists,
                    AddResults = inInfo.AddResults,
                    InModifyMode = inInfo.InModifyMode,
                    OverQuota =inInfo.OverQuota,
                    UserID = inInfo.UserID,
                    MailOpen=inInfo.MailOpen
                    
                };
        }

        public SurveyToGo.ClientInterface.Execution.IClientExecuter CreateExecuter(SurveyToGo.ClientInterface.Surveys.ISurvey inSurvey)
        {
            return null;
        }

        SurveyToGo.ClientInterface.Execution.IClientExecuter STG.ISTGAPI.CreateExecuter(Guid inSurveyID)
        {
            return null;
        }

        /// <summary>
        /// CreateFilterFromXML with no XML, which gives an empty filter of the requested kind.
        /// </summary>
        public SurveyToGo.ClientInterface.Base.IFilter CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType inFilterType)
        {
            return CreateFilterFromXML(inFilterType, null);
        }

        public STGCI::Base.IFilter CreateFilterFromXML(STGCI::Base.eFilterType inFilterType, string inXML)
        {
            STGCI::Base.IFilter help = null;
            // Each filter kind maps to one Impl class. There is no default case, so help stays
            // null for any other kind.
            switch (inFilterType)
            {
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey:
                        help=new SurveyFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftResults:
                        help=new ResultFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftLog:
                        help=new LogFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftExternalItemFilter:
                        help = new ExternalItemFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftTaskBatchFilter:
                        help = new TaskBatchFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftTaskFilter:
                        help = new TaskFilterImpl();
                        break;
                    case SurveyToGo.ClientInterface.Base.eFilterType.eftSurveyorSync:
                        help = new SurveyorSyncFilterImpl();
                        break;


            }
            // XML is loaded only for a known filter type and non-empty XML. An unknown type gives
            // null.
            if (help != null && inXML != null && inXML!=string.Empty)
            {
                help.LoadFromXML(inXML);
            }
            return help;
        }
        #endregion
        #region Round related
        /// <summary>
        /// Returns all rounds
        /// </summary>
        /// <returns></returns>
        public STGCI::IRounds GetRounds()
        {
            // Both overloads return a new RoundsImpl, and the second also passes an external
            // reference number.
            return new RoundsImpl(BaseObject.Create(this));
        }
        public STGCI::IRounds GetRounds(string inExtRefNum)
        {
            return new RoundsImpl(BaseObject.Create(this), inExtRefNum);
        }
        /// <summary>
        /// The server's error text is dropped, and null means no round came back. Exceptions reach
        /// the caller.
        /// </summary>
        public STGCI::IRound GetRoundByID(int inRoundID)
        {
            STGCI::IRound help=null;
            string errs=string.Empty;
            var roundw = WS.DBMain.Service.GetRoundByID(inRoundID, out errs);
            if (roundw != null)
            {
                help = new RoundImpl(BaseObject.Create(this), roundw);
            }
            return help;
        }
        /// <summary>
        /// Returns the new round, or null when InsRound reports failure.
        /// </summary>
        public STGCI::IRound AddRound(string inName, string inExtRefNum)
        {
            STGCI::IRound help = null;
            string errs = string.Empty;
            SurveyToGo.WebServices.Services.DBMain.RoundWire rw = null;
            if (WS.DBMain.Service.InsRound(inName, inExtRefNum, out rw, out errs))
            {
                help = new RoundImpl(BaseObject.Create(this), rw);
            }
            return help;
        }
        public bool RemoveRound(int inRoundID, int inSwapSubjectsRoundId, int inNewOpenRoundID, string inReason)
        {
            bool help = false;
            string errs = string.Empty;
            // The server call takes the new open round ID before the swap round ID, which is the
            // reverse of this method's parameter order.
            help = WS.DBMain.Service.RemoveRound(inRoundID, inNewOpenRoundID, inSwapSubjectsRoundId, inReason, out errs);
            return help;
        }
        /// <summary>
        /// Returns the survey's open round, or null.
        /// </summary>
        public STGCI::IRound GetSurveyOpenRound(Guid inSurveyID)
        {
            STGCI::IRound help=null;
            string errs=string.Empty;
            SurveyToGo.WebServices.Services.DBMain.RoundWire rnd = WS.DBMain.Service.GetSurveyOpenRound(inSurveyID, out errs);
            if (rnd != null)
            {
                help = new RoundImpl(BaseObject.Create(this), rnd);
            }
            return help;
        }

        /// <summary>
        /// Same as GetSurveyOpenRound, but through GetSurveyOpenRoundWithNonDefault.
        /// </summary>
        public STGCI::IRound GetSurveyOpenRoundWithNonDefault(Guid inSurveyID)
        {
            STGCI::IRound help = null;
            string errs = string.Empty;
            SurveyToGo.WebServices.Services.DBMain.RoundWire rnd = WS.DBMain.Service.GetSurveyOpenRoundWithNonDefault(inSurveyID, out errs);
            if (rnd != null)
            {
                help = new RoundImpl(BaseObject.Create(this), rnd);
            }
            return help;
        }

        /// <summary>
        /// Links one round to several surveys; the overload below links several rounds to one
        /// survey. Error text is dropped in both.
        /// </summary>
        public bool AddSurveyRound(int inRoundID, Guid[] inSurveyIDs)
        {
            string error;
            return WS.DBMain.Service.InsSurveyRoundBySurveys(inRoundID, inSurveyIDs, out error);
        }

        public bool AddSurveyRound(int[] inRoundIDs, Guid inSurveyID)
        {
            string error;
            return WS.DBMain.Service.InsSurveyRoundByRounds(inRoundIDs, inSurveyID, out error);
        }
        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// Per-instance cache of list factories, with one field for each factory type.
        /// </summary>
        SurveyToGo.ClientInterface.Misc.IListFactory mUserListFactoryImpl=null;
        SurveyToGo.ClientInterface.Misc.IListFactory mGroupListFactoryImpl = null;
        SurveyToGo.ClientInterface.Misc.IListFactory mEMailSubjectListFactoryImpl = null;
        SurveyToGo.ClientInterface.Misc.IListFactory mAnonymousSubjectListFactoryImpl = null;
        SurveyToGo.ClientInterface.Misc.IListFactory mStoreSubjectListFactoryImpl = null;
        SurveyToGo.ClientInterface.Misc.IListFactory mSubjectListFactoryImpl = null;
        SurveyToGo.ClientInterface.Misc.IListFactory mTaskListFactoryImpl = null;


        /// <summary>
        /// Returns the cached factory for the type, creating it on first request. An unknown type
        /// gives null.
        /// </summary>
        public CI.Misc.IListFactory CreateListFactory(CI.Misc.eListFactoryType inListFacoryType)
        {
            CI.Misc.IListFactory help = null;
            switch (inListFacoryType)
            {
                case CI.Misc.eListFactoryType.UserList:
                    if (mUserListFactoryImpl == null)
                    {
                        mUserListFactoryImpl = new UserListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mUserListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.GroupList:
                    if (mGroupListFactoryImpl == null)
                    {
                        mGroupListFactoryImpl = new GroupListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mGroupListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.EMailSubjectList:
                    if (mEMailSubjectListFactoryImpl == null)
                    {
                        mEMailSubjectListFactoryImpl = new EMailSubjectListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mEMailSubjectListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.AnonymousSubjectList:
                    if (mAnonymousSubjectListFactoryImpl == null)
                    {
                        mAnonymousSubjectListFactoryImpl = new AnonymousSubjectListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mAnonymousSubjectListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.StoreSubjectsList:
                    if (mStoreSubjectListFactoryImpl == null)
                    {
                        mStoreSubjectListFactoryImpl = new StoreSubjectListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mStoreSubjectListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.SubjectsList:
                    if (mSubjectListFactoryImpl == null)
                    {
                        mSubjectListFactoryImpl = new SubjectListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mSubjectListFactoryImpl;
                    break;
                case CI.Misc.eListFactoryType.TaskList:
                    if (mTaskListFactoryImpl == null)
                    {
                        mTaskListFactoryImpl = new TaskListFactoryImpl(BaseObject.Create(this));
                    }
                    help = mTaskListFactoryImpl;
                    break;
            }
            return help;
        }

        SurveyToGo.ClientInterface.Misc.IFactory mResultTableParamsFactoryImpl = null;

        /// <summary>
        /// Only ResultTableParams is handled, cached like the list factories. Any other type gives
        /// null.
        /// </summary>
        public CI.Misc.IFactory CreateFactory(CI.Misc.eFactoryType inFacoryType)
        {
            CI.Misc.IFactory help = null;
            switch (inFacoryType)
            {
                case CI.Misc.eFactoryType.ResultTableParams:
                    if (mResultTableParamsFactoryImpl == null)
                    {
                        mResultTableParamsFactoryImpl = new ResultTableParamsFactoryImpl(BaseObject.Create(this));
                    }
                    help = mResultTableParamsFactoryImpl;
                    break;
            }
            return help;
        }

        #endregion


        #region ISTGAPI Members

        /// <summary>
        /// Returns null on any failure. The Impl is given the attachments, with null for its other
        /// two arguments.
        /// </summary>
        public SurveyToGo.ClientInterface.Results.IResultAttachments GetResultAttachments(DateTime inStart, DateTime inEnd, Guid[] inSurveyIDs, bool inIncludeArchived)
        {
            SurveyToGo.ClientInterface.Results.IResultAttachments help = null;
            try
            {
                WSF.DBMain.ResultAttachmentWireEx[] attchs = WS.DBMain.Service.GetAllResultAttachments(inStart, inEnd, inSurveyIDs, inIncludeArchived);
                help = new ResultAttachmentsImpl(BaseObject.Create(this), null, attchs, null);
            }
            catch { }
            return help;
        }

        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// Null until a successful Login.
        /// </summary>
        public SurveyToGo.ClientInterface.Security.IUser LocalUser
        {
            get { return mLocalUser; }
        }


        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// The raw server user record, which is null until a successful Login.
        /// </summary>
        public WSF.DBMain.User LoggedUser
        {
            get { return mUser; }
        }

        #endregion

        #region ISTGAPI Members


        public bool ChangeMyPassword(string inNewPass, string inOldPass, out bool oldPassIsWrong)
        {
            oldPassIsWrong=true;
            bool help = false;
            // The old password is checked against the one held locally, not against the server.
            // After an update, logging in again refreshes every service proxy with the new
            // password.
            if (mPassword == inOldPass)
            {
                oldPassIsWrong = false;
                // Reads mLocalUser, so this needs a successful Login first.
                if (STGUserStoreService.UpdateUserPass(mLocalUser.ID, mLocalUser.OrgID, inNewPass, mLocalUser.ExtRefNum))
                {
                    mPassword=inNewPass;
                    // If this Login throws, the server password and mPassword have already
                    // changed, and the exception reaches the caller.
                    Login();
                    help = true;
                }
            }
            return help;
        }

        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// Passes straight through to the server, and errors reach the caller.
        /// </summary>
        public D.DataSet GetLocationsInfo(int inLocationId)
        {
            return WS.DBMain.Service.GetLocationsInfo(inLocationId);
        }

        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// Returns null for a null or empty server reply. Otherwise there is one MailDataImpl per
        /// entry, in the same order.
        /// </summary>
        public SurveyToGo.ClientInterface.IMailData[] GetSubjectMailData(int inSubjectID)
        {
            CI.IMailData[] help = null;

            WSF.DBMain.MailData[] mds=WS.DBMain.Service.GetSubjectMailData(inSubjectID);
            if (mds != null && mds.Length > 0)
            {
                help = new MailDataImpl[mds.Length];
                for (int i = 0; i < mds.Length; i++)
                {
                    help[i] = new MailDataImpl(mds[i]);
                }
            }
            return help;
        }

        #endregion

        public bool SendMail(ClientInterface.eSTGOrgMailTypes inMailType, string inTo, string inCC, string inBCC, string inSubject, string inBody, bool inBodyIsHTML, string inSendFromDisp, string inReplyTo)
        {
            bool help=false;
            try
            {
                SurveyToGo.WebServices.Services.DBMain.MessageWire m=new SurveyToGo.WebServices.Services.DBMain.MessageWire();
                m.BCC = inBCC;
                // inSendFromDisp and inReplyTo are not passed on.
                m.CC = inCC;
                m.IsHTML = inBodyIsHTML;
                m.Message = inBody;
                // The send method is fixed to NET, with no post data and an empty URL.
                m.Method = SurveyToGo.WebServices.Services.DBMain.eSendMethod.NET;
                m.PostData = null;
                m.Subject = inSubject;
                m.To = inTo;
                m.URL = string.Empty;
                m.OrgMailType = (int)inMailType;
                string errors;
                // WS.DBMain.OrgID is the value Login stored from the logged-in user.
                help = WS.DBMain.Service.SendMessage(m, WS.DBMain.OrgID, out errors);
            }
            catch { }
            return help;
        }

        /// <summary>
        /// Calls GetStoreData with the location ID and null for the other four arguments.
        /// </summary>
        public D.DataSet GetLocationsData(int inLocationId)
        {
            return WS.DBMain.Service.GetStoreData(inLocationId, null, null, null, null);
        }

        #region ISTGAPI Members

        /// <summary>
        /// The server's error text is dropped.
        /// </summary>
        public D.DataSet GetTaskLocationInfo(int inLocationID, Guid[] inSurveyIDs)
        {
            string outError;
            return WS.DBMain.Service.GetTaskLocationInfo(inLocationID, inSurveyIDs, out outError);
        }

        /// <summary>
        /// Returns null for a null or empty input. Otherwise each location info is copied into a
        /// wire object for the server, and the error text is dropped.
        /// </summary>
        public D.DataTable GetLocationsNameAndIDs(SurveyToGo.ClientInterface.ILocationInfo[] inWires)
        {
            string outError;
            D.DataTable help = null;
            if (inWires != null && inWires.Length > 0)
            {
                WSF.DBMain.LocationInfoWire[] iw = new SurveyToGo.WebServices.Services.DBMain.LocationInfoWire[inWires.Length];
                for (int i = 0; i < inWires.Length; i++)
                {
                    iw[i] = new SurveyToGo.WebServices.Services.DBMain.LocationInfoWire();
                    iw[i].LocationStoreID = inWires[i].LocationStoreID;
                    iw[i].LocationIDs = inWires[i].LocationIDs;
                }
                help = WS.DBMain.Service.GetLocationsNameAndIDs(iw, out outError);
            }
            return help;
        }
        #endregion

        #region ISTGAPI Members


        /// <summary>
        /// Returns false on any exception; outError is preset to empty.
        /// </summary>
        public bool CopySurveyQuotaAssignments(Guid inOrigSurveyId, Guid inNewSurveyID, int inNewInstanceID, out string outError)
        {
            bool help = false;
            outError = string.Empty;
            try
            {
                help = WS.DBMain.Service.CopySurveyAssignments(inOrigSurveyId, inNewSurveyID, inNewInstanceID, out outError);
            }
            catch { }
            return help;
        }

        #endregion
        #region ISTGAPI Members


        /// <summary>
        /// Returns the server's count from SetSubjectInfoOrgWide, or -1 on failure.
        /// </summary>
        public int SetSubjectStatus(STGCI::Surveys.ISurveyFilter inFilSrv, STGCI::Surveys.IResultFilter inFilRes, int inNewStatus, string inReason, bool inNoHistory)
        {
            int help = -1;

            WSF.DBMain.SubjectInfo sbji = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
            sbji.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.SubjectStatus;
            sbji.SubjectStatus = inNewStatus;
            help=SetSubjectInfoOrgWide(inFilSrv, inFilRes, sbji, inReason, inNoHistory);
            return help;
        }

        public bool SetSubjectData(STGCI::Surveys.ISurveyFilter inFilSrv, STGCI::Surveys.IResultFilter inFilRes, string inSubjectData, string inReason, bool inNoHistory)
        {
            bool help = false;

            WSF.DBMain.SubjectInfo sbji = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
            sbji.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.SubjectData;
            sbji.SubjectData = inSubjectData;
            // Any result other than -1 counts as success, including 0 subjects changed.
            help = SetSubjectInfoOrgWide(inFilSrv, inFilRes, sbji, inReason, inNoHistory) != -1 ? true:false;
            return help;
        }
        public bool SetSubjectDataToStatus(STGCI::Surveys.ISurveyFilter inFilSrv, STGCI::Surveys.IResultFilter inFilRes, string inReason, bool inNoHistory)
        {
            bool help = false;

            WSF.DBMain.SubjectInfo sbji = new SurveyToGo.WebServices.Services.DBMain.SubjectInfo();
            // Only the mask is set here, and no value travels with it.
            sbji.Mask = SurveyToGo.WebServices.Services.DBMain.eSubjectInfoMask.SubjectDataToStatus;
            help = SetSubjectInfoOrgWide(inFilSrv, inFilRes, sbji, inReason, inNoHistory) != -1 ? true : false;
            return help;
        }
        /// <summary>
        /// The result filter and the survey filter must both be the concrete Impl types and not
        /// null. Otherwise -1 is returned.
        /// </summary>
        protected int SetSubjectInfoOrgWide(STGCI::Surveys.ISurveyFilter inFilSrv, STGCI::Surveys.IResultFilter inFilRes, WSF.DBMain.SubjectInfo inSubjectInfo, string inReason, bool inNoHistory)
        {
            int help = -1;
            WSF.DBMain.ResultFilterWire rfw = null;
            WSF.DBMain.SurveyFilterWire sfw = null;
            try
            {
                ResultFilterImpl iff = inFilRes as ResultFilterImpl;
                rfw = iff.GetWireFilter();

                SurveyFilterImpl iffs = inFilSrv as SurveyFilterImpl;
                sfw = iffs.GetWireFilter();
                help = WS.DBMain.Service.SetSubjectInfoOrgWide(sfw, rfw, inSubjectInfo, inReason, inNoHistory);
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        #endregion

        /// <summary>
        /// ObservationGood, Canceled, ObservationInProgress and PendingReview are editable. Every other status is
        /// read-only.
        /// </summary>
        public bool IsReadOnlyStatus(CI.eSubjectStatus inStatus)
        {
            switch (inStatus)
            {
                case CI::eSubjectStatus.ObservationGood:
                case CI::eSubjectStatus.Canceled:
                case CI::eSubjectStatus.ObservationInProgress:
                    return false;
                case CI.eSubjectStatus.PendingReview:
                    return  false;
            }
            return true;
        }

        /// <summary>
        /// The filter must be a SurveyorSyncFilterImpl. Returns null on failure or on a null server
        /// reply.
        /// </summary>
        public CI.ISurveyorSyncs GetSurveyorsSync(CI.ISurveyorSyncFilter inSurveyorSyncFilter)
        {
            STGCI.ISurveyorSyncs help = null;
            try
            {
                string error;
                WSF.DBMain.SurveyorSyncWire[] ss;
                SurveyorSyncFilterImpl iff = inSurveyorSyncFilter as SurveyorSyncFilterImpl;
                ss=WS.DBMain.Service.GetSurveyorsSync(iff.GetWireFilter(), out error);
                if (ss != null)
                {
                    help = new SurveyorSyncsImpl(BaseObject.Create(this), ss);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        /// <summary>
        /// outUsers and outGroups are preset to null, so they stay null when the server reports
        /// failure.
        /// </summary>
        public bool GetQAResponsibleUsers(string inUserID, out CI.Security.IUser[] outUsers, out CI.Security.IGroup[] outGroups)
        {
            bool test = false;
            string error = string.Empty;            
            outUsers = null;
            outGroups = null;
            try
            {
                WSF.DBMain.User[] users;
                WSF.DBMain.Group[] groups;

                if (WS.DBMain.Service.GetQAResponsibleUsers(inUserID, out users, out groups, out error))
                {
                    BaseObject bo = BaseObject.Create(this);
                    // The arrays are built only when the server reports success. A null users or
                    // groups array then throws, and the catch returns false.
                    outUsers = new CI.Security.IUser[users.Length];
                    for (int i = 0; i < users.Length; i++)
                    {
                        // One BaseObject is created and shared by every wrapper built in this
                        // block.
                        outUsers[i] = new UserImpl(bo, users[i].UserName, users[i].UserID, users[i].OrgID);
                    }
                    outGroups = new CI.Security.IGroup[groups.Length];
                    for (int i = 0; i < groups.Length; i++)
                    {
                        outGroups[i] = new GroupImpl(bo, groups[i].GroupName, groups[i].GroupID, groups[i].OrgID);
                    }
                    test = true;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return test;
        }

        /// <summary>
        /// A null or empty list is sent to the server as null rather than as an empty array.
        /// </summary>
        public bool InsQAResponsibleUsers(string inUserID, CI.Security.IUser[] inUsers, CI.Security.IGroup[] inGroups)
        {
            bool test = false;
            string error = string.Empty;
            try
            {
                WSF.DBMain.User[] users=null;
                WSF.DBMain.Group[] groups=null;
                if (inUsers != null && inUsers.Length > 0)
                {
                    users = new SurveyToGo.WebServices.Services.DBMain.User[inUsers.Length];
                    for (int i = 0; i < inUsers.Length; i++)
                    {
                        users[i] = new SurveyToGo.WebServices.Services.DBMain.User();
                        users[i].OrgID = inUsers[i].OrgID;
                        users[i].UserID = inUsers[i].ID;
                        // A failing Name getter is stored as an empty name so that the rest of the
                        // list is still sent.
                        try
                        {
                            users[i].UserName = inUsers[i].Name;
                        }
                        catch
                        {
                            users[i].UserName = string.Empty;
                        }
                    }
                }
                if (inGroups != null && inGroups.Length > 0)
                {
                    groups = new SurveyToGo.WebServices.Services.DBMain.Group[inGroups.Length];
                    for (int i = 0; i < inGroups.Length; i++)
                    {
                        groups[i] = new SurveyToGo.WebServices.Services.DBMain.Group();
                        groups[i].OrgID = inGroups[i].OrgID;
                        groups[i].GroupID = inGroups[i].ID;
                        try
                        {
                            groups[i].GroupName = inGroups[i].Name;
                        }
                        catch
                        {
                            groups[i].GroupName = string.Empty;
                        }
                    }
                }

                test = WS.DBMain.Service.InsQAResponsibleUsers(inUserID, users, groups, out error);
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return test;
        }

        /// <summary>
        /// Builds the same arrays as InsQAResponsibleUsers and asks the server to remove those
        /// entries.
        /// </summary>
        public bool DelQAResponsibleUsers(string inUserID, CI.Security.IUser[] inUsers, CI.Security.IGroup[] inGroups)
        {
            bool test = false;
            string error = string.Empty;
            try
            {
                WSF.DBMain.User[] users = null;
                WSF.DBMain.Group[] groups = null;
                if (inUsers != null && inUsers.Length > 0)
                {
                    users = new SurveyToGo.WebServices.Services.DBMain.User[inUsers.Length];
                    for (int i = 0; i < inUsers.Length; i++)
                    {
                        users[i] = new SurveyToGo.WebServices.Services.DBMain.User();
                        users[i].OrgID = inUsers[i].OrgID;
                        users[i].UserID = inUsers[i].ID ;
                        // Name is read without a guard here, so one failing Name aborts the whole
                        // delete.
                        users[i].UserName = inUsers[i].Name;
                    }
                }
                if (inGroups != null && inGroups.Length > 0)
                {
                    groups = new SurveyToGo.WebServices.Services.DBMain.Group[inGroups.Length];
                    for (int i = 0; i < inGroups.Length; i++)
                    {
                        groups[i] = new SurveyToGo.WebServices.Services.DBMain.Group();
                        groups[i].OrgID = inGroups[i].OrgID ;
                        groups[i].GroupID = inGroups[i].ID ;
                        groups[i].GroupName = inGroups[i].Name;
                    }
                }
                test = WS.DBMain.Service.DelQAResponsibleUsers(inUserID, users, groups, out error);
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return test;
        }

        /// <summary>
        /// Returns false on any exception, and the server's error text is dropped.
        /// </summary>
        public bool InsSubjectCustomActionHistory(int inSubjectID, string inReason, int inStatus, string inActionDesc)
        {
            bool help = false;
            string error = string.Empty;
            try
            {
                help = WS.DBMain.Service.InsSubjectCustomActionHistory(inSubjectID, inReason, inStatus, inActionDesc, out error);
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return help;
        }

        /// <summary>
        /// The answer must be a ResultAnswerImpl. Any other type fails the cast, and the exception
        /// text becomes outErrors.
        /// </summary>
        public bool CreateSignatureAttachments(STGCI::Results.IResult inResult, STGCI::Results.IResultAnswer inResultAnswer, out string outErrors)
        {
            bool help = false;
            System.Drawing.Bitmap b=null;
            outErrors = string.Empty;
            try
            {
                b = ((ResultAnswerImpl)inResultAnswer).CreateBitmapFromSignature();
                if (b != null)
                {
                    // The bitmap is turned into bytes with its TypeDescriptor converter and
                    // attached as a Picture on the answer's question.
                    byte[] arr = (byte[])System.ComponentModel.TypeDescriptor.GetConverter(b).ConvertTo(b, typeof(byte[]));
                    bool az;
                    // Passes empty strings for the two text arguments and false for the last flag;
                    // the out flag az is not read afterwards.
                    if (inResult.AddAttachment(STGCI::Results.eResultAttachmentType.Picture, arr, string.Empty, string.Empty, inResultAnswer.Question.ID, false, out az))
                    {
                        help = true;
                    }
                    else
                    {
                        outErrors = "Could not add attachment";
                    }
                }
                else
                {
                    outErrors = "Could not create bitmap from data.";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return help;
            
        }

        /// <summary>
        /// Example: a subject with answers to questions 3 and 4, where question 3 already has a
        /// Picture attachment, gets a new attachment attempt only for question 4.
        /// </summary>
        public bool CreateSignatureAttachments(Guid inSurveyID, int inSubjectID, out string outErrors)
        {
            bool help = false;
            List<int> alreadyAttached = new List<int>() ;
            outErrors = string.Empty;
            STGCI::Surveys.ISurvey srv = GetSurveyByID(inSurveyID);
            if (srv != null)
            {
                STGCI::Surveys.IResultFilter frs = (STGCI::Surveys.IResultFilter)CreateFilter(CI.Base.eFilterType.eftResults);
                frs.SubjectIDs = new int[]{inSubjectID };
                STGCI::Results.IResultAttachments atch=srv.GetAttachments(false, false, frs);
                // Questions that already have a Picture attachment are skipped below, so a
                // repeated call does not add duplicate signatures.
                foreach (STGCI::Results.IResultAttachment att in atch)
                {
                    if (att.Type == SurveyToGo.ClientInterface.Results.eResultAttachmentType.Picture)
                    {
                        alreadyAttached.Add(att.QuestionID);
                    }
                }
                STGCI::Results.IResults rslts = srv.GetResults(frs);
                if (rslts != null && rslts.Count > 0)
                {
                    // Only the first result returned for the subject is processed.
                    STGCI::Results.IResult res=rslts[0];
                    foreach (STGCI::Results.IResultAnswer ans in res.Answers)
                    {
                        if (!alreadyAttached.Contains(ans.Question.ID))
                        {
                            // Only the last answer's error is kept in outErrors. The method
                            // returns true once the subject is found, even if some attachments
                            // failed.
                            CreateSignatureAttachments(res, ans, out outErrors);
                        }
                    }
                    help = true;
                }
                else
                {
                    outErrors = "Subject was not found";
                }
            }
            else
            {
                outErrors = "Survey was not found";
            }
            return help;
        }
        /// <summary>
        /// Both return texts held by L.Subject, with no server call.
        /// </summary>
        public string[] GetSubjectStatusTextHeb()
        {
            return L.Subject.SubjectStatusTextHeb;
        }
        public string[] GetSubjectStatusTextEng()
        {
            return L.Subject.SubjectStatusTextEng;
        }

    }
}
