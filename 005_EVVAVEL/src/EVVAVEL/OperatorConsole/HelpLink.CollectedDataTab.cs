using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The help link of the collected-data tab, with only what that tab sets (its help page and project). The
    /// full HelpLink (HelpLink.cs, which opens the floating help) is brought in with the help
    /// group; this file goes when it does.
    /// </summary>
    public class HelpLink : LinkLabel
    {
        private CommonControls.eHelpCommands mHelpParam;
        private Guid mProjectID;

        public HelpLink()
            : base()
        {
            base.Font = new Font("Tahoma", 10, FontStyle.Bold);
        }

        public CommonControls.eHelpCommands HelpParam
        {
            get { return mHelpParam; }
            set { mHelpParam = value; }
        }

        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }
    }
}
