/*
 * Checks the console's views and tree verbs end to end against the fixture's server. Each test
 * builds its own data under fresh Guid-based names, through the SO_Services proxy or the logged-in
 * ALVATRAProvider, so tests stay independent although they share one organization. Tests then
 * drive a view or a tree verb and read the outcome back from the server. UI tests start the
 * console with StartConsole, walk the tree by node texts with Open, and answer every dialog a verb
 * opens through Designer.Answering. The list that Answering returns records the dialogs seen, and
 * assertions read messages from it.
 */
using System;
using System.Data;
using System.Linq;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using SurveyBuilder = SurveyToGo.MiniBuilder.MiniBuilder;

namespace SurveyToGo.Tests
{
	/// <summary>The console's views and the SO calls they make, against the server stand-ins (ServerFixture).</summary>
	public class ConsoleViewsTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ConsoleViewsTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>The console's data provider logged in, with a new client and project of its own.</summary>
		private ALVATRAProvider LogInWithProject(out Guid outProjectID)
		{
			Guid clientID;
			return LogInWithProject(out outProjectID, out clientID);
		}

		/// <summary>
		/// Logs in first, passing any login error as the assertion message. It then creates a
		/// client and a project of that client, both with new Guids.
		/// </summary>
		private ALVATRAProvider LogInWithProject(out Guid outProjectID, out Guid outClientID)
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleViewsTests", out error, out failed), error);
			// The client and the project are created through a new SOMain proxy's Service
			// directly, not through the provider.
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			// One assignment sets both the local and the out parameter, so the project below is
			// attached to the same client the caller receives.
			Guid clientID = outClientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Views client " + clientID, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			outProjectID = Guid.NewGuid();
			Assert.True(service.InsertProject(outProjectID, "Views project", new string[0], "", "", clientID, 0, "", 0, out project, out error), error);
			return provider;
		}

		[Fact]
		public void ASampleIsCreatedListedAndItsRowsMarked()
		{
			Guid projectID;
			ALVATRAProvider provider = LogInWithProject(out projectID);
			string error;
			bool added;
			// The first sample is created with rows 3 and 4 and the ninth argument false. The
			// second has row 5 and true, which the listing below shows as IsActive.
			Assert.True(provider.AddProjectSample(projectID, "first", 0, 1, 7, "admin", true, "<s/>", false, new int[] { 3, 4 }, 0, "LocID", out added, out error), error);
			Assert.True(added);
			Assert.True(provider.AddProjectSample(projectID, "second", 0, 1, 7, "admin", true, "<s/>", true, new int[] { 5 }, 0, "LocID", out added, out error), error);

			SOProjectSample[] samples;
			Assert.True(provider.GetProjectSamples(projectID, false, out samples, out error), error);
			// Samples are expected back in the order they were added.
			Assert.Equal(new[] { "first", "second" }, Array.ConvertAll(samples, s => s.Name));
			Assert.False(samples[0].IsActive);
			Assert.True(samples[1].IsActive);

			// Marks row 9 of the first sample as Used. Row 9 was not among its rows, and the
			// read-back expects [3, 4, 9], so the update adds the row to the sample.
			Assert.True(provider.UpdateSampleRowStatus(projectID, samples[0].ID, 9, (int)eSampleDataStatus.Used, out error), error);
			SOProjectSampleData data;
			Assert.True(provider.GetProjectSampleData(projectID, samples[0].ID, out data, out error), error);
			Assert.Equal(new[] { 3, 4, 9 }, data.RowIDs);
			Assert.Equal(eSampleDataStatus.Used, data.Status);

			SOProjectSample other;
			// A random project ID paired with an existing sample ID must fail, so the lookup
			// depends on both IDs.
			Assert.False(provider.GetProjectSampleByID(Guid.NewGuid(), samples[0].ID, out other, out error));
		}
			[Fact]
		public void TheSurveyViewerListsASurveysChaptersAndQuestionsFromTheServer()
		{
			string error;
			IWSSettings settings = new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
			Assert.True(SurveyBuilder.Login(settings, mServer.Organization, mServer.UserName, mServer.Password, out error), error);
			// The "N" format gives 32 hex digits without hyphens, making the folder name unique in
			// the shared organization.
			int folderID = new WSStore(null, null).CreateNewFolder("Views " + Guid.NewGuid().ToString("N")).ID;
			SurveyBuilder builder = new SurveyBuilder();
			bool shouldSave;
			// One chapter under the root holds two numeric questions, with ranges 0 to 50 and 0 to
			// 9, before Save.
			builder.CreateSurvey(folderID, "Viewed survey", false, eClientTypes.PC, out shouldSave);
			Chapter chapter = builder.AddChapter("Shelf", builder.Survey.RootChapter, false);
			builder.AddNumericQues("How many packs?", chapter, false, 0, 50, null);
			builder.AddNumericQues("How many shelves?", chapter, false, 0, 9, null);
			builder.Save(false);

			// The survey is read back through a separate APIProvider login, so the viewer shows
			// the copy held on the server, not the builder's object in memory.
			APIProvider api = (APIProvider)APIProvider.GetAPI();
			api.UserName = mServer.UserName;
			api.Password = mServer.Password;
			api.Organization = mServer.Organization;
			api.URL = mServer.URLBase;
			api.Login("ConsoleViewsTests");
			ISurvey survey = api.GetSurveyByID(builder.Survey.ID.ToString());

			using (SurveyViewer viewer = new SurveyViewer())
			{
				viewer.Init(survey);
				// Only the two questions count; the chapter row does not.
				Assert.Equal(2, viewer.GetQuestionCount());
				DataTable shown = viewer.GetTable();
				// Flattens the table into one string, with cells joined by ";" and rows by "|", so
				// the Contains checks do not depend on the column or row where a text lands.
				string all = string.Join("|", Array.ConvertAll(shown.Select(), row => string.Join(";", Array.ConvertAll(row.ItemArray, v => v.ToString()))));
				Assert.Contains("Shelf", all);
				Assert.Contains("How many packs?", all);
				Assert.Contains("How many shelves?", all);
			}
		}
			[Fact]
		public void TheHierarchySelectorShowsAProjectsLocationsByTheirTranslatedNames()
		{
			Guid projectID, clientID;
			ALVATRAProvider provider = LogInWithProject(out projectID, out clientID);
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			string error;
			HierarchyWire hierarchy;
			// The hierarchy belongs to the client. Its single level has ID 1 and names its value
			// and name columns, and it is then attached to the project.
			Assert.True(service.AddHierarchy(clientID, "Regions", "", out hierarchy, out error), error);
			HierarchyItem level = new HierarchyItem();
			level.ID = 1;
			level.Name = "Region";
			level.LocationValueCol = "RegionCode";
			level.LocationNameCol = "RegionName";
			hierarchy.Items = new HierarchyItem[] { level };
			Assert.True(service.UpdateHierarchy(hierarchy, out error), error);
			Assert.True(service.SetProjectHierarchies(projectID, new int[] { hierarchy.ID }, out error), error);

			int table;
			// The translation table made for level 1 must be the one found again by hierarchy and
			// level.
			Assert.True(service.AddNewTranslationTable("Region", Guid.Empty, hierarchy.ID, 1, 0, false, out table, out error), error);
			int found;
			Assert.True(service.GetTranslationTableEntityIDByHierarchy(hierarchy.ID, 1, 0, out found, out error), error);
			Assert.Equal(table, found);
			DataSet names = new DataSet();
			DataTable rows = names.Tables.Add("Translation");
			// Columns follow the enum's names in declaration order, and the row below fills them
			// by position, so the value order must match that enum.
			foreach (string column in Enum.GetNames(typeof(eTranslationColumns)))
				rows.Columns.Add(column);
			// The table translates code "12" to "North".
			rows.Rows.Add("12", table.ToString(), "", "0", "12", "North", hierarchy.ID.ToString(), "1", "0", "");
			Assert.True(service.UpdateHierarchyTranslationTable(hierarchy.ID, names, true, out error), error);

			HiearchyDataWire north = new HiearchyDataWire();
			// North is given no LocationName. The selector showing "North" for code 12 therefore
			// proves that it took the name from the translation table.
			north.ID = 0; north.ParentID = -1; north.HierarchyItemID = 1; north.LocationCode = 12; north.Key = "12";
			HiearchyDataWire south = new HiearchyDataWire();
			south.ID = 1; south.ParentID = -1; south.HierarchyItemID = 1; south.LocationCode = 34; south.LocationName = "South"; south.Key = "34";
			Assert.True(service.UpdateHierarchyData(hierarchy.ID, new HiearchyDataWire[] { north, south }, out error), error);

			using (HierarchySelector selector = new HierarchySelector())
			{
				selector.MyInit(provider, projectID);
				// The selector's first control is cast to a TreeView; the cast throws if it is
				// anything else.
				System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)selector.Controls[0];
				System.Windows.Forms.TreeNode root = Assert.Single(tree.Nodes.Cast<System.Windows.Forms.TreeNode>());
				Assert.Equal("Regions", root.Text);
				// One root named after the hierarchy, with its locations in order: North from the
				// translation table, South from its own LocationName.
				Assert.Equal(new[] { "North", "South" }, root.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToArray());
			}
		}

		/// <summary>The console started as its Program starts it, logged in to the stand-ins.</summary>
		private EVVAVEL.OperatorConsole.OCMainForm StartConsole(out ALVATRAProvider outProvider)
		{
			// Also hands back the provider that the console logged in with, so a test can call
			// server methods on that same provider.
			ALVATRAProvider provider = outProvider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			EVVAVEL.OperatorConsole.OCMainForm form = Program.Login(provider);
			form.Show();
			return form;
		}

		/// <summary>The tree's node reached from the organisation through the given texts, each expanded.</summary>
		private static System.Windows.Forms.TreeNode Open(EVVAVEL.OperatorConsole.OCMainForm inForm, params string[] inTexts)
		{
			// Starts at the organisation node and expands each node before searching its children
			// by exact text; Single throws on a missing or repeated text. The last node is
			// expanded too, so its children are ready. For example, Open(form, "Clients", name)
			// expands the root, then Clients, then the named client.
			System.Windows.Forms.TreeNode node = inForm.Tree.RootNode;
			foreach (string text in inTexts)
			{
				node.Expand();
				node = node.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => n.Text == text);
			}
			node.Expand();
			return node;
		}

		/// <summary>
		/// Builds a user entry for the rights calls by taking the named user from the
		/// organisation's full user list. First throws if no user has that name.
		/// </summary>
		private static SOUserOrGroup UserRight(string inName, eSOProjectAccessType inAccess)
		{
			string error;
			SOUserOrGroup right = new SOUserOrGroup();
			right.IsUser = true;
			right.User = StaticUtils.STGAPI.UserManager.GetUsers(SurveyToGo.ClientInterface.eUserGroupType.AllOrg, out error).Cast<SurveyToGo.ClientInterface.Security.IUser>().First(u => u.Name == inName);
			right.AccessType = inAccess;
			right.Added = true;
			return right;
		}

		[Fact]
		public void ATabAddedToFavoritesIsShownByTheFavoritesNode()
		{
			ALVATRAProvider provider;
			OCMainForm form = StartConsole(out provider);
			System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(OCMainForm).Assembly.GetType("EVVAVEL.OperatorConsole.Properties.Settings").GetProperty("Default").GetValue(null);
			try
			{
				// The favorites are emptied before and after the test, so tabs saved by other runs
				// neither show up nor remain.
				settings["FavoriteTabs"] = string.Empty;
				// A payment tab is opened with a bare Label as its content, so that exactly one
				// tab is open to add.
				GlobalTabCreatorCommon.Instance.OpenPaymentTab(TabManager.eTabType.PaymentInfos, "Payment Schemes", () => new System.Windows.Forms.Label());
				// The variable is declared as null first so the lambda can call itself. It yields
				// a control followed by all its descendants, depth first.
				Func<System.Windows.Forms.Control, System.Collections.Generic.IEnumerable<System.Windows.Forms.Control>> all = null;
				all = c => new[] { c }.Concat(c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => all(x)));
				System.Windows.Forms.ToolStrip toolbar = all(form).OfType<System.Windows.Forms.ToolStrip>().First();
				// Adds the tab currently open to the favorites.
				toolbar.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Add To Favorites").PerformClick();

				// Back to the panels: the Favorites node's pane lists the tab.
				((System.Windows.Forms.ToolStripButton)toolbar.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Tabs")).Checked = false;
				// With the tabs view off, selecting the Favorites node shows its pane in the
				// panels.
				form.Tree.SelectedNode = Open(form, "Favorites");
				EVVAVEL.OperatorConsole.Favorites.FavoritesTable table = all(form).OfType<EVVAVEL.OperatorConsole.Favorites.FavoritesTable>().Single();
				// Each FavoriteBox shows the tab's title in its single Label.
				Assert.Equal(new[] { "Payment Schemes" }, all(table).OfType<EVVAVEL.OperatorConsole.Favorites.FavoriteBox>().Select(b => b.Controls.OfType<System.Windows.Forms.Label>().Single().Text).ToArray());
			}
			finally
			{
				form.Close();
				// Runs after Close, so anything saved while the form closed is cleared as well.
				settings["FavoriteTabs"] = string.Empty;
			}
		}

		[Fact]
		public void AProjectsSurveyListedUnderItsModeOpensWithTheRightsTheServerHolds()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				string error;
				SO_Services service = new global::SO.WebServices.SOMain().Service;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(service.InsertClient(clientID, "Rights client " + clientID, "", 0, "", "", out client, out error), error);
				SurveyToGo.ClientInterface.FileSystem.IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Rights " + Guid.NewGuid().ToString("N"));
				ISurvey survey = folder.CreateSurvey("Rights survey");
				SOProject project;
				Assert.True(provider.AddProject(clientID, folder, "Rights project", new string[0], "", "", 0, "", 0, out project, out error), error);
				// Attaches the survey to the project; the result is not asserted here.
				provider.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { survey.ID }, out error);

				// The survey is listed under its own mode only, as the tree shows the client's project.
				System.Windows.Forms.TreeNode node = Open(form, "Clients", "Rights client " + clientID, "Projects", "Rights project", "Surveys");
				// Each mode node is expanded so the surveys under it are listed.
				foreach (System.Windows.Forms.TreeNode mode in node.Nodes)
					mode.Expand();
				// Lists entries as "mode/survey". For example, a survey under Draft gives
				// "Draft/Rights survey".
				string[] listed = node.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(m => m.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => m.Text + "/" + n.Text)).ToArray();
				// Maps the survey's mode to the label expected in the tree: Draft gives "Draft",
				// Closed gives "Closed", and any other mode gives "Active".
				string expected = survey.Mode == SurveyToGo.ClientInterface.eSrvMode.Draft ? "Draft" : survey.Mode == SurveyToGo.ClientInterface.eSrvMode.Closed ? "Closed" : "Active";
				Assert.Equal(new[] { expected + "/Rights survey" }, listed);
				EVVAVEL.OperatorConsole.UI.SurveyNode surveyNode = node.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(m => m.Nodes.OfType<EVVAVEL.OperatorConsole.UI.SurveyNode>()).Single();

				// The rights are set on the server after the tree node was read, so the dialog
				// must fetch them from the server when it opens.
				SOUserOrGroup manager = UserRight(mServer.UserName, eSOProjectAccessType.Manager);
				Assert.True(provider.SetItemUsers(survey.ID, new[] { manager }, out error), error);

				// The survey's rights verb shows the server's rights in their buckets.
				string[] managers = null;
				// The verb is found by its display name. The managers list is read from the
				// ListBox inside the bucketManagers control, and Cancel closes the dialog without
				// saving.
				Designer.Answering(() => surveyNode.DoVerb(surveyNode.GetVerbs().First(v => v.Name == "Survey Rights...").ID), dialog =>
				{
					System.Windows.Forms.ListBox list = dialog.Controls.Find("bucketManagers", true).Single().Controls.OfType<System.Windows.Forms.ListBox>().Single();
					managers = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
					((System.Windows.Forms.Button)dialog.Controls.Find("btnCancel", true).Single()).PerformClick();
					return true;
				});
				Assert.Equal(new[] { mServer.UserName }, managers);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// In a project's rights a user moved from the readers to the reviewers: the server keeps
		/// the other users' rights, on the project and on its survey that takes the project's rights.
		/// </summary>
		[Fact]
		public void MovingOneUsersProjectRightKeepsTheOthersRights()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				string error;
				SO_Services service = new global::SO.WebServices.SOMain().Service;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(service.InsertClient(clientID, "Moving client " + clientID, "", 0, "", "", out client, out error), error);
				SurveyToGo.ClientInterface.FileSystem.IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Moving " + Guid.NewGuid().ToString("N"));
				ISurvey survey = folder.CreateSurvey("Moving survey");
				SOProject project;
				Assert.True(provider.AddProject(clientID, folder, "Moving project", new string[0], "", "", 0, "", 0, out project, out error), error);
				provider.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { survey.ID }, out error);
				string mia = "mia-" + Guid.NewGuid().ToString("N");
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser(mia, "pw", string.Empty, string.Empty, false, out error));
				// Starting rights: the new user is Manager and the logged-in user is Reader. The
				// test then moves only the Reader.
				Assert.True(provider.SetProjectUsers(project.ID, new[] { UserRight(mia, eSOProjectAccessType.Manager), UserRight(mServer.UserName, eSOProjectAccessType.Reader) }, false, out error), error);

				EVVAVEL.OperatorConsole.UI.ProjectNode node = (EVVAVEL.OperatorConsole.UI.ProjectNode)Open(form, "Clients", "Moving client " + clientID, "Projects", "Moving project");
				// Counts the steps across the dialogs that Answering hands over. Step 0, rights
				// dialog: clicks the reviewers' Add..., step becomes 1. Picker: ticks the user and
				// sets OK, step 2. The move question gets Yes, step 3. The rights dialog, once it
				// lists the user among the reviewers, gets OK, step 4. The final message gets Yes,
				// step 5.
				int step = 0;
				Designer.Answering(() => node.DoVerb(node.GetVerbs().First(v => v.Name == "Project Rights...").ID), dialog =>
				{
					if (dialog is EVVAVEL.OperatorConsole.Projects.ManageProjectRightsDlg)
					{
						// Reviewers' Add..., then, once the user is among the reviewers, OK.
						System.Windows.Forms.Control reviewers = dialog.Controls.Find("bucketReviewers", true).Single();
						bool added = reviewers.Controls.OfType<System.Windows.Forms.ListBox>().Single().Items.Cast<object>().Any(i => i.ToString() == mServer.UserName);
						System.Windows.Forms.Button button = step == 0 ? reviewers.Controls.OfType<System.Windows.Forms.Panel>().Single().Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "Add...")
							: step == 3 && added ? (System.Windows.Forms.Button)dialog.Controls.Find("btnOK", true).Single() : null;
						if (button != null)
						{
							step++;
							dialog.BeginInvoke((Action)button.PerformClick);
						}
						// The rights dialog returns true only on the call that has just queued OK,
						// when step becomes 4.
						return step == 4;
					}
					if (step == 1)
					{
						// The picker: the user ticked.
						System.Windows.Forms.CheckedListBox picks = dialog.Controls.OfType<System.Windows.Forms.CheckedListBox>().Single();
						picks.SetItemChecked(picks.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == mServer.UserName), true);
					}
					// The picker's Add, "already part of Readers: move?" Yes, and "changed" closed.
					dialog.DialogResult = step++ == 1 ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Yes;
					return true;
				});

				// Both the project and its survey are checked. The "name:access" strings are
				// sorted, so the order the server returns does not matter.
				foreach (Guid item in new[] { project.ID, survey.ID })
				{
					SOUserOrGroup[] rights;
					Assert.True(provider.GetItemUsers(item, false, out rights, out error), error);
					Assert.Equal(new[] { mServer.UserName + ":" + eSOProjectAccessType.Reviewer, mia + ":" + eSOProjectAccessType.Manager },
						rights.Select(r => r.User.Name + ":" + r.AccessType).OrderBy(r => r).ToArray());
				}
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void AProjectCopiedThroughItsVerbIsListedUnderItsClientWithItsRights()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				string error;
				SO_Services service = new global::SO.WebServices.SOMain().Service;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(service.InsertClient(clientID, "Copy client " + clientID, "", 0, "", "", out client, out error), error);
				SOProject project;
				SurveyToGo.ClientInterface.FileSystem.IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Copy " + Guid.NewGuid().ToString("N"));
				Assert.True(provider.AddProject(clientID, folder, "Original", new string[0], "", "", 0, "", 0, out project, out error), error);
				// The original project grants the logged-in user Reader; the copy must carry the
				// same right.
				Assert.True(provider.SetProjectUsers(project.ID, new[] { UserRight(mServer.UserName, eSOProjectAccessType.Reader) }, false, out error), error);

				EVVAVEL.OperatorConsole.UI.ProjectNode node = (EVVAVEL.OperatorConsole.UI.ProjectNode)Open(form, "Clients", "Copy client " + clientID, "Projects", "Original");
				System.Collections.Generic.List<string> seen = Designer.Answering(() => node.DoVerb(node.GetVerbs().First(v => v.Name == "Copy Project...").ID), dialog =>
				{
					// The copy dialog gets a new name and its create button, queued so the click
					// runs after this callback. Every other dialog, such as the result message, is
					// closed.
					if (dialog is EVVAVEL.OperatorConsole.Projects.CopyProject)
					{
						dialog.Controls.Find("txtProjectName", true).Single().Text = "Copy of original";
						System.Windows.Forms.Button create = (System.Windows.Forms.Button)dialog.Controls.Find("btnCreateCopy", true).Single();
						dialog.BeginInvoke((Action)create.PerformClick);
						return true;
					}
					dialog.Close();
					return true;
				});
				Assert.Contains("Finished copying project successfully", string.Join("|", seen));

				// The copy must appear under the same client by its new name.
				EVVAVEL.OperatorConsole.UI.ProjectNode copy = (EVVAVEL.OperatorConsole.UI.ProjectNode)Open(form, "Clients", "Copy client " + clientID, "Projects", "Copy of original");
				SOUserOrGroup[] rights;
				Assert.True(provider.GetItemUsers(copy.Project.ID, false, out rights, out error), error);
				Assert.Equal(new[] { mServer.UserName + ":" + eSOProjectAccessType.Reader }, rights.Select(r => r.User.Name + ":" + r.AccessType).ToArray());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ARuleAddedThroughTheProjectRulesVerbIsSavedOnTheServer()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				string error;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(new global::SO.WebServices.SOMain().Service.InsertClient(clientID, "Rules client " + clientID, "", 0, "", "", out client, out error), error);
				SOProject project;
				SurveyToGo.ClientInterface.FileSystem.IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Rules " + Guid.NewGuid().ToString("N"));
				Assert.True(provider.AddProject(clientID, folder, "Ruled", new string[0], "", "", 0, "", 0, out project, out error), error);

				// New rule in the verb's editor, named, its template code checked, then OK.
				EVVAVEL.OperatorConsole.UI.ProjectNode node = (EVVAVEL.OperatorConsole.UI.ProjectNode)Open(form, "Clients", "Rules client " + clientID, "Projects", "Ruled");
				System.Collections.Generic.List<string> seen = Designer.Answering(() => node.DoVerb(node.GetVerbs().First(v => v.Name == "Project Rules...").ID), dialog =>
				{
					// A dialog without a txtName field is taken for a message. If one appears, the
					// rules editor is closed too, and the single-dialog assertion below fails.
					if (dialog.Controls.Find("txtName", true).Length == 0)
					{
						// A message (the rule refused): closed with the rules dialog, so none stays open.
						dialog.Close();
						// Every other modal form is closed through BeginInvoke, so each closes
						// after this callback returns rather than while the message is still
						// closing.
						foreach (System.Windows.Forms.Form rulesDialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal && f != dialog).ToArray())
							rulesDialog.BeginInvoke((Action)rulesDialog.Close);
						return true;
					}
					// Finds a button by its text anywhere in the dialog; Single throws on none or
					// on a repeat.
					Func<string, System.Windows.Forms.Button> button = text => Designer.All(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == text);
					// New runs at once so the name field can be filled. OK is queued to run after
					// this callback returns.
					button("New").PerformClick();
					dialog.Controls.Find("txtName", true).Single().Text = "Late visit";
					dialog.BeginInvoke((Action)button("OK").PerformClick);
					return true;
				});
				// Only the rules form may have been shown; any message would have added a second
				// entry.
				Assert.Equal(new[] { "Form: Project Rules - Ruled" }, seen.ToArray());

				SOProjectRule[] rules;
				Assert.True(provider.GetProjectRules(project.ID, out rules, out error), error);
				Assert.Equal(new[] { "Late visit:True" }, rules.Select(r => r.RuleName + ":" + r.IsActive).ToArray());
				// The stored rule data is parsed back into a unit, and its code must hold the new
				// rule's template statement.
				Assert.Contains("ioRuleResult = eRuleResult.NoAction;", EVVAVEL.RuleLogic.Creator.EventRuleUnit.CreateUnit(rules[0].RuleData).RuleCode);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TheTransferHelperMakesASimpleProjectOfAClientFromAnUnboundSurvey()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				string error;
				SO_Services service = new global::SO.WebServices.SOMain().Service;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(service.InsertClient(clientID, "Transfer client " + clientID, "", 0, "", "", out client, out error), error);
				string folderName = "Transfer " + Guid.NewGuid().ToString("N");
				// The survey sits in a new folder and is attached to no project, so it can be
				// offered as unbound.
				StaticUtils.STGAPI.RootFolder.CreateFolder(folderName).CreateSurvey("Unbound survey");

				System.Windows.Forms.TreeNode clients = Open(form, "Clients");
				System.Collections.Generic.List<string> seen = Designer.Answering(() => ((STG.CommonControls.UI.SnappyNode)clients).DoVerb(((STG.CommonControls.UI.SnappyNode)clients).GetVerbs().First(v => v.Name == "Transfer Helper...").ID), dialog =>
				{
					if (dialog is EVVAVEL.OperatorConsole.TransferHelper)
					{
						System.Windows.Forms.TabControl tabs = (System.Windows.Forms.TabControl)dialog.Controls.Find("tabControl1", true).Single();
						// On the simple-projects tab the lists are loaded first, because the
						// survey and client lists are read right after.
						tabs.SelectedTab = (System.Windows.Forms.TabPage)dialog.Controls.Find("tabSimpleProjects", true).Single();
						((System.Windows.Forms.Button)dialog.Controls.Find("btnSimpleLoadLists", true).Single()).PerformClick();
						System.Windows.Forms.CheckedListBox surveys = (System.Windows.Forms.CheckedListBox)dialog.Controls.Find("lstSimpleSurveys", true).Single();
						// The survey entry is picked by the folder name it contains, which is
						// unique to this run.
						surveys.SetItemChecked(surveys.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(folderName)), true);
						System.Windows.Forms.ComboBox clientList = (System.Windows.Forms.ComboBox)dialog.Controls.Find("ddlSimpleClients", true).Single();
						clientList.SelectedItem = clientList.Items.OfType<SOClient>().Single(c => c.ClientId == clientID);
						dialog.Controls.Find("txtSimpleProject", true).Single().Text = "Simple project";
						System.Windows.Forms.Button update = (System.Windows.Forms.Button)dialog.Controls.Find("btnSimpleUpdate", true).Single();
						// The update click and the close are queued together, so the dialog closes
						// only after the update has run.
						dialog.BeginInvoke((Action)delegate { update.PerformClick(); dialog.Close(); });
						return true;
					}
					dialog.Close();
					return true;
				});
				// The success message shown by the update is looked for among all the recorded
				// dialogs.
				Assert.Contains("Finish Update", string.Join("|", seen));

				System.Windows.Forms.TreeNode surveys = Open(form, "Clients", "Transfer client " + clientID, "Projects", "Simple project", "Surveys");
				foreach (System.Windows.Forms.TreeNode mode in surveys.Nodes)
					mode.Expand();
				// The project must list exactly the one survey, whatever mode it sits under.
				Assert.Equal(new[] { "Unbound survey" }, surveys.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(m => m.Nodes.Cast<System.Windows.Forms.TreeNode>()).Select(n => n.Text).ToArray());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TwoSubjectsAppendedToAStoreFromACsvAreReadBack()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			// A temp file with a unique name; it is deleted in finally.
			string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "append-" + Guid.NewGuid().ToString("N") + ".csv");
			try
			{
				// A store of shops with one subject, then a CSV of two more.
				const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"0\" isTag=\"{1}\" isName=\"{2}\" />";
				string storeName = "Appended " + Guid.NewGuid().ToString("N");
				int storeID;
				string error;
				// The store has two items: Code is the tag and Shop is the name column.
				Assert.True(StaticUtils.STGAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError(storeName, 1, "", 0, "", "<Items>" + string.Format(item, "Code", "True", "False") + string.Format(item, "Shop", "False", "True") + "</Items>", null, out storeID, out error), error);
				// Reads the store's table so a row can be added in its column order, Code then
				// Shop.
				DataSet rows = StaticUtils.STGAPI.STGSubjStoreService.GetDataForSubjectTop(storeID, -1, "");
				rows.Tables[0].Rows.Add("S1", "First shop");
				Assert.True(StaticUtils.STGAPI.STGSubjStoreService.SetData(storeID, rows, null, null));
				// The CSV header uses the item names, so its columns line up with the store's.
				System.IO.File.WriteAllText(csv, "Code,Shop\nS2,Second shop\nS3,Third shop\n");

				// The store node's "Append/Merge to Store..." with the CSV picked, then Add.
				((STG.CommonControls.UI.SnappyNode)Open(form, "Additional Data Lists")).RefreshNode();
				STG.CommonControls.UI.SnappyNode store = (STG.CommonControls.UI.SnappyNode)Open(form, "Additional Data Lists", storeName + " (" + storeID + ")");
				System.Collections.Generic.List<string> seen = Designer.Answering(() => store.DoVerb(store.GetVerbs().First(v => v.Name == "Append/Merge to Store...").ID), dialog =>
				{
					if (dialog is SurveyToGo.SMC.SubjectStore.AddToStore)
					{
						((SurveyToGo.ControlLib.FilePath)dialog.Controls.Find("filePath1", true).Single()).FullFilePath = csv;
						System.Windows.Forms.Button add = (System.Windows.Forms.Button)dialog.Controls.Find("btnOK", true).Single();
						dialog.BeginInvoke((Action)add.PerformClick);
						return true;
					}
					dialog.Close();
					return true;
				});
				Assert.Contains("Append/Merge to Store: Success!", string.Join("|", seen));

				// Reads all rows back and sorts them, so the order in which the append stored them
				// does not matter.
				DataTable back = StaticUtils.STGAPI.STGSubjStoreService.GetDataForSubjectTop(storeID, 0, "").Tables[0];
				Assert.Equal(new[] { "S1:First shop", "S2:Second shop", "S3:Third shop" }, back.Rows.Cast<DataRow>().Select(r => r["Code"] + ":" + r["Shop"]).OrderBy(r => r).ToArray());
			}
			finally
			{
				// The file is deleted before the form closes.
				System.IO.File.Delete(csv);
				form.Close();
			}
		}

		[Fact]
		public void ProjectSettingsOfAProjectWithoutATransactionSayTheyCannotBeRead()
		{
			ALVATRAProvider provider;
			EVVAVEL.OperatorConsole.OCMainForm form = StartConsole(out provider);
			try
			{
				// A project as the Transfer Helper makes it: no data transaction.
				string error;
				SOClientWire client;
				Guid clientID = Guid.NewGuid();
				Assert.True(new global::SO.WebServices.SOMain().Service.InsertClient(clientID, "Settings client " + clientID, "", 0, "", "", out client, out error), error);
				SOProject project;
				SurveyToGo.ClientInterface.FileSystem.IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Settings " + Guid.NewGuid().ToString("N"));
				// A project added directly, with no data transaction, as the Transfer Helper makes
				// it.
				Assert.True(provider.AddProject(clientID, folder, "Unscheduled", new string[0], "", "", 0, "", 0, out project, out error), error);

				EVVAVEL.OperatorConsole.UI.ProjectNode node = (EVVAVEL.OperatorConsole.UI.ProjectNode)Open(form, "Clients", "Settings client " + clientID, "Projects", "Unscheduled");
				// Every dialog is closed as it appears. Exactly one must show, and its text must
				// end with the read failure message.
				System.Collections.Generic.List<string> seen = Designer.Answering(() => node.DoVerb(node.GetVerbs().First(v => v.Name == "Project Settings...").ID), dialog =>
				{
					dialog.Close();
					return true;
				});
				Assert.Equal(1, seen.Count);
				Assert.EndsWith(": Could not read the project's settings.", seen[0]);
			}
			finally
			{
				form.Close();
			}
		}
	}
}
