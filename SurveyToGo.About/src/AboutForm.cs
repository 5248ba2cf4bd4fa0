using System;
using System.Reflection;
using System.Windows.Forms;

namespace SurveyToGo.About
{
    /// <summary>
    /// The About window.
    /// </summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// Returns the program version as major.minor.build; the revision, which changes with every
        /// build, is left out.
        /// </summary>
        public static string GetMainVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }
    }
}
