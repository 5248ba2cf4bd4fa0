using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Options
{
    /// <summary>
    /// One page of the designer's options (OptionsForm): it loads the stored options into its
    /// controls and saves them back when the dialog is confirmed.
    /// </summary>
    public class OptionPanelBase : UserControl
    {
        /// <summary>
        /// Fills the page's controls from the stored options.
        /// </summary>
        public virtual void LoadOptions()
        {
        }

        /// <summary>
        /// Stores the page's controls' values.
        /// </summary>
        public virtual void SaveOptions()
        {
        }

        /// <summary>
        /// The page's title in the options dialog.
        /// </summary>
        public virtual string PageName
        {
            get { return Name; }
        }
    }
}
