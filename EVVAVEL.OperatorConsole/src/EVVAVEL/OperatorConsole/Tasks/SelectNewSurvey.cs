/*
 * Modal dialog that shows the given tasks read-only and asks for a survey to move them to, from
 * the surveys passed in, plus a message. OK goes through a handler that requires a survey to be
 * picked. AskForNewSurvey returns the chosen survey taken out of its list item.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>Asks for the survey the tasks listed move to, with a message that goes along with the change.</summary>
	public class SelectNewSurvey : Form
	{
		private DataGridView dgTasks = new DataGridView();
		private ComboBox ddlSurvey = new ComboBox();
		private TextBox txtMessage = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		private SelectNewSurvey(ISurveys inSurveys, DataTable inTasks)
		{
			Text = "Change Task Survey";
			ClientSize = new System.Drawing.Size(520, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			dgTasks.SetBounds(8, 8, 504, 200);
			dgTasks.ReadOnly = true;
			dgTasks.AllowUserToAddRows = false;
			dgTasks.DataSource = inTasks;
			Label lblSurvey = new Label();
			lblSurvey.Text = "New survey:";
			lblSurvey.SetBounds(8, 218, 100, 20);
			ddlSurvey.DropDownStyle = ComboBoxStyle.DropDownList;
			ddlSurvey.SetBounds(110, 216, 300, 20);
			// A null collection leaves the list empty; OK then always refuses, and only Cancel
			// closes the dialog.
			if (inSurveys != null)
			{
				foreach (ISurvey survey in inSurveys)
				{
					// Each survey is wrapped, and the wrapper's Survey property gives it back when
					// the dialog closes.
					ddlSurvey.Items.Add(new SurveyListItem(survey));
				}
			}
			Label lblMessage = new Label();
			lblMessage.Text = "Message:";
			lblMessage.SetBounds(8, 248, 100, 20);
			txtMessage.Multiline = true;
			txtMessage.SetBounds(110, 246, 402, 70);
			btnOK.Text = "OK";
			btnOK.SetBounds(356, 326, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(437, 326, 75, 25);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { dgTasks, lblSurvey, ddlSurvey, lblMessage, txtMessage, btnOK, btnCancel });
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Nothing is selected until the user picks, so an untouched dialog cannot be
			// confirmed.
			if (ddlSurvey.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a survey");
				return;
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>True with the survey chosen and the message when the user pressed OK.</summary>
		public static bool AskForNewSurvey(ISurveys inSurveys, DataTable inTasksToShow, out ISurvey outNewSurvey, out string outMessage)
		{
			// Null and empty are what a cancelled dialog leaves.
			outNewSurvey = null;
			outMessage = string.Empty;
			using (SelectNewSurvey dlg = new SelectNewSurvey(inSurveys, inTasksToShow))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				// The cast holds because every item was added as a SurveyListItem.
				outNewSurvey = ((SurveyListItem)dlg.ddlSurvey.SelectedItem).Survey;
				outMessage = dlg.txtMessage.Text;
				return true;
			}
		}
	}
}
