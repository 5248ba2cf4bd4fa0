namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Wrapper for some client customization info
    /// </summary>
    public class ClientCustomizationInfo
    {
        private string mMainLogoImagePath;
        /// <summary>
        /// The path to the logo image to show
        /// </summary>
        public string MainLogoImagePath
        {
            get { return mMainLogoImagePath; }
            set { mMainLogoImagePath = value; }
        }

        private string mPDAHeaderImagePath;
        /// <summary>
        /// The path to the pda header image to show
        /// </summary>
        public string PDAHeaderImagePath
        {
            get { return mPDAHeaderImagePath; }
            set { mPDAHeaderImagePath = value; }
        }

        private string mAppName;
        /// <summary>
        /// The application name to show
        /// </summary>
        public string AppName
        {
            get { return mAppName; }
            set { mAppName = value; }
        }

        private string mInstallName;
        /// <summary>
        /// The install name to use
        /// </summary>
        public string InstallName
        {
            get { return mInstallName; }
            set { mInstallName = value; }
        }
    }
}
