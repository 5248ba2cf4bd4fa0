/*
 * Modal dialog that shows the given tasks read-only and asks for a new status, one of the
 * eTaskStatus values, and a message. OK is routed through a click handler that refuses to close
 * until a status is picked. AskForNewTasksStatus returns the pick as its number and the message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>Asks for the new status of the tasks listed, with a message that goes along with the change.</summary>
	public class ChangeTaskStatus : Form
	{
		private DataGridView dgTasks = new DataGridView();
		private ComboBox ddlStatus = new ComboBox();
		private TextBox txtMessage = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		private ChangeTaskStatus(DataTable inTasks)
		{
			Text = "Change Task Status";
			ClientSize = new System.Drawing.Size(520, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			dgTasks.SetBounds(8, 8, 504, 200);
			dgTasks.ReadOnly = true;
			dgTasks.AllowUserToAddRows = false;
			dgTasks.DataSource = inTasks;
			Label lblStatus = new Label();
			lblStatus.Text = "New status:";
			lblStatus.SetBounds(8, 218, 100, 20);
			ddlStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			ddlStatus.SetBounds(110, 216, 200, 20);
			// The items are the enum values themselves, in declaration order, so SelectedItem
			// casts straight back to eTaskStatus.
			foreach (eTaskStatus status in Enum.GetValues(typeof(eTaskStatus)))
			{
				ddlStatus.Items.Add(status);
			}
			Label lblMessage = new Label();
			lblMessage.Text = "Message:";
			lblMessage.SetBounds(8, 248, 100, 20);
			txtMessage.Multiline = true;
			txtMessage.SetBounds(110, 246, 402, 70);
			btnOK.Text = "OK";
			btnOK.SetBounds(356, 326, 75, 25);
			// OK has no DialogResult of its own, so Enter or a click goes to the handler and can
			// be refused.
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(437, 326, 75, 25);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { dgTasks, lblStatus, ddlStatus, lblMessage, txtMessage, btnOK, btnCancel });
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ddlStatus.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a status");
				return;
			}
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>True with the status chosen (as its number) and the message when the user pressed OK.</summary>
		public static bool AskForNewTasksStatus(DataTable inTasksToShow, out int outNewStatus, out string outMessage)
		{
			// -1 is left in the out value when the user cancels.
			outNewStatus = -1;
			outMessage = string.Empty;
			using (ChangeTaskStatus dlg = new ChangeTaskStatus(inTasksToShow))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				// SelectedItem is the boxed enum; it is unboxed and then turned into its number.
				// The OK handler ensures something is selected.
				outNewStatus = (int)(eTaskStatus)dlg.ddlStatus.SelectedItem;
				outMessage = dlg.txtMessage.Text;
				return true;
			}
		}
	}
}
