/*
 * Reads and writes application settings in the Windows registry and resolves per-user and
 * install-relative folders. The enums name the settings, and each member's ToString() text is used
 * directly as the registry value name, so renaming a member changes which value is read or
 * written. The public RegServices getters and setters build a key path from fixed string prefixes
 * and pass it to the private GetValue/SetValue pair. Reads check the current-user hive, then
 * machine-wide defaults. SUB_KEY_NAME is shared static state: SetSubKeyName redirects the Options
 * and MailNotif paths for every later call in the process.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace SurveyToGo.RegistryServices
{
		/// <summary>
		/// As the last member, eitNumOfTypes has the value 3, which equals the number of members
		/// before it.
		/// </summary>
		public enum eIdType 
		{
				eitQuestion, 
				eitSurvey, 
				eitSubject,
				eitNumOfTypes
		}
		
		public enum eCacheType
		{
				ectTypedAnswers, 
				ectTypedLowText, 
				ectOrganization, 
				ectServerUrl,
				ectNone
		}
		
		/// <summary>
		/// Each member names a value stored directly under APP_REG_KEY and is accessed through
		/// GetCommonValue, SetCommonValue and their Safe variants.
		/// </summary>
		public enum eCommonRegValNames
		{
				UserName, 
				Organization, 
				ProxyServer, 
				ProxyUser, 
				ProxyPassword, 
				ProxyDomain, 
				UseProxyNTLM, 
				UseProxyIE, 
				ServerUrl,
				RegisterKey,
				LastLoginUserName,
				LastLoginOrg,
				ShowRTFControl,
				ShowWebWelcome,
				NewRegistered,
				DockTreeWidth,
				DockPreviewWidth,
				FirstTimeSurvey,
				CurrVersion,
				UseDefaultTimeout,
				Timeout
		}
		
		/// <summary>
		/// Each member names a value under APP_REG_KEY plus the Emulator subkey.
		/// </summary>
		public enum eEmulatorSettings 
		{ 
				ShowSip, 
				UploadResults, 
				Orientation, 
				IsSquare, 
				PCUploadResults, 
				StartUpSizeWidth, 
				StartUpSizeHeight,
				SurveyTreeView, 
				PCSurveyTreeOpen,
				PCBottomPanelOpen,
				PPCSurveyTreeOpen,
				PPCBottomPanelOpen,
				PPCPromptOnCancel,
				PPCPromptOnSubmit,
				PPCPromptOnFilter,
				PCPromptOnCancel,
				PCPromptOnSubmit,
				PCPromptOnFilter,
				UseQuotas,
				PCUseQuotas
		}
		
		/// <summary>
		/// Each member names a value under APP_SO_REG_KEY plus OperatorConsole, which is a
		/// different root from the other settings.
		/// </summary>
		public enum eOperatorConsole
		{
				STGServerUrl,
				ProxyServer,
				NewASProjectWizardShowWelcome,
				FullRowSelection,
				GroupByMode,
				ObservationDetailsTab,
		}
		
		public enum eWebPropsRegNames
		{
				OneRun, 
				AutoConduct, 
				ShowHomeEnd, 
				ShowCancel, 
				FinishPage,
				ErrorPage,
				NonActivePage,
				SurveyorName, 
				Url,
				BrandID,
				PositionFormat,
				ShowClearButton,
				Borderless,
				// The console's STG web site address (its STGWebURL setting).
				STG_WebUrl
		}
		
		/// <summary>
		/// ExportCache and AutoBackup resolve under UserDataPath and Providers resolves under
		/// InstallDir, as laid out in GetCommonStoringPath.
		/// </summary>
		public enum eCommonPaths
		{
				ExportCache,
				Providers,
				AutoBackup,
		}
		
		public class RegServices
		{
				/// <summary>
				/// Key paths are joined by plain concatenation, so this and every other subkey
				/// string must end with a backslash.
				/// </summary>
				protected static string SUB_KEY_NAME = "EnterpriseMgr\\";
				protected static string APP_REG_KEY = "Software\\Lorbenix\\SurveyToGo\\";
				protected static string APP_SO_REG_KEY = "Software\\Lorbenix\\StoreObservationCenter\\";
				protected static string SUBKEY_LAST_ID = "LastID\\";
				protected static string SUBKEY_OPTIONS = "Options\\";
				protected static string SUBKEY_MAIL_NOTIF = "MailNotif\\";
				protected static string SUBKEY_MAIL_FIELDS = "MailFields\\";
				
				protected static string VALUES_COUNT = "ValuesCount";
				protected static string CACHE_INITIALS = "Cache";
				protected static string BUILDER_INSTALLED = "BuilderInstalled";
				protected static string SUBKEY_PATH = "Paths\\";
				protected static string SUBKEY_OPERATOR_CONSOLE = "OperatorConsole\\";
				protected static string SUBKEY_Reviewer = "Reviewer\\";
				protected static string SUBKEY_Emulator = "Emulator\\";
				
				public RegServices()
				{
				}
				
				/// <summary>
				/// No separator is added here, so the caller's name must end with a backslash, or
				/// the Options and MailNotif paths merge into one malformed key name.
				/// </summary>
				public static void SetSubKeyName(string inKeyName)
				{
						SUB_KEY_NAME = inKeyName;
				}
				
				//Get/Set Cache
				public static string[] GetCache(eCacheType inCacheType)
				{
						return new string[0];
				}
				
				public static void AddToCache(string[] inCache, eCacheType inCacheType, int inMaxVals)
				{
				}
				
				
				// Clear all cache
				public static void ClearCache()
				{
				}				
				
				// Clear the Cache for a specific type
				public static void ClearCache(eCacheType inCacheType)
				{
				}


				//
				// Get Common Path out of the registry
				// 
				public static string GetCommonStoringPath(eCommonPaths inPathType)
				{
						string lRetVal = string.Empty;

						try
						{
								
								// Each current member has a case, and Path.Combine with a
								// non-empty second part never yields an empty string.
								switch(inPathType) 
								{
										case eCommonPaths.ExportCache:
												lRetVal = Path.Combine(UserDataPath, "Data\\ExportSettings");
												break;
										case eCommonPaths.Providers:
												lRetVal = Path.Combine(InstallDir, "Providers");
												break;
										case eCommonPaths.AutoBackup:
												lRetVal = Path.Combine(UserDataPath, "Data\\AutoBackup");
												break;
								}
						
								// If we got an empty path get it from the registry
								if (string.IsNullOrEmpty(lRetVal))
								{
										lRetVal = (string)RegServices.GetValue(APP_REG_KEY + SUBKEY_PATH, inPathType.ToString(), string.Empty);
								}
						} 
						catch {}

						// The folder is created so callers get a directory that exists; if lRetVal
						// is empty, CreateDirectory throws, the error is ignored, and the empty
						// string is returned.
						try 
						{
								if(!Directory.Exists(lRetVal))
										Directory.CreateDirectory(lRetVal);
						}
						catch {}
				
						return lRetVal;
				}
				


				//
				// Set Common Path in the registry
				// 
				public static void SetCommonStoringPath(eCommonPaths inPathType, string inPath)
				{
						SetValue(APP_REG_KEY + SUBKEY_PATH, inPathType.ToString(), inPath);
				}
				
				/// <summary>
				/// This is filled on the first call and reused for the rest of the process.
				/// </summary>
				private static string cachedUserDataPath = null;
				//
				// Get UserDataPath from winforms and enforce the right slashes
				//
				private static string GetUserDataPath() 
				{
						if (cachedUserDataPath != null)
						{
								return cachedUserDataPath;
						}
	
						cachedUserDataPath = Application.UserAppDataPath;
				
						//get the dir up from the version dir
						string[] folders = cachedUserDataPath.Split(Path.DirectorySeparatorChar);
						//we need to change to / from \ some times
						string correctSlashes = Char.ToString(Path.DirectorySeparatorChar);
			
						//
						// Detach version info
						//
						if (folders.Length > 3)
						{ 
								cachedUserDataPath = String.Join(correctSlashes, folders,0, folders.Length - 1);
						}
						
						return cachedUserDataPath;
				}
				
				public static string UserDataPath
				{
						get
						{
								return GetUserDataPath();
						}	
				}

				public static string InstallDir 
				{
						get 
						{
								// Takes the folder of this assembly's module, then its parent. For
								// example, "C:\App\bin\lib.dll" gives "C:\App\bin" and then
								// "C:\App".
								return Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
						}
				}


				//
				//
				//  OPERATOR CONSOLE Methods 
				//
				//

				public static string GetCommonOperatorConsole(eOperatorConsole inOperatorConsole, object inDefault)
				{
						object lObjVal = GetValue(APP_SO_REG_KEY + SUBKEY_OPERATOR_CONSOLE, inOperatorConsole.ToString(), inDefault);
						// This returns null only when the value is missing from both hives and
						// inDefault is null.
						if(lObjVal != null)
								return lObjVal.ToString();
						else
								return null;
				}
				
				public static void SetCommonOperatorConsole(eOperatorConsole inOperatorConsole, object inValue)
				{
						SetValue(APP_SO_REG_KEY + SUBKEY_OPERATOR_CONSOLE, inOperatorConsole.ToString(), inValue);
				}
				
				
				//
				// Options
				//
				public static object GetOptionsValue(string inValueName, object inDefault)
				{
						// The path depends on SUB_KEY_NAME, so it follows any earlier
						// SetSubKeyName call.
						return GetValue(APP_REG_KEY + SUB_KEY_NAME + SUBKEY_OPTIONS, inValueName, inDefault);
				}
				
				public static void SetOptionsValue(string inValueName, object inValue) 
				{
						SetValue(APP_REG_KEY + SUB_KEY_NAME + SUBKEY_OPTIONS, inValueName, inValue);
				}
				
				
				public static object GetCommonValue(eCommonRegValNames inValName, object inDefault)
				{
						return GetValue(APP_REG_KEY, inValName.ToString(), inDefault);
				}

				public static void SetCommonValue(eCommonRegValNames inValName, object inValue) 
				{
						SetValue(APP_REG_KEY, inValName.ToString(), inValue);
				}
				
				/// <summary>
				/// Any exception, such as being denied access while opening the current-user key,
				/// yields inDefault instead of propagating.
				/// </summary>
				public static object SafeGetCommonValue(eCommonRegValNames inValName, object inDefault)
				{
						object lRetVal = inDefault;
						try 
						{
								lRetVal = GetValue(APP_REG_KEY, inValName.ToString(), inDefault);
						}
						catch {}
						return lRetVal;
				}
				

				/// <summary>
				/// Write failures are silently ignored, including the ArgumentNullException that
				/// RegistryKey.SetValue throws for a null value.
				/// </summary>
				public static void SafeSetCommonValue(eCommonRegValNames inValName, object inValue) 
				{
						try 
						{
								SetValue(APP_REG_KEY, inValName.ToString(), inValue);
						}
						catch {}
				}
				
				// Mail 
				public static object GetMailNotifValue(string inValueName, object inDefault)
				{
						return GetValue(APP_REG_KEY + SUB_KEY_NAME + SUBKEY_MAIL_NOTIF, inValueName, inDefault);
				}

				public static void SetMailNotifValue(string inValueName, object inValue) 
				{
						SetValue(APP_REG_KEY + SUB_KEY_NAME + SUBKEY_MAIL_NOTIF, inValueName, inValue);
				}

				//
				// Reviewer getter and setter
				//
				
				public static object GetReviewerValue(string inValueName)
				{
						// There is no default here, so this returns null when neither hive holds
						// the value.
						return GetValue(APP_REG_KEY + SUBKEY_Reviewer, inValueName);	
				}
				
				public static void SetReviewerValue(string inValueName, object inValue) 
				{
						SetValue(APP_REG_KEY + SUBKEY_Reviewer, inValueName, inValue);
				}
				
				public static string GetCommonEmulator(eEmulatorSettings inEmulatorSetting, object inDefault)
				{
						object lValue = GetValue(APP_REG_KEY + SUBKEY_Emulator, inEmulatorSetting.ToString(), inDefault);
						if(lValue != null) {
								return lValue.ToString();
						}
						else {
								return null;
						}
				}
				
				/// <summary>
				/// Because inValue is a string, the value is stored as a registry string.
				/// SetComplexEmulator passes an object, so the registry kind is inferred instead,
				/// for example an int becomes a DWORD.
				/// </summary>
				public static void SetCommonEmulator(eEmulatorSettings inEmulatorSetting, string inValue) 
				{
						SetValue(APP_REG_KEY + SUBKEY_Emulator, inEmulatorSetting.ToString(), inValue);
				}
				
				public static object GetComplexEmulator(eEmulatorSettings inEmulatorSetting, object inDefault)
				{
						return GetValue(APP_REG_KEY + SUBKEY_Emulator, inEmulatorSetting.ToString(), inDefault);
				}
				
				public static void SetComplexEmulator(eEmulatorSettings inEmulatorSetting, object inValue) 
				{
						SetValue(APP_REG_KEY + SUBKEY_Emulator, inEmulatorSetting.ToString(), inValue);
				}
				
				
				//
				// Get/Set Value
				//
				private static object GetValue(string inPath, string inValueName, object inDefaultValue) 
				{

						// CreateSubKey opens the key, or creates it if missing, under the current
						// user, so a plain read can leave empty keys behind.
						RegistryKey rk = Registry.CurrentUser.CreateSubKey(inPath);
						// A null default is passed so that a missing value can be detected and the
						// machine-wide fallback tried.
						object rv = rk.GetValue(inValueName, null);
						
						// Value may have not been defined.,
						if(rv == null) 
						{
								//  if it's not there we don't want an exception - let's try to open it as read only
								try 
								{
										// First try to see if there are default values in HKEY_LOCAL_MACHINE
										// This is optional so may GetValue return null !
										rk = Registry.LocalMachine.OpenSubKey(inPath);
										if(rk != null) 
										{
												// A value present for the current user always wins.
												// If it is absent there but present machine-wide,
												// the machine value is returned, and if it is absent
												// in both, inDefaultValue is returned.
												rv = rk.GetValue(inValueName, inDefaultValue);
										}
										else 
										{
												rv = inDefaultValue;
										}

								}
								catch 
								{
										// Both branches failed -> return the default value
										rv = inDefaultValue;
								}
						}
						return rv;
				}
				
				//
				// Get Value without Default Value.
				//
				private static object GetValue(string inPath, string inValueName) 
				{
						return GetValue(inPath, inValueName, null);
				}
				
				private static void SetValue(string inPath, string inValueName, object inValue) 
				{
						// Writes go only to the current-user hive, creating the key path as
						// needed. Machine-wide defaults are never changed.
						RegistryKey rk = Registry.CurrentUser.CreateSubKey(inPath);
						rk.SetValue(inValueName, inValue);
				}
		}
		
		
		
}
