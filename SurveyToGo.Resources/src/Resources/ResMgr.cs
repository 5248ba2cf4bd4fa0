/*
 * Gives static access to localized strings, embedded header images, the about text and the app and
 * install names. A lazily created single instance holds the resource manager and, when first
 * built, reads the RTL and Hebrew flags from it. GetString and the flag properties go through Mgr,
 * so whichever is called first triggers that load. The header bitmaps are loaded once and cached,
 * while the logo is built anew on each access.
 */
using System;
using System.Resources;
using System.Drawing;
namespace SurveyToGo.Resources
{
    public class ResMgr
    {
        protected ResourceManager mRM;
        /// <summary>
        /// The constructor sets the static RTL and Hebrew flags; IsResourceRTL and
        /// IsResourceHebrew read Mgr first, so it has run.
        /// </summary>
        private ResMgr()
        {
			mRM = STGResources.Messages.ResourceManager;
			// If a flag string is missing or is not "true" or "false", bool.Parse throws and the
			// catch leaves the flag false; each flag has its own try, so one bad value does not
			// stop the other from being read.
			try
			{
				sIsResourceRTL = bool.Parse(mRM.GetString("IsResourceIsRTL"));
			}
			catch
			{
			}
			try
			{
				sIsResourceHebrew = bool.Parse(mRM.GetString("IsResourceIsHebrew"));
			}
			catch
			{
			}

        }

        private static bool sIsResourceRTL = false;

		private static bool sIsResourceHebrew = false;

		private static System.Drawing.Bitmap sHeaderBmp = null;
		private static System.Drawing.Bitmap sQuestionHeaderBmp = null;

		private static string sAppName = "SurveyToGo";
		private static string sInstallName = "Lorbenix SurveyToGo";


        /// <summary>
        /// The setter ignores its value, so the manager always stays STGResources.Messages.
        /// </summary>
        public static System.Resources.ResourceManager ResourceMgr
        {
            set
            {
            }
        }
        private static ResMgr sThis;
        
        public static ResMgr Mgr
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new ResMgr();
                }
                return sThis;
            }
        }
        public static string GetString(Enum inEnum)
        {
            // Uses the enum member's name as the resource key, so a member named Save looks up
            // "Save".
            return GetString(inEnum.ToString());
        }
        public static string GetString(string inStrName)
        {
            // A name that is not found gives null; otherwise each literal backslash-n in the
            // stored text becomes a real newline, so "A\\nB" comes back as two lines.
            string aStr = Mgr.mRM.GetString(inStrName);
            if (aStr != null)
            {
                aStr = aStr.Replace("\\n", "\n");
            }
            return aStr;
        }
		

		public static Bitmap QuestionHeaderImage
		{
			get
			{
				// Loaded once on first access, after which every caller gets the same Bitmap
				// instance.
				if (sQuestionHeaderBmp == null)
				{
					System.Reflection.Assembly aAssem = System.Reflection.Assembly.GetExecutingAssembly();
					string Name = aAssem.FullName;
					sQuestionHeaderBmp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.STGResources.Graphics.teched.bmp"));
				}
				return sQuestionHeaderBmp;
			}
		}

        public static Bitmap HeaderImage
        {
            get
            {
				if (sHeaderBmp == null)
				{
					System.Reflection.Assembly aAssem = System.Reflection.Assembly.GetExecutingAssembly();
					string Name = aAssem.FullName;
					sHeaderBmp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.STGResources.Graphics.Header01.bmp"));
				}
				return sHeaderBmp;
            }
        }

		public static Bitmap LorbenixLogo
		{
			get
			{
				// A new Bitmap is made on every access, so each caller gets its own instance.
				return new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.STGResources.Graphics.logo_medium.jpg"));
			}
		}


        public static string GetAboutText(string inVersion, string inDeviceID, bool inWhiteLabel)
		{
			// {0} is the given version, {1} the logic version, {2} a product prefix that is empty
			// when white-labelled, and {3} a single space.
			string aFormat = "{2}PPC Surveyor\nCopyright (c){3}2001-2010.\nAll rights reserved\nVersion: {0}.SwiftSalamander\n[Logic Version: {1}]\n";
			
			string aStr = string.Format(aFormat, inVersion, Logic.Utils.Version,
				inWhiteLabel ? string.Empty : "Lorbenix SurveyToGo - ", " ");
			
			string aCFVersion;
			string aCFVersionName;

			aCFVersion = System.Environment.Version.ToString();

			// Maps the runtime version string to a release name; any string not listed gets
			// "Unknown".
			switch (aCFVersion)
			{
				// V1.0
				case "1.0.2268.0":
					aCFVersionName = "RTM";
					break;
				case "1.0.3111.0":
					aCFVersionName = "SP1";
					break;
				case "1.0.3316.0":
					aCFVersionName = "SP2";
					break;
				case "1.0.4292.0":
					aCFVersionName =  "SP3";
					break;
					 
				// V2.0
				case "2.0.5238.0":
					aCFVersionName = "RTM";
					break;
				case "2.0.6129.0":
					aCFVersionName = "SP1";
					break;
				case "2.0.7045.0":
					aCFVersionName = "SP2";
					break;
				default:
					aCFVersionName ="Unknown";
					break;
			}
			aStr += string.Format("CF: {0}({1})\n", aCFVersion, aCFVersionName);
			aStr += string.Format("Device ID: \n{0}", inDeviceID);
			return aStr;
        }

		public static void SetTexts(string inAppName, string inInstallName)
		{
			// A null or empty argument keeps the current value, so either name can be changed on
			// its own.
			if (!string.IsNullOrEmpty(inAppName))
			{
				sAppName = inAppName;
			}
			if (!string.IsNullOrEmpty(inInstallName))
			{
				sInstallName = inInstallName;
			}
		}
		public static string InstallName
		{
			get
			{
				return sInstallName;
			}
		}
		public static string AppTitle
		{
			get
			{
				return sAppName;
			}
		}

		public static bool IsResourceRTL
		{
			get
			{
				return Mgr != null && sIsResourceRTL;
			}
		}
		public static bool IsResourceHebrew
		{
			get
			{
				return Mgr != null && sIsResourceHebrew;
			}
		}


    }
}
