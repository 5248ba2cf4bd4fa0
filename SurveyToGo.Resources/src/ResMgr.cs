/*
 * Gives the application one shared point of access to localized strings and resource objects, plus
 * embedded header images and fixed application text. All static lookups go through the lazily
 * created singleton Mgr. Its constructor builds the ResourceManager and reads two boolean flags
 * from it into static fields, so IsResourceRTL and IsResourceHebrew read Mgr first to make sure
 * those flags are loaded. Header images are decoded from manifest resource streams once and then
 * cached in static fields. GetAboutText builds a multi-line about message from version values and
 * a label for the running runtime version.
 */
using System;
using System.Drawing;
using System.Text;
using System.Resources;

namespace SurveyToGo.Resources
{
	public class ResMgr
	{
		#region Private Members

		/// <summary>
		/// Finds resources by this type's full name in its assembly and is reached only through the
		/// singleton instance.
		/// </summary>
		protected ResourceManager mRM;
		#endregion

		#region Construction
		/// <summary>
		/// Stays null until Mgr is first read.
		/// </summary>
		static private ResMgr sThis;


		/// <summary>
		/// Set by the constructor from resource strings. Stays false until Mgr has been read, and
		/// also when the string is missing or is not a valid boolean.
		/// </summary>
		private static bool sIsResourceRTL;
		private static bool sIsResourceHebrew;

		/// <summary>
		/// Cached decoded images, each null until its property is first read.
		/// </summary>
		private static Bitmap sHeaderBmp;
		private static Bitmap sQuestionHeaderBmp;
		private ResMgr()
		{
			mRM = new ResourceManager(typeof(SurveyToGo.Resources.ResMgr));
            // TryParse yields false for a null or unparsable value, so a resource set without this
            // key counts as not right-to-left.
            bool.TryParse(mRM.GetString("IsResourceIsRTL"), out sIsResourceRTL);
            bool.TryParse(mRM.GetString("IsResourceIsHebrew"), out sIsResourceHebrew);
		}
		#endregion

        #region Singletone Functions

        /// <summary>
        /// for Sigulton
        /// </summary>
        public static ResMgr Mgr
        {
            get
            {
                // Creates the instance on first use, which also loads the two static flags.
                if (null == sThis)
                {
                    sThis = new ResMgr();
                };

                return sThis;
            }
        }

		#region String Functions

		public static string GetString(Enum inEnum)
		{
			// Uses the enum member's name as the resource key, so a member named Title looks up
			// "Title".
			return GetString(inEnum.ToString());
		}

		public static string GetString(string inStrName)
		{
			// Returned only when the lookup throws. A key that is simply absent makes
			// ResourceManager.GetString return null, and that null is returned instead.
			string strRet = "NOT FOUND";
			try  
			{
				strRet = Mgr.mRM.GetString(inStrName);
				if (strRet != null)
				{
					// Turns the two-character sequence backslash-n stored in resource text into a
					// real line break, so one resource entry can hold several lines.
					strRet = strRet.Replace(@"\n", "\n");
				}
            }
			catch
			{}

			return strRet;
		}
		#endregion

		#region Resource Functions

		public static  object GetObject(string inStrName)
		{
			// Exceptions are not caught here, unlike in GetString, and an absent name returns null
			// as ResourceManager.GetObject does.
			return Mgr.mRM.GetObject(inStrName);
		}

		#endregion
		#endregion

		#region Object Resources

		public static Bitmap QuestionHeaderImage
		{
			get
			{
				if (sQuestionHeaderBmp == null)
				{
					// Decoded once from the embedded stream. Later reads return the same Bitmap
					// instance, which all callers share.
					sQuestionHeaderBmp =  new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ResourceManager.Graphics.teched.bmp"));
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
					sHeaderBmp =  new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ResourceManager.Graphics.pcsurvey.gif"));
				}

				return sHeaderBmp;
			}

		}

		public static Bitmap LorbenixLogo
		{
			get
			{
				// Builds a new Bitmap from the embedded stream on each read, so every caller gets
				// its own instance.
				return new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ResourceManager.Graphics.logo_medium.jpg"));
			}
		}
		#endregion

		#region Strings

		public static string GetAboutText(string inVersion, string inDeviceID, bool inWhiteLabel)
		{
			string strRet;
			// {0} is the caller's version and {1} the logic library's version. {2} is empty for
			// white-label builds and otherwise the product prefix, and {3} is a single space. With
			// inWhiteLabel true, the text starts with "PC Surveyor".
			string format = "{2}PC Surveyor\nCopyright (c){3}2001-2010.\nAll rights reserved\n\nVersion: {0}.SwiftSalamander\n[Logic Version: {1}]\n";
			strRet = string.Format(format, 
				inVersion, 
				SurveyToGo.Logic.Utils.Version,
				(true == inWhiteLabel)? string.Empty: "Lorbenix SurveyToGo - ",
				" ");

			// The runtime version string is matched exactly against the case labels, and any value
			// not listed falls to "Unknown".
			string ver = Environment.Version.ToString();
		    string inter;
			switch(ver) 
			{
				case "1.0.2204.21":
					inter = "Version  1.0 Public Beta 1 Nov 2000";
					break;
				case "1.0.2914.16":
					inter = "Version  1.0 Public Beta 2 Jun 2001";
					break;
				case "1.0.3512.0":
					inter = "Version  1.0 Pre-release RC3 (Visual Studio.NET 2002 RC3)";
					break;
				case "1.0.3705.0":
					inter = "Version  1.0 RTM (Visual Studio.NET 2002) Feb 2002";
					break;
				case "1.0.3705.209":
					inter = "Version  1.0 SP1 Mar 2002";
					break;
				case "1.0.3705.288":
					inter = "Version  1.0 SP2 Aug 2002";
					break;
				case "1.1.4322.510":
					inter = "Version  1.1 Final Beta Oct 2002";
					break;
				case "1.1.4322.573":
					inter = "Version  1.1 RTM (Visual Studio.NET 2003 / Windows Server 2003) Feb 2003";
					break;
				case "1.2.21213.-1":
					inter = "Version  1.2 (Whidbey pre-Alpha build)";
					break;
				case "1.2.30703.27":
					inter = "Version  1.2 (Whidbey Alpha, PDC 2004) Nov 2003";
					break;
				case "2.0.40301.9":
					inter = "Version  2.0 (Whidbey CTP, WinHEC 2004) March 2004";
					break;
				case "2.0.40426.16":
					inter = "Version  2.0 (Whidbey CTP, TechEd US 2004) May 2004";
					break;
				case "2.0.40607.16":
					inter = "Version  2.0 (Visual Studio.NET 2005 Beta 1, TechEd Europe 2004) June 2004";
					break;
				case "2.0.40607.42":
					inter = "Version  2.0 (SQL Server Yukon Beta 2) July 2004";
					break;
				case "1.0.3705.6018":
					inter = "Version  1.0 SP3 Aug 2004";
					break;
				case "1.1.4322.2032":
					inter = "Version  1.1 SP1 Aug 2004";
					break;
				case "1.1.4322.2300":
					inter = "Version  1.1 Post-SP1 (Windows Server 2003 SP1) March 2005";
					break;
				case "2.0.40607.85":
					inter = "Version  2.0 (Visual Studio.NET 2005 Beta 1, Team System Refresh) Aug 2004";
					break;
				case "2.0.40903.0":
					inter = "Version  2.0 (Whidbey CTP, Visual Studio Express) Oct 2004";
					break;
				case "2.0.41115.19":
					inter = "Version  2.0 (Visual Studio.NET 2005 Beta 1, Team System Refresh) Dec 2004";
					break;
				case "2.0.50110.28":
					inter = "Version  2.0 (Visual Studio.NET 2005 CTP, Professional Edition) Feb 2005";
					break;
				case "2.0.50215.44":
					inter = "Version  2.0 (Visual Studio.NET 2005 Beta 2, Visual Studio Express Beta 2) Apr 2005";
					break;
				case "2.0.50601.0":
					inter = "Version  2.0 (Visual Studio.NET 2005 CTP) June 2005";
					break;
				case "2.0.50215.322":
					inter = "Version  2.0 (Beta 2, WinFX) Sept 2005";
					break;
				case "2.0.50727.07":
					inter = "Version  2.0 (Visual Studio.NET 2005 CTP) Aug 2005";
					break;
				case "2.0.50727.26":
					inter = "Version  2.0 (Visual Studio.NET 2005 RC / SQL Server 2005 CTP) Sept 2005";
					break;
				case "2.0.50727.42":
					inter = "Version  2.0 RTM (Visual Studio.NET 2005 RTM / SQL Server 2005 RTM) Nov 2005";
					break;
				case "3.0.4131.06":
					inter = "Version  3.0 (CTP 4131.06) Jun 2006";
					break;
				case "3.0.4306.-1":
					inter = "Version  3.0 (CTP 4306 with Vista OS) July 2006";
					break;
				case "3.0.4307.-1":
					inter = "Version  3.0 (CTP 4307 for XP/2003) July 2006";
					break;
				case "3.0.4324.17":
					inter = "Version  3.0 (RC1 4324.17) Aug 2006";
					break;
				case "3.0.4506.03":
					inter = "Version  3.0 (CTP 4506.03) Sept 2006";
					break;
				case "3.0.4506.30":
					inter = "Version  3.0 RTM (RTM 4506.30) Nov 2006";
					break;
				default:
					inter = "Unknown";
					break;
			}

			strRet += string.Format(".NET: {0}({1})\n",ver, inter);
			return strRet;
		}

		#endregion

		#region Properties

		public static string InstallName
		{
			get{ return "Lorbenix SurveyToGo";}

		}

        public static string AppTitle
        {
            get { return "SurveyToGo"; }
        }

		public static bool IsResourceRTL
		{
			get
			{
				// Reading Mgr forces construction, which loads the flag. Mgr is never null at this
				// point, so the result is just the loaded flag.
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

		#endregion
	}
}
