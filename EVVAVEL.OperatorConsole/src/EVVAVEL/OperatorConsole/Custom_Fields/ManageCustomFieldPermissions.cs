/*
 * Dialog that edits which custom field values one user may see, project by project. Choosing a
 * project first stores the grid of the previous one in mPermissions, then loads the new project's
 * fields from ALVATRAProvider. Each field shows the allowed values from that cache if the project
 * was visited, and from the server otherwise. Save stores the current grid, gathers the values of
 * every visited project and sends them in one SetUserCustomFieldsPermission call. Projects never
 * chosen in the list are not part of that call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.Custom_Fields
{
    /// <summary>
    /// The custom field values a user may see, per project the user can read (a client user's "Manage
    /// Custom Fields Permissions"): one row per field of the chosen project, the allowed values comma
    /// separated (empty: no limit); Save keeps them on the SO server.
    /// </summary>
    public class ManageCustomFieldPermissions : Form
    {
        private const string kFieldColumn = "Field";
        private const string kValuesColumn = "Values";
        private ALVATRAProvider mALVATRA;
        private IUser mUser;
        private ComboBox cmbProjects;
        private DataGridView dgFields;
        /// <summary>
        /// Values edited per project ID, kept while the user switches projects; it holds only
        /// projects that have been shown.
        /// </summary>
        private Dictionary<Guid, SOCustomFieldNameValue[]> mPermissions = new Dictionary<Guid, SOCustomFieldNameValue[]>();
        /// <summary>
        /// The project whose fields fill the grid now; null until the first selection.
        /// </summary>
        private SOProject mShown;

        public ManageCustomFieldPermissions(ALVATRAProvider inALVATRA, SOProject[] inProjects, IUser inUser)
        {
            mALVATRA = inALVATRA;
            mUser = inUser;
            cmbProjects = new ComboBox();
            cmbProjects.Name = "cmbProjects";
            cmbProjects.DropDownStyle = ComboBoxStyle.DropDownList;
            // The combo box shows each SOProject by its ProjectName property.
            cmbProjects.DisplayMember = "ProjectName";
            cmbProjects.SetBounds(12, 12, 400, 21);
            cmbProjects.Items.AddRange(inProjects);
            cmbProjects.SelectedIndexChanged += new EventHandler(cmbProjects_SelectedIndexChanged);
            dgFields = new DataGridView();
            dgFields.Name = "dgFields";
            dgFields.AllowUserToAddRows = false;
            dgFields.AllowUserToDeleteRows = false;
            dgFields.RowHeadersVisible = false;
            dgFields.SetBounds(12, 42, 400, 260);
            dgFields.Columns.Add(kFieldColumn, "Field");
            dgFields.Columns.Add(kValuesColumn, "Allowed values");
            dgFields.Columns[kFieldColumn].ReadOnly = true;
            dgFields.Columns[kValuesColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Button btnSave = new Button();
            btnSave.Text = "Save";
            btnSave.SetBounds(256, 310, 75, 23);
            btnSave.Click += new EventHandler(btnSave_Click);
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(337, 310, 75, 23);
            Controls.AddRange(new Control[] { cmbProjects, dgFields, btnSave, btnClose });
            Text = "Custom Fields Permissions - " + inUser.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(424, 345);
            CancelButton = btnClose;
            if (cmbProjects.Items.Count > 0)
            {
                // Selecting the first project here raises SelectedIndexChanged, so the grid is
                // already filled when the dialog opens.
                cmbProjects.SelectedIndex = 0;
            }
        }

        private void cmbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The outgoing project's grid must be stored before mShown and the rows change, or its
            // edits would be lost.
            KeepShown();
            mShown = (SOProject)cmbProjects.SelectedItem;
            dgFields.Rows.Clear();
            string lError;
            SOProjectCustomFields[] lFields;
            if (!mALVATRA.GetProjectCustomFields(mShown.ID, out lFields, out lError))
            {
                // When the fields can't be read, the error is shown and the grid stays empty.
                MessageBox.Show(this, lError, Text);
                return;
            }
            SOCustomFieldNameValue[] lAllowed;
            // Values cached from an earlier visit take priority over the server's, so unsaved
            // edits survive switching back.
            if (!mPermissions.TryGetValue(mShown.ID, out lAllowed))
            {
                // A null answer becomes an empty array, so every field is listed with no values.
                lAllowed = mALVATRA.GetCustomFieldsPermissionByUser(mShown.ID, mUser.ID, out lError) ?? new SOCustomFieldNameValue[0];
            }
            foreach (SOProjectCustomFields lField in lFields ?? new SOProjectCustomFields[0])
            {
                string lValues = string.Empty;
                // If the same field name appears twice, the later entry's values win.
                foreach (SOCustomFieldNameValue lValue in lAllowed)
                {
                    if (lValue.FieldName == lField.Name)
                    {
                        lValues = lValue.FieldValues;
                    }
                }
                // The values cell stays editable while the field cell is read-only, so users
                // change only the allowed values.
                dgFields.Rows.Add(lField.Name, lValues);
            }
        }

        /// <summary>Keeps the values edited for the project shown.</summary>
        private void KeepShown()
        {
            if (mShown == null)
            {
                return;
            }
            List<SOCustomFieldNameValue> lValues = new List<SOCustomFieldNameValue>();
            foreach (DataGridViewRow lRow in dgFields.Rows)
            {
                // Convert.ToString turns a null cell into an empty string, so blank and
                // whitespace-only cells are treated the same.
                string lText = Convert.ToString(lRow.Cells[kValuesColumn].Value).Trim();
                // Fields with no values are left out, which leaves that field unlimited.
                if (lText.Length > 0)
                {
                    SOCustomFieldNameValue lValue = new SOCustomFieldNameValue();
                    lValue.ProjectID = mShown.ID;
                    lValue.FieldName = Convert.ToString(lRow.Cells[kFieldColumn].Value);
                    lValue.FieldValues = lText;
                    lValues.Add(lValue);
                }
            }
            // This replaces the project's previous entry, so fields cleared in the grid drop out.
            mPermissions[mShown.ID] = lValues.ToArray();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being typed in, so KeepShown reads its text.
            dgFields.EndEdit();
            KeepShown();
            List<SOCustomFieldNameValue> lAll = new List<SOCustomFieldNameValue>();
            foreach (SOCustomFieldNameValue[] lValues in mPermissions.Values)
            {
                lAll.AddRange(lValues);
            }
            string lError;
            if (!mALVATRA.SetUserCustomFieldsPermission(mUser.ID, lAll.ToArray(), out lError))
            {
                // Nothing is shown on success, and the dialog stays open.
                MessageBox.Show(this, lError, Text);
            }
        }
    }
}
