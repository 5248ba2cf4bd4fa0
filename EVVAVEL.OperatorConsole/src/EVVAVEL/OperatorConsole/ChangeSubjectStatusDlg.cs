/*
 * Dialog that applies one subject status, with a reason, to every SubjectID in a DataTable through
 * the SurveyToGo client API. Both constructors store the rows and call Build, which fills the
 * status list from eSubjectStatus. In project mode, rows whose Status is MoveToReports are skipped
 * unless the caller allows moving them out. On OK the remaining IDs go through a single
 * SetSubjectStatus call. DialogResult is OK when every row changed and Abort when only some did.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ALVATRA;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using EVVAVEL.OperatorConsole.Operations;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Sets a new status (with a reason) on the subjects of the given rows (their SubjectID
	/// column). OK when all were changed, Abort when only some were.
	/// </summary>
	public class ChangeSubjectStatusDlg : Form
	{
		private Guid mProjectID;
		private DataTable mRows;
		private ALVATRAProvider mAPI;
		private SurveyToGo.ClientAPI.APIProvider mSTGAPI;
		private bool mAllowMoveFromReport;
		private ComboBox ddlStatus = new ComboBox { Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
		private TextBox txtReason = new TextBox { Width = 300, Height = 60, Multiline = true };

		public ChangeSubjectStatusDlg(Guid inProjectID, DataTable inRows, ALVATRAProvider inAPI, bool inAllowMoveFromReport)
		{
			mProjectID = inProjectID;
			mRows = inRows;
			mAPI = inAPI;
			mAllowMoveFromReport = inAllowMoveFromReport;
			// The provider's STGAPI is cast to the client API type that Build and btnOK_Click
			// call.
			Build((SurveyToGo.ClientAPI.APIProvider)inAPI.STGAPI);
		}

		/// <summary>
		/// Folder mode (no project): the subjects of the rows, through the client API alone; results
		/// already moved to the reports may be moved out.
		/// </summary>
		public ChangeSubjectStatusDlg(DataTable inRows, SurveyToGo.ClientAPI.APIProvider inAPI)
		{
			// Folder mode has no project and no ALVATRAProvider, so mAPI stays null.
			mProjectID = Guid.Empty;
			mRows = inRows;
			mAllowMoveFromReport = true;
			Build(inAPI);
		}

		private void Build(SurveyToGo.ClientAPI.APIProvider inSTGAPI)
		{
			mSTGAPI = inSTGAPI;
			DataTable inRows = mRows;
			Text = string.Format("Change Status ({0} subjects)", inRows.Rows.Count);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(330, 190);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			foreach (eSubjectStatus status in Enum.GetValues(typeof(eSubjectStatus)))
			{
				// Each eSubjectStatus value is listed with the text
				// OperationGridV2.GetStatusString gives for it; the first value is preselected.
				ddlStatus.Items.Add(new ObjectString<eSubjectStatus>(status, OperationGridV2.GetStatusString(mSTGAPI, status)));
			}
			ddlStatus.SelectedIndex = 0;
			panel.Controls.AddRange(new Control[] { new Label { Text = "New status:", AutoSize = true }, ddlStatus,
				new Label { Text = "Reason:", AutoSize = true }, txtReason, btnOK, btnCancel });
			Controls.Add(panel);
			// OK has no DialogResult of its own, so the dialog stays open after an error and
			// closes only when btnOK_Click sets one.
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			eSubjectStatus status = ((ObjectString<eSubjectStatus>)ddlStatus.SelectedItem).Value;
			// ids has one slot per row, and -1 marks rows that are skipped.
			int[] ids = new int[mRows.Rows.Count];
			for (int i = 0; i < ids.Length; i++)
			{
				DataRow row = mRows.Rows[i];
				// Results already moved to the reports stay there unless the caller allows moving them out.
				if (!mAllowMoveFromReport && mRows.Columns.Contains("Status") && !(row["Status"] is DBNull)
					&& Convert.ToInt32(row["Status"]) == (int)eSubjectStatus.MoveToReports && status != eSubjectStatus.MoveToReports)
				{
					ids[i] = -1;
					continue;
				}
				// Every row that isn't skipped must carry a SubjectID column convertible to an
				// integer.
				ids[i] = Convert.ToInt32(row["SubjectID"]);
			}
			// The skip markers are dropped, so only real IDs reach the server.
			int[] changeable = Array.FindAll(ids, id => id != -1);
			if (changeable.Length == 0)
			{
				MessageBox.Show(this, "None of the selected subjects can be moved out of the reports.", Text);
				return;
			}
			// The survey filter is left unset; the result filter's SubjectIDs select which
			// subjects change.
			ISurveyFilter surveyFilter = (ISurveyFilter)mSTGAPI.CreateFilter(eFilterType.eftSurvey);
			IResultFilter resultFilter = (IResultFilter)mSTGAPI.CreateFilter(eFilterType.eftResults);
			resultFilter.SubjectIDs = changeable;
			int changed = mSTGAPI.SetSubjectStatus(surveyFilter, resultFilter, (int)status, txtReason.Text, false);
			// A negative count means the call failed; the dialog stays open.
			if (changed < 0)
			{
				MessageBox.Show(this, "Could not change the status.", "SurveyToGo Management Console Error");
				return;
			}
			// Skipped rows count against the total: with 5 rows, 1 skipped and 4 changed, 4 != 5
			// gives Abort. Setting DialogResult closes the modal dialog.
			DialogResult = changed == ids.Length ? DialogResult.OK : DialogResult.Abort;
		}
	}
}
