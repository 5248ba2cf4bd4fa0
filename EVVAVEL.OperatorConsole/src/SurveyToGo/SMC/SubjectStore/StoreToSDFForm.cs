/*
 * Gets a store's mobile database from the server and writes it to disk. Create asks for the target
 * file first and only then calls GetSDFData with the typed password, so cancelling the file dialog
 * sends no request. A written file sets DialogResult to OK and closes the dialog. A failed call
 * shows the service's errors and keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;

namespace SurveyToGo.SMC.SubjectStore
{
	/// <summary>
	/// Creates the mobile copy of a subject store: the server builds the device database file
	/// (protected by the password given here) and it is saved where the user chooses.
	/// </summary>
	public class StoreToSDFForm : Form
	{
		private APIProvider mAPI;
		private int mStoreID;
		private TextBox txtPassword = new TextBox { Width = 260, UseSystemPasswordChar = true };

		public StoreToSDFForm(APIProvider inAPI, int inStoreID)
		{
			mAPI = inAPI;
			mStoreID = inStoreID;
			Text = "Create Mobile Store";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(290, 110);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "Create..." };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			panel.Controls.AddRange(new Control[] { new Label { Text = "Password of the mobile store:", AutoSize = true }, txtPassword, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Mobile store (*.sdf)|*.sdf";
			// The suggested file name is the store ID, so store 42 is offered as 42.sdf.
			dlg.FileName = mStoreID + ".sdf";
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			byte[] data;
			string errors;
			// Success needs both a true return and a non-null byte array; the password is passed
			// exactly as typed, untrimmed.
			if (mAPI.STGSubjStoreService.GetSDFData(mStoreID, txtPassword.Text, out data, out errors) && data != null)
			{
				// WriteAllBytes creates the file, or replaces a file of that name that the user
				// confirmed in the dialog.
				File.WriteAllBytes(dlg.FileName, data);
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "Could not create the mobile store.\n" + errors, "SurveyToGo Management Console Error");
			}
		}
	}
}
