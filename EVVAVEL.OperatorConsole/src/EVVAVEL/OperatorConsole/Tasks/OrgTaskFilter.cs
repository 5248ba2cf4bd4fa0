/*
 * Panel of task filter inputs: a checked list of statuses, an optional due-date range and a
 * comma-separated list of user IDs. GetFilter asks the STG API for a fresh task filter and sets
 * only the parts the user filled in, leaving the rest unset. ClearFilter resets every input and is
 * also what sets the initial state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>
	/// The organisation's task filter: the statuses, due dates and surveyors (user names) of the tasks
	/// to get; what is left empty does not filter.
	/// </summary>
	public class OrgTaskFilter : UserControl
	{
		private CheckedListBox lstStatus = new CheckedListBox();
		private CheckBox chkDueDate = new CheckBox();
		private DateTimePicker dtDueFrom = new DateTimePicker();
		private DateTimePicker dtDueTo = new DateTimePicker();
		private Label lblUsers = new Label();
		private TextBox txtUsers = new TextBox();

		public OrgTaskFilter()
		{
			Label lblStatus = new Label();
			lblStatus.Text = "Status:";
			lblStatus.SetBounds(8, 8, 150, 16);
			lstStatus.SetBounds(8, 26, 150, 150);
			lstStatus.CheckOnClick = true;
			foreach (eTaskStatus status in Enum.GetValues(typeof(eTaskStatus)))
			{
				lstStatus.Items.Add(status);
			}
			chkDueDate.Text = "Due between";
			chkDueDate.SetBounds(170, 26, 100, 20);
			dtDueFrom.SetBounds(275, 26, 120, 20);
			dtDueTo.SetBounds(400, 26, 120, 20);
			lblUsers.Text = "Surveyors (user IDs, comma separated):";
			lblUsers.SetBounds(170, 56, 350, 16);
			txtUsers.SetBounds(170, 74, 350, 20);
			Controls.AddRange(new Control[] { lblStatus, lstStatus, chkDueDate, dtDueFrom, dtDueTo, lblUsers, txtUsers });
			// Run last, so the new control starts in the same state as after a clear.
			ClearFilter();
		}

		/// <summary>A task filter of what the controls hold.</summary>
		public ITaskFilter GetFilter()
		{
			// The created filter is cast through object to ITaskFilter; anything else throws
			// InvalidCastException here.
			ITaskFilter filter = (ITaskFilter)(object)StaticUtils.STGAPI.CreateFilter(eFilterType.eftTaskFilter);
			if (lstStatus.CheckedItems.Count > 0)
			{
				List<eTaskStatus> statuses = new List<eTaskStatus>();
				foreach (eTaskStatus status in lstStatus.CheckedItems)
				{
					statuses.Add(status);
				}
				// Left unset when no status is checked.
				filter.Status = statuses.ToArray();
			}
			if (chkDueDate.Checked)
			{
				filter.DueDateStart = dtDueFrom.Value.Date;
				// The end moves to the last tick of the To day, e.g. To 5 Mar gives 5 Mar
				// 23:59:59.9999999, so tasks due any time that day are kept. From after To is not
				// checked.
				filter.DueDateEnd = dtDueTo.Value.Date.AddDays(1).AddTicks(-1);
			}
			List<string> users = new List<string>();
			// Blank and whitespace-only parts are dropped and the others trimmed, e.g. " a, ,b "
			// gives "a" and "b"; an empty box gives no users.
			foreach (string user in txtUsers.Text.Split(','))
			{
				if (user.Trim().Length > 0)
				{
					users.Add(user.Trim());
				}
			}
			if (users.Count > 0)
			{
				filter.Users = users.ToArray();
			}
			return filter;
		}

		public void ClearFilter()
		{
			for (int i = 0; i < lstStatus.Items.Count; i++)
			{
				lstStatus.SetItemChecked(i, false);
			}
			chkDueDate.Checked = false;
			dtDueFrom.Value = DateTime.Today;
			dtDueTo.Value = DateTime.Today;
			txtUsers.Text = string.Empty;
		}
	}
}
