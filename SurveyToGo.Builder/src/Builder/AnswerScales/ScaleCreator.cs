/*
 * Modal dialog that asks for the bounds of an evenly stepped answer scale, and whether its codes
 * or scores run backward or scores are given at all. The constructor is private, so the only way
 * in is CreateEqualScale. That method shows the form, copies the control values into a
 * ScaleDetails and then disposes the form.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.AnswerScales
{
    /// <summary>
    /// Asks for an equal-step scale: the numbers from From to To (either way), with the codes or
    /// the scores optionally running the other way.
    /// </summary>
    public class ScaleCreator : Form
    {
        /// <summary>
        /// Plain result holder; From may be larger than To, which gives a descending range such as
        /// 5 down to 1.
        /// </summary>
        public class ScaleDetails
        {
            public int From;
            public int To;
            public bool FlipCodes;
            public bool FlipScores;
            public bool WithScores;
        }

        private NumericUpDown nudFrom;
        private NumericUpDown nudTo;
        private CheckBox chkFlipCodes;
        private CheckBox chkFlipScores;
        private CheckBox chkWithScores;

        /// <summary>
        /// Builds the controls in code at fixed positions; OK and Cancel close the form through
        /// their DialogResult values, and Enter and Escape trigger them through AcceptButton and
        /// CancelButton.
        /// </summary>
        private ScaleCreator()
        {
            ClientSize = new System.Drawing.Size(260, 172);
            Label lFrom = new Label();
            Label lTo = new Label();
            nudFrom = new NumericUpDown();
            nudTo = new NumericUpDown();
            chkFlipCodes = new CheckBox();
            chkFlipScores = new CheckBox();
            chkWithScores = new CheckBox();
            Button lOK = new Button();
            Button lCancel = new Button();
            lFrom.Text = "From:";
            lFrom.Location = new System.Drawing.Point(8, 12);
            lFrom.AutoSize = true;
            nudFrom.Location = new System.Drawing.Point(60, 10);
            // Both bounds are limited to -1000..1000, and the defaults give a scale from 1 to 5.
            nudFrom.Minimum = -1000; nudFrom.Maximum = 1000; nudFrom.Value = 1;
            lTo.Text = "To:";
            lTo.Location = new System.Drawing.Point(8, 40);
            lTo.AutoSize = true;
            nudTo.Location = new System.Drawing.Point(60, 38);
            nudTo.Minimum = -1000; nudTo.Maximum = 1000; nudTo.Value = 5;
            chkFlipCodes.Text = "Codes run the other way";
            chkFlipCodes.AutoSize = true;
            chkFlipCodes.Location = new System.Drawing.Point(8, 68);
            chkFlipScores.Text = "Scores run the other way";
            chkFlipScores.AutoSize = true;
            chkFlipScores.Location = new System.Drawing.Point(8, 90);
            chkWithScores.Text = "Give the answers scores";
            chkWithScores.AutoSize = true;
            // Scores are given unless the user clears this box.
            chkWithScores.Checked = true;
            chkWithScores.Location = new System.Drawing.Point(8, 112);
            lOK.Text = "OK";
            lOK.DialogResult = DialogResult.OK;
            lOK.Location = new System.Drawing.Point(96, 140);
            lCancel.Text = "Cancel";
            lCancel.DialogResult = DialogResult.Cancel;
            lCancel.Location = new System.Drawing.Point(177, 140);
            Controls.AddRange(new Control[] { lFrom, nudFrom, lTo, nudTo, chkFlipCodes, chkFlipScores, chkWithScores, lOK, lCancel });
            AcceptButton = lOK;
            CancelButton = lCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Standard Scale";
        }

        /// <summary>
        /// Returns false and leaves outDetails null when the dialog closes any way other than with
        /// OK.
        /// </summary>
        public static bool CreateEqualScale(IWin32Window inOwner, out ScaleDetails outDetails)
        {
            outDetails = null;
            using (ScaleCreator lDlg = new ScaleCreator())
            {
                if (lDlg.ShowDialog(inOwner) != DialogResult.OK)
                    return false;
                outDetails = new ScaleDetails();
                // Values are read inside the using block, before the form and its controls are
                // disposed.
                outDetails.From = (int)lDlg.nudFrom.Value;
                outDetails.To = (int)lDlg.nudTo.Value;
                outDetails.FlipCodes = lDlg.chkFlipCodes.Checked;
                outDetails.FlipScores = lDlg.chkFlipScores.Checked;
                outDetails.WithScores = lDlg.chkWithScores.Checked;
                return true;
            }
        }
    }
}
