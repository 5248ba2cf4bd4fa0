/*
 * A dialog of five check boxes for an organisation's rights. MyInit keeps the IOrgProps and copies
 * its flags into the boxes. OK writes the boxes back into that same object and closes with OK.
 * Cancel leaves the object untouched, and nothing here sends it to the server.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Edits the rights of a managed organization. OK copies the choices into the properties; the
	/// caller saves them.
	/// </summary>
	public class OrgRights : Form
	{
		private IOrgProps mOrgProps;
		private CheckBox chkCanBuy = new CheckBox { Text = "Can buy", AutoSize = true };
		private CheckBox chkCanCreateOrgs = new CheckBox { Text = "Can create organizations", AutoSize = true };
		private CheckBox chkNoBrandedPC = new CheckBox { Text = "Can use a non-branded PC client", AutoSize = true };
		private CheckBox chkNoBrandedPocket = new CheckBox { Text = "Can use a non-branded pocket client", AutoSize = true };
		private CheckBox chkHTTPS = new CheckBox { Text = "Can use HTTPS", AutoSize = true };

		public OrgRights()
		{
			Text = "Organization Rights";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// The dialog cannot be resized, maximised or minimised.
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(300, 200);
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			panel.Controls.AddRange(new Control[] { chkCanBuy, chkCanCreateOrgs, chkNoBrandedPC, chkNoBrandedPocket, chkHTTPS, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// This must be called before the dialog is shown, because OK writes into the object kept
		/// here.
		/// </summary>
		public void MyInit(IOrgProps inOrgProps)
		{
			mOrgProps = inOrgProps;
			Text = "Organization Rights - " + inOrgProps.OrgName;
			chkCanBuy.Checked = inOrgProps.CanBuy;
			chkCanCreateOrgs.Checked = inOrgProps.CanCreateOrgs;
			chkNoBrandedPC.Checked = inOrgProps.CanUseNoBrandedPCClient;
			chkNoBrandedPocket.Checked = inOrgProps.CanUseNoBrandedPocketClient;
			chkHTTPS.Checked = inOrgProps.CanUseHTTPS;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The flags are written straight into the caller's object, so the caller sees them
			// without copying anything back.
			mOrgProps.CanBuy = chkCanBuy.Checked;
			mOrgProps.CanCreateOrgs = chkCanCreateOrgs.Checked;
			mOrgProps.CanUseNoBrandedPCClient = chkNoBrandedPC.Checked;
			mOrgProps.CanUseNoBrandedPocketClient = chkNoBrandedPocket.Checked;
			mOrgProps.CanUseHTTPS = chkHTTPS.Checked;
			// Setting DialogResult closes the modal dialog. The caller checks for OK and then
			// saves the changed properties.
			DialogResult = DialogResult.OK;
		}
	}
}
