/*
 * A fixed-size dialog with three labelled fields that creates an organisation and its admin user
 * in one server call. OK first checks that the organisation name and admin user are filled in,
 * then calls CreateNewOrg. Only a true result closes the dialog with OK. Otherwise an error box
 * appears and the dialog stays open so the user can try again.
 */
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Creates a new organization with its admin user; closes with OK once the server created it.
	/// </summary>
	public class NewOrganizationDlg : Form
	{
		private APIProvider	mAPI;
		private TextBox		mOrgName;
		private TextBox		mAdminUser;
		private TextBox		mAdminPassword;

		public NewOrganizationDlg(APIProvider inAPI)
		{
			mAPI = inAPI;
			Text = "Create New Organization";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(340, 140);
			mOrgName = AddField("Organization Name", 0);
			mAdminUser = AddField("Admin User Name", 1);
			mAdminPassword = AddField("Admin Password", 2);
			mAdminPassword.UseSystemPasswordChar = true;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(170, 105);
			// OK has no DialogResult of its own, so the dialog closes only when CreateOrg sets
			// one.
			ok.Click += delegate { CreateOrg(); };
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(255, 105);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private TextBox AddField(string inLabel, int inRow)
		{
			Label label = new Label();
			label.Text = inLabel;
			label.AutoSize = true;
			label.Location = new Point(10, 13 + inRow * 30);
			TextBox box = new TextBox();
			// Rows are 30 pixels apart, and each label sits 3 pixels below its box so the text
			// lines up. For example, row 2 puts the label at y 73 and the box at y 70.
			box.Location = new Point(130, 10 + inRow * 30);
			box.Width = 200;
			Controls.Add(label);
			Controls.Add(box);
			return box;
		}

		private void CreateOrg()
		{
			// The name and the admin user must be non-blank after trimming; the password may be
			// empty.
			if (mOrgName.Text.Trim().Length == 0 || mAdminUser.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter the organization name and the admin user name.", "Create New Organization");
				return;
			}
			// The name and user are trimmed, but the password is sent exactly as typed.
			if (mAPI.OrganizationManager.CreateNewOrg(mOrgName.Text.Trim(), mAdminUser.Text.Trim(), mAdminPassword.Text))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "Could not create the organization.", "SurveyToGo Management Console Error");
			}
		}
	}
}
