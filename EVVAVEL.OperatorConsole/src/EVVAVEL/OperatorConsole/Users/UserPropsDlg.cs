/*
 * Modal dialog that shows a user's name, external ID, surveyor and active flags, with empty boxes
 * for a new password. On OK it sends one update call for each field the operator changed. Each
 * call's result passes through Save, which records in mChanged whether anything was stored.
 * EditUser and EditCustomerUser return that flag however the dialog closed. EditCustomerUser uses
 * the shared client API's user manager, enlarges the dialog and adds a list of the client's
 * locations below the buttons before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// A user's properties: name, external ID, surveyor and active flags, and a new password;
	/// each changed value is saved through the client API's user manager.
	/// </summary>
	public class UserPropsDlg : Form
	{
		private TextBox txtName = new TextBox();
		private TextBox txtExtRefID = new TextBox();
		private TextBox txtPassword = new TextBox();
		private TextBox txtConfirm = new TextBox();
		private CheckBox chkSurveyor = new CheckBox();
		private CheckBox chkActive = new CheckBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		/// <summary>
		/// The user being shown; its values fill the fields at start and are the baseline each
		/// field is compared with on OK.
		/// </summary>
		private IUser mUser;
		private IUserManager mUserManager;
		/// <summary>
		/// Set once any update call succeeds and never cleared, even when the dialog stays open
		/// after a later failure.
		/// </summary>
		private bool mChanged;

		private UserPropsDlg(IUser inUser, IUserManager inUserManager)
		{
			mUser = inUser;
			mUserManager = inUserManager;
			this.Text = "User Properties - " + inUser.Name;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 230);

			AddRow("User name:", txtName, 12);
			AddRow("External ID:", txtExtRefID, 42);
			AddRow("New password:", txtPassword, 72);
			AddRow("Confirm password:", txtConfirm, 102);
			txtName.Name = "txtName";
			txtExtRefID.Name = "txtExtRefID";
			txtPassword.UseSystemPasswordChar = true;
			txtConfirm.UseSystemPasswordChar = true;
			chkSurveyor.Text = "Surveyor";
			chkSurveyor.Location = new Point(125, 132);
			chkActive.Text = "Active";
			chkActive.Location = new Point(125, 158);
			this.Controls.Add(chkSurveyor);
			this.Controls.Add(chkActive);

			// Fields start with the user's current values; the password boxes start empty.
			txtName.Text = inUser.Name;
			txtExtRefID.Text = inUser.ExtRefID;
			chkSurveyor.Checked = inUser.IsSurveyor;
			chkActive.Checked = inUser.Active;

			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(160, 196);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(245, 196);
			btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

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
			string lName = txtName.Text.Trim();
			if (lName.Length == 0)
			{
				MessageBox.Show(this, "Please enter a user name.", this.Text);
				return;
			}
			// Two empty password boxes match each other; that leaves the password unchanged.
			if (txtPassword.Text != txtConfirm.Text)
			{
				MessageBox.Show(this, "The passwords do not match.", this.Text);
				return;
			}
			try
			{
				// lOK is ANDed with every update result, so one refusal marks the save as partial
				// while the other updates still run. For example, a saved name and a refused
				// activeness change leave lOK false and mChanged true.
				bool lOK = true;
				if (lName != mUser.Name)
					lOK &= Save(mUserManager.UpdateUserName(mUser.ID, lName, mUser.ExtRefNum));
				// A null ExtRefID counts as empty, so an empty box next to a user with no external
				// ID is not a change.
				if (txtExtRefID.Text.Trim() != (mUser.ExtRefID ?? string.Empty))
					lOK &= Save(mUserManager.UpdateUserExtRefID(mUser.ID, mUser.ExtRefNum, txtExtRefID.Text.Trim()));
				if (chkSurveyor.Checked != mUser.IsSurveyor)
					lOK &= Save(mUserManager.UpdateUserIsSurveyor(mUser.ID, mUser.ExtRefNum, chkSurveyor.Checked));
				if (chkActive.Checked != mUser.Active)
					lOK &= Save(mUserManager.UpdateUserActivness(mUser.ID, mUser.ExtRefNum, chkActive.Checked));
				// A new password is sent only when one was typed; blank boxes keep the current
				// one.
				if (txtPassword.Text.Length > 0)
					lOK &= Save(mUserManager.UpdateUserPass(mUser.ID, txtPassword.Text, mUser.ExtRefNum));
				// After a partial save the dialog stays open, and the changes already stored stay
				// stored.
				if (!lOK)
				{
					MessageBox.Show(this, "Some of the changes could not be saved.", "SurveyToGo Management Console Error");
					return;
				}
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Exception occurred in UserPropsDlg::btnOK_Click()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		/// <summary>
		/// Returns the result unchanged and only records that something was stored.
		/// </summary>
		private bool Save(bool inResult)
		{
			mChanged |= inResult;
			return inResult;
		}

		/// <summary>
		/// Shows a user's properties; true when a change was saved.
		/// </summary>
		public static bool EditUser(Form inOwner, IUser inUser, IUserManager inUserManager)
		{
			// The return value ignores how the dialog closed: Cancel after a partial save still
			// returns true.
			using (UserPropsDlg lDlg = new UserPropsDlg(inUser, inUserManager))
			{
				lDlg.ShowDialog(inOwner);
				return lDlg.mChanged;
			}
		}

		/// <summary>
		/// Shows a client user's properties (titled with the client, the client's location lists listed);
		/// true when a change was saved.
		/// </summary>
		public static bool EditCustomerUser(Form inOwner, IUser inUser, ALVATRA.SOClient inClient, ALVATRA.SOLocation[] inLocations)
		{
			// Built on StaticUtils.STGAPI.UserManager rather than on a manager passed in.
			using (UserPropsDlg lDlg = new UserPropsDlg(inUser, StaticUtils.STGAPI.UserManager))
			{
				lDlg.Text = inClient.ClientName + " - " + lDlg.Text;
				ListBox lstLocations = new ListBox();
				lstLocations.Name = "lstLocations";
				// Adds the location objects themselves; the list box shows the ToString text of
				// each.
				lstLocations.Items.AddRange(inLocations);
				// Adds 90 pixels of height for the label and the 80-high list placed at 230, below
				// the OK and Cancel row.
				lDlg.ClientSize = new Size(lDlg.ClientSize.Width, lDlg.ClientSize.Height + 90);
				Label lLabel = new Label();
				lLabel.Text = "Client locations:";
				lLabel.Location = new Point(10, 233);
				lLabel.Size = new Size(110, 20);
				lstLocations.Location = new Point(125, 230);
				lstLocations.Size = new Size(195, 80);
				lDlg.Controls.Add(lLabel);
				lDlg.Controls.Add(lstLocations);
				lDlg.ShowDialog(inOwner);
				return lDlg.mChanged;
			}
		}
	}
}
