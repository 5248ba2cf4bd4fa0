/*
 * Edits one question's "other (specify)" variable name in a small modal dialog that starts with
 * the question's current name. OK trims the entered text and compares it with the stored name.
 * Only a different name is offered to AnswerDataChange listeners, together with the question's
 * index. A listener can refuse it by setting Cancel and ErrorMessage. Only an accepted or
 * unchanged name closes the dialog with OK, and only an accepted name is written to the question.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Sets the variable name of a question's "other (specify)" text. AnswerDataChange lets the
    /// editor check the name (AnswerEventArgs.OtherSpecVarName); a refused name keeps the dialog open.
    /// </summary>
    public class OtherSpecVarNameDlg : Form
    {
        /// <summary>
        /// Declared as a plain EventHandler, but the arguments passed are always an
        /// AnswerEventArgs, so handlers cast e to read the name and set Cancel.
        /// </summary>
        public event EventHandler AnswerDataChange;

        private Question mQuestion;
        private TextBox txtVarName;
        private Button btnOK;
        private Button btnCancel;

        public OtherSpecVarNameDlg(Question inQuestion)
        {
            mQuestion = inQuestion;
            Label lLabel = new Label();
            txtVarName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            lLabel.Text = "Variable name of the other (specify) text:";
            lLabel.AutoSize = true;
            lLabel.Location = new System.Drawing.Point(8, 10);
            txtVarName.Location = new System.Drawing.Point(8, 30);
            txtVarName.Size = new System.Drawing.Size(280, 20);
            txtVarName.Text = mQuestion.OtherSpecVarName;
            btnOK.Text = "OK";
            btnOK.Location = new System.Drawing.Point(132, 62);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(213, 62);
            Controls.AddRange(new Control[] { lLabel, txtVarName, btnOK, btnCancel });
            // Enter runs btnOK_Click as well, so a name confirmed from the keyboard goes through
            // the same check.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(296, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Other (Specify) Variable";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming first means " Q5_other " and "Q5_other" count as the same name, and neither
            // raises the event when that is the stored name.
            string lName = txtVarName.Text.Trim();
            if (lName != mQuestion.OtherSpecVarName)
            {
                AnswerEventArgs lArgs = new AnswerEventArgs();
                lArgs.OtherSpecVarName = lName;
                lArgs.QuesIdx = mQuestion.mIdx;
                // With no subscriber, nothing outside the dialog checks the name before it is
                // stored.
                if (AnswerDataChange != null)
                    AnswerDataChange(this, lArgs);
                if (lArgs.Cancel)
                {
                    MessageBox.Show(this, lArgs.ErrorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // DialogResult stays None here, so the dialog stays open with the refused name
                    // for the user to change.
                    return;
                }
                mQuestion.OtherSpecVarName = lName;
            }
            // An unchanged name reaches this line without raising the event or touching the
            // question.
            DialogResult = DialogResult.OK;
        }
    }
}
