/*
 * These tests drive the operator console's WinForms screens against a server fixture shared by the
 * whole class. Each test logs a provider in with the fixture's organisation and credentials, then
 * creates its own folders, surveys, stores or users with GUID-based names, because data left by
 * earlier tests stays on the shared server. It then shows a form, pumps messages with
 * Application.DoEvents and reads control state back. The folder test checks the folder list and
 * the All Surveys node. The assignment test makes a surveyor the taker of one subject through the
 * AssignSubjects grid, then checks the server's execute data and the history dialog. The last test
 * raises a filter change while no store is chosen and checks the grid stays empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC.Execution;
using SurveyToGo.WebServices;
using Xunit;
using SubjStoreWire = SurveyToGo.WebServices.Services.STGSubjStore;

namespace SurveyToGo.Tests
{
	/// <summary>The console's subject assigning and execution history against the server stand-ins.</summary>
	public class ConsoleExecutionTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// One instance is shared by every test in the class through IClassFixture, so anything a
		/// test creates remains visible to the tests that run after it.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleExecutionTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Controls.Find searches all descendants. Single throws when no control or several
		/// controls carry the name, and the cast throws if the control is of another type, so a
		/// renamed control fails the test at this call.
		/// </summary>
		private static T Find<T>(Control inParent, string inName) where T : Control
		{
			return (T)inParent.Controls.Find(inName, true).Single();
		}

		[Fact]
		public void AFoldersListShowsWhatTheServerHoldsAndAllSurveysBelowIt()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			// Login reports failure through its return value, and its error text becomes the
			// assertion message.
			Assert.True(provider.Login("ConsoleExecutionTests", out error, out failed), error);
			APIProvider api = (APIProvider)provider.STGAPI;
			// The organisation shows its survey folders in the console's tree.
			SurveyToGo.ClientInterface.IOrgProps props = api.OrganizationManager.GetOrgProps(api.LocalUser.OrgID);
			// This is saved before Program.Login builds the console, so the console starts with
			// folder view already on.
			props.FolderViewMode = true;
			Assert.True(props.Save());
			// Listed holds the survey Top directly, plus a subfolder Deeper that holds the survey
			// Deep, so there is one direct survey and one nested survey.
			IFolder folder = api.RootFolder.CreateFolder("Listed");
			folder.CreateFolder("Deeper").CreateSurvey("Deep");
			ISurvey top = folder.CreateSurvey("Top");

			// This is a static setting that outlives the form, so the finally block turns it back
			// off even when an assertion fails.
			EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode = true;
			OCMainForm form = Program.Login(provider);
			try
			{
				form.Show();
				STG.CommonControls.UI.SnappyNode root = form.Tree.RootNode;
				root.Expand();
				STG.CommonControls.UI.SnappyNode surveys = root.Nodes.OfType<EVVAVEL.OperatorConsole.UI.TALTALORFoldersMainNode>().Single();
				surveys.Expand();
				SurveyToGo.SMC.UI.FoldersMainNode listed = surveys.Nodes.OfType<SurveyToGo.SMC.UI.FoldersMainNode>().Single(n => n.Text == "Listed");
				form.Tree.SelectedNode = listed;
				// Lets the selection handlers run and build the right-hand list before FindList
				// searches for it.
				Application.DoEvents();
				SurveyToGo.SMC.SurveyManager.SurveyFolderListView list = FindList(form);
				// The folder row shows "All Surveys", then the subfolder, then the survey. For a
				// survey row, Text holds its folder and the second column holds its name, so item
				// 2 reads Listed and Top.
				Assert.Equal(new[] { "All Surveys", "Deeper", "Listed" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Equal("Top", list.Items[2].SubItems[1].Text);

				// All Surveys: the folder's surveys and those below it, each with its folder, counts and mode.
				form.Tree.SelectedNode = listed.Nodes.OfType<SurveyToGo.SMC.UI.SurveyFolderAllNode>().Single();
				Application.DoEvents();
				// The list is looked up again after the new selection instead of reusing the
				// earlier reference.
				list = FindList(form);
				// Both the direct survey and the nested one appear, the nested one shown with its
				// own folder: Listed/Top, then Deeper/Deep.
				Assert.Equal(new[] { "Listed/Top", "Deeper/Deep" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text));
				// Columns are found by header text, so the checks still hold if the column order
				// changes.
				int completed = list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Completed").Index;
				int mode = list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Mode").Index;
				// The count is 0 because no results were uploaded to Top.
				Assert.Equal("0", list.Items[0].SubItems[completed].Text);
				Assert.Equal(top.Mode.ToString(), list.Items[0].SubItems[mode].Text);
			}
			finally
			{
				EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode = false;
				form.Close();
			}
		}

		/// <summary>
		/// A depth-first walk in child order. The ?? returns the first SurveyFolderListView found
		/// under the earliest child that has one, and the method returns null when the tree holds
		/// none.
		/// </summary>
		private static SurveyToGo.SMC.SurveyManager.SurveyFolderListView FindList(Control inParent)
		{
			foreach (Control child in inParent.Controls)
			{
				SurveyToGo.SMC.SurveyManager.SurveyFolderListView found = child as SurveyToGo.SMC.SurveyManager.SurveyFolderListView ?? FindList(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void SubjectsAssignedToASurveyorShowInTheGridAndTheSubjectsHistory()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleExecutionTests", out error, out failed), error);
			// The rest of this test reaches the API through these statics.
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (APIProvider)provider.STGAPI;

			// A subject store with two shops, as the console's store editor makes it.
			STGSubjStore.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			STGSubjStore.Init(new SubjStoreWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), SubjStoreWire.eAuthClientType.STGCI, "ConsoleExecutionTests", "ConsoleExecutionTests");
			// The placeholders are the name, the code name, the tag flag and the name flag. The
			// store gets a tagged "Code" column and a "Shop" column used as the name.
			const string item = "<Item name=\"{0}\" codeName=\"{1}\" notify=\"0\" type=\"0\" isTag=\"{2}\" isName=\"{3}\" />";
			// A unique name, because the store is later found by its name both in the stores tree
			// and in the provider scan.
			string storeName = "Exec shops " + Guid.NewGuid().ToString("N");
			int storeID;
			Assert.True(STGSubjStore.Service.CreateNewSubStoreWithReturnAndError(storeName, 1, "", 0, "", "<Items>" + string.Format(item, "Code", "Code", "True", "False") + string.Format(item, "Shop", "Shop", "False", "True") + "</Items>", null, out storeID, out error), error);
			// Returns the store's table. The rows below are filled in item order: the code first,
			// then the shop name.
			DataSet rows = STGSubjStore.Service.GetDataForSubjectTop(storeID, -1, "");
			rows.Tables[0].Rows.Add("S1", "First shop");
			rows.Tables[0].Rows.Add("S2", "Second shop");
			Assert.True(STGSubjStore.Service.SetData(storeID, rows, null, null));

			// The store ID goes into the user name so that a second run against the same fixture
			// does not clash with an existing user.
			IUser surveyor = StaticUtils.STGAPI.UserManager.AddUser("exec-surveyor-" + storeID, "pw", string.Empty, string.Empty, true, out error);
			Assert.NotNull(surveyor);
			IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Exec " + Guid.NewGuid().ToString("N"));
			ISurvey survey = folder.CreateSurvey("Shop visit");
			// The default instance must exist, because the server check below reads its
			// assignments.
			Assert.NotNull(survey.GetDefaultInstance());

			using (AssignSubjects form = new AssignSubjects())
			{
				form.Init(StaticUtils.STGAPI, survey);
				form.Show();
				TreeView stores = Find<TreeView>(form, "tvwStores");
				// SingleOrDefault is used instead of Single so that, when the store is missing,
				// the assertion message can list the names that are present.
				StoreTreeViewNode store = stores.Nodes[0].Nodes.OfType<StoreTreeViewNode>().SingleOrDefault(n => n.Text == storeName);
				Assert.True(store != null, string.Join(";", stores.Nodes[0].Nodes.OfType<TreeNode>().Select(n => n.Text)));
				stores.SelectedNode = store;
				Application.DoEvents();
				// Selecting the store loads its two subjects into the node's table.
				Assert.Equal(2, store.SubjectsTable.Rows.Count);

				// Assign Surveyor, the surveyor chosen, Override, then a double click on S1's survey cell.
				ComboBox action = Find<ComboBox>(form, "cmbAction");
				// Entries are picked by display text. FindIndex returns -1 for a missing entry,
				// which only clears the selection, so a missing entry shows up in later asserts
				// rather than here.
				action.SelectedIndex = action.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == "Assign Surveyor");
				ComboBox user = Find<ComboBox>(form, "cmbUser");
				user.SelectedIndex = user.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == surveyor.Name);
				ComboBox mode = Find<ComboBox>(form, "cmbAssignMode");
				mode.SelectedIndex = 2;
				DataGridView grid = Find<DataGridView>(form, "dgvExecuteInfo");
				Assert.Equal(2, grid.RowCount);
				// Grid rows need not follow S1/S2 order, so the row is found through the store's
				// unique column.
				int row = Enumerable.Range(0, 2).Single(r => (string)store.SubjectsTable.Rows[r][store.UniqueColIdx] == "S1");
				// The handler is private, so it is invoked by reflection with column 0 and S1's
				// row, as if the grid had raised the event.
				typeof(AssignSubjects).GetMethod("dgvExecuteInfo_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(0, row) });
				Assert.Equal(surveyor.Name, grid.Rows[row].Cells[0].Value.ToString());
				// With exactly two rows, 1 - row is the other subject, whose cell must stay blank.
				Assert.Equal(string.Empty, grid.Rows[1 - row].Cells[0].Value.ToString());
			}

			// On the server: one execute of S1, taken by the surveyor.
			IInstanceAssignment assignment = survey.GetDefaultInstance().GetInstanceAssignments();
			// The query is limited to user subjects, to code S1 and to this surveyor, with
			// DateTime.MaxValue as the date bound. Exactly one row proves the double click stored
			// a single execute.
			DataTable executes = assignment.GetExecuteData(false, DateTime.MaxValue, SurveyToGo.ServerClientEnums.eExecuteSubjectType.UserSubjects, null, "S1", surveyor);
			Assert.Single(executes.Rows);

			// S1's history shows that execute.
			using (ShowExecutionHistory history = new ShowExecutionHistory())
			{
				ISubjectStore subjectStore = null;
				// Scans every provider's stores. The last store whose name matches wins, and
				// subjectStore stays null if none matches.
				foreach (ISubjectStoreProviderInstance provider2 in StaticUtils.STGAPI.GetSubjectStoreProviderInstances())
					foreach (ISubjectStore s in provider2.GetSubStores())
						if (s.Name == storeName)
							subjectStore = s;
				history.Init(StaticUtils.STGAPI, survey, null, subjectStore, "S1", "First shop");
				history.Show();
				// The status strip's label reports how many history rows were loaded.
				Assert.Equal("Row count: 1", history.Controls.OfType<StatusStrip>().Single().Items["stsStatusLabel"].Text);
			}
		}

		[Fact]
		public void UntickingASurveyBeforeAStoreIsChosenLeavesTheGridEmpty()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleExecutionTests", out error, out failed), error);
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (APIProvider)provider.STGAPI;
			IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Exec " + Guid.NewGuid().ToString("N"));
			ISurvey survey = folder.CreateSurvey("Unticked visit");

			using (AssignSubjects form = new AssignSubjects())
			{
				form.Init(StaticUtils.STGAPI, survey);
				form.Show();
				Application.DoEvents();
				// No store chosen yet: the surveys list's filter change, which ticking or unticking a survey raises.
				FilterCheckedListBox surveys = Find<FilterCheckedListBox>(form, "fclbInstances");
				// OnFilterChanged is private, so it is invoked with the list and its current
				// filter, as a tick or untick would raise it.
				typeof(AssignSubjects).GetMethod("OnFilterChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(form, new object[] { surveys, surveys.Filter });
				// With no store chosen, no rows are built.
				Assert.Equal(0, Find<DataGridView>(form, "dgvExecuteInfo").RowCount);
			}
		}
	}
}
