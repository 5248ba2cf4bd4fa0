/*
 * Builds a results filter and a survey filter from the panel's controls, fetches the matching
 * subject rows and loads them into the grid. Typed subject IDs or external IDs alone pick the
 * subjects; in that case the status, mode, date, subject-data, surveyor and round controls are
 * skipped. Otherwise each of those controls can narrow the filter. The survey scope is one survey,
 * one folder, or every survey of the project, tried in that order. When no narrowing choice was
 * made and inNotify is set, the user is warned and may cancel. A wait cursor is shown throughout,
 * and failures show a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole.Operations;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole
{
	public partial class ProjectOperationControlPanel
	{
		/// <summary>
		/// Reads the subjects that the panel's filters select (as the organization's panel does) over the
		/// project's surveys, or the one survey or folder of the panel, and hands them to the grid.
		/// </summary>
		private bool GetSubjectData(bool inNotify)
		{
			bool lRetVal = false;
			DataTable lSurveyData = null;
			string lMsg = string.Empty;
			List<eSubjectStatus> lStatusList = new List<eSubjectStatus>();
			// Starts true and is cleared by a checked status, a date range, or a typed subject or
			// external ID. The subject-data text, the three lists, surveyors and rounds do not
			// clear it, and only when it stays true can the warning below appear.
			bool lLongOperation = true;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// A clone is edited so the settings below never alter mBaseFilter; without a base
				// filter a fresh results filter is used.
				IResultFilter lFilter = mBaseFilter != null ? (IResultFilter)mBaseFilter.Clone()
					: (IResultFilter)mSTGAPI.CreateFilter(eFilterType.eftResults);
				if (string.IsNullOrEmpty(txtExternalID.Text.Trim()) && string.IsNullOrEmpty(txtSubjectIDs.Text.Trim()))
				{
					// With Select All checked, no status condition is set at all.
					if (!chkSelectAll.Checked)
					{
						foreach (ObjectString<eSubjectStatus> lObj in ddlSubjectStatus.CheckedItems)
						{
							lLongOperation = false;
							lStatusList.Add(lObj.Value);
						}
					}

					// Index 0 of each of these lists sets nothing, so the property keeps the base
					// filter's value; indices 1 and 2 set opposite values.
					switch (ddlObservationMode.SelectedIndex)
					{
						case 1:
							lFilter.TestMode = false;
							break;
						case 2:
							lFilter.TestMode = true;
							break;
					}
					switch (ddlObservationCompleted.SelectedIndex)
					{
						case 1:
							lFilter.IsCompleted = true;
							break;
						case 2:
							lFilter.IsCompleted = false;
							break;
					}
					switch (ddlObservationFiltered.SelectedIndex)
					{
						case 1:
							lFilter.IsFiltered = true;
							break;
						case 2:
							lFilter.IsFiltered = false;
							break;
					}

					// Both ranges may be applied to the same filter, each with its own
					// mFirstFilter or mSecondFilter value.
					if (chkFilterDate1.Checked)
					{
						lLongOperation = false;
						GenUtils.SetDatesForResultFilter(lFilter, dpckFilter1StartDate, dpckFilter1EndDate, mFirstFilter);
					}
					if (chkFilterDate2.Checked)
					{
						lLongOperation = false;
						GenUtils.SetDatesForResultFilter(lFilter, dpckFilter2StartDate, dpckFilter2EndDate, mSecondFilter);
					}

					if (!string.IsNullOrEmpty(txtSubjectData.Text.Trim()))
					{
						List<string> lSubjectDataSearch = new List<string>();
						// Empty pieces are dropped, so two separators in a row do not add an empty
						// search term.
						foreach (string lSub in txtSubjectData.Text.Trim().Split(StaticUtils.kDeparatetor))
						{
							if (!string.IsNullOrEmpty(lSub))
								lSubjectDataSearch.Add(lSub);
						}
						lFilter.SubjectData = lSubjectDataSearch.ToArray();
					}

					if (lStatusList.Count > 0)
						lFilter.SubjectStatus = lStatusList.ToArray();

					// The checked surveyors (users, and groups by their IDs) and rounds of the project.
					List<string> lUsers = new List<string>();
					List<int> lGroups = new List<int>();
					// A group is kept only if its ID parses as an integer; any other group is left
					// out without notice.
					foreach (SOProjectSurveyor lSurveyor in lstSurveyors.CheckedItems)
					{
						int lGroupID;
						if (!lSurveyor.IsGroup)
							lUsers.Add(lSurveyor.ID);
						else if (int.TryParse(lSurveyor.ID, out lGroupID))
							lGroups.Add(lGroupID);
					}
					// An empty list sets nothing, so with no surveyors checked there is no
					// surveyor condition, and the same holds for rounds below.
					if (lUsers.Count > 0)
						lFilter.UsersIDs = lUsers.ToArray();
					if (lGroups.Count > 0)
						lFilter.GroupIDs = lGroups.ToArray();

					List<int> lRounds = new List<int>();
					foreach (RoundListItem lRound in lstRounds.CheckedItems)
					{
						lRounds.Add(lRound.Round.ID);
					}
					if (lRounds.Count > 0)
						lFilter.RoundIDs = lRounds.ToArray();
				}
				else
				{
					// Only the typed IDs go into the filter here. External IDs are split and
					// stripped of empty pieces like the subject data, and both arrays are set even
					// when empty.
					int[] lSubjIdsArr = StaticUtils.ConvertToIntArray(txtSubjectIDs.Text.Trim(), null);
					List<string> lExtenalIDs = new List<string>();
					if (lSubjIdsArr.Length > 0)
						lLongOperation = false;
					foreach (string lExtId in txtExternalID.Text.Trim().Split(StaticUtils.kDeparatetor))
					{
						if (!string.IsNullOrEmpty(lExtId))
						{
							lLongOperation = false;
							lExtenalIDs.Add(lExtId);
						}
					}
					lFilter.SubjectIDs = lSubjIdsArr;
					lFilter.ExtRefNums = lExtenalIDs.ToArray();
				}

				// Applies in both branches, but only while the check box is visible.
				if (chkQAResponsible.Visible && chkQAResponsible.Checked)
					lFilter.CheckQAResponsibleList = true;

				ISurveyFilter lSurveyFilter = (ISurveyFilter)mSTGAPI.CreateFilter(eFilterType.eftSurvey);
				// Leaving Deleted unset includes inactive surveys.
				if (!chkIncludeInactiveSurveys.Checked)
					lSurveyFilter.Deleted = eFilter.No;
				if (mSurveyID != Guid.Empty)
				{
					lSurveyFilter.SurveyIDs = new Guid[] { mSurveyID };
				}
				else if (mFolderMode)
				{
					lSurveyFilter.FolderIDs = new int[] { mFolderID };
				}
				else
				{
					SOSurvey[] lSurveys;
					// On failure the error is shown and the method returns before any subject
					// query; the finally block still restores the cursor.
					if (!mALVATRA.GetSOSurveysByProjectID(mProject.ID, out lSurveys, out lMsg))
					{
						MessageBox.Show("Could not read the project's surveys.\n" + lMsg, "SurveyToGo Management Console Error");
						return false;
					}
					lSurveyFilter.SurveyIDs = Array.ConvertAll(lSurveys ?? new SOSurvey[0], s => s.STGSurveyID);
				}

				bool lContinue = true;
				// Cancel leaves lRetVal false and the grid unchanged.
				if (inNotify && lLongOperation)
				{
					lContinue = MessageBox.Show(GenUtils.sLongOperation, "SurveyToGo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
				}

				if (lContinue)
				{
					// A project without surveys has no subjects (an empty survey list would mean "every survey").
					lSurveyData = (lSurveyFilter.SurveyIDs != null && lSurveyFilter.SurveyIDs.Length == 0) ? null
						: mSTGAPI.GetSubjectExecutionData(lSurveyFilter, lFilter);
					// Any null result becomes an empty table, so the count and grid code always
					// get a table; zero rows shows "Observations count: 0".
					if (lSurveyData == null)
						lSurveyData = new DataTable();
					// The cache gets the same results filter and the row count before SetData
					// loads the rows.
					mGrid.SurveyCache.Init(mSTGAPI, lFilter, lSurveyData.Rows.Count);
					eOpGridMode lMode = mFolderMode ? eOpGridMode.Folder : eOpGridMode.Project;
					eSubjectExecutionDateColumns lDateColumns = CommonSettings.ProjectColumnDateForGrid;
					if (mGrid.SetData(mALVATRA, mProject, lSurveyData, null, false, lDateColumns, false, lMode, out lMsg))
					{
						lblObservationCount.Text = string.Format("Observations count: {0}", lSurveyData.Rows.Count);
						lRetVal = true;
					}
					else
						MessageBox.Show("Fail to set data.");
				}
			}
			catch (Exception ex)
			{
				// Any exception is shown in full and leaves lRetVal false.
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			return lRetVal;
		}
	}
}
