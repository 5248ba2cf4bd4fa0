/*
 * Modal dialog that shows the given tasks in a read-only grid and asks for a new due or start
 * date, to the minute, and a free-text message. AskForNewDate builds the dialog, shows it and
 * reads the picker and the text box before the dialog is disposed; the date type changes only the
 * captions.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>Asks for the new due or start date of the tasks listed, with a message that goes along with the change.</summary>
	public class ChangeDateForm : Form
	{
		public enum eDateType
		{
			Due,
			Start
		}

		private DataGridView dgTasks = new DataGridView();
		private DateTimePicker dtDate = new DateTimePicker();
		private TextBox txtMessage = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		private ChangeDateForm(DataTable inTasks, eDateType inType)
		{
			Text = inType == eDateType.Due ? "Change Due Date" : "Change Start Date";
			ClientSize = new System.Drawing.Size(520, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			dgTasks.SetBounds(8, 8, 504, 200);
			dgTasks.ReadOnly = true;
			dgTasks.AllowUserToAddRows = false;
			dgTasks.DataSource = inTasks;
			Label lblDate = new Label();
			lblDate.Text = inType == eDateType.Due ? "New due date:" : "New start date:";
			lblDate.SetBounds(8, 218, 100, 20);
			dtDate.Format = DateTimePickerFormat.Custom;
			dtDate.CustomFormat = "yyyy-MM-dd HH:mm";
			dtDate.SetBounds(110, 216, 200, 20);
			Label lblMessage = new Label();
			lblMessage.Text = "Message:";
			lblMessage.SetBounds(8, 248, 100, 20);
			txtMessage.Multiline = true;
			txtMessage.SetBounds(110, 246, 402, 70);
			btnOK.Text = "OK";
			btnOK.SetBounds(356, 326, 75, 25);
			// OK closes the dialog directly, without checks, because the picker always holds a
			// date.
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(437, 326, 75, 25);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { dgTasks, lblDate, dtDate, lblMessage, txtMessage, btnOK, btnCancel });
		}

		/// <summary>True with the date chosen and the message when the user pressed OK.</summary>
		public static bool AskForNewDate(DataTable inTasksToShow, out DateTime outNewDate, out string outMessage, eDateType inType)
		{
			// These defaults are what a cancelled dialog leaves in the out values.
			outNewDate = DateTime.MinValue;
			outMessage = string.Empty;
			using (ChangeDateForm dlg = new ChangeDateForm(inTasksToShow, inType))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				// Read inside the using block, while the controls still exist.
				outNewDate = dlg.dtDate.Value;
				outMessage = dlg.txtMessage.Text;
				return true;
			}
		}
	}
}
