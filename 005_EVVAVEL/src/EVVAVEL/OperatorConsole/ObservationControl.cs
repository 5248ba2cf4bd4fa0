using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The observation viewer: one collected subject of a survey (a task's observation), with its
	/// details and its answers, in a window of its own. Its size, state and open page are kept in the
	/// reviewer's settings (eWindow.SO_ObservationControlSize/State, the observation details tab).
	/// </summary>
	public class ObservationControl : Form
	{
		private TabControl tabPages = new TabControl();
		private ListView lstDetails = new ListView();
		private ListView lstAnswers = new ListView();
		private IResult mResult;

		private ObservationControl(ALVATRA.SOProject inProject, IResult inResult, string inLocationName)
		{
			mResult = inResult;
			Text = inProject == null ? string.Format("Observation {0}", inResult.ID)
				: string.Format("Observation {0} - {1}", inResult.ID, inProject.ProjectName);
			ClientSize = new Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			lstDetails.View = lstAnswers.View = View.Details;
			lstDetails.FullRowSelect = lstAnswers.FullRowSelect = true;
			lstDetails.Dock = lstAnswers.Dock = DockStyle.Fill;
			lstDetails.Columns.Add("Field", 160);
			lstDetails.Columns.Add("Value", 440);
			lstAnswers.Columns.Add("Question", 360);
			lstAnswers.Columns.Add("Answer", 240);
			TabPage details = new TabPage("Details");
			details.Controls.Add(lstDetails);
			TabPage answers = new TabPage("Answers");
			answers.Controls.Add(lstAnswers);
			tabPages.TabPages.Add(details);
			tabPages.TabPages.Add(answers);
			tabPages.Dock = DockStyle.Fill;
			Controls.Add(tabPages);

			FillDetails(inLocationName);
			FillAnswers();

			Size saved = GenUtils.GetWindowSize(eWindow.SO_ObservationControlSize);
			if (!saved.IsEmpty)
			{
				Size = saved;
			}
			WindowState = GenUtils.GetWindowState(eWindow.SO_ObservationControlState);
			int page = GenUtils.GetObservationDetailsTab();
			tabPages.SelectedIndex = page >= 0 && page < tabPages.TabCount ? page : 0;
		}

		private void AddDetail(string inField, object inValue)
		{
			if (inValue is DateTime && (DateTime)inValue == DateTime.MinValue)
			{
				inValue = null;
			}
			lstDetails.Items.Add(new ListViewItem(new string[] { inField, inValue == null ? string.Empty : inValue.ToString() }));
		}

		private void FillDetails(string inLocationName)
		{
			AddDetail("Subject ID", mResult.ID);
			AddDetail("Survey", mResult.Survey == null ? string.Empty : mResult.Survey.Name);
			AddDetail("Status", mResult.Status);
			AddDetail("Surveyor", mResult.SurveyorName);
			AddDetail("Location", inLocationName);
			AddDetail("Visit start", mResult.VisitStart);
			AddDetail("Visit end", mResult.VisitEnd);
			AddDetail("Submitted", mResult.Submitted);
			AddDetail("Uploaded", mResult.Uploaded);
			AddDetail("Surveyor comment", mResult.SurveyorComment);
			AddDetail("Reviewer comment", mResult.ReviewerComment);
		}

		/// <summary>One row for each answered question, with the answer as the reviewer reads it.</summary>
		private void FillAnswers()
		{
			IResultAnswers answers = mResult.Answers;
			for (int i = 0; answers != null && i < answers.Count; i++)
			{
				IResultAnswer answer = answers[i];
				if (answer == null || answer.Question == null || !answer.Answered)
				{
					continue;
				}
				string text;
				try
				{
					text = answer.GetAnswerAsReviewText();
				}
				catch (Exception e)
				{
					text = e.Message;
				}
				lstAnswers.Items.Add(new ListViewItem(new string[] { answer.Question.GetQuestionText(eSTGTextType.Review, answer.IterationId), text }));
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			GenUtils.SetWindowState(eWindow.SO_ObservationControlState, WindowState);
			if (WindowState == FormWindowState.Normal)
			{
				GenUtils.SetWindowSize(eWindow.SO_ObservationControlSize, Size);
			}
			GenUtils.SetObservationDetailsTab(tabPages.SelectedIndex);
			base.OnFormClosing(e);
		}

		/// <summary>The name of a location of the task's location store, or its ID when the store does not name it.</summary>
		private static string GetLocationName(int inLocationStoreID, int inLocationID)
		{
			if (inLocationID <= 0)
			{
				return string.Empty;
			}
			DataTable names = inLocationStoreID > 0 ? StaticUtils.STGAPI.GetLocationsNameAndIDs(new ILocationInfo[] { new LocationInfoImpl(inLocationStoreID, new int[] { inLocationID }) }) : null;
			return names != null && names.Rows.Count > 0 ? Convert.ToString(names.Rows[0]["Name"]) : inLocationID.ToString();
		}

		/// <summary>
		/// Opens the observation (a subject of the survey) in a window of its own beside the owner; says
		/// so when the server has no such subject.
		/// </summary>
		public static ObservationControl ShowObservation(Form inOwner, ALVATRA.SOProject inProject, int inSubjectID, Guid inSurveyID, int inLocationStoreID)
		{
			SurveysCache cache = new SurveysCache();
			cache.Init(StaticUtils.STGAPI, null, 1);
			IResult result;
			string errors;
			if (!cache.GetResultByID(inSurveyID, inSubjectID, out result, out errors) || result == null)
			{
				MessageBox.Show(inOwner, string.Format("Observation {0} could not be loaded.\n{1}", inSubjectID, errors), "Review Observation");
				return null;
			}
			ObservationControl form = new ObservationControl(inProject, result, GetLocationName(inLocationStoreID, result.LocationID));
			form.Show(inOwner);
			return form;
		}
	}
}
