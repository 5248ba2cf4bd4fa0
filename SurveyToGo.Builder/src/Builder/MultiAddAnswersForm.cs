using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Adds (or updates) many answers or topics at once: one per line of the text, each line
    /// "text", "text[value" or "text[value[code" as the question editor and the scales editor
    /// read them.
    /// </summary>
    public class MultiAddAnswersForm : Form
    {
        private Label lblHelp;
        private TextBox txtAnswers;
        private CheckBox chkRemove;
        private Button btnOK;
        private Button btnCancel;

        public MultiAddAnswersForm()
        {
            // the size comes first: anchored controls keep their distance to the edges from it
            ClientSize = new System.Drawing.Size(392, 348);
            lblHelp = new Label();
            txtAnswers = new TextBox();
            chkRemove = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            lblHelp.Dock = DockStyle.Top;
            lblHelp.Height = 32;
            txtAnswers.Multiline = true;
            txtAnswers.AcceptsReturn = true;
            txtAnswers.ScrollBars = ScrollBars.Both;
            txtAnswers.WordWrap = false;
            txtAnswers.Location = new System.Drawing.Point(8, 40);
            txtAnswers.Size = new System.Drawing.Size(376, 240);
            txtAnswers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chkRemove.Text = "Remove the items not listed";
            chkRemove.AutoSize = true;
            chkRemove.Location = new System.Drawing.Point(8, 290);
            chkRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(228, 316);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(309, 316);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { txtAnswers, chkRemove, btnOK, btnCancel, lblHelp });
            AcceptButton = null;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Answers";
        }

        /// <summary>
        /// inAddMode: the lines are added as new items, else they update the items in order.
        /// inShowRemove: offers to remove the items the lines leave out (Remove).
        /// </summary>
        public void Init(bool inAddMode, bool inShowRemove)
        {
            Text = inAddMode ? "Add Many" : "Edit All";
            lblHelp.Text = inAddMode
                ? "Type one item a line: text, or text[value, or text[value[code."
                : "Each line replaces the item at its place: text, or text[value, or text[value[code.";
            txtAnswers.Text = string.Empty;
            chkRemove.Checked = false;
            chkRemove.Visible = inShowRemove;
        }

        /// <summary>
        /// The lines typed (empty lines included; callers skip them).
        /// </summary>
        public string[] Answers
        {
            get { return txtAnswers.Lines; }
            set { txtAnswers.Lines = value; }
        }

        public bool Remove
        {
            get { return chkRemove.Checked; }
        }
    }
}
