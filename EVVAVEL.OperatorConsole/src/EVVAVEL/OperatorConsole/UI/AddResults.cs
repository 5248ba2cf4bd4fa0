/*
 * Dialog that puts a change of results into one organization's billing account: an action (added,
 * bonus or removed), a count and a comment. The click handler checks the inputs, then sends them
 * through that organization's account manager. The dialog closes with OK only when the server
 * accepts; on failure it shows the server's errors and stays open for a retry.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Adds (or removes) results to the account of one of the given organizations, through the
	/// organization's account manager. OK is returned only when the server took the change.
	/// </summary>
	public class AddResults : Form
	{
		private APIProvider mAPI;
		private ComboBox ddlOrg = new ComboBox();
		private ComboBox ddlAction = new ComboBox();
		private NumericUpDown numResults = new NumericUpDown();
		private TextBox txtComment = new TextBox();

		public AddResults(APIProvider inAPI, IOrgProps[] inOrgs)
		{
			mAPI = inAPI;
			Text = "Add Results";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 170);
			ddlOrg.DropDownStyle = ddlAction.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list shows each organization's OrgName while holding the IOrgProps object
			// itself.
			ddlOrg.DisplayMember = "OrgName";
			if (inOrgs != null)
			{
				ddlOrg.Items.AddRange(inOrgs);
			}
			// The first organization is preselected; with none given, the selection stays empty
			// and OK refuses.
			if (ddlOrg.Items.Count > 0)
			{
				ddlOrg.SelectedIndex = 0;
			}
			ddlAction.Items.AddRange(new object[] { eBillingAccountAction.LorbenixAdded, eBillingAccountAction.Bonus, eBillingAccountAction.LorbenixRemoved });
			// The first action listed is the default.
			ddlAction.SelectedIndex = 0;
			// This cap keeps the (int) cast when sending from overflowing. The minimum stays at
			// the control's default of 0, which the OK handler rejects.
			numResults.Maximum = int.MaxValue;
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			// With two columns the panel fills row by row, so each label lands beside its field.
			table.Controls.Add(new Label { Text = "Organization:", AutoSize = true }); table.Controls.Add(ddlOrg);
			table.Controls.Add(new Label { Text = "Action:", AutoSize = true }); table.Controls.Add(ddlAction);
			table.Controls.Add(new Label { Text = "Results:", AutoSize = true }); table.Controls.Add(numResults);
			table.Controls.Add(new Label { Text = "Comment:", AutoSize = true }); table.Controls.Add(txtComment);
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			table.Controls.Add(btnOK); table.Controls.Add(btnCancel);
			ddlOrg.Width = txtComment.Width = 220;
			Controls.Add(table);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			IOrgProps org = ddlOrg.SelectedItem as IOrgProps;
			// Zero is rejected as well as no organization.
			if (org == null || numResults.Value <= 0)
			{
				MessageBox.Show("Please select an organization and the number of results.", Text);
				return;
			}
			string errors;
			// The account manager is requested by the organization's ID and name on each click;
			// the bool result decides whether the dialog closes.
			if (mAPI.GetAccountManager(org.OrgID, org.OrgName).InsMasterAccountUsage((eBillingAccountAction)ddlAction.SelectedItem, (int)numResults.Value, txtComment.Text, out errors))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("Failed to update the account of " + org.OrgName + ":\n" + errors, Text);
			}
		}
	}
}
