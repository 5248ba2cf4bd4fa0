/*
 * Modal read-only viewer for one subject in one instance assignment. The upper grid shows the
 * execute data and the lower grid the assignment data that the instance assignment returns for
 * that subject and store. ShowInstanceAssignmentViewer creates the form, calls Init, shows it
 * modally and disposes it when it closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.SMC.Execution
{
	/// <summary>
	/// The current status of one subject in one survey instance: its execute rows (subject and
	/// surveyor assignments, with their progress) above the instance's surveyor assignments for it.
	/// </summary>
	public class InstanceAssignmentViewer : Form
	{
		private DataGridView dgvExecutes;
		private DataGridView dgvAssignments;
		private Label lblExecutes;
		private Label lblAssignments;
		private Button btnClose;

		public InstanceAssignmentViewer()
		{
			lblExecutes = new Label();
			lblExecutes.Text = "Assignments of the subject:";
			lblExecutes.Dock = DockStyle.Top;
			dgvExecutes = NewGrid();
			dgvExecutes.Dock = DockStyle.Top;
			dgvExecutes.Height = 170;
			lblAssignments = new Label();
			lblAssignments.Text = "Surveyors assigned to it:";
			lblAssignments.Dock = DockStyle.Top;
			dgvAssignments = NewGrid();
			dgvAssignments.Dock = DockStyle.Fill;
			btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.Dock = DockStyle.Bottom;
			btnClose.DialogResult = DialogResult.OK;
			// WinForms docks controls from the last added to the first. The button takes the
			// bottom, lblExecutes the top, and the execute grid and the assignments label stack
			// below it. The assignments grid, added first, fills what is left, so changing the
			// order of these adds changes the layout.
			Controls.Add(dgvAssignments);
			Controls.Add(lblAssignments);
			Controls.Add(dgvExecutes);
			Controls.Add(lblExecutes);
			Controls.Add(btnClose);
			AcceptButton = btnClose;
			CancelButton = btnClose;
			ClientSize = new System.Drawing.Size(640, 400);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}

		/// <summary>
		/// Shared read-only grid setup: no edits, no added or deleted rows, and columns sized to
		/// their cell contents.
		/// </summary>
		private static DataGridView NewGrid()
		{
			DataGridView lGrid = new DataGridView();
			lGrid.ReadOnly = true;
			lGrid.AllowUserToAddRows = false;
			lGrid.AllowUserToDeleteRows = false;
			lGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			return lGrid;
		}

		public void Init(IInstanceAssignment inAssignment, ISubjectStore inStore, string inSubjectUnique, string inSubjectName)
		{
			Text = string.Format("Current status of subject: {0}[{1}]", inSubjectName, inSubjectUnique);
			// Both grids are bound directly to the returned data, so their columns are whatever
			// those calls return.
			dgvExecutes.DataSource = inAssignment.GetExecuteData(false, DateTime.MaxValue, eExecuteSubjectType.Subjects, inStore, inSubjectUnique, null);
			dgvAssignments.DataSource = inAssignment.GetAssignmentData(inStore, inSubjectUnique, null);
		}

		public static void ShowInstanceAssignmentViewer(IWin32Window inOwner, IInstanceAssignment inAssignment, ISubjectStore inStore, string inSubjectUnique, string inSubjectName)
		{
			// The using block disposes the form once the modal call returns.
			using (InstanceAssignmentViewer lViewer = new InstanceAssignmentViewer())
			{
				lViewer.Init(inAssignment, inStore, inSubjectUnique, inSubjectName);
				lViewer.ShowDialog(inOwner);
			}
		}
	}
}
