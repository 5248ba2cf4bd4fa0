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
		private ListView lstViewed = new ListView();
		private QuestionViewer qvAnswers = new QuestionViewer();
		private Panel pAnswer = new Panel();
		private Operations.qBase mAnswerViewer;
		private IResult mResult;

		private ObservationControl(ALVATRA.SOProject inProject, IResult inResult, string inLocationName)
		{
			mResult = inResult;
			Text = inProject == null ? string.Format("Observation {0}", inResult.ID)
				: string.Format("Observation {0} - {1}", inResult.ID, inProject.ProjectName);
			ClientSize = new Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			lstDetails.View = View.Details;
			lstDetails.FullRowSelect = true;
			lstDetails.Dock = qvAnswers.Dock = pAnswer.Dock = DockStyle.Fill;
			lstDetails.Columns.Add("Field", 160);
			lstDetails.Columns.Add("Value", 440);
			TabPage details = new TabPage("Details");
			details.Controls.Add(lstDetails);
			TabPage answers = new TabPage("Answers");
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.SplitterDistance = 260;
			split.Panel1.Controls.Add(qvAnswers);
			split.Panel2.Controls.Add(pAnswer);
			answers.Controls.Add(split);
			qvAnswers.ListViewSelectedIndexChange += ShowAnswer;
			lstViewed.View = View.Details;
			lstViewed.FullRowSelect = true;
			lstViewed.Dock = DockStyle.Fill;
			lstViewed.Columns.Add("Date", 140);
			lstViewed.Columns.Add("User", 120);
			lstViewed.Columns.Add("Action", 100);
			lstViewed.Columns.Add("Comment", 240);
			TabPage viewed = new TabPage("Viewed");
			viewed.Controls.Add(lstViewed);
			tabPages.TabPages.Add(details);
			tabPages.TabPages.Add(answers);
			tabPages.TabPages.Add(viewed);
			tabPages.Dock = DockStyle.Fill;
			Controls.Add(tabPages);

			FillDetails(inLocationName);
			FillAnswers();
			FillViewed(inProject);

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

		/// <summary>The survey's chapters and questions with the subject's answers (QuestionViewer).</summary>
		private void FillAnswers()
		{
			if (mResult.Survey != null)
			{
				qvAnswers.Init(mResult.Survey, mResult);
			}
		}

		/// <summary>Who viewed, printed or handled the subject in the project, and when (the SO server's marks).</summary>
		private void FillViewed(ALVATRA.SOProject inProject)
		{
			ALVATRA.SOSubjectViewedDetails[] marks;
			string errors;
			if (inProject != null && StaticUtils.ALVATRA != null
				&& StaticUtils.ALVATRA.GetSubjectViewedDetails(mResult.ID, inProject.ID, out marks, out errors) && marks != null)
			{
				foreach (ALVATRA.SOSubjectViewedDetails mark in marks)
				{
					lstViewed.Items.Add(new SubjectViewedItem(mark));
				}
			}
		}

		/// <summary>The viewer of the selected answer below the list (read only): its text, its selections or its attachments.</summary>
		private void ShowAnswer(Operations.GenericAnswerListViewItem inItem)
		{
			if (mAnswerViewer != null)
			{
				pAnswer.Controls.Remove(mAnswerViewer);
				mAnswerViewer.Dispose();
				mAnswerViewer = null;
			}
			if (inItem.Question == null || inItem.Answer == null)
			{
				return;
			}
			switch (inItem.Question.QuestionType)
			{
				case eQuestionType.MultiAnswer:
				case eQuestionType.MultiAnswerWithinCategories:
					mAnswerViewer = new Operations.qMultiSelect(true);
					break;
				case eQuestionType.Image:
				case eQuestionType.Video:
				case eQuestionType.Audio:
					mAnswerViewer = new Operations.qMultimedia();
					break;
				case eQuestionType.Open:
				case eQuestionType.OpenEndedMultiple:
				case eQuestionType.Comment:
				case eQuestionType.Numeric:
				case eQuestionType.Phone:
				case eQuestionType.Email:
				case eQuestionType.Barcode:
					mAnswerViewer = new Operations.qFreeText();
					break;
				default:
					return;
			}
			mAnswerViewer.Dock = DockStyle.Fill;
			pAnswer.Controls.Add(mAnswerViewer);
			mAnswerViewer.Init(mResult, inItem.Answer, false, inItem.TopicIdx, false);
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
			if (inProject != null && StaticUtils.ALVATRA != null)
			{
				// The reviewer's view of the subject is marked in the project.
				StaticUtils.ALVATRA.ReportSubjectViewed(new int[] { inSubjectID }, ALVATRA.eSubjectViewedAction.Viewed, ALVATRA.eSOProjectAccessType.Reviewer,
					inProject.ID, 0, string.Empty, out errors);
			}
			ObservationControl form = new ObservationControl(inProject, result, GetLocationName(inLocationStoreID, result.LocationID));
			form.Show(inOwner);
			return form;
		}
	}
}
