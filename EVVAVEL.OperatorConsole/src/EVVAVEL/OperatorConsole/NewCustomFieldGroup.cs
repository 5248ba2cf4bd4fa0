/*
 * Shows a small fixed dialog that asks for a group name. The caller reads GroupName after
 * ShowDialog returns OK. The OK handler keeps the dialog open until the trimmed name is non-empty.
 */
using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Asks for the name of a new custom field group (ManageCustomFields' group list); OK only with a name.
    /// </summary>
    public class NewCustomFieldGroup : Form
    {
        private TextBox txtGroupName;
        private Button btnOK;
        private Button btnCancel;

        public NewCustomFieldGroup()
        {
            Label lblName = new Label();
            lblName.Text = "Group Name:";
            lblName.SetBounds(12, 15, 80, 20);
            txtGroupName = new TextBox();
            txtGroupName.Name = "txtGroupName";
            txtGroupName.SetBounds(95, 12, 200, 20);
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(139, 45, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(220, 45, 75, 23);
            Controls.AddRange(new Control[] { lblName, txtGroupName, btnOK, btnCancel });
            Text = "New Custom Field Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(310, 80);
            // Enter goes through btnOK_Click as well, so the empty-name check also applies to it.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string GroupName
        {
            // Trimmed, so "  Sales " gives "Sales" and a name of only spaces counts as empty.
            get { return txtGroupName.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty name shows a warning and returns without setting DialogResult, so the
            // dialog stays open.
            if (GroupName.Length == 0)
            {
                MessageBox.Show(this, "Please enter the group name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
