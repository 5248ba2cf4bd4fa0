/*
 * Hosts an AnswerImageProps editor in a dialog sized to the editor plus a button strip. The
 * private constructor builds the layout. The two public constructors then initialise the editor
 * for a single answer or for a whole question. OK asks the editor to save and closes with OK only
 * when SaveChanges returns true, so a failed save keeps the dialog open. Cancel closes without
 * saving.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.Builder.Controls;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The images of an answer, or of all a question's answers, in a dialog (AnswerImageProps);
    /// OK saves them.
    /// </summary>
    public class EditAnswerImageProps : Form
    {
        private AnswerImageProps answerImageProps1;
        private Button btnOK;
        private Button btnCancel;

        private EditAnswerImageProps()
        {
            answerImageProps1 = new AnswerImageProps();
            // the editor at its own size, the buttons below it
            System.Drawing.Size lSize = answerImageProps1.Size;
            // The 34 added to the height matches the button panel's height below.
            ClientSize = new System.Drawing.Size(lSize.Width, lSize.Height + 34);
            btnOK = new Button();
            btnCancel = new Button();
            Panel lButtons = new Panel();
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 34;
            btnOK.Text = "OK";
            // Buttons are placed from the editor's width so they sit at the right edge: for a
            // width of 400, OK is at 236 and Cancel at 318.
            btnOK.Location = new System.Drawing.Point(lSize.Width - 164, 6);
            // OK has no DialogResult of its own, so the dialog does not close until the handler
            // decides.
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(lSize.Width - 82, 6);
            lButtons.Controls.Add(btnOK);
            lButtons.Controls.Add(btnCancel);
            answerImageProps1.Dock = DockStyle.Fill;
            Controls.Add(answerImageProps1);
            Controls.Add(lButtons);
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Answer Images";
        }

        public EditAnswerImageProps(SurveyEngine inSurveyEngine, Answer inAnswer) : this()
        {
            answerImageProps1.Init(inSurveyEngine, inAnswer);
        }

        public EditAnswerImageProps(SurveyEngine inSurveyEngine, Question inQuestion) : this()
        {
            answerImageProps1.Init(inSurveyEngine, inQuestion);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When SaveChanges returns false the dialog stays open with the edits intact.
            if (answerImageProps1.SaveChanges())
                DialogResult = DialogResult.OK;
        }
    }
}
