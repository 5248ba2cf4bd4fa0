/*
 * These tests exercise the console's operations views on a project that holds real uploaded
 * results. ProjectWithResults logs in and creates a client, a project and a survey attached to
 * that project. It writes a design with one free-text question, uploads one completed
 * PendingReview interview per given name, and returns the project read back from the server.
 * ShownResults hosts an OperationsPanel for that project, removes the date filters, selects
 * everything, reloads, and makes the first row current. Drive polls with a WinForms timer for a
 * dialog that a grid call opens, so the test can act on it while that call is still blocking.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.Storing.WebService;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The console's operations views (a project's collected data, tasks, quotas) against the server stand-ins.</summary>
	public class ConsoleOperationsTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ConsoleOperationsTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Logged in as the console's start does, with a project whose survey holds the uploaded interviews.</summary>
		private SOProject ProjectWithResults(out ALVATRAProvider outProvider, params string[] inInterviews)
		{
			// The same provider object goes to the caller and is kept for the setup below.
			ALVATRAProvider provider = outProvider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleOperationsTests", out error, out failed), error);
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (APIProvider)provider.STGAPI;

			// A new client ID on every call, so clients and projects from different tests never
			// collide.
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Ops client " + clientID, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			Assert.True(service.InsertProject(Guid.NewGuid(), "Ops project", new string[0], "", "", clientID, 0, "", 0, out project, out error), error);

			IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Ops " + Guid.NewGuid().ToString("N"));
			ISurvey survey = folder.CreateSurvey("Store visit");
			provider.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { survey.ID }, out error);
			// One free-text question, whose answer is the interview's name.
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			Survey design = new Survey();
			design.ID = survey.ID;
			design.mName = survey.Name;
			// The chapter gets its ID and indices before the question refers to it through
			// ChapterID.
			Chapter chapter = design.RootChapter.Chapters.AddNew();
			chapter.ID = design.GetNextChapterID();
			chapter.Name = "Visit";
			design.UpdateChapterIndices();
			Question remarks = design.Questions.AddNew(eQuestionType.eqtFreeText);
			remarks.ID = design.GetNextQuesID();
			remarks.ChapterID = chapter.ID;
			remarks.mText = "Remarks";
			// The question text "Remarks" is how later tests find this answer in the viewers.
			remarks.VariableName = "REMARKS";
			store.GetSurveyByID(survey.ID).SurveyData = design;

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// Subject IDs run 1, 2, … in input order. The same number is passed to the answer's
			// Init.
			int id = 0;
			foreach (string name in inInterviews)
			{
				// Every interview belongs to the one surveyor created above, which is why the
				// per-surveyor count equals the number of names given.
				Subject subject = new Subject(++id, survey.ID, surveyor.ID);
				subject.mName = name;
				subject.Completed = true;
				subject.Status = eSubjectStatus.PendingReview;
				// The answer's text is the interview's own name, so each result can be recognised
				// by what it shows.
				subject.SubjectAnswers.AddNew().Init(remarks.ID, id, name, "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			// Surveyors and subjects are written into the same "SurveyResult" DataSet before
			// upload.
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// AddResults returns one entry per stored interview, so its length must equal the
			// number of names given.
			Assert.Equal(inInterviews.Length, ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(data, execute).Length);
			SOProject[] projects;
			Assert.True(provider.GetProjectsByProjectIDs(new Guid[] { project.ID }, out projects, out error), error);
			// Exactly one project must come back for the single ID.
			return projects.Single();
		}

		private static T Find<T>(Control inParent, string inName) where T : Control
		{
			return (T)inParent.Controls.Find(inName, true).Single();
		}

		/// <summary>The project's operations panel (as the Operations Console verb opens it) with all its results shown, in a shown form.</summary>
		private OperationGridV2 ShownResults(Form inHost, params string[] inInterviews)
		{
			ALVATRAProvider provider;
			SOProject project = ProjectWithResults(out provider, inInterviews);
			OperationsPanel panel = new OperationsPanel();
			panel.Dock = DockStyle.Fill;
			inHost.Size = new System.Drawing.Size(1000, 700);
			inHost.Controls.Add(panel);
			inHost.Show();
			panel.MyInit(provider, project, "Ops client", null, OperationsPanel.eFlags.IsProjectTab);
			Find<CheckBox>(panel, "chkFilterDate1").Checked = false;
			Find<CheckBox>(panel, "chkFilterDate2").Checked = false;
			Find<CheckBox>(panel, "chkSelectAll").Checked = true;
			panel.RelaodData(false);
			Application.DoEvents();
			OperationGridV2 grid = Find<OperationGridV2>(panel, "gridControl");
			DataGridView rows = grid.Controls.OfType<DataGridView>().Single();
			// Setting the current cell makes row 0 the grid's selection that SelectedRows and the
			// grid actions use. It throws if the reload produced no rows.
			rows.CurrentCell = rows.Rows[0].Cells[0];
			return grid;
		}

		/// <summary>Runs inDrive on the modal dialog T once it shows; closes every other window after 30 s, so no test waits on one.</summary>
		private static Timer Drive<T>(Form inMain, Action<T> inDrive) where T : Form
		{
			Timer timer = new Timer { Interval = 200 };
			DateTime start = DateTime.Now;
			bool done = false;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (dialog != null && !done)
				{
					done = true;
					inDrive(dialog);
				}
				else if (DateTime.Now - start > TimeSpan.FromSeconds(30))
				{
					timer.Stop();
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != inMain).ToArray())
						open.Close();
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void ADoubleClickedResultRowOpensItsObservationWithItsAnswersInTheQuestionViewer()
		{
			using (Form host = new Form())
			{
				OperationGridV2 grid = ShownResults(host, "Shop A");
				DataGridView rows = grid.Controls.OfType<DataGridView>().Single();
				// OnCellDoubleClick is protected, so it is invoked by reflection on cell (0, 0),
				// as a user's double click would raise it.
				typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { new DataGridViewCellEventArgs(0, 0) });
				// The observation opens as a separate form and the call has already returned, so
				// it is found in Application.OpenForms and closed in finally.
				ObservationControl observation = Application.OpenForms.OfType<ObservationControl>().Single();
				try
				{
					ListView answers = observation.Controls.Find("lstResults", true).OfType<ListView>().Single();
					ListViewItem remarks = answers.Items.Cast<ListViewItem>().Single(i => i.Text.Contains("Remarks"));
					Assert.Equal("Shop A", remarks.SubItems[1].Text);
					// Switching to tab 1 and selecting the answer, then pumping events, lets the
					// selection handler fill the viewer below the list.
					observation.Controls.OfType<TabControl>().Single().SelectedIndex = 1;
					remarks.Selected = true;
					Application.DoEvents();
					// The selected answer's own viewer (free text, read only) below the list.
					RichTextBox text = observation.Controls.Find("txtText", true).OfType<RichTextBox>().Single();
					Assert.Equal("Shop A", text.Text);
					Assert.True(text.ReadOnly);
					// Its Viewed page lists the view just marked in the project (SubjectViewedItem).
					ListViewItem mark = ((ListView)observation.Controls.OfType<TabControl>().Single().TabPages[2].Controls[0]).Items.Cast<ListViewItem>().Last();
					Assert.Equal("admin", mark.SubItems[1].Text);
					Assert.Equal("Viewed", mark.SubItems[2].Text);
				}
				finally
				{
					observation.Close();
				}
			}
		}

		[Fact]
		public void AResultRowsMailDetailsListTheMessagesSentAboutItsSubject()
		{
			using (Form host = new Form())
			{
				OperationGridV2 grid = ShownResults(host, "Shop A");
				// SelectedRows yields the DataRows behind the selected rows. Their SubjectID ties
				// the message to this interview.
				int subjectID = Convert.ToInt32(grid.SelectedRows.Single()["SubjectID"]);
				DBMainWire.MessageWire message = new DBMainWire.MessageWire();
				message.SubjectID = subjectID;
				message.To = "owner@shop-a.example";
				message.Subject = "Your visit";
				message.Method = DBMainWire.eSendMethod.Subject;
				string error;
				Assert.True(SurveyToGo.WebServices.DBMain.Service.SendMessage(message, null, out error), error);

				string[] shown = null;
				// Drive is armed before ShowMailDetails, because that call does not return while
				// the mail dialog is open. The dialog's first row is copied out before it is
				// closed.
				Timer timer = Drive<CommonControls.Operations.ShowMailDetailForm>(host, form =>
				{
					shown = form.Controls.OfType<ListView>().Single().Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray();
					form.Close();
				});
				try
				{
					// If the dialog never appears, shown stays null and the asserts below fail
					// with an exception.
					grid.ShowMailDetails();
				}
				finally
				{
					timer.Stop();
				}
				// The checks read the dialog's first three meaningful columns for this row:
				// recipient, subject line and send method. Column 2 is not checked.
				Assert.Equal("owner@shop-a.example", shown[0]);
				Assert.Equal("Your visit", shown[1]);
				Assert.Equal("Subject", shown[3]);
			}
		}

		[Fact]
		public void ClearAnswersListsTheSurveysQuestionsAndClearsThePickedOnesInTheSelectedResults()
		{
			using (Form host = new Form())
			{
				OperationGridV2 grid = ShownResults(host, "Shop A");
				// The row is captured now, because its survey and subject IDs are needed after the
				// dialog has closed.
				DataRow row = grid.SelectedRows.Single();
				System.Collections.Generic.List<SurveyToGo.ClientInterface.Results.QuestionIterationInfo> picked = null;
				Timer timer = Drive<CommonControls.Operations.ClearAnswers>(host, dialog =>
				{
					SurveyViewer questions = dialog.Controls.OfType<SurveyViewer>().Single();
					ListView list = questions.Controls.Find("lstResults", true).OfType<ListView>().Single();
					list.Items.Cast<ListViewItem>().Single(i => i.Text.Contains("Remarks")).Checked = true;
					// The checked question is read out with GetSelectedItems before the dialog
					// closes.
					questions.GetSelectedItems(out picked);
					dialog.Close();
				});
				try
				{
					grid.ClearAnswersOfSelected();
				}
				finally
				{
					timer.Stop();
				}
				Assert.Equal("Remarks", picked.Single().Question.Text);

				Guid surveyID = new Guid(Convert.ToString(row["SurveyID"]));
				string error;
				// The clearing is run directly with the question the dialog picked.
				Assert.True(grid.MakeQuestionChanges(surveyID, picked.ToArray(), SurveyToGo.ClientInterface.Results.eQuestionChanges.Clear, out error), error);
				// A new cache is used so the answer is read again from the server and not from any
				// copy loaded earlier.
				SurveysCache fresh = new SurveysCache();
				fresh.Init(StaticUtils.STGAPI, null, 1);
				SurveyToGo.ClientInterface.Results.IResult result;
				Assert.True(fresh.GetResultByID(surveyID, Convert.ToInt32(row["SubjectID"]), out result, out error), error);
				// The interview's only answer must now be empty or null.
				Assert.True(string.IsNullOrEmpty(result.Answers[0].StringResponse));
			}
		}

		[Fact]
		public void AProjectsOperationsPanelShowsItsUploadedResultsUnderTheSavedColumns()
		{
			ALVATRAProvider provider;
			SOProject project = ProjectWithResults(out provider, "Shop A", "Shop B");
			// The user's columns for the project, kept in the user's profile on the server.
			OpGridColumn[] columns = OpGridColumnMgr.Instance.GetGridColumnsForEdit(project.ID, false, eOpGridMode.Project);
			foreach (OpGridColumn column in columns)
			{
				// Only the subject ID and upload time columns stay visible, and the upload time
				// column is renamed "Uploaded".
				column.Visible = column.ColumnType == eOpGridColumnType.SubjectID || column.ColumnType == eOpGridColumnType.UploadTime;
				if (column.ColumnType == eOpGridColumnType.UploadTime)
					column.ColumnName = "Uploaded";
			}
			// OrderBy is stable, so the upload time column moves first and the others keep their
			// saved order.
			columns = columns.OrderBy(c => c.ColumnType == eOpGridColumnType.UploadTime ? 0 : 1).ToArray();
			OpGridColumnMgr.Instance.SetGridColumns(project.ID, false, eOpGridMode.Project, columns);

			using (Form form = new Form())
			{
				ProjectOperationControlPanel panel = new ProjectOperationControlPanel();
				OperationGridV2 grid = new OperationGridV2();
				grid.Dock = DockStyle.Fill;
				panel.Dock = DockStyle.Top;
				form.Controls.Add(grid);
				form.Controls.Add(panel);
				form.Show();
				// Passing the grid links the panel to it, so ReloadData fills that grid.
				panel.MyInit(provider, project, grid, true, false, true, null, Guid.Empty);
				Find<CheckBox>(panel, "chkFilterDate1").Checked = false;
				Find<CheckBox>(panel, "chkFilterDate2").Checked = false;
				// The interviews of another status only: none.
				CheckedListBox statuses = Find<CheckedListBox>(panel, "ddlSubjectStatus");
				// Only Canceled stays ticked. Both interviews are PendingReview, so the first
				// reload counts none.
				for (int i = 0; i < statuses.Items.Count; i++)
					statuses.SetItemChecked(i, ((Lorbenix.GenericLib.ObjectString<SurveyToGo.ClientInterface.eSubjectStatus>)statuses.Items[i]).Value == SurveyToGo.ClientInterface.eSubjectStatus.Canceled);
				panel.ReloadData(false);
				Assert.Equal("Observations count: 0", Find<Label>(panel, "lblObservationCount").Text);

				// With chkSelectAll ticked, the reload shows both interviews.
				Find<CheckBox>(panel, "chkSelectAll").Checked = true;
				panel.ReloadData(false);
				Application.DoEvents();
				Assert.Equal("Observations count: 2", Find<Label>(panel, "lblObservationCount").Text);
				DataGridView rows = grid.Controls.OfType<DataGridView>().Single();
				Assert.Equal(2, rows.Rows.Count);
				// Visible headers in display order must follow the saved layout: the renamed
				// upload time column, then the subject ID column.
				string[] shown = rows.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
				Assert.Equal(new[] { "Uploaded", "Observation ID" }, shown);
			}
			// Clears the saved layout from the user's profile on the server.
			OpGridColumnMgr.Instance.ClearGridColumns(project.ID, false, eOpGridMode.Project);
		}

		[Fact]
		public void AFolderSurveysNodeCountsItsUploadedResultsPerSurveyor()
		{
			ALVATRAProvider provider;
			SOProject project = ProjectWithResults(out provider, "Shop A", "Shop B");
			// Folder view is switched on and saved before the console starts. The finally block
			// switches it off again.
			SurveyToGo.ClientInterface.IOrgProps props = StaticUtils.STGAPI.OrganizationManager.GetOrgProps(StaticUtils.STGAPI.LocalUser.OrgID);
			props.FolderViewMode = true;
			Assert.True(props.Save());
			SOSurvey[] surveys;
			string error;
			// The project's one SO survey gives the survey ID used to find its node.
			Assert.True(provider.GetSOSurveysByProjectID(project.ID, out surveys, out error), error);

			// The organisation's folders, as the console shows them in the folder view.
			OCMainForm form = Program.Login(provider);
			form.Show();
			try
			{
				TreeNode folders = form.Tree.RootNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Surveys");
				folders.Expand();
				TreeNode survey = null;
				// Each folder is expanded so its survey nodes exist. The ?? keeps the first match.
				foreach (TreeNode folder in folders.Nodes)
				{
					folder.Expand();
					survey = survey ?? folder.Nodes.OfType<SurveyToGo.SMC.UI.FolderSurveyNode>().SingleOrDefault(n => n.Survey.ID == surveys.Single().STGSurveyID);
				}
				// The node is selected through Designer.Answering, with a handler that closes any
				// dialog passed to it and returns true.
				Designer.Answering(() => form.Tree.SelectedNode = survey, dialog => { dialog.Close(); return true; });
				Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
				// A recursive lambda must first be declared as null so it can call itself. It
				// yields a control followed by all its descendants, depth-first.
				all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(x => all(x)));
				ListView stats = all(form).OfType<SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView>().Single();
				// There is one row for the single surveyor, with both uploaded interviews counted.
				Assert.Equal(new[] { "Ann=2" }, stats.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray());
			}
			finally
			{
				form.Close();
				props.FolderViewMode = false;
				props.Save();
			}
		}
	}
}
