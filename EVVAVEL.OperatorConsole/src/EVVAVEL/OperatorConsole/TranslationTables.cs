/*
 * Dialog for one project's translation tables: it lists those read from the server and adds a new
 * one by name. The list is filled when the dialog is built and again after each successful add, so
 * it always reflects what the server returns. Opening with inAddNew only focuses the name box;
 * nothing is added until the user presses Add. Both server calls go through the ALVATRAProvider
 * given to the constructor.
 */
using System;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The project's translation tables (ManageCustomFields' "&lt;ADD NEW&gt;"): lists them and, when opened
    /// to add, creates a new one by name on the server.
    /// </summary>
    public class TranslationTables : Form
    {
        private ALVATRAProvider mALVATRA;
        private SOProject mProject;
        private ListBox lstTables;
        private TextBox txtNewName;
        private Button btnAdd;

        /// <summary>
        /// inProject must not be null: its name goes into the caption and its ID into every server
        /// call.
        /// </summary>
        public TranslationTables(ALVATRAProvider inALVATRA, SOProject inProject, bool inAddNew)
        {
            mALVATRA = inALVATRA;
            mProject = inProject;

            lstTables = new ListBox();
            lstTables.Name = "lstTables";
            lstTables.SetBounds(12, 12, 280, 160);
            Label lblNew = new Label();
            lblNew.Text = "New table:";
            lblNew.SetBounds(12, 183, 65, 20);
            txtNewName = new TextBox();
            txtNewName.Name = "txtNewName";
            txtNewName.SetBounds(80, 180, 131, 20);
            btnAdd = new Button();
            btnAdd.Text = "Add";
            btnAdd.SetBounds(217, 178, 75, 23);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(217, 212, 75, 23);
            Controls.AddRange(new Control[] { lstTables, lblNew, txtNewName, btnAdd, btnClose });
            Text = "Translation Tables - " + inProject.ProjectName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(304, 247);
            CancelButton = btnClose;
            if (inAddNew)
            {
                // Focus goes to the name box when the form first shows.
                ActiveControl = txtNewName;
            }
            FillTables();
        }

        private void FillTables()
        {
            string lError;
            lstTables.Items.Clear();
            // The error text is not shown; a null result just leaves the list empty.
            TranslationTable[] lTables = mALVATRA.GetProjectTranslationTables(mProject.ID, out lError);
            if (lTables != null)
            {
                lstTables.Items.AddRange(lTables);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string lName = txtNewName.Text.Trim();
            // A blank or whitespace-only name is ignored without a message.
            if (lName.Length == 0)
            {
                return;
            }
            int lID;
            string lError;
            if (!mALVATRA.AddNewTranslationTable(lName, mProject.ID, out lID, out lError))
            {
                // On failure the typed name stays, so the user can correct it and retry.
                MessageBox.Show(this, lError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The box is cleared only after the server accepts, and the list is then read again.
            txtNewName.Text = string.Empty;
            FillTables();
        }
    }
}
