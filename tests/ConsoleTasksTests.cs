/*
 * Tests the organisation's and a project's tasks tabs. Login points the provider at the fixture's
 * server and shows the main form. ProjectOnShops makes a two-shop location store, a client, a
 * project on that store and an attached survey, and returns the project as the API reads it back.
 * Drive acts once on a modal dialog from a timer and closes stray windows after 30 seconds. Tests
 * create tasks and batches either through the console or through the TaskManager, then check both
 * the grid and what the server returns. Each test closes the main form in finally.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.TabControls;
using EVVAVEL.OperatorConsole.Tasks;
using SOServices.Services.SOMain;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.Storing.WebService;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The organisation's and a project's tasks tabs, as the console's verbs open them, against the server stand-ins.</summary>
	public class ConsoleTasksTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Server address and sign-in details from the class fixture.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleTasksTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Depth-first search that returns the first T the predicate accepts, checking each child's
		/// descendants before that child's next sibling, or null if none matches.
		/// </summary>
		private static T Find<T>(Control inParent, Func<T, bool> inWhich) where T : Control
		{
			foreach (Control child in inParent.Controls)
			{
				T found = child as T;
				if (found != null && inWhich(found))
					return found;
				found = Find(child, inWhich);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Returns the shown main form. The assertion fails if sign-in returns no form.
		/// </summary>
		private OCMainForm Login()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			OCMainForm form = Program.Login(provider);
			Assert.NotNull(form);
			form.Show();
			return form;
		}

		/// <summary>A project on a location store of two shops, with one survey.</summary>
		private static SOProject ProjectOnShops(out ISurvey outSurvey)
		{
			// Field template: every field has type 0, {1} is isTag and {2} is isName.
			const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"0\" isTag=\"{1}\" isName=\"{2}\" />";
			string error;
			int storeID;
			Assert.True(StaticUtils.STGAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Shops " + Guid.NewGuid().ToString("N"), 1, "", 0, "",
				"<Items>" + string.Format(item, "Code", "True", "False") + string.Format(item, "ShopName", "False", "True") + "</Items>", null, out storeID, out error), error);
			DataSet shops = StaticUtils.STGAPI.STGSubjStoreService.GetDataForSubjectTop(storeID, -1, "");
			// Location 1 is "Main street" and location 2 is "Harbour". The tests rely on these
			// values by ID and by row order.
			shops.Tables[0].Rows.Add("1", "Main street");
			shops.Tables[0].Rows.Add("2", "Harbour");
			Assert.True(StaticUtils.STGAPI.STGSubjStoreService.SetData(storeID, shops, null, null));
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Tasks client " + clientID, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			Assert.True(service.InsertProject(Guid.NewGuid(), "Shop visits", new string[0], "", "", clientID, storeID, "", 0, out project, out error), error);
			outSurvey = StaticUtils.STGAPI.RootFolder.CreateFolder("Tasks " + Guid.NewGuid().ToString("N")).CreateSurvey("Shop audit");
			StaticUtils.ALVATRA.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { outSurvey.ID }, out error);
			SOProject[] projects;
			// Reads the project back so that the returned SOProject carries its ID and LocationID.
			Assert.True(StaticUtils.ALVATRA.GetProjectsByProjectIDs(new Guid[] { project.ID }, out projects, out error), error);
			return projects.Single();
		}

		/// <summary>
		/// Runs inDrive on the dialog of type T once it shows; whatever is still open after 30 seconds
		/// (the dialog or a message it raised) but the main form is closed, so a test never waits on a
		/// modal window.
		/// </summary>
		private static Timer Drive<T>(Form inMain, Action<T> inDrive) where T : Form
		{
			// Every 200 ms the timer looks for the first open form of type T.
			Timer timer = new Timer { Interval = 200 };
			DateTime start = DateTime.Now;
			bool done = false;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (dialog != null && !done)
				{
					// The done flag is set before inDrive runs. If inDrive opens another modal
					// window, ticks still fire inside that window's message loop, and the flag
					// stops them from driving the dialog a second time.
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
			// The caller stops the returned timer; until then it keeps ticking and can still close
			// forms.
			return timer;
		}

		[Fact]
		public void ABatchMadeWithTheProjectsNewTaskWizardIsKeptWithItsTasks()
		{
			OCMainForm form = Login();
			try
			{
				ISurvey survey;
				SOProject project = ProjectOnShops(out survey);
				// Opens the project's tasks tab inside the main form.
				GlobalTabCreator.Instance.OpenProjectTasksTab(project, null);
				TasksForProjectsTab tab = Find<TasksForProjectsTab>(form, t => true);
				string name = "Batch " + Guid.NewGuid().ToString("N");
				Timer timer = Drive<CreateBatchForm>(form, wizard =>
				{
					// Calls the wizard's private new-batch link handler directly, with a null
					// sender and null arguments.
					wizard.GetType().GetMethod("lnkNewBatch_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { null, null });
					Find<TextBox>(wizard, t => t.Name == "txtBatchName").Text = name;
					Button next = Find<Button>(wizard, b => b.Name == "btnNext");
					// Three Next clicks move from the batch name to the step listing the
					// locations.
					next.PerformClick();
					next.PerformClick();
					next.PerformClick();
					DataGridView points = Find<DataGridView>(wizard, g => g is SurveyToGo.ControlLib.TasksOpening);
					// Ticks the grid's second row. The later check expects that row's task to be
					// at "Harbour".
					points.Rows[1].Cells[0].Value = true;
					Find<Button>(wizard, b => b.Name == "btnFinish").PerformClick();
				});
				// This click opens the wizard, and the timer drives it.
				Find<Button>(tab, b => b.Text == "New Task").PerformClick();
				timer.Stop();

				// A tab opened anew gets the batch and its one task from the server.
				using (Form again = new Form())
				{
					// A fresh tab in a separate form, so the grid shows only what the server
					// returns.
					again.Controls.Add(new TasksForProjectsTab(project, null, -1) { Dock = DockStyle.Fill });
					again.Show();
					DataGridView grid = Find<DataGridView>(again, g => true);
					// Single requires exactly one task row for the project.
					DataRowView task = grid.Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem).Single();
					Assert.Equal(name, task["BatchName"]);
					Assert.Equal("Harbour", task["LocationText"]);
				}
				ITaskBatchesFilter filter = (ITaskBatchesFilter)StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskBatchFilter);
				// Batches and tasks are tied to the project by ExtRefNum, the project ID as text.
				filter.ExtRefNums = new[] { project.ID.ToString() };
				DataRow batch = StaticUtils.STGAPI.TaskManager.GetTaskBatchesInfo(filter).Rows.Cast<DataRow>().Single();
				Assert.Equal(name, batch["Name"]);
				// The batch counts one task in the New status.
				Assert.Equal(1, batch["New"]);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ASelectedTaskShowsInTheViewerWhichSavesItAndOpensItsObservation()
		{
			OCMainForm form = Login();
			// Closes a message the viewer may raise, should a step fail.
			Timer watchdog = Drive<ObservationControl>(form, o => { });
			try
			{
				ISurvey survey;
				SOProject project = ProjectOnShops(out survey);
				TaskCreateParams create = new TaskCreateParams();
				create.ExtRefNum = project.ID.ToString();
				create.LocationStoreID = project.LocationID;
				// Location 1 matches the store's "Main street" row.
				create.LocationID = 1;
				create.LocationText = "Main street";
				create.DueDate = DateTime.Today.AddDays(3);
				int taskID = StaticUtils.STGAPI.TaskManager.CreateNewTask(create, true).ID;

				// The field client's result for the task completes it.
				SurveyToGo.Logic.Surveyors surveyors = new SurveyToGo.Logic.Surveyors();
				SurveyToGo.Logic.Surveyor surveyor = new SurveyToGo.Logic.Surveyor("Ann", "", "ann");
				surveyor.ID = Guid.NewGuid();
				surveyors.Add(surveyor);
				SurveyToGo.Logic.Subjects subjects = new SurveyToGo.Logic.Subjects();
				SurveyToGo.Logic.Subject subject = new SurveyToGo.Logic.Subject(1, survey.ID, surveyor.ID);
				subject.Completed = true;
				// TaskID and LocationID tie this result to the task.
				subject.TaskID = taskID;
				subject.LocationID = 1;
				subjects.Add(subject);
				DataSet results = new DataSet("SurveyResult");
				surveyors.SaveToDataSet(ref results);
				subjects.SaveToDataSet(ref results);
				DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
				execute.AddResults = true;
				execute.Completed = 1;
				WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
				// The result must add exactly one subject. Its ID is expected in the viewer.
				int subjectID = ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(results, execute).Single();

				using (Form host = new Form())
				{
					host.Size = new System.Drawing.Size(1400, 800);
					host.Controls.Add(new TasksForProjectsTab(project, null, -1) { Dock = DockStyle.Fill });
					host.Show();
					TaskProjectList list = Find<TaskProjectList>(host, l => true);
					DataGridView grid = Find<DataGridView>(list, g => true);
					// Clearing the selection and then selecting row 0 changes the selection, so
					// the list shows that task in its viewer.
					grid.ClearSelection();
					grid.Rows[0].Selected = true;
					Assert.Equal(taskID, list.ShownTask.ID);
					Assert.Equal(subjectID.ToString(), Find<TextBox>(list.Viewer, t => t.Name == "txtSubjectID").Text);
					// The added result has completed the task.
					Assert.Equal("Completed", Find<TextBox>(list.Viewer, t => t.Name == "txtStatus").Text);

					Find<TextBox>(list.Viewer, t => t.Name == "txtTaskName").Text = "Audit main street";
					Find<TextBox>(list.Viewer, t => t.Name == "txtNewComment").Text = "Bring the checklist";
					Find<Button>(list.Viewer, b => b.Text == "Add").PerformClick();
					// Saves the edited name and the added comment, which are then read back from
					// the server.
					Find<Button>(list, b => b.Text == "Save Task").PerformClick();
					ITask saved = StaticUtils.STGAPI.TaskManager.GetTaskByID(taskID);
					Assert.Equal("Audit main street", saved.Name);
					Assert.Contains("Bring the checklist", saved.GetFullTaskCommentAsString());

					// Reselects the row so that the viewer holds the saved task before the review
					// link is used.
					grid.ClearSelection();
					grid.Rows[0].Selected = true;
					// Invokes the link label's protected OnLinkClicked, which raises LinkClicked
					// as a click would, with an event argument that has no link.
					Find<LinkLabel>(list.Viewer, l => l.Name == "lnkReviewSurbject").GetType()
						.GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(Find<LinkLabel>(list.Viewer, l => l.Name == "lnkReviewSurbject"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
					// Exactly one observation window must be open.
					ObservationControl observation = Application.OpenForms.OfType<ObservationControl>().Single();
					ListView details = Find<ListView>(observation, l => true);
					// The first item's second column shows the subject ID, and the "Location" item
					// shows the location text.
					Assert.Equal(subjectID.ToString(), details.Items[0].SubItems[1].Text);
					Assert.Equal("Main street", details.Items.Cast<ListViewItem>().Single(i => i.Text == "Location").SubItems[1].Text);
					observation.Close();
				}
			}
			finally
			{
				watchdog.Stop();
				form.Close();
			}
		}

		[Fact]
		public void TheOrganisationsTasksVerbShowsOnceItsManagingOrganisationTurnsTasksOn()
		{
			// The managing organisation that the stand-in seeds with the first one (its settings file).
			System.Xml.XmlDocument settings = new System.Xml.XmlDocument();
			// The settings file is read from the "server/site" folder beside the test assembly.
			settings.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "server", "site", "STGServer.settings.xml"));
			System.Xml.XmlElement manager = (System.Xml.XmlElement)settings.SelectSingleNode("/STGServer/ManagingOrganization");
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = manager.GetAttribute("Name");
			provider.UserName = manager.GetAttribute("User");
			provider.Password = manager.GetAttribute("Password");
			string error;
			bool failed;
			// Signs in as the managing organisation's user, whose name, user and password come
			// from the settings file.
			Assert.True(provider.Login("ConsoleTasksTests", out error, out failed), error);
			// Sets the static providers the console code reads, so that they use this session.
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (SurveyToGo.ClientAPI.APIProvider)provider.STGAPI;
			Assert.True(StaticUtils.STGAPI.LocalUser.IsSuperUser);
			// Finds the test organisation's ID among the managed organisations by name. Single
			// throws if the name is missing or appears twice.
			string orgID = StaticUtils.STGAPI.DBMainService.GetManagedOrgsWithNames().Single(o => o.OrgName == mServer.Organization).OrgID;
			// With no main form, after 30 seconds this timer closes every open form, including the
			// feature editor.
			Timer watchdog = Drive<EVVAVEL.OperatorConsole.UI.FeatureEditor>(null, f => { });
			using (EVVAVEL.OperatorConsole.UI.FeatureEditor features = new EVVAVEL.OperatorConsole.UI.FeatureEditor(provider, orgID, mServer.Organization))
			{
				features.Show();
				CheckedListBox list = Find<CheckedListBox>(features, l => true);
				// The list items are eSOFeature values. IndexOf gives -1 if Tasks is not listed,
				// and SetItemChecked then throws.
				list.SetItemChecked(list.Items.IndexOf(eSOFeature.Tasks), true);
				Find<Button>(features, b => b.Text == "Save").PerformClick();
				Assert.Equal(DialogResult.OK, features.DialogResult);
			}
			watchdog.Stop();

			// Signs in again as the test organisation's own user.
			OCMainForm form = Login();
			try
			{
				STG.CommonControls.UI.SnappyNode root = (STG.CommonControls.UI.SnappyNode)form.Tree.Nodes[0];
				int orgTasks = root.GetVerbs().Single(v => v.Name == "Organization Tasks...").ID;
				// GetVisibleVerbs is indexed by verb ID.
				Assert.Equal(true, root.GetVisibleVerbs()[orgTasks]);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void AProjectsTasksShowInTheOrganisationsTabWithTheirProjectAndTheirStatusChanges()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			OCMainForm form = Program.Login(provider);
			Assert.NotNull(form);
			form.Show();
			try
			{
				// A fresh GUID, never inserted as a project, that only tags the two tasks through
				// ExtRefNum.
				Guid project = Guid.NewGuid();
				for (int i = 0; i < 2; i++)
				{
					TaskCreateParams task = new TaskCreateParams();
					task.ExtRefNum = project.ToString();
					task.Name = "tasks-test-" + i;
					task.DueDate = DateTime.Today.AddDays(3);
					task.StartDate = DateTime.Today;
					StaticUtils.STGAPI.TaskManager.CreateNewTask(task, true);
				}

				GlobalTabCreator.Instance.OpenOrgTasksTab();
				TasksOrgWideTab tab = Find<TasksOrgWideTab>(form, t => true);
				Assert.NotNull(tab);
				// Get loads the organisation's tasks into the grid.
				Find<Button>(tab, b => b.Text == "Get").PerformClick();
				DataGridView grid = Find<DataGridView>(tab, g => true);
				DataRowView[] mine = grid.Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem)
					.Where(r => r["ProjectId"].ToString() == project.ToString()).ToArray();
				Assert.Equal(2, mine.Length);

				// Change the first one's status through the tab's Change Status button and its dialog.
				int index = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row == mine[0].Row).Index;
				int taskID = (int)mine[0]["TaskID"];
				grid.ClearSelection();
				grid.Rows[index].Selected = true;
				// Answers the status dialog from a timer. The timer stops on its first sight of
				// the dialog, then sets Completed, writes a comment in the multiline box and
				// clicks OK.
				Timer answer = new Timer { Interval = 200 };
				answer.Tick += delegate
				{
					Form dialog = Application.OpenForms.OfType<ChangeTaskStatus>().FirstOrDefault();
					if (dialog == null)
						return;
					answer.Stop();
					ComboBox status = Find<ComboBox>(dialog, c => true);
					status.SelectedItem = eTaskStatus.Completed;
					Find<TextBox>(dialog, t => t.Multiline).Text = "done by the test";
					Find<Button>(dialog, b => b.Text == "OK").PerformClick();
				};
				answer.Start();
				Find<Button>(tab, b => b.Text == "Change Status").PerformClick();

				ITaskFilter filter = (ITaskFilter)(object)StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskFilter);
				filter.ExtRefNums = new[] { project.ToString() };
				DataTable stored = StaticUtils.STGAPI.TaskManager.GetTasksDataTable(filter);
				// The changed task is Completed, and the other task keeps the New status.
				Assert.Equal((int)eTaskStatus.Completed, Convert.ToInt32(stored.Select("TaskID = " + taskID)[0]["Status"]));
				Assert.Equal((int)eTaskStatus.New, Convert.ToInt32(stored.Select("TaskID <> " + taskID)[0]["Status"]));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>The project's batch filter, its creation dates ticked with the default range (a month back to today), finds a batch made today.</summary>
		[Fact]
		public void TheBatchFilterByCreationDateFindsABatchMadeToday()
		{
			OCMainForm form = Login();
			try
			{
				ISurvey survey;
				SOProject project = ProjectOnShops(out survey);
				ITaskBatch batch = StaticUtils.STGAPI.TaskManager.CreateNewBatch();
				batch.Name = "Made today";
				batch.ExtRefNum = project.ID.ToString();
				batch.LocationStoreID = project.LocationID;
				// Update saves the batch, which is linked to the project through ExtRefNum.
				batch.Update();

				using (TaskBatchFilter batchFilter = new TaskBatchFilter())
				{
					batchFilter.Init(project);
					// ClearFilter resets the filter before only the creation-date check box is
					// ticked.
					batchFilter.ClearFilter();
					Find<CheckBox>(batchFilter, c => c.Name == "chkFilterDate2").Checked = true;
					// Single requires the filter to find exactly this project's one batch.
					DataRow found = StaticUtils.STGAPI.TaskManager.GetTaskBatchesInfo(batchFilter.GetFilter()).Rows.Cast<DataRow>().Single();
					Assert.Equal("Made today", found["Name"]);
				}
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>The new task wizard's Cancel asks first; answering No keeps the wizard open.</summary>
		[Fact]
		public void TheNewTaskWizardStaysOpenWhenTheUserAnswersNoToCancel()
		{
			OCMainForm form = Login();
			try
			{
				ISurvey survey;
				SOProject project = ProjectOnShops(out survey);
				GlobalTabCreator.Instance.OpenProjectTasksTab(project, null);
				TasksForProjectsTab tab = Find<TasksForProjectsTab>(form, t => true);
				Timer answer = new Timer { Interval = 200 };
				answer.Tick += delegate
				{
					// Every open message box, matched by its type name, gets No clicked. "&" is
					// removed because mnemonic markers are part of the button text.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
						Find<Button>(box, b => b.Text.Replace("&", "") == "No").PerformClick();
				};
				bool? stayed = null;
				Timer timer = Drive<CreateBatchForm>(form, wizard =>
				{
					// The answering timer runs only while Cancel's confirmation can be up.
					answer.Start();
					Find<Button>(wizard, b => b.Name == "btnCancel").PerformClick();
					answer.Stop();
					// After 500 ms this records whether the wizard is still visible, then closes
					// it with Cancel so that the New Task click can return.
					Timer later = new Timer { Interval = 500 };
					later.Tick += delegate
					{
						later.Stop();
						stayed = wizard.Visible;
						if (wizard.Visible)
							wizard.DialogResult = DialogResult.Cancel;
					};
					later.Start();
				});
				Find<Button>(tab, b => b.Text == "New Task").PerformClick();
				DateTime end = DateTime.Now.AddSeconds(10);
				// Pumps messages for up to 10 seconds until the visibility has been recorded. If
				// it never is, stayed stays null and the assertion fails.
				while (stayed == null && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				timer.Stop();
				Assert.Equal(true, stayed);
			}
			finally
			{
				form.Close();
			}
		}
	}
}
