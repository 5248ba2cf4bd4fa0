/*
 * Wraps two back ends behind one object: the SO main web service and the SurveyToGo client API.
 * Login runs in a fixed order. SOMain is initialised with the stored organization, user, password
 * and client name, and its login returns the user's client and the SurveyToGo URL. STGAPILogin
 * then copies credentials, proxy and timeout settings onto the SurveyToGo API and logs in there.
 * Most other methods call the SO service proxy, turn returned wire objects into SO* objects, and
 * report problems through out strings holding either the exception text or, when the service
 * returns false without a message, the error from its auth header. Static helpers encode report
 * periods as sortable integers and shift them, and further methods derive client-based survey
 * names and folders in the SurveyToGo file system.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using SO.WebServices;
using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.WebServices;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.API.Helper;


namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        #region Private Membours
        /// <summary>
        /// User name, password and organization feed both logins. Proxy, credential and timeout
        /// settings are copied onto the SurveyToGo API in STGAPILogin, whose URL comes from the SO
        /// login rather than from mURL.
        /// </summary>
        private string mURL = string.Empty;
        private bool mUseDefaultTimeouts = true;
        /// <summary>
        /// Copied unchanged to mSTGAPI.Timeout at login, together with mUseDefaultTimeouts.
        /// </summary>
        private int mTimeout = 100;
        private string mProxy = string.Empty;
        private string mUserName = string.Empty;
        private string mPassword = string.Empty;
        private string mOrg = string.Empty;
        private string mClientName = string.Empty;

        /// <summary>
        /// These proxy options are read in STGAPILogin, which copies them onto the SurveyToGo API
        /// on each Login.
        /// </summary>
        private bool mUseIE = true;
        private bool mUseUserDefinedCredentials = false;
        private string mProxyCredUser = string.Empty;
        private string mProxyCredPassword = string.Empty;
        private string mProxyCredDomain = string.Empty;

        /// <summary>
        /// Built around this provider in the constructor and handed to SOMain.BaseInit; the
        /// SurveyToGo side keeps its own settings, exposed through WSSettings.
        /// </summary>
        private SO.WebServices.IWSSettings mSettings;
        private SurveyToGo.ClientAPI.APIProvider mSTGAPI;
        /// <summary>
        /// Created on the first read of the Queries property and reused for the life of this
        /// provider.
        /// </summary>
        private Queries mQueries;
        private SOMain mSOMain;

        /// <summary>
        /// Client of the logged-in user. It is cleared at the start of every Login and set only
        /// when the SO login returns a client wire, so it is null after a failed login.
        /// </summary>
        private SOClient mClient;
        private Dictionary<Guid, eSOProjectAccessType> mProjectRole;

        private const string kDefaultCustomerName = @"DefaultCustomer";
        private const string kDefaultCustomerDesc = @"Default Customer for non customer mode";


        /// <summary>
        /// Parsed web-site profile definition, shared by every provider instance; loaded on the
        /// first GetWebProjectProfile call and reused after that.
        /// </summary>
        private static SurveyToGo.API.Helper.ProfileData sWebProfileData = null;

        #endregion


        #region Public Ctor
        /// <summary>
        /// Private, so instances come only from GetAPI. The settings object must exist before
        /// SOMain.BaseInit receives it. The as cast yields null if GetAPI returns an ISTGAPI that
        /// is not an APIProvider.
        /// </summary>
        private ALVATRAProvider()
        {
            mSettings = new LocalSettings(this);
            mSOMain = new SOMain();
            SOMain.BaseInit(new LocalWSKeeper(), mSettings);
            mSTGAPI = SurveyToGo.ClientAPI.APIProvider.GetAPI() as SurveyToGo.ClientAPI.APIProvider;
        }

        /// <summary>
        /// Returns SOMain.Service on each read; DoTransactions changes its Timeout and the error
        /// paths read its AuthInfoHeaderValue.
        /// </summary>
        internal SO_Services SOMainService
        {
            get { return SOMain.Service; }
        }
        #endregion


        #region IWSSettings infrastructure

        /// <summary>
        /// Applies SOMain's proxy defaults to any SOAP client passed in; TestConnection and
        /// GetSTGServerURL do the same to fresh proxies.
        /// </summary>
        public void SetProxyDefaults(System.Web.Services.Protocols.SoapHttpClientProtocol ioService)
        {
            mSOMain.SetProxyDefaults(ioService);
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// Version of the assembly this code runs in, as dotted text.
        /// </summary>
        public string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string URL
        {
            get { return mURL; }
            set { mURL = value; }
        }

        public string Proxy
        {
            get { return mProxy; }
            set { mProxy = value; }
        }

        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }

        public string ClientName
        {
            get { return mClientName; }
            set { mClientName = value; }
        }

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        public string Organization
        {
            get { return mOrg; }
            set { mOrg = value; }
        }

        public bool UseIE
        {
            get { return mUseIE; }
            set { mUseIE = value; }
        }

        public bool UseDefaultTimeouts
        {
            get { return mUseDefaultTimeouts; }
            set { mUseDefaultTimeouts = value; }
        }

        public int Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        public bool UseUserDefinedCredentials
        {
            get { return mUseUserDefinedCredentials; }
            set { mUseUserDefinedCredentials = value; }
        }

        public string ProxyCredUser
        {
            get { return mProxyCredUser; }
            set { mProxyCredUser = value; }
        }

        public string ProxyCredPassword
        {
            get { return mProxyCredPassword; }
            set { mProxyCredPassword = value; }
        }

        public string ProxyCredDomain
        {
            get { return mProxyCredDomain; }
            set { mProxyCredDomain = value; }
        }

        /// <summary>
        /// The same APIProvider instance that STGAPILogin fills with credentials and logs in.
        /// </summary>
        public ISTGAPI STGAPI
        {
            get { return mSTGAPI; }
        }

        /// <summary>
        /// Settings of the SurveyToGo side, separate from the SO settings held in mSettings.
        /// </summary>
        public SurveyToGo.WebServices.IWSSettings WSSettings
        {
            get { return mSTGAPI.WSSettings; }
        }

        public SOMain SOMain
        {
            get { return mSOMain; }
        }

        /// <summary>
        /// Set by Login; null before a login, after a failed one, or when the SO service returned
        /// no client wire.
        /// </summary>
        public SOClient LocalClient
        {
            get { return mClient; }
        }

        /// <summary>
        /// User as reported by the SurveyToGo API, not by the SO login.
        /// </summary>
        public IUser LocalUser
        {
            get { return mSTGAPI.LocalUser; }
        }

        #endregion


        #region Public Members
        /// <summary>
        /// Each call builds a fresh provider with its own settings, client and lazily created
        /// Queries; nothing is cached between calls at this level.
        /// </summary>
        public static ALVATRAProvider GetAPI()
        {
            return new ALVATRAProvider();
        }

        /// <summary>
        /// Lazily created on first access and handed this provider, so it uses the same sessions as
        /// the methods here.
        /// </summary>
        public Queries Queries
        {
            get
            {
                if (mQueries == null)
                {
                    mQueries = new Queries(this);
                }
                return mQueries;
            }
        }

        /// <summary>
        /// Shortcut for the full Login when the caller does not need to tell a rejected login apart
        /// from other failures.
        /// </summary>
        public bool Login(string inAppName, out string outErrorMessage)
        {
            bool isLoggedIn;
            return Login(inAppName, out outErrorMessage, out isLoggedIn);
        }

        /// <summary>
        /// Two-stage login: first the SO service, then the SurveyToGo API at the URL the SO service
        /// returns. It returns true only if both stages succeed. outFailedLogin is set only by the
        /// SO stage, and any exception, in Init or either stage, becomes the error text and yields
        /// false.
        /// </summary>
        public bool Login(string inAppName, out string outErrorMessage, out bool outFailedLogin)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outFailedLogin = false;

            try
            {
                // Cleared first so a failed attempt does not leave the previous session's client
                // visible through LocalClient.
                mClient = null;

                // Init SOMain
                SOMain.Init(new UserInfo(mOrg,mUserName,mPassword,mClientName), SOServices.Services.SOMain.eAuthClientType.Windows, string.Empty, inAppName);

                string stgApiURL;
                SOClientWire soClientWire;
                User user;

                // On success the SO service returns the caller's client wire, the SurveyToGo API
                // address and the user record; the user record is not used further here.
                if(SOMain.Login(out soClientWire, out stgApiURL, out user, out outErrorMessage, out outFailedLogin))
                {
                    // A null wire leaves no client, so LocalClient can be null even after a
                    // successful login.
                    mClient = soClientWire != null ? SOClient.GetSoClient(soClientWire) : null;

                    // The overall result now depends on the SurveyToGo login, whose error text
                    // replaces any SO message.
                    ret = STGAPILogin(stgApiURL, out outErrorMessage);
                }
                else if (string.IsNullOrEmpty(outErrorMessage) && SOMain.AuthInfoHeader != null)
                {
                    // When the SO login fails without a message, the text from the service's
                    // authentication header is used instead, if that header exists.
                    outErrorMessage = SOMain.AuthInfoHeader.ErrorMessage;
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Calls Test on a new proxy set up with SOMain's proxy defaults and URL. Unlike Login,
        /// exceptions are not caught and reach the caller.
        /// </summary>
        public void TestConnection()
        {
            SO_Services service = new SO_Services();
            SOMain.SetProxyDefaults(service);
            SOMain.UpdateUrl(service);
            service.Test();
        }

        /// <summary>
        /// Same setup as TestConnection, asking the service for the SurveyToGo server address;
        /// exceptions reach the caller.
        /// </summary>
        public string GetSTGServerURL()
        {
            SO_Services service = new SO_Services();
            SOMain.SetProxyDefaults(service);
            SOMain.UpdateUrl(service);
            return service.GetSTGServerURL();
        }

        /// <summary>
        /// Adds inAdd periods (negative moves back) to a value encoded as year * mainFactor +
        /// period, the encodings GetIntervalValueByDate produces. The value is turned into a
        /// running count of periods, shifted, and split back into year and 1-based period.
        /// </summary>
        public static int AddToInterval(int inVal, int inAdd, eSOReportInterval inInterval)
        {
            int ret = -1;
 
            int mainFactor = 1;
            int otherFactor = 1;
            
            // Week uses year*100 with weeks 1..53; Quarter, Trimester and Semester use year*10
            // with 4, 3 or 2 periods. Year and any other interval keep both factors at 1, where
            // the method reduces to inVal + inAdd.
            switch (inInterval)
            {
                case eSOReportInterval.Week:
                    mainFactor = 100;
                    otherFactor = 53;
                    break;
                case eSOReportInterval.Quarter:
                    mainFactor = 10;
                    otherFactor = 4;
                    break;
                case eSOReportInterval.Trimester:
                    mainFactor = 10;
                    otherFactor = 3;
                    break;
                case eSOReportInterval.Semester:
                    mainFactor = 10;
                    otherFactor = 2;
                    break;
                case eSOReportInterval.Year:
                    break;
            }

            // Example, Week, inVal 202352, inAdd 2: retMain 2023, retSec 52 + 2023*53 = 107271,
            // plus 2 gives 107273, which splits into 2024 and 1, giving 202401.
            int retMain = inVal / mainFactor;
            int retSec = (inVal % mainFactor) + (retMain * otherFactor);

            retSec += inAdd;
            retMain = retSec / otherFactor;
            retSec = retSec % otherFactor;
            // A remainder of 0 is the last period of the year before, because periods run from 1.
            // For example, Quarter 20234 plus 0 gives count 8096 = 2024*4 + 0, corrected to 2023
            // and 4, so 20234 again.
            if (retSec == 0)
            {
                retMain--;
                retSec = otherFactor;
            }

            ret = (retMain * mainFactor) + retSec;

            return ret;
        }

        /// <summary>
        /// Encodes the period containing inDate as an integer that sorts by time. Day becomes
        /// yyyymmdd, Month yyyymm, Week year*100+week, Quarter, Trimester and Semester
        /// year*10+period, and Year the year itself. Any other interval value returns -1.
        /// </summary>
        public static int GetIntervalValueByDate(DateTime inDate, eSOReportInterval inInterval)
        {
            int ret = -1;

            switch (inInterval)
            {
                case eSOReportInterval.Day:
                    ret = inDate.Year * 10000 + inDate.Month * 100 + inDate.Day;
                    break;
                case eSOReportInterval.Week:
                    int year = inDate.Year;
                    // Week is ceil(DayOfYear / 7), counted from 1 January whatever its weekday, so
                    // days 1..7 are week 1 and day 365 or 366 is week 53. The decrement keeps days
                    // 7, 14 and so on in the week they close.
                    int week = inDate.DayOfYear / 7 + 1;
                    if ((inDate.DayOfYear % 7) == 0)
                    {
                        week--;
                    }
                    ret = year * 100 + week;
                    break;
                case eSOReportInterval.Month:
                    ret = inDate.Year * 100 + inDate.Month;
                    break;
                case eSOReportInterval.Quarter:
                    year = inDate.Year;
                    // Same ceiling pattern: months 1..3 give quarter 1, and month 12 gives 4.
                    // Month 3 needs the decrement because 3/3+1 would be 2.
                    int quarter = inDate.Month / 3 + 1;
                    if ((inDate.Month % 3) == 0)
                    {
                        quarter--;
                    }
                    ret = year * 10 + quarter;
                    break;
                case eSOReportInterval.Trimester:
                    year = inDate.Year;
                    // Four-month periods: months 1..4, 5..8 and 9..12 give 1, 2 and 3.
                    int trimester = inDate.Month / 4 + 1;
                    if ((inDate.Month % 4) == 0)
                    {
                        trimester--;
                    }
                    ret = year * 10 + trimester;
                    break;
                case eSOReportInterval.Semester:
                    year = inDate.Year;
                    // Months 1..6 give 1 and months 7..12 give 2.
                    int semester = inDate.Month / 6 + 1;
                    if ((inDate.Month % 6) == 0)
                    {
                        semester--;
                    }
                    ret = year * 10 + semester;
                    break;
                case eSOReportInterval.Year:
                    ret = inDate.Year;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Builds one history query per request, sends them in one call and returns the result
        /// tables keyed by a number taken from each table name. It returns an empty dictionary when
        /// no request needs history, and null when the service returns no DataSet, with outError
        /// then carrying the service's message.
        /// </summary>
        public Dictionary<int, DataTable> GetProjectHistory(Guid inProjectID, int inLocationID, int inHierarchyID, SOHistoryRequest[] inRequest, out string outError)
        {
            Dictionary<int, DataTable> ret = null;
            outError = string.Empty;

            List<HierarchyExecutionQuery> queries = new List<HierarchyExecutionQuery>();
            foreach (SOHistoryRequest request in inRequest)
            {
                // Requests for the current range are skipped; past ranges become queries bounded
                // by the request's own dates and tagged with its ConstraintID.
                if (request.DateRangeType != eHistoryDateRangeType.Current)
                {
                    HierarchyExecutionQuery query = new HierarchyExecutionQuery();
                    DateTime from, to;
                    request.GetDateBoundries(out from, out to);
                    query.From = from;
                    query.To = to;
                    query.HierarchyItemID = request.HierarchyItemID;
                    query.Tag = request.ConstraintID;
                    queries.Add(query);
                }
            }

            if (queries.Count > 0)
            {
                DataSet ds = SOMainService.GetProjectHistoryExecutions(inProjectID, inLocationID, inHierarchyID, queries.ToArray(), out outError);
                if (ds != null)
                {
                    ret = new Dictionary<int, DataTable>();
                    foreach (DataTable dt in ds.Tables)
                    {
                        // The first two characters of each table name are dropped and the rest
                        // parsed as the key. A remainder that is not an integer makes int.Parse
                        // throw, and two tables with the same number make Add throw; neither is
                        // caught here.
                        string s = dt.TableName;
                        s = s.Remove(0, 2);
                        int i = int.Parse(s);
                        ret.Add(i, dt);
                    }
                }
            }
            else
            {
                ret = new Dictionary<int, DataTable>();
            }
            return ret;
        }

        /// <summary>
        /// Changes the password on the SurveyToGo side, then stores the new one and logs in again
        /// through both services so later calls use it. outOldPassIsWrong starts true, so it stays
        /// true if the call throws before setting it. Exceptions are swallowed and give false.
        /// </summary>
        public bool ChangeMyPassword(string inNewPassword, string inOldPassword, out bool outOldPassIsWrong)
        {
            bool ret = false;
            string err = string.Empty;
            outOldPassIsWrong = true;

            try
            {
                if (mSTGAPI.ChangeMyPassword(inNewPassword, inOldPassword, out outOldPassIsWrong) && !outOldPassIsWrong)
                {
                    mPassword = inNewPassword;
                    // Relogin with an empty application name; its result becomes this method's
                    // result and its error text is discarded.
                    ret = Login(string.Empty,out err);
                }
            }
            catch (Exception exp)
            {
                exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Sends an HTML email through the SO service, carrying inHTMLXML as the message's post
        /// data with CC and URL left empty; exceptions become the error text.
        /// </summary>
        public bool SendHTMLXML(string inSubject, string inMessage, string inTO, string inBCC, byte[] inHTMLXML, out string outError)
        {
            bool ret = false;
            outError = string.Empty;

            try
            {

                MessageWire messageWire = new MessageWire();
                messageWire.BCC = inBCC;
                messageWire.CC = string.Empty;
                messageWire.IsHTML = true;
                messageWire.Message = inMessage;
                messageWire.Method = SOServices.Services.SOMain.eSendMethod.Email;
                messageWire.PostData = inHTMLXML;
                messageWire.Subject = inSubject;
                messageWire.To = inTO;
                messageWire.URL = string.Empty;

                ret = SOMainService.SendMessage(messageWire, string.Empty, out outError);
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Reassigns a project to another client and saves it; only projects without a location and
        /// of Simple type may move. On a failed save the old client is put back on the in-memory
        /// object. A null project or client returns false with an empty error.
        /// </summary>
        public bool MoveProject(SOProject inProject, SOClient inClient, out string outError)
        {
            bool ret = false;
            outError = string.Empty;

            if (inProject != null && inClient != null)
            {
                if (!inProject.HasLocation && inProject.ProjectType == eProjectType.Simple)
                {
                    Guid oldClientID = inProject.ClientID;
                    inProject.OverriderClient(inClient.ClientId);
                    if (UpdateProject(inProject, out outError))
                    {
                        // After a successful save, listeners hear first the old client ID and then
                        // the new one, each with the project's ID and name.
                        if (this.ProjectClientChagned != null)
                        {
                            ProjectClientChagned(oldClientID, inProject.ID, inProject.ProjectName);
                        }
                        if (this.ProjectCustomerChagned != null)
                        {
                            ProjectCustomerChagned(inProject.ClientID, inProject.ID, inProject.ProjectName);
                        }
                        ret = true;
                    }
                    else
                    {
                        inProject.OverriderClient(oldClientID);
                    }
                }
                else
                {
                    // Also the message when the project has no location but is not of Simple type.
                    outError = "Cannot move a project that has a location.";
                }
            }

            return ret;
        }

        /// <summary>
        /// Survey names leave the client part out for a null or default client.
        /// </summary>
        public string GetClientNameForSurvey(SOClient inClient)
        {
            return (inClient != null && !inClient.IsDefaultClient ? inClient.ClientName : string.Empty);
        }

        /// <summary>
        /// Folders for a null or default client are named after the organization.
        /// </summary>
        public string GetClientNameForFolder(SOClient inClient)
        {
            return (inClient != null && !inClient.IsDefaultClient ? inClient.ClientName : this.Organization);
        }

        public string GetClientNameForDisplay(SOClient inClient)
        {
            // For example, organization Org1 displays as [Org1] when there is no real client.
            return (inClient != null && !inClient.IsDefaultClient ? inClient.ClientName : @"[" + this.Organization + @"]");
        }

        public string GetNewSurveyName(SOProject inProject, SOClient inClient)
        {
            return GetNewSurveyName(inProject.ProjectName, inClient);
        }

        /// <summary>
        /// Builds Client-Project-MMM-yy from today's date, leaving out empty parts and their
        /// dashes. It then appends _1, _2 and so on until no survey in the project folder has that
        /// name. For example, a default client and project P1 give P1-MMM-yy, then P1-MMM-yy_1 if
        /// that is taken. The month abbreviation follows the current culture.
        /// </summary>
        public string GetNewSurveyName(string inProjectName, SOClient inClient)
        {
            string cltName = GetClientNameForSurvey(inClient);
            string prjName = inProjectName;
            string surveyNamePre = cltName;
            if (!string.IsNullOrEmpty(prjName))
            {
                surveyNamePre += (string.IsNullOrEmpty(surveyNamePre) ? string.Empty : "-") + prjName;
            }
            surveyNamePre += (string.IsNullOrEmpty(surveyNamePre) ? string.Empty : "-") + System.DateTime.Today.ToString("MMM-yy");
            string format = surveyNamePre + "_{0}";
            string newSurveuyName = surveyNamePre;

            // Looks up the folder without creating it; if either folder is missing, the base name
            // is returned without a clash check.
            SurveyToGo.ClientInterface.FileSystem.IFolder fld = GetNewSurveyFolderID(inClient, prjName, true);
            if (fld != null)
            {
                SurveyToGo.ClientInterface.Surveys.ISurveys surveys = fld.GetSurveys();
                int i = 1;
                // Relies on the surveys indexer returning null for a name that is not present.
                while (surveys[newSurveuyName] != null)
                {
                    newSurveuyName = string.Format(format, i++);
                }
            }

            return newSurveuyName;
        }

        /// <summary>
        /// Finds the client folder under the root by case-insensitive name, then the project folder
        /// under it, creating either one when inDoNotCreate is false. It returns the project
        /// folder, or null when a folder is missing and creation is off.
        /// </summary>
        public SurveyToGo.ClientInterface.FileSystem.IFolder GetNewSurveyFolderID(SOClient inClient, string inProjectName, bool inDoNotCreate)
        {
            SurveyToGo.ClientInterface.FileSystem.IFolder projectFolder = null;

            SurveyToGo.ClientInterface.FileSystem.IFolder clientFolder = null;
            SurveyToGo.ClientInterface.FileSystem.IFolder subFolder = null;
            string cltName = this.GetClientNameForFolder(inClient);


            SurveyToGo.ClientInterface.FileSystem.IFolders rootFolderList = this.STGAPI.RootFolder.GetFolders();
            foreach (SurveyToGo.ClientInterface.FileSystem.IFolder fld in rootFolderList)
            {
                // The first case-insensitive match wins, so names differing only in case map to
                // one folder.
                if (string.Compare(fld.Name, cltName, true) == 0)
                {
                    clientFolder = fld;
                    break;
                }
            }

            if (clientFolder == null && !inDoNotCreate)
            {
                clientFolder = this.STGAPI.RootFolder.CreateFolder(cltName);
            }

            if (clientFolder != null)
            {
                SurveyToGo.ClientInterface.FileSystem.IFolders folders = clientFolder.GetFolders();
                foreach (SurveyToGo.ClientInterface.FileSystem.IFolder fld in folders)
                {
                    if (string.Compare(fld.Name, inProjectName, true) == 0)
                    {
                        subFolder = fld;
                        break;
                    }
                }

                if (subFolder == null && !inDoNotCreate)
                {
                    subFolder = clientFolder.CreateFolder(inProjectName);
                }

                projectFolder = subFolder;
            }

            return projectFolder;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Copies this provider's credentials, proxy and timeout settings onto the SurveyToGo API
        /// and logs in at the URL from the SO login. It must run after that login, since ExtRefNum
        /// is read from SOMain.UserInfo. Success means Login did not throw, and any exception
        /// becomes the error text.
        /// </summary>
        private bool STGAPILogin(string inSTGAPIURL, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            try
            {
                mSTGAPI.UserName = this.mUserName;
                mSTGAPI.Password = this.mPassword;
                mSTGAPI.Organization = this.mOrg;
                mSTGAPI.ExtRefNum = SOMain.UserInfo.ExtRefNum;

                mSTGAPI.URL = inSTGAPIURL;
                mSTGAPI.UseIE = this.UseIE;
                mSTGAPI.UseUserDefinedCredentials = this.UseUserDefinedCredentials;
                mSTGAPI.ProxyUser = this.ProxyCredUser;
                mSTGAPI.ProxyPassword = this.ProxyCredPassword;
                mSTGAPI.ProxyDomain = this.ProxyCredDomain;
                mSTGAPI.Proxy = this.Proxy;
                mSTGAPI.UseDefaultTimeouts = this.UseDefaultTimeouts;
                mSTGAPI.Timeout = this.Timeout;

                // Fixed application name for this login, unlike the caller-supplied name passed to
                // SOMain.Init.
                mSTGAPI.Login("ALVATRAProvider");

                ret = true;
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Combines the PDA project profile definition, parsed anew on each call, with the values
        /// stored for this project under ProjVariables. The service error is ignored; if fetching
        /// values fails, the values passed on are null.
        /// </summary>
        public SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.ePDAProjectProfile> GetProjectPDAProfile(Guid inProjectID)
        {
            SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.ePDAProjectProfile> ret = null; ;
            SurveyToGo.API.Helper.ProfileData pdaData = SurveyToGo.API.Helper.ProfileData.LoadFromProfile(@"ALVATRA.ProfileXMLs.PDAAppProject.xml");
            
            string err;
            Dictionary<int, string> pdaProfiles = GetEffectiveProfile((int)eProfileTypes.ProjVariables, inProjectID.ToString(), out err);
            ret = new SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.ePDAProjectProfile>(pdaData.ProfileItems, pdaProfiles);
            
            return ret;
        }

        /// <summary>
        /// Same as GetProjectPDAProfile for web-site settings, except the definition is parsed once
        /// and kept in the static sWebProfileData.
        /// </summary>
        public SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.eWebProjectProfileProps> GetWebProjectProfile(Guid inProjectID)
        {
            SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.eWebProjectProfileProps> ret = null; ;

            if (sWebProfileData == null)
            {
                sWebProfileData = SurveyToGo.API.Helper.ProfileData.LoadFromProfile(@"ALVATRA.ProfileXMLs.ReportsSiteProject.xml");
            }
            
            string err;
            Dictionary<int, string> webProfiles = GetEffectiveProfile((int)eProfileTypes.WebSite, inProjectID.ToString(), out err);
            ret = new SurveyToGo.ClientAPI.Helper.Profile<ProjectProfile.eWebProjectProfileProps>(sWebProfileData.ProfileItems, webProfiles);

            return ret;
        }

        /// <summary>
        /// Fetches effective profile values and maps each property ID to its value. Any exception,
        /// including a null result array or a duplicate PropertyID, is swallowed and null is
        /// returned. outError then holds whatever the service set before the failure, or null.
        /// </summary>
        private Dictionary<int, string> GetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, out string outError)
        {
            Dictionary<int, string> dic = null;
            outError = null;

            try
            {
                ProfileDataWire[] res = SOMainService.GetEffectiveProfile(inProfileType, inProfileID, inPropertyGroup,
                    inPropertyID, out outError);

                dic = new Dictionary<int, string>();
                foreach (ProfileDataWire w in res)
                {
                    dic.Add(w.PropertyID, w.Value);
                }
            }
            catch (Exception)
            {
            }

            return dic;
        }

        /// <summary>
        /// Each overload passes -1 for a property group or property ID it does not take, and null
        /// for a missing profile ID.
        /// </summary>
        public Dictionary<int, string> GetEffectiveProfile(int inProfileType, out string outError)
        {
            return GetEffectiveProfile(inProfileType, null, -1, -1, out outError);
        }

        public Dictionary<int, string> GetEffectiveProfile(int inProfileType, string inProfileID, out string outError)
        {
            return GetEffectiveProfile(inProfileType, inProfileID, -1, -1, out outError);
        }

        public Dictionary<int, string> GetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, out string outError)
        {
            return GetEffectiveProfile(inProfileType, inProfileID, inPropertyGroup, -1, out outError);
        }

        /// <summary>
        /// Serializes the transaction's parameters first; if that fails, nothing is sent and the
        /// serializer's error is returned. On success, the caller gets a new SOTransaction built
        /// from the service's wire, not the input object.
        /// </summary>
        public bool AddTransaction(SOTransaction inTransaction, out SOTransaction outSOTransaction, out string outErrorMessage)
        {
            bool ret = false;
            outSOTransaction = null;
            outErrorMessage = string.Empty;
            string transactionParams = string.Empty;

            try
            {
                SOTransactionWire wire = null;

                if (SOTransaction.SOTransactionParams.SerializeTransactionParams(inTransaction.TransactionParams, out transactionParams, out outErrorMessage))
                {
                    if (SOMainService.InsertTransaction(inTransaction.Name, inTransaction.Properties, inTransaction.ProjectID,
                        (int)inTransaction.IntervalType, inTransaction.TimeOfDay, inTransaction.HoursToRun, inTransaction.DaysToRun,
                        inTransaction.LastRun, transactionParams.Trim(), out wire, out outErrorMessage))
                    {
                        outSOTransaction = SOTransaction.GetSOTransaction(wire);
                        ret = true;
                    }
                    else if (outErrorMessage == string.Empty)
                    {
                        // A false result with no message falls back to the error in the service's
                        // auth header.
                        outErrorMessage = this.SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Serializes the parameters, then delegates to the field-by-field overload, which also
        /// supplies the auth-header fallback.
        /// </summary>
        public bool UpdateTransaction(SOTransaction inTransaction, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            string transactionParams = string.Empty;

            try
            {
                if (SOTransaction.SOTransactionParams.SerializeTransactionParams(inTransaction.TransactionParams, out transactionParams, out outErrorMessage))
                {
                    if (UpdateTransaction(
                        inTransaction.ID,
                        inTransaction.Name,
                        inTransaction.Properties,
                        (int)inTransaction.IntervalType,
                        inTransaction.TimeOfDay,
                        inTransaction.HoursToRun,
                        inTransaction.DaysToRun,
                        inTransaction.LastRun,
                        transactionParams,
                        out outErrorMessage))
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Sends the update straight to the service; exceptions become the error text and false.
        /// </summary>
        public bool UpdateTransaction(int inTransactionID, string inName, string inProperties, int inIntervalType, DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun,
            DateTime inLastRun, string inTransactionParams, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;

            try
            {
                ret = this.SOMainService.UpdateTransaction(inTransactionID, inName, inProperties, inIntervalType, inTimeOfDay, inHoursToRun, inDaysToRun,
                        inLastRun, inTransactionParams, out outErrorMessage);

                if (!ret && outErrorMessage == string.Empty)
                {
                    outErrorMessage = this.SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Runs each transaction now, one after another. It returns true if none threw, even when
        /// some returned false; outSuccessful lists only those the service reported as done. An
        /// exception stops the loop, returns false and leaves outSuccessful null, even for
        /// transactions already run.
        /// </summary>
        public bool DoTransactions(SOTransaction[] inSOTransactions, out SOTransaction[] outSuccessful, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;
            outSuccessful = null;
            List<SOTransaction> successful = new List<SOTransaction>();

            // The service timeout is raised to 300000 ms for the loop and restored afterwards. The
            // restore sits after the try, so it also runs when an exception was caught.
            int timeout = this.SOMainService.Timeout;
            this.SOMainService.Timeout = 300000;// 5 Minutes for each transaction, 
            try
            {
                foreach (SOTransaction t in inSOTransactions)
                {
                    if(SOMainService.DoTransactionNow(t.ID))
                    {
                        successful.Add(t);
                    }
                }
                ret = true;
                outSuccessful = successful.ToArray();
            }
            catch (Exception exp)
            {
                ret = false;
                outErrorMessage = exp.ToString();
            }
            this.SOMainService.Timeout = timeout;

            return ret;
        }

        public bool DeleteTransaction(SOTransaction inSOTransaction, out string outErrorMessage)
        {
            // Deletes by the transaction's ID.
            return DeleteTransaction(inSOTransaction.ID, out outErrorMessage);
        }

        public bool DeleteTransaction(int inTransactionID, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;

            try
            {
                ret = this.SOMainService.DeleteTransaction(inTransactionID,out outErrorMessage);

                if (!ret && outErrorMessage == string.Empty)
                {
                    outErrorMessage = this.SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Converts each returned wire to an SOTransaction in the same order. If the service
        /// reports success with a null array, the resulting exception text becomes the error.
        /// </summary>
        public bool GetProjectTransactions(Guid inProjectID, out SOTransaction[] outTransactions, out string outErrorMessage)
        {
            bool ret = false;
            outTransactions = null;
            outErrorMessage = string.Empty;

            try
            {
                SOTransactionWire[] wires = null;
                if (SOMainService.GetTransactionsByProjectID(inProjectID, out wires, out outErrorMessage))
                {
                    outTransactions = new SOTransaction[wires.Length];
                    for (int i = 0; i < wires.Length; i++)
                    {
                        outTransactions[i] = SOTransaction.GetSOTransaction(wires[i]);
                    }
                    ret = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Passes the subject IDs, end status and reason unchanged to the service.
        /// </summary>
        public bool UnMergeSubjects(Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason, out string outErrorMessage)
        {
            bool ret = false;
            outErrorMessage = string.Empty;

            try
            {
                if (SOMainService.UnMergeSubjects(inProjectID, inSubjectIDs, inStatusAtEnd, inReason, out outErrorMessage))
                {
                    ret = true;
                }
                else if(outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception exp)
            {
                outErrorMessage = exp.ToString();
            }
            
            return ret;
        }

        /// <summary>
        /// Finds the project's SurveyToGo surveys, collects their subjects in PendingReview status,
        /// and asks the SO service to refresh data for those subjects. It returns true without a
        /// refresh call when there are no surveys or no such subjects. A failed survey lookup
        /// returns false with its error.
        /// </summary>
        public bool RefreshProjectData(Guid inProjectID, out string outErrors)
        {
            bool ret = false;
            outErrors = string.Empty;

            try
            {
                SOSurveyWire[] projectSurveys = null;
                if (SOMainService.GetSOSurveysByProjectID(inProjectID,out projectSurveys,out outErrors))
                {
                    if (projectSurveys.Length > 0)
                    {
                        Guid[] surveyIDs = new Guid[projectSurveys.Length];
                        for (int i = 0; i < projectSurveys.Length; i++)
                        {
                            surveyIDs[i] = projectSurveys[i].STGSurveyID;
                        }

                        SurveyToGo.ClientInterface.Surveys.ISurveyFilter SurveyFilter = (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)mSTGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                        SurveyToGo.ClientInterface.Surveys.IResultFilter ResultFilter = (SurveyToGo.ClientInterface.Surveys.IResultFilter)STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);
                        // Deleted is set to All so the filter does not drop surveys by their
                        // deleted state.
                        SurveyFilter.Deleted = SurveyToGo.ClientInterface.eFilter.All;
                        SurveyFilter.SurveyIDs = surveyIDs;

                        ResultFilter.SubjectStatus = new SurveyToGo.ClientInterface.eSubjectStatus[]{
                            SurveyToGo.ClientInterface.eSubjectStatus.PendingReview};

                        System.Data.DataTable dt = STGAPI.GetSubjectExecutionData(SurveyFilter, ResultFilter);
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                // Subject IDs are read from the SubjectID_Int column by ordinal
                                // and cast straight to int; a cast failure ends up as the error
                                // text.
                                int subjectIDIdx = dt.Columns[SurveyToGo.ClientInterface.eSubjectExecutionDataStaticColumns.SubjectID_Int.ToString()].Ordinal;
                                int[] subjectIDs = new int[dt.Rows.Count];
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    subjectIDs[i] = (int)dt.Rows[i][subjectIDIdx];
                                }


                                ret = SOMainService.RefreshProjectData(inProjectID, subjectIDs, out outErrors);
                            }
                            else
                            {
                                ret = true;
                            }
                        }
                        else
                        {
                            outErrors = "Could not load subjects ids";
                        }
                    }
                    else
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Wraps each returned wire in an SOProjectSample. Success needs both a true result and a
        /// non-null array; a null array gives false with possibly empty error text.
        /// </summary>
        public bool GetProjectSamples(Guid inProjectID, bool inIsGetSerializedData, out SOProjectSample[] outProjectSamples, out string outError)
        {
            bool ret = false;
            outError = string.Empty;
            outProjectSamples = null;

            try
            {
                ProjectSampleWire[] wires;
                if (SOMainService.GetProjectSamples(inProjectID, inIsGetSerializedData, out wires, out outError))
                {
                    List<SOProjectSample> list = new List<SOProjectSample>();
                    if (wires != null)
                    {
                        foreach (ProjectSampleWire w in wires)
                        {
                            list.Add(new SOProjectSample(w));
                        }
                        outProjectSamples = list.ToArray();
                        ret = true;
                    }
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Same pattern for a single sample: a null wire gives false.
        /// </summary>
        public bool GetProjectSampleByID(Guid inProjectID, int inSampleID, out SOProjectSample outProjectSample, out string outError)
        {
            bool ret = false;
            outError = string.Empty;
            outProjectSample = null;

            try
            {
                ProjectSampleWire wire;
                if (SOMainService.GetProjectSampleByID(inProjectID, inSampleID, out wire, out outError))
                {
                    if (wire != null)
                    {
                        outProjectSample = new SOProjectSample(wire);
                        ret = true;
                    }
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Fetches one sample's data under the same rule: a null wire gives false.
        /// </summary>
        public bool GetProjectSampleData(Guid inProjectID, int inSampleID, out SOProjectSampleData outProjectSampleData, out string outError)
        {
            bool ret = false;
            outError = string.Empty;
            outProjectSampleData = null;

            try
            {
                ProjectSampleDataWire wire;
                if (SOMainService.GetProjectSampleData(inProjectID, inSampleID, out wire, out outError))
                {
                    if (wire != null)
                    {
                        outProjectSampleData = new SOProjectSampleData(wire);
                        ret = true;
                    }
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Builds the sample and its initial data, holding the given row IDs with status New, as
        /// wires and adds both in one call. outNewSampleAdded depends only on the returned sample
        /// ID being positive, whatever the boolean result.
        /// </summary>
        public bool AddProjectSample(Guid inProjectID, string inName, int inFlags, int inSampleDefID, int inSampleStoreID, string inCreatedBy,
            bool inIsActive, string inSerializedData, bool inDeactivateOlder, int[] inRowIDs, int inHierarchyID, string inLocationIDColumnName,
            out bool outNewSampleAdded, out string outErrors)
        {
            bool ret = false;
            outErrors = string.Empty;
            outNewSampleAdded = false;

            try
            {
                int sampleId;
                SOProjectSample inSample = new SOProjectSample(inName, inFlags, inSampleDefID, inSampleStoreID, inCreatedBy, -1, inIsActive,
                    inProjectID, inSerializedData, inHierarchyID, inLocationIDColumnName);
                SOProjectSampleData inSampleData = new SOProjectSampleData(inRowIDs, -1, -1, eSampleDataStatus.New, inCreatedBy);

                ret = SOMainService.AddProjectSample(inProjectID, inSample.GetWire(), inSampleData.GetWire(), inDeactivateOlder, out sampleId, out outErrors);
                if (sampleId > 0)
                {
                    outNewSampleAdded = true;
                }
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Passes straight through to the service. outNewRowID stays -1 and both flags stay false
        /// if the call throws before setting them.
        /// </summary>
        public bool AquireNewSampleRow(int inStoreID, int inSampleID, out int outNewRowID, out bool outIsSucceedAddRowToSample, 
            out bool outIsAllRequiementsFilled, out string outErrors)
        {
            bool ret = false;
            outErrors = string.Empty;
            outNewRowID = -1;
            outIsSucceedAddRowToSample = false;
            outIsAllRequiementsFilled = false;


            try
            {
                ret = SOMainService.AquireNewSampleRow(inStoreID, inSampleID, out outNewRowID, out outIsSucceedAddRowToSample,
            out outIsAllRequiementsFilled, out outErrors);
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }

            return ret;
        }
        #endregion
    }
}
