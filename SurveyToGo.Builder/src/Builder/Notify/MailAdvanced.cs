/*
 * Edits the CC list and SMTP settings of a NotifyInfo. The constructor loads the current values
 * into a column of labelled rows. OK copies every control back into the same object; Cancel leaves
 * it untouched. When the default server is checked, the server, user, password and NTLM controls
 * are disabled.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>
	/// A notification's mail server settings and copies: kept in the info on OK.
	/// </summary>
	public class MailAdvanced : Form
	{
		private NotifyInfo mInfo;
		private TextBox textCC;
		private CheckBox checkDefaultServer;
		private TextBox textServer;
		private TextBox textUser;
		private TextBox textPassword;
		private CheckBox checkNTLM;

		public MailAdvanced(NotifyInfo inInfo)
		{
			// The object is changed in place, and only by buttonOK_Click.
			mInfo = inInfo;
			Text = "Advanced Mail Settings";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 230);
			textCC = AddText("CC:", 10, inInfo.CC);
			checkDefaultServer = AddCheck("Use the default mail server", 40, inInfo.UseDefaultServer);
			textServer = AddText("SMTP server:", 70, inInfo.SMTPServer);
			textUser = AddText("User:", 100, inInfo.SMTPUser);
			textPassword = AddText("Password:", 130, inInfo.SMTPPassword);
			textPassword.UseSystemPasswordChar = true;
			checkNTLM = AddCheck("Use NTLM authentication", 160, inInfo.UseNTLM);
			// Keeps the server controls' enabled state in step as the check box changes.
			checkDefaultServer.CheckedChanged += delegate { EnableServer(); };
			// Called once here so the initial state matches the loaded UseDefaultServer value.
			EnableServer();
			Button lOK = new Button();
			lOK.Text = "OK";
			lOK.SetBounds(190, 195, 75, 25);
			lOK.Click += new EventHandler(buttonOK_Click);
			Button lCancel = new Button();
			lCancel.Text = "Cancel";
			lCancel.DialogResult = DialogResult.Cancel;
			lCancel.SetBounds(275, 195, 75, 25);
			Controls.Add(lOK);
			Controls.Add(lCancel);
			AcceptButton = lOK;
			CancelButton = lCancel;
		}

		/// <summary>
		/// Rows are placed by inTop, 30 apart from 10. The label is set 3 pixels lower so its text
		/// lines up with the box.
		/// </summary>
		private TextBox AddText(string inLabel, int inTop, string inValue)
		{
			Label lLabel = new Label();
			lLabel.Text = inLabel;
			lLabel.SetBounds(10, inTop + 3, 100, 20);
			TextBox lText = new TextBox();
			lText.SetBounds(115, inTop, 235, 20);
			lText.Text = inValue;
			Controls.Add(lLabel);
			Controls.Add(lText);
			return lText;
		}

		private CheckBox AddCheck(string inText, int inTop, bool inValue)
		{
			CheckBox lCheck = new CheckBox();
			lCheck.Text = inText;
			lCheck.SetBounds(10, inTop, 340, 22);
			lCheck.Checked = inValue;
			Controls.Add(lCheck);
			return lCheck;
		}

		private void EnableServer()
		{
			// Disabled controls keep their text, and OK still saves it.
			textServer.Enabled = textUser.Enabled = textPassword.Enabled = checkNTLM.Enabled = !checkDefaultServer.Checked;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Every field is written, including the server fields while they are disabled.
			mInfo.CC = textCC.Text;
			mInfo.UseDefaultServer = checkDefaultServer.Checked;
			mInfo.SMTPServer = textServer.Text;
			mInfo.SMTPUser = textUser.Text;
			mInfo.SMTPPassword = textPassword.Text;
			mInfo.UseNTLM = checkNTLM.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
