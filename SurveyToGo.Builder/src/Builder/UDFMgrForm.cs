/*
 * Edits user defined field values in a grid bound to a DataTable that the UDFManager builds for
 * the survey and the given question. The table is loaded once in the constructor and written back
 * through the same manager when OK is clicked. Cancel just closes, so grid edits are dropped.
 * Without a stored survey no table is loaded and only Cancel is usable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.Storing;
using SurveyToGo.UserDefinedFields;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The user defined fields of a survey's question (or of all its questions when no question
    /// is given): one row a question, one column a field, saved to the server on OK.
    /// </summary>
    public class UDFMgrForm : Form
    {
        private DataGridView grdValues;
        private Button btnOK;
        private Button btnCancel;
        private UDFManager mManager;
        private ISurveyStoreSurvey mSurveyStore;
        private DataTable mTable;

        public UDFMgrForm(UDFManager inManager, ISurveyStoreSurvey inSurveyStore, int inQuestionID, string inQuestionTitle)
        {
            // A null manager is replaced here, so later calls on mManager never meet null.
            mManager = (inManager != null) ? inManager : new UDFManager(null);
            mSurveyStore = inSurveyStore;

            grdValues = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            Panel lButtons = new Panel();
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 34;
            btnOK.Text = "OK";
            btnOK.Location = new System.Drawing.Point(420, 6);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new System.Drawing.Point(502, 6);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            lButtons.Controls.Add(btnOK);
            lButtons.Controls.Add(btnCancel);
            grdValues.Dock = DockStyle.Fill;
            grdValues.AllowUserToAddRows = false;
            grdValues.AllowUserToDeleteRows = false;
            // The filling grid is added before the bottom panel because docking is laid out from
            // the last control added. The panel therefore takes its strip first and the grid fills
            // what remains.
            Controls.Add(grdValues);
            Controls.Add(lButtons);
            ClientSize = new System.Drawing.Size(584, 260);
            StartPosition = FormStartPosition.CenterParent;
            Text = "User Defined Fields - " + inQuestionTitle;

            if (mSurveyStore == null)
            {
                // a survey not stored yet has no fields on the server
                grdValues.Enabled = btnOK.Enabled = false;
                Text += " (save the survey first)";
                return;
            }
            // The parallel arrays hold one entry each, describing the single question passed in.
            mTable = mManager.GetUDFDataTableForSurveyQuestions(mSurveyStore.ID, FolderID,
                new int[] { inQuestionID }, new int[] { 0 }, new string[] { inQuestionTitle }, new string[] { string.Empty });
            grdValues.DataSource = mTable;
        }

        private int FolderID
        {
            // A survey with no parent folder is sent with folder -1.
            get { return (mSurveyStore.ParentFolder != null) ? mSurveyStore.ParentFolder.ID : -1; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited into mTable; without it the last typed value
            // would not be saved.
            grdValues.EndEdit();
            mManager.SetUDFDataTableForSurveyQuestions(mSurveyStore.ID, FolderID, mTable);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
