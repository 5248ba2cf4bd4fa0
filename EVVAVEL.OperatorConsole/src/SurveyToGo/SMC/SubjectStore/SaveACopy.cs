/*
 * Asks for a name and a blank option, then has the subject store service copy store mStoreID under
 * that name. Save keeps the dialog open until the copy succeeds. Success sets DialogResult to OK,
 * which closes the dialog; an empty name or a failed copy leaves it open with a message. Cancel
 * closes it through its own DialogResult.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;

namespace SurveyToGo.SMC.SubjectStore
{
	/// <summary>
	/// Saves a copy of a subject store under a new name, with its rows or blank (its columns only).
	/// </summary>
	public class SaveACopy : Form
	{
		private APIProvider mAPI;
		private int mStoreID;
		private TextBox txtName = new TextBox { Width = 260 };
		private CheckBox chkBlank = new CheckBox { Text = "Copy the columns only (blank store)", AutoSize = true };

		public SaveACopy(APIProvider inAPI, int inStoreID)
		{
			mAPI = inAPI;
			mStoreID = inStoreID;
			Text = "Save A Copy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(290, 140);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "Save" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			panel.Controls.AddRange(new Control[] { new Label { Text = "Name of the copy:", AutoSize = true }, txtName, chkBlank, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The name is trimmed, so a name of spaces only counts as empty.
			string name = txtName.Text.Trim();
			if (name.Length == 0)
			{
				MessageBox.Show(this, "Please enter a name", Text);
				return;
			}
			int newStoreID;
			// Checked means the copy gets the columns only; the new store's ID comes back through
			// newStoreID.
			if (mAPI.STGSubjStoreService.CopySubjectStore(mStoreID, name, chkBlank.Checked, out newStoreID))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				// On failure the reason is read from the service's AuthInfoHeaderValue and shown
				// after a fixed first line.
				MessageBox.Show(this, "Could not copy the store.\n" + mAPI.STGSubjStoreService.AuthInfoHeaderValue.ErrorMessage, "SurveyToGo Management Console Error");
			}
		}
	}
}
