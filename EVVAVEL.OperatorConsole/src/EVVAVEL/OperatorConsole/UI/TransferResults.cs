/*
 * A modal dialog that moves a number of results from the current account to another organisation.
 * The constructor lays out the balance, an organisation list, a count and a comment in a
 * two-column table. The OK handler checks the input, calls the account manager's
 * TransferFundsToOtherOrg, and closes the dialog with OK only when the transfer succeeds.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Transfers results from the own account (balance given) to one of the managed organizations.
	/// OK is returned only when the server made the transfer.
	/// </summary>
	public class TransferResults : Form
	{
		private APIProvider mAPI;
		private ComboBox ddlOrg = new ComboBox();
		private NumericUpDown numResults = new NumericUpDown();
		private TextBox txtComment = new TextBox();

		public TransferResults(APIProvider inAPI, IOrgProps[] inOrgs, int inBalance)
		{
			mAPI = inAPI;
			Text = "Transfer Results";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 170);
			ddlOrg.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list holds the IOrgProps objects themselves and displays their OrgName, so the
			// OK handler can cast SelectedItem back to IOrgProps.
			ddlOrg.DisplayMember = "OrgName";
			if (inOrgs != null)
			{
				ddlOrg.Items.AddRange(inOrgs);
			}
			if (ddlOrg.Items.Count > 0)
			{
				ddlOrg.SelectedIndex = 0;
			}
			// The count cannot go above the balance. A negative balance gives a maximum of 0 (for
			// example, -5 becomes 0), so OK is then always rejected.
			numResults.Maximum = Math.Max(0, inBalance);
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.Controls.Add(new Label { Text = "Balance:", AutoSize = true }); table.Controls.Add(new Label { Text = inBalance.ToString(), AutoSize = true });
			table.Controls.Add(new Label { Text = "To organization:", AutoSize = true }); table.Controls.Add(ddlOrg);
			table.Controls.Add(new Label { Text = "Results:", AutoSize = true }); table.Controls.Add(numResults);
			table.Controls.Add(new Label { Text = "Comment:", AutoSize = true }); table.Controls.Add(txtComment);
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			// OK has no DialogResult of its own, so the form stays open until the handler sets
			// one. Cancel closes the form directly.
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
			// No selected organisation (for example, when the list is empty) or a count of 0 stops
			// here, before any server call.
			if (org == null || numResults.Value <= 0)
			{
				MessageBox.Show("Please select an organization and the number of results.", Text);
				return;
			}
			string errors;
			if (mAPI.GetAccountManager().TransferFundsToOtherOrg(org.OrgID, (int)numResults.Value, txtComment.Text, out errors))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("Failed to transfer the results to " + org.OrgName + ":\n" + errors, Text);
			}
		}
	}
}
