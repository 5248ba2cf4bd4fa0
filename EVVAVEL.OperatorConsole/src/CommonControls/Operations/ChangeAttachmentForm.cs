/*
 * Modal dialog that edits an attachment's name, description and question. The constructor fills
 * the two text boxes and a question list that always starts with a "(none)" entry, then preselects
 * the question whose ID matches. After the dialog closes, the caller reads Name, Description and
 * QuestionID. OK and Cancel only set DialogResult; nothing is saved here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Surveys;

namespace CommonControls.Operations
{
    /// <summary>
    /// Edits an attachment's name, description and the question it belongs to (none, or one of the survey's questions).
    /// </summary>
    public class ChangeAttachmentForm : Form
    {
        private TextBox txtName;
        private TextBox txtDescription;
        private ComboBox cmbQuestion;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>A question in the list: shown by its short ID and text.</summary>
        private class QuestionItem
        {
            public readonly int ID;
            private readonly string mText;

            public QuestionItem(int inID, string inText)
            {
                ID = inID;
                mText = inText;
            }

            /// <summary>
            /// The combo box shows each entry through ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return mText;
            }
        }

        public ChangeAttachmentForm(IQuestions inQuestions, string inName, string inDescription, int inQuestionID)
        {
            InitializeComponent();
            txtName.Text = inName;
            txtDescription.Text = inDescription;
            // The "(none)" entry carries ID 0 and is selected first, so QuestionID returns 0 when
            // inQuestions is null or no question matches inQuestionID.
            cmbQuestion.Items.Add(new QuestionItem(0, "(none)"));
            cmbQuestion.SelectedIndex = 0;
            if (inQuestions != null)
            {
                foreach (IQuestion question in inQuestions)
                {
                    // Add returns the new entry's index; if several questions share inQuestionID,
                    // the last one added ends up selected.
                    int idx = cmbQuestion.Items.Add(new QuestionItem(question.ID, question.ShortID + " - " + question.Text));
                    if (question.ID == inQuestionID)
                    {
                        cmbQuestion.SelectedIndex = idx;
                    }
                }
            }
        }

        /// <summary>The attachment's name as edited.</summary>
        public new string Name
        {
            get { return txtName.Text; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
        }

        /// <summary>The question chosen; 0 for none.</summary>
        public int QuestionID
        {
            // The cast always has an item: the constructor selects index 0 or a match, and
            // DropDownList allows no free text.
            get { return ((QuestionItem)cmbQuestion.SelectedItem).ID; }
        }

        private void InitializeComponent()
        {
            Label lblName = new Label();
            Label lblDescription = new Label();
            Label lblQuestion = new Label();
            txtName = new TextBox();
            txtDescription = new TextBox();
            cmbQuestion = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            this.SuspendLayout();
            lblName.Text = "Name:";
            lblName.Location = new Point(12, 15);
            lblName.Size = new Size(80, 20);
            txtName.Location = new Point(95, 12);
            txtName.Size = new Size(280, 20);
            lblDescription.Text = "Description:";
            lblDescription.Location = new Point(12, 43);
            lblDescription.Size = new Size(80, 20);
            txtDescription.Location = new Point(95, 40);
            txtDescription.Size = new Size(280, 60);
            txtDescription.Multiline = true;
            lblQuestion.Text = "Question:";
            lblQuestion.Location = new Point(12, 113);
            lblQuestion.Size = new Size(80, 20);
            cmbQuestion.Location = new Point(95, 110);
            cmbQuestion.Size = new Size(280, 21);
            cmbQuestion.DropDownStyle = ComboBoxStyle.DropDownList;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(219, 145);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(300, 145);
            this.Controls.AddRange(new Control[] { lblName, txtName, lblDescription, txtDescription, lblQuestion, cmbQuestion, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(390, 180);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Attachment properties";
            this.ResumeLayout(false);
        }
    }
}
