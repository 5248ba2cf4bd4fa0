/*
 * Lists the designer's auto-backup files and lets the user act on them. Recover reads each checked
 * file into a new DataSet, collects it in mRecovered and closes the dialog with OK. Delete asks
 * first, then leaves the list control to remove the unchecked files, and the dialog stays open.
 * The caller reads Recovered after ShowDialog returns OK, while Close returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Restore
{
    /// <summary>
    /// The auto-backups the designer wrote (ListViewRecovered): the checked ones are recovered,
    /// each into a survey engine of its own; the unchecked ones can be deleted.
    /// </summary>
    public class RecoverForm : Form
    {
        private ListViewRecovered listViewRecovered1;
        private Button btnRecover;
        private Button btnDelete;
        private Button btnClose;
        /// <summary>
        /// Grows only in btnRecover_Click, in the order of the checked items; nothing removes
        /// entries.
        /// </summary>
        private List<DataSet> mRecovered = new List<DataSet>();

        public RecoverForm()
        {
            ClientSize = new System.Drawing.Size(440, 300);
            listViewRecovered1 = new ListViewRecovered();
            btnRecover = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            listViewRecovered1.Location = new System.Drawing.Point(8, 8);
            listViewRecovered1.Size = new System.Drawing.Size(424, 250);
            listViewRecovered1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnRecover.Text = "Recover Checked";
            btnRecover.AutoSize = true;
            btnRecover.Location = new System.Drawing.Point(8, 266);
            btnRecover.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRecover.Click += new EventHandler(btnRecover_Click);
            btnDelete.Text = "Delete Unchecked";
            btnDelete.AutoSize = true;
            btnDelete.Location = new System.Drawing.Point(130, 266);
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(357, 266);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { listViewRecovered1, btnRecover, btnDelete, btnClose });
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Recover Auto-Backups";
            listViewRecovered1.Init();
        }

        /// <summary>
        /// The surveys recovered, each loaded in its own engine.
        /// </summary>
        public DataSet[] Recovered
        {
            // Returns a new array on each call, so callers cannot change the collected list
            // through it.
            get { return mRecovered.ToArray(); }
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            foreach (RecoveredItem lItem in listViewRecovered1.CheckedItems)
            {
                DataSet lData = new DataSet("Surveys");
                // A fixed culture keeps string comparison and sorting in the loaded tables the
                // same on every machine.
                lData.Locale = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                // ReadSchema takes the table structure from the schema written inline in the
                // backup file. If a read throws, the handler stops there, DialogResult stays unset
                // and the dialog stays open.
                lData.ReadXml(lItem.FullPath, XmlReadMode.ReadSchema);
                mRecovered.Add(lData);
            }
            // Setting DialogResult closes the modal dialog; with nothing checked the caller still
            // gets OK and an empty Recovered.
            DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only a Yes deletes; the form stays open either way so the list can be worked on
            // further.
            if (MessageBox.Show(this, "Delete the backups that are not checked?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                listViewRecovered1.DeleteUnChecked();
        }
    }
}
