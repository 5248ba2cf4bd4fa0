/*
 * Modal dialog that collects a user name, a password typed twice and an optional external ID, and
 * creates the user on OK. CreateNewUserOrSurvyeorUser builds the dialog with the surveyor flag,
 * shows it and then reads mNewUser. btnOK_Click sets that field only from the user manager's
 * AddUser result. The dialog closes with OK only after AddUser returns a user; failed checks, a
 * null result and exceptions all show a message and leave it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Creates a new user (or surveyor user) of the organisation: name, password (typed twice) and
	/// an optional external reference ID, added through the client API's user manager.
	/// </summary>
	public class NewUserDlg : Form
	{
		private TextBox txtName = new TextBox();
		private TextBox txtPassword = new TextBox();
		private TextBox txtConfirm = new TextBox();
		private TextBox txtExtRefID = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		/// <summary>
		/// Picks the dialog title and is passed to AddUser as the surveyor flag.
		/// </summary>
		private bool mIsSurveyor;
		/// <summary>
		/// Null until AddUser returns a user; the static method reads it after the dialog closes.
		/// </summary>
		private IUser mNewUser;

		private NewUserDlg(bool inIsSurveyor)
		{
			mIsSurveyor = inIsSurveyor;
			this.Text = inIsSurveyor ? "New Surveyor" : "New User";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 170);

			AddRow("User name:", txtName, 12);
			AddRow("Password:", txtPassword, 42);
			AddRow("Confirm password:", txtConfirm, 72);
			AddRow("External ID:", txtExtRefID, 102);
			txtName.Name = "txtName";
			txtPassword.Name = "txtPassword";
			txtConfirm.Name = "txtConfirm";
			txtExtRefID.Name = "txtExtRefID";
			txtPassword.UseSystemPasswordChar = true;
			txtConfirm.UseSystemPasswordChar = true;

			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(160, 136);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(245, 136);
			// Cancel closes the dialog through its DialogResult. OK has no DialogResult, so it
			// closes only when btnOK_Click sets one.
			btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// Places one label and text box in a row at inTop; the label sits 3 pixels lower so its
		/// text lines up with the box.
		/// </summary>
		private void AddRow(string inLabel, TextBox inBox, int inTop)
		{
			Label lLabel = new Label();
			lLabel.Text = inLabel;
			lLabel.Location = new Point(10, inTop + 3);
			lLabel.Size = new Size(110, 20);
			inBox.Location = new Point(125, inTop);
			inBox.Size = new Size(195, 20);
			this.Controls.Add(lLabel);
			this.Controls.Add(inBox);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The name is trimmed and must not be empty. The passwords are compared untrimmed and
			// may both be empty.
			string lName = txtName.Text.Trim();
			if (lName.Length == 0)
			{
				MessageBox.Show(this, "Please enter a user name.", this.Text);
				return;
			}
			if (txtPassword.Text != txtConfirm.Text)
			{
				MessageBox.Show(this, "The passwords do not match.", this.Text);
				return;
			}
			try
			{
				string lErrors;
				mNewUser = StaticUtils.STGAPI.UserManager.AddUser(lName, txtPassword.Text, string.Empty,
					txtExtRefID.Text.Trim(), mIsSurveyor, out lErrors);
				if (mNewUser == null)
				{
					MessageBox.Show(this, "Could not create the user.\n" + lErrors, "SurveyToGo Management Console Error");
					return;
				}
				// Setting DialogResult closes the modal dialog with OK.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Exception occurred in NewUserDlg::btnOK_Click()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		/// <summary>
		/// Shows the dialog; true (and the new user) when a user was created.
		/// </summary>
		public static bool CreateNewUserOrSurvyeorUser(Form inOwner, bool inIsSurveyor, out IUser outNewUser)
		{
			outNewUser = null;
			using (NewUserDlg lDlg = new NewUserDlg(inIsSurveyor))
			{
				if (lDlg.ShowDialog(inOwner) == DialogResult.OK)
				{
					outNewUser = lDlg.mNewUser;
				}
			}
			// True only when a user came back; Cancel leaves outNewUser null.
			return outNewUser != null;
		}
	}
}
