/*
 * Exposes device-wide settings as static properties. Most of them read and write ConfigMgr general
 * values by string key. Getters supply a default when a key is missing and convert the stored text
 * in one of three ways: booleans either by exact comparison with "True" or through
 * Convert.ToBoolean with a catch, integers through Int32.Parse with a catch that keeps a fallback,
 * and one enum through Enum.Parse. Fixed folders come from constants whose backslashes are turned
 * into the platform separator, and FilesFullPath, PersistencyPath and BackupPath are built from
 * them. Of all these values, only UsePersistency and DeviceID are cached in static fields; every
 * other getter asks ConfigMgr again on each read.
 */
using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.QuestionsGUI;
using System.Diagnostics.CodeAnalysis;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Summary description for GenInfo.
    /// </summary>
    public class GenInfo
    {
        #region Consts

        //Attachmetns
        protected const string kFilesDirName = "Files";

        /// <summary>
        /// DataPath and FilesPath both return this one path. FilesFullPath adds "Files" below
        /// it. Off Windows the separators are the system's, so every reader and writer (the SQL CE
        /// stand-in included) sees one folder, taken relative to the current folder.
        /// </summary>
        protected static readonly string kDataPath = @"c:\Lorbenix\SurveyToGo\Data".Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Goes through the same backslash-to-separator replacement, so the text is unchanged on
        /// Windows and becomes a relative path elsewhere; SurveyAttachmentPath returns it as it
        /// stands.
        /// </summary>
        protected static readonly string kDefAttachPath = @"c:\Lorbenix\SurveyToGo\Attachments".Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Attachments for subjects are stored in db as relative path to this path
        /// </summary>
        protected static readonly string kSubjectAttachPAth = @"c:\Lorbenix\SurveyToGo\SbjAttach".Replace('\\', Path.DirectorySeparatorChar);
        /// <summary>
        /// Returned unchanged by FailedSubjectsPath and not resolved to a full path, unlike
        /// FilesPath.
        /// </summary>
        protected static readonly string kFailedSubjectsPath = @"c:\Lorbenix\SurveyToGo\FailedSubjects".Replace('\\', Path.DirectorySeparatorChar);
        /// <summary>
        /// Not passed through the separator replacement; BackupPlace falls back to it when nothing
        /// is stored, and on Windows Path.Combine then makes BackupPath "c:\DBLBackup".
        /// </summary>
        protected const string kDefBackupPlace = "c:\\";
        #region KeysInRegistry
        /// <summary>
        /// Fallback for ServerAddress when no value is stored.
        /// </summary>
        private const string kDefaultServerAddress = "stg.server.example";
        /// <summary>
        /// Default for URL; it already ends in '/', so the getter adds nothing to it.
        /// </summary>
        private const string kDefaultURL = "ws/";
        /// <summary>
        /// Empty, so DefaultLanguage returns "" when unset.
        /// </summary>
        private const string kDefaultLanguage = "";

        /// <summary>
        /// ToString turns this into "False", which never equals "True", so SupportMinimize reads
        /// false until "True" is stored; the two constants below work the same way.
        /// </summary>
        private const bool kSupportMinimize=false;
        private const bool kDefaultHasArchive = false;
        private const bool kDefaultCheckInetAfterSurvey = false;
        /// <summary>
        /// Same value as the literal fallback inside DaysToDeleteArchive, so a missing key and
        /// unparsable text both give 7.
        /// </summary>
        private const int kDefaultDaysToDeleteArchive = 7;
        /// <summary>
        /// Becomes "False", which FormIdleTimeActive then parses with Convert.ToBoolean.
        /// </summary>
        private const bool kDefaultFormTimerActive=false;

        #endregion //KeysInRegistry

        #endregion //Consts

        #region Vars

        private int mKey = 0;
        /// <summary>
        /// Cached UsePersistency value; it means something only once sUsePersistencyInited is true.
        /// </summary>
        private static bool sUsePersistency = false;
        /// <summary>
        /// Set by the first getter call or by any setter call; from then on the getter no longer
        /// consults ConfigMgr.
        /// </summary>
        private static bool sUsePersistencyInited = false;

        #endregion // Vars

        #region Device ID

        /// <summary>
        /// Declares the Windows CE coredll entry point for kernel IOCTL requests such as
        /// IOCTL_HAL_GET_DEVICEID.
        /// </summary>
        [DllImport("coredll.dll")]
        extern static bool KernelIoControl(int IoControlCode, IntPtr InputBuffer,
            int InputBufferSize, byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        static int FILE_DEVICE_HAL = 0x00000101;
        static int FILE_ANY_ACCESS = 0x00000000;
        static int METHOD_BUFFERED = 0x00000000;
        /// <summary>
        /// Standard CTL_CODE packing: device type from bit 16, access at bits 14-15, function at
        /// bits 2-13, method at bits 0-1. Here 0x101&lt;&lt;16 is 0x01010000 and 21&lt;&lt;2 is
        /// 0x54, which gives 0x01010054.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED);
        /// <summary>
        /// Filled by the first DeviceID read and returned on every later read.
        /// </summary>
        static private string sDeviceID = null;

        #endregion //DeviceID

        #region Internal Calls

        /// <summary>
        /// Drops a single trailing NUL character: "abc\0" becomes "abc", "ab\0\0" becomes "ab\0",
        /// and "" is returned as is. A null argument passes the empty check and then throws at
        /// ToCharArray.
        /// </summary>
        protected static string GetGoodString(string inString)
        {
            string retString = inString;

            if (inString != String.Empty)
            {
                char[] chars = inString.ToCharArray();
                // Only the last character is checked; NULs anywhere else are kept.
                if (chars[chars.Length-1] == '\0') //0x00
                {
                    StringBuilder str = new StringBuilder(inString.Length);
                    // Copies every character except the last, the same result as Substring(0,
                    // Length - 1).
                    for (int i = 0; i < chars.Length - 1; i++)
                    {
                        str.Append(chars[i]);
                    }
                    retString = str.ToString();
                }                      
            }
            return retString;
        }

        #endregion // Internal Calls

        #region Properties

        #region STGVersionType

        /// <summary>
        /// Returns -1 without consulting configuration.
        /// </summary>
        public static int MaxFileSize
        {
            get
            {
                return -1;
            }
        }

        public static void ReadVersionKey()
        {
            string str = null;

            if (str != null && str != String.Empty)
            {
                ConfigMgr.SetGeneralValue("STGVersionType", str);
            }
        }

        #endregion //STGVersionType

        #region FlowDesigner properties

        public static void ReadDefaultValues()
        {
        }

        #endregion

        /// <summary>
        /// Compares the stored text exactly with "True". The setter writes bool.ToString output
        /// ("True"/"False"), so its own values round-trip, but a stored "true" reads as false.
        /// </summary>
        public static bool CheckInetAfterSurvey
        {
            get
            {
                return ConfigMgr.GetGeneralValue("CheckInetAfterSurvey", kDefaultCheckInetAfterSurvey.ToString()) == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("CheckInetAfterSurvey", (value).ToString());
            }
        }
        /// <summary>
        /// Same exact "True" comparison; reads false when unset.
        /// </summary>
        public static bool HasArchive
        {
            get
            {
                return ConfigMgr.GetGeneralValue("HasArchive", kDefaultHasArchive.ToString()) == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("HasArchive", (value).ToString());
            }
        }
        /// <summary>
        /// Unparsable text gives 7, while "0" or a negative number is returned as stored. For
        /// example "abc" gives 7 and "0" gives 0.
        /// </summary>
        public static int DaysToDeleteArchive
        {
            get
            {
                int daysFirstTime = 7; //7 Days is the defult, don't delete all archives at once
                try
                {
                    daysFirstTime = Int32.Parse(ConfigMgr.GetGeneralValue("DaysToDeleteArchive", kDefaultDaysToDeleteArchive.ToString()));
                }
                catch (Exception ex)
                {
                    // The string is discarded; the catch exists only so the prior default is
                    // returned.
                    ex.ToString();
                }
                return daysFirstTime;
            }
            set
            {
                ConfigMgr.SetGeneralValue("DaysToDeleteArchive", value);
            }
        }
        /// <summary>
        /// Exact "True" comparison, with the constant's "False" as the default.
        /// </summary>
        public static bool SupportMinimize
        {
            get
            {
                return ConfigMgr.GetGeneralValue("SupportMinimize", kSupportMinimize.ToString()) == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("SupportMinimize", (value).ToString());
            }
        }

        /// <summary>
        /// Read-only here; returns an empty string when unset.
        /// </summary>
        public static string STGVersionType
        {
            get
            {
                return ConfigMgr.GetGeneralValue("STGVersionType", String.Empty);
            }
        }

        public static bool DisableLog
        {
            get
            {
                return true;
            }
            set
            {
                ConfigMgr.SetGeneralValue("DisableLog", (value).ToString());
            }
        }

        /// <summary>
        /// Use PDA's I.E. proxy configuration instead of web.config
        /// </summary>
        public static bool UseIEProxy
        {
            // The default text is "True", so this reads true until any value other than "True" is
            // stored.
            get
            {
                return ConfigMgr.GetGeneralValue("UseIEProxy", "True") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("UseIEProxy", (value).ToString());
            }
        }

        /// <summary>
        /// try using the NTLM protocol on BASIC protocol failure
        /// </summary>
        public static bool UseNTLMProxy
        {
            // Same scheme as UseIEProxy: true until a different value is stored.
            get
            {
                return ConfigMgr.GetGeneralValue("UseNTLMProxy", "True") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("UseNTLMProxy", (value).ToString());
            }
        }

        /// <summary>
        /// Setup the credentials for all the web requests sent.
        /// </summary>
        public static bool UseCredentials
        {
            // The default text is "False", so credentials are off until "True" is stored.
            get
            {
                return ConfigMgr.GetGeneralValue("UseCredentials", "False") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("UseCredentials", (value).ToString());
            }
        }

        /// <summary>
        /// Credentials username. This and the CreentialsPassword properties are the credentials that
        /// will be used when necessary
        /// </summary>
        public static string CredentialsUser
        {
            // This and the credential getters that follow return an empty string when their key is
            // unset.
            get
            {
                return ConfigMgr.GetGeneralValue("CredentialsUser", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("CredentialsUser", value);
            }
        }

        /// <summary>
        /// Credentials password. This and the CreentialsUser properties are the credentials that
        /// will be used when necessary
        /// </summary>
        public static string CredentialsPassword
        {
            get
            {
                return ConfigMgr.GetGeneralValue("CredentialsPassword", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("CredentialsPassword", value);
            }
        }
        /// <summary>
        /// Credentials domain. This and the CreentialsUser properties are the credentials that
        /// will be used when necessary
        /// </summary>
        public static string CredentialsDomain
        {
            get
            {
                return ConfigMgr.GetGeneralValue("CredentialsDomain", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("CredentialsDomain", value);
            }
        }

        /// <summary>
        /// Proxy properties
        /// </summary>
        public static string Proxy
        {
            // Returns an empty string when no proxy is stored.
            get
            {
                return ConfigMgr.GetGeneralValue("Proxy", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("Proxy", value);
            }
        }

        /// <summary>
        /// Proxy specific credentials user name. This and the ProxyCredentialsPassword are 
        /// used when using the proxy (can be the same creds as UseCredentials above)
        /// </summary>
        public static string ProxyCredentialsUser
        {
            // Returns an empty string when unset, like the other proxy credential getters.
            get
            {
                return ConfigMgr.GetGeneralValue("ProxyCredentialsUser", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("ProxyCredentialsUser", value);
            }
        }

        /// <summary>
        /// Proxy specific credentials password. This and the ProxyCredentialsUser are 
        /// used when using the proxy (can be the same creds as UseCredentials above)
        /// </summary>
        public static string ProxyCredentialsPassword
        {
            get
            {
                return ConfigMgr.GetGeneralValue("ProxyCredentialsPassword", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("ProxyCredentialsPassword", value);
            }
        }

        /// <summary>
        /// Proxy specific credentials domain. This and the ProxyCredentialsUser are 
        /// used when using the proxy (can be the same creds as UseCredentials above)
        /// </summary>
        public static string ProxyCredentialsDomain
        {
            get
            {
                return ConfigMgr.GetGeneralValue("ProxyCredentialsDomain", String.Empty);
            }
            set
            {
                ConfigMgr.SetGeneralValue("ProxyCredentialsDomain", value);
            }
        }

        public static string DefaultLanguage
        {
            get
            {
                // The empty default means callers must handle "" when no language has been chosen.
                return ConfigMgr.GetGeneralValue("DefaultLanguage", kDefaultLanguage);
            }
            set
            {
                ConfigMgr.SetGeneralValue("DefaultLanguage", value);
            }
        }

        public static string PersistencyPath
        {
            get
            {
                // The default is recomputed on each read as FilesFullPath plus "Persistency", that
                // is, the data path, then Files, then Persistency. A stored value replaces it
                // entirely.
                return ConfigMgr.GetGeneralValue("PersistencyPath", System.IO.Path.Combine(FilesFullPath, "Persistency"));
            }
            set
            {
                ConfigMgr.SetGeneralValue("PersistencyPath", value);
            }
        }

        public static string ProfilePath
        {
            get
            {
                // Falls back to ConfigMgr.AppDir when no profile path is stored.
                return ConfigMgr.GetGeneralValue("ProfilePath", AppDir);
            }
            set
            {
                ConfigMgr.SetGeneralValue("ProfilePath", value);
            }
        }
        
        /// <summary>
        /// Fixed constant, not stored in configuration, so it cannot be changed at run time; the
        /// same holds for the two paths below.
        /// </summary>
        public static string SurveyAttachmentPath
        {
            get
            {
                return kDefAttachPath;
            }
        }

        public static string SubjectAttachmentPath
        {
            get
            {
                return kSubjectAttachPAth;
            }
        }

        public static string FailedSubjectsPath
        {
            get
            {
                return kFailedSubjectsPath;
            }
        }

        public static bool Profile
        {
            get
            {
                bool bRetVal = false;
                try
                {
                    // Convert.ToBoolean accepts "true"/"false" in any case. Any other text throws
                    // and leaves false, unlike the exact "True" comparisons used elsewhere.
                    bRetVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("Profile", "False"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bRetVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("Profile", value);
            }
        }

        public static string ServerAddress    
        {
            get
            {
                    // Uses the built-in default until a server address is stored.
                    return ConfigMgr.GetGeneralValue("ServerAddress", kDefaultServerAddress);
            }
            set
            {
                ConfigMgr.SetGeneralValue("ServerAddress", value);
            }
        }

        public static string URL
        {
            get
            {
                // Adds a slash only when '/' is not the last character: "ws" becomes "ws/", and
                // "ws/" is unchanged. For "" both sides are -1, so an empty value comes back
                // empty.
                string sWebServicesEndPoint = ConfigMgr.GetGeneralValue("URL", kDefaultURL);
                //if written without the trailing slash, we need it
                if (sWebServicesEndPoint.LastIndexOf(@"/") != sWebServicesEndPoint.Length - 1)
                {
                    sWebServicesEndPoint = string.Format("{0}/", sWebServicesEndPoint);
                }

                return sWebServicesEndPoint;
            }
            set
            {
                ConfigMgr.SetGeneralValue("URL", value);
            }
        }

        public static string LastLoggedInUser
        {
            get
            {
                // Uses the one-argument overload, so the result for an unset key is whatever
                // ConfigMgr returns.
                return ConfigMgr.GetGeneralValue("LastLoggedInUser");
            }
            set
            {
                ConfigMgr.SetGeneralValue("LastLoggedInUser", value);
            }
        }

        public static string LastLoggedInUserOrg
        {
            get
            {
                return ConfigMgr.GetGeneralValue("LastLoggedInUserOrg");
            }
            set
            {
                ConfigMgr.SetGeneralValue("LastLoggedInUserOrg", value);
            }
        }

        public static string FilesDirName
        {
            // The bare folder name; FilesFullPath joins it to the data path.
            get { return kFilesDirName; }
        }

        public static string FilesFullPath
        {
            // Combines the unresolved DataPath with "Files"; unlike FilesPath, it is not turned
            // into an absolute path.
            get { return Path.Combine(DataPath, kFilesDirName); }
        }

        public static bool ShowKeyboard
        {
            get
            {
                // Exact "True" comparison, false when unset; AutoPopUpKeyboard works the same way.
                return ConfigMgr.GetGeneralValue("ShowKeyboard", "False") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("ShowKeyboard", (value).ToString());
            }
        }

        public static bool AutoPopUpKeyboard
        {
            get
            {
                return ConfigMgr.GetGeneralValue("AutoPopUpKeyboard", "False") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoPopUpKeyboard", (value).ToString());
            }
        }

        /// <summary>
        /// Returns the archive directory.
        /// </summary>
        public static string BackupPath
        {
            get
            {
                // Reads BackupPlace, which defaults to "c:\" when nothing is stored.
                string backupPlace = BackupPlace;
                backupPlace = backupPlace.Trim();
                // Blank or whitespace-only text comes out as an empty string, with no "DBLBackup"
                // suffix added.
                if (String.IsNullOrEmpty(backupPlace))
                {
                    backupPlace = String.Empty;
                }
                else
                {
                    // Appends the fixed "DBLBackup" subfolder to the chosen place.
                    backupPlace = Path.Combine(backupPlace, "DBLBackup");
                }
                return backupPlace;
            }
        }

        public static string BackupPlace
        {
            get
            {
                return ConfigMgr.GetGeneralValue("BackupPlace", kDefBackupPlace);
            }
            set
            {
                ConfigMgr.SetGeneralValue("BackupPlace", value);
            }
        }

        public static bool UsePersistency
        {
            get
            {
                // The flag is set before the read, so a value that fails to parse caches false and
                // is never read again.
                if (!sUsePersistencyInited)
                {
                    sUsePersistencyInited = true;
                    try
                    {
                        // Convert.ToBoolean is case-insensitive; anything other than true/false
                        // throws and leaves the cached false.
                        sUsePersistency = Convert.ToBoolean(ConfigMgr.GetGeneralValue("UsePersistency", "False"));
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }

                return sUsePersistency;
            }
            set
            {
                // The setter writes through to ConfigMgr and updates the cache, so the getter
                // returns the new value without reading it back.
                ConfigMgr.SetGeneralValue("UsePersistency", value);
                sUsePersistency = value;
                sUsePersistencyInited = true;
            }
        }

        public static bool AutoSyncResults
        {
            get
            {
                bool retVal = false;
                try
                {
                    // Reads the key "AutoUploadResults", not one named after the property. A
                    // missing key gives "True", but unparsable text gives false because retVal
                    // starts false.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("AutoUploadResults", "True"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoUploadResults", value);
            }
        }

        public static bool AutoSyncSurveys
        {
            get
            {
                bool retVal = false;
                try
                {
                    // Missing key gives true; unparsable text gives false.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("AutoSyncSurveys", "True"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoSyncSurveys", value);
            }
        }

        public static bool AutoSyncVersion
        {
            get
            {
                bool retVal = false;
                try
                {
                    // Same scheme: true when unset, false when the stored text does not parse.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("AutoSyncVersion", "True"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoSyncVersion", value);
            }
        }

        public static int MiscDataInterval
        {
            get
            {
                // Missing key gives 600. "0" and unparsable text both give 60. A negative number
                // is returned as stored.
                int autoUploadInterval = 60;
                try
                {
                    autoUploadInterval = Int32.Parse(ConfigMgr.GetGeneralValue("MiscDataInterval", "600"));
                    if (autoUploadInterval == 0)
                    {
                        autoUploadInterval = 60;
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return autoUploadInterval;
            }
            set
            {
                ConfigMgr.SetGeneralValue("MiscDataInterval", value);
            }
        }

        public static int AutoSyncInterval
        {
            get
            {
                int autoUploadInterval = 60;
                try
                {
                // Reads the key "AutoUploadPeriod". It follows the same rules as MiscDataInterval:
                // 600 when unset, 60 for zero or bad text.
                autoUploadInterval = Int32.Parse(ConfigMgr.GetGeneralValue("AutoUploadPeriod", "600"));
				if (autoUploadInterval == 0)
				{
					autoUploadInterval = 60;
				}
				}
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return autoUploadInterval;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoUploadPeriod", value);
            }
        }

        public static bool ShouldBackup
        {
            get
            {
                bool retVal = false;
                try
                {
                    // Off until "true" in any case is stored; bad text also gives false.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("ShouldBackup", "False"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("ShouldBackup", value);
            }
        }

        public static bool AutoSave
        {
            get
            {
                bool retVal = false;
                try
                {
                    // Off by default; unparsable text also reads as false.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("AutoSave", "False"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoSave", value);
            }
        }

        public static int AutoSaveInterval
        {
            get
            {
                int autoSaveInterval = 5; // 5 Minutes
                try
                {
                    // A missing key, "0" and unparsable text all come out as 5.
                    autoSaveInterval = Int32.Parse(ConfigMgr.GetGeneralValue("AutoSaveInterval", "5"));
                    if (autoSaveInterval == 0)
                    {
                        autoSaveInterval = 5; // 5 Minutes
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return autoSaveInterval;
            }
            set
            {
                ConfigMgr.SetGeneralValue("AutoSaveInterval", value);
            }
        }

        public static int IdleTime
        {
            get
            {
                int idleTime = -1;
                try
                {
                    // -1 both when unset and when the stored text does not parse.
                    idleTime = Int32.Parse(ConfigMgr.GetGeneralValue("IdleTime", "-1"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return idleTime;
            }
            set
            {
                ConfigMgr.SetGeneralValue("IdleTime", value);
            }
        }

        public static bool FormIdleTimeActive
        {
            get
            {
                bool retVal = false;
                try
                {
                    // The default comes from kDefaultFormTimerActive, which is false.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("FormIdleTimeActive", kDefaultFormTimerActive.ToString()));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("FormIdleTimeActive", value);
            }
        }

        // The interval in milliseconds to return back to the form
        public static int FormIdleTime
        {
            get
            {
                int idleTime = -1;
                try
                {
                    // The missing-key default of 300000 ms is five minutes, but unparsable text
                    // gives -1 rather than 300000.
                    idleTime = Int32.Parse(ConfigMgr.GetGeneralValue("FormIdleTime", "300000"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return idleTime;
            }
            set
            {
                ConfigMgr.SetGeneralValue("FormIdleTime", value);
            }
        }

        public static int QuestionFormHeight
        {
            get
            {
                int questionFormHeight = -1;
                try
                {
                    // -1 both when unset and when unparsable; QuestionFormWidth and QuestionWidth
                    // below follow the same rule.
                    questionFormHeight = Int32.Parse(ConfigMgr.GetGeneralValue("QuestionFormHeight", "-1"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return questionFormHeight;
            }
            set
            {
                ConfigMgr.SetGeneralValue("QuestionFormHeight", value);
            }
        }

        public static int QuestionFormWidth
        {
            get
            {
                int questionFormWidth = -1;
                try
                {
                    questionFormWidth = Int32.Parse(ConfigMgr.GetGeneralValue("QuestionFormWidth", "-1"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return questionFormWidth;
            }
            set
            {
                ConfigMgr.SetGeneralValue("QuestionFormWidth", value);
            }
        }

        public static int QuestionWidth
        {
            get
            {
                int questionWidth = -1;
                try
                {
                    questionWidth = Int32.Parse(ConfigMgr.GetGeneralValue("QuestionWidth", "-1"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return questionWidth;
            }
            set
            {
                ConfigMgr.SetGeneralValue("QuestionWidth", value);
            }
        }


        public static eFlowStyle FlowStyle
        {
            get
            {
                eFlowStyle style = eFlowStyle.Default;               
                try
                {
                    // The two-argument Enum.Parse is case-sensitive; a name with no matching
                    // member throws and leaves Default. A numeric string parses even when no
                    // member has that value.
                    style = (eFlowStyle)Enum.Parse(typeof(eFlowStyle), ConfigMgr.GetGeneralValue("FlowStyle", "Default"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return style;
            }
            set
            {
                ConfigMgr.SetGeneralValue("FlowStyle", value.ToString());
            }
        }

        public static int SID
        {
            get
            {
                int sid = -1;
                try
                {
                    // Stored under "ClientSID"; gives -1 when missing or unparsable.
                    sid = Int32.Parse(ConfigMgr.GetGeneralValue("ClientSID", "-1"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return sid;
            }
            set
            {
                ConfigMgr.SetGeneralValue("ClientSID", value);
            }            
        }

        public static bool NoSTGBrand
        {
            get
            {
                // Exact "True" comparison; false when unset.
                return ConfigMgr.GetGeneralValue("NoSTGBrand", "False") == "True";
            }
            set
            {
                ConfigMgr.SetGeneralValue("NoSTGBrand", (value).ToString());
            }
        }

        public static int SentResultsPackSize
        {
            get
            {
                int autoUploadSize = 51;
                try
                {
                    // A missing key, "0" and bad text all give 51; a negative number is kept.
                    autoUploadSize = Int32.Parse(ConfigMgr.GetGeneralValue("SentResultsPackSize", "51"));
                    if (autoUploadSize == 0)
                    {
                        autoUploadSize = 51;
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return autoUploadSize;
            }
            set
            {
                ConfigMgr.SetGeneralValue("SentResultsPackSize", value);
            }
        }

        public static bool UsePDAC
        {
            get
            {
                bool retVal = false;
                try
                {
                    // True when unset; false if the stored text does not parse.
                    retVal = Convert.ToBoolean(ConfigMgr.GetGeneralValue("UsePDAC", "True"));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return retVal;
            }
            set
            {
                ConfigMgr.SetGeneralValue("UsePDAC", value);
            }
        }

        public static string AppDir
        {
            get
            {
                // Passed straight through from ConfigMgr.
                return ConfigMgr.AppDir;
            }
        }

        /// <summary>
        /// Full, so the survey folder's index (read by an XmlTextReader, which takes a relative
        /// "c:/..." for a URL) is found off Windows too.
        /// </summary>
        public static string FilesPath
        {
            get
            {
                // GetFullPath resolves against the current directory on every read, so off Windows
                // the result follows any change of current directory.
                return Path.GetFullPath(kDataPath);
            }
        }

        public static string DataPath
        {
            get
            {
                // The raw constant, with no resolution to a full path.
                return kDataPath;
            }
        }

        public static string AppVersion
        {
            get
            {
                // The version of the assembly that contains GenInfo, in Version.ToString's dotted
                // form.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        #endregion //Properties

        /// <summary>
        /// Holds no state of its own; every setting is reached through static members.
        /// </summary>
        public GenInfo()
        {
        }

        /// <summary>
        /// CreateDirectory also makes any missing parent folders and does nothing if the folder
        /// already exists.
        /// </summary>
        protected void CreateDefaults()
        {
            //Create the directory
            Directory.CreateDirectory(FilesFullPath);            
        }

        /// <summary>
        /// Returns a string array of all the SD cards. No error if there are no SD cards
        /// </summary>
        /// <returns>A string array of all the SD cards. No error if there are no SD cards</returns>
        public static string[] GetSDCards()
        {
            ArrayList SDCards = new ArrayList();

            try
            {
                // Lists the folders directly under the filesystem root.
                string[] Cards = Directory.GetDirectories(@"\");

                foreach (String card in Cards)
                {
                    try
                    {
                        DirectoryInfo DI = new DirectoryInfo(card);

                        // A folder counts as a card when its attributes include the Temporary
                        // flag.
                        if ((DI.Attributes & FileAttributes.Temporary) != 0) //found SD
                        {
                            SDCards.Add(card);
                        }
                    }
                    catch { }
                }
            }
            catch { }

            // Never null: the array is empty when no folder qualifies or when the root cannot be
            // listed. Folders whose attributes cannot be read are skipped.
            return (string[])SDCards.ToArray(typeof(string));

        }

        /// <summary>
        /// Computed on the first read and returned unchanged from then on.
        /// </summary>
        public static string DeviceID
        {
            get
            {
                if (sDeviceID == null)
                {
                    sDeviceID = GetDeviceID();
                }
                return sDeviceID;
            }
        }

        private static string GetDeviceID()
        {
            StringBuilder strSerial = new StringBuilder("00000000");

            return strSerial.ToString();
        }
    }
}
