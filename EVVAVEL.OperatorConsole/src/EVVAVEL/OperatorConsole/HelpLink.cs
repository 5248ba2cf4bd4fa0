/*
 * A link label that, when clicked, opens the floating help window for its help command and
 * project. It draws in a fixed bold Tahoma font.
 */
using System.ComponentModel;
using CommonControls;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace EVVAVEL.OperatorConsole
{
    public class HelpLink : LinkLabel
    {
        private eHelpCommands mHelpParam;
        private Guid mProjectID;

        public HelpLink()
            : base()
        {
            base.Font = new Font("Tahoma", 10, FontStyle.Bold);
        }

        /// <summary>
        /// Hides the base Font behind a getter only, so designers can neither change nor serialize
        /// it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
        }

        public eHelpCommands HelpParam
        {
            get { return mHelpParam; }
            set { mHelpParam = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        /// <summary>
        /// base.OnClick is not called, so Click subscribers are not notified; clicking only opens
        /// help.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            FloatingHelpForm.ShowHelp(this.HelpParam, this.mProjectID);
        }
    }
}
