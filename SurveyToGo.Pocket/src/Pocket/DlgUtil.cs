using System;
using System.Windows.Forms;

namespace SurveyToGo.Pocket
{
    public class DlgUtil
    {
        #region Utilities

        delegate void UpdateLabelDelegate(Control control, Label label, String text);

        /// <summary>
        /// Updates the label. When called from another thread, the update is
        /// invoked on the thread that owns the control.
        /// </summary>
        /// <param name="inControl">The control used to marshal the call</param>
        /// <param name="inLabel">The label object to update</param>
        /// <param name="inText">The text to display in the label</param>
        public static void UpdateLabel(Control inControl, Label inLabel, String inText)
        {
            // The label's thread is checked but the call is marshalled through inControl, so both
            // must belong to the same UI thread. Invoke blocks the calling thread until the UI
            // thread has run the update. On that second call InvokeRequired is false, so the text
            // is set directly.
            if (inLabel.InvokeRequired)
            {
                UpdateLabelDelegate updateLabelDelegate = new UpdateLabelDelegate(UpdateLabel);
                inControl.Invoke(updateLabelDelegate, inControl, inLabel, inText);
            }
            else
            {
                inLabel.Text = inText;
            }
        }

        #endregion Utilities
    }
}
