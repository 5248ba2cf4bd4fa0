/*
 * Signs the user in before the designer runs. DoSignIn shows the dialog modally and disposes it
 * afterwards. The dialog closes with OK only after Program.SignIn accepts the entered names and
 * password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.RegistryServices;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The designer's sign-in at start: organisation, user name and password, checked by the
	/// server through Program.SignIn. The last names used are offered again.
	/// </summary>
	public class SignInForm : Form
	{
		private TextBox txtOrganization;
		private TextBox txtUserName;
		private TextBox txtPassword;
		private Button btnOK;
		private Button btnCancel;

		public SignInForm()
		{
			InitializeComponent();
			// The last organization and user name come back from the registry, with an empty
			// default when none is stored; the password is never prefilled.
			txtOrganization.Text = (string)RegServices.SafeGetCommonValue(eCommonRegValNames.LastLoginOrg, string.Empty);
			txtUserName.Text = (string)RegServices.SafeGetCommonValue(eCommonRegValNames.LastLoginUserName, string.Empty);
		}

		/// <summary>
		/// Shows the sign-in until the server accepts the user (true) or the user cancels (false).
		/// </summary>
		public static bool DoSignIn(IWin32Window inParent)
		{
			using (SignInForm lForm = new SignInForm())
			{
				return DialogResult.OK == lForm.ShowDialog(inParent);
			}
		}

		private void InitializeComponent()
		{
			this.txtOrganization = new TextBox();
			this.txtUserName = new TextBox();
			this.txtPassword = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			string[] lLabels = { "&Organization:", "&User name:", "&Password:" };
			TextBox[] lBoxes = { txtOrganization, txtUserName, txtPassword };
			for (int i = 0; i < lBoxes.Length; i++)
			{
				Label lLabel = new Label();
				lLabel.Text = lLabels[i];
				lLabel.Location = new Point(12, 15 + i * 30);
				lLabel.Size = new Size(90, 20);
				lBoxes[i].Location = new Point(105, 12 + i * 30);
				lBoxes[i].Size = new Size(180, 20);
				this.Controls.Add(lLabel);
				this.Controls.Add(lBoxes[i]);
			}
			this.txtPassword.UseSystemPasswordChar = true;
			this.btnOK.Text = "Sign In";
			this.btnOK.Location = new Point(129, 105);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Location = new Point(210, 105);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(300, 140);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "SignInForm";
			this.Text = Program.cProgramName + " - Sign In";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			bool lSignedIn = false;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The names are trimmed, but the password is passed exactly as typed, spaces
				// included.
				lSignedIn = Program.SignIn(txtOrganization.Text.Trim(), txtUserName.Text.Trim(), txtPassword.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Could not reach the server:\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// After a failed call the dialog stays open for another try, and the finally block
				// still restores the cursor.
				return;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			if (lSignedIn)
				DialogResult = DialogResult.OK;
			else
				MessageBox.Show(this, "Wrong organization, user name or password.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
