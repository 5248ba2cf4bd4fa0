/*
 * These tests log the operator console in through Program.Login against the server fixture's URL
 * and account, then drive its quota editors, project verbs, client users and client locations.
 * Each test that reads StaticUtils first calls Start, which shows the main form; the test closes
 * that form in its finally block. The server data each test needs is created first: a survey with
 * buckets written through WSStore, and clients, projects and links created through the SOMain
 * service. The tests then read the result back from the UI's tables, grids or tree nodes. The
 * global quotas test needs no login: it hands QuotasShower a proxy ISurvey whose only answer is a
 * prepared progress table.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using ALVATRA;
using CommonControls.Quotas;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.UI;
using SOServices.Services.SOMain;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing.WebService;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The console's quotas, client users and client locations, as its Program starts it, against the server stand-ins.</summary>
	public class ConsoleQuotasTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// xUnit creates one fixture for the whole class and passes it to each test instance, so
		/// all tests share the same server URL, organization and credentials.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleQuotasTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Configures the shared provider returned by GetAPI with the fixture's values before
		/// logging in, so each call overwrites whatever an earlier test set.
		/// </summary>
		private OCMainForm Start()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			OCMainForm form = Program.Login(provider);
			// A failed login yields a null form, and the test stops here instead of failing later
			// at Show.
			Assert.NotNull(form);
			form.Show();
			// Pumps the queued window messages so the newly shown form handles them before the
			// test starts reading its tree.
			Application.DoEvents();
			return form;
		}

		/// <summary>A new client of the organisation, and its node in the console's tree.</summary>
		private static ClientNode NewClient(OCMainForm inForm, string inName, out Guid outClientID)
		{
			string error;
			SOClientWire client;
			outClientID = Guid.NewGuid();
			// InsertClient reports failure through its bool result, and its error text becomes the
			// assertion message.
			Assert.True(new global::SO.WebServices.SOMain().Service.InsertClient(outClientID, inName, "", 0, "", inName, out client, out error), error);
			OrganizationNode root = (OrganizationNode)inForm.Tree.RootNode;
			root.Expand();
			// Single throws unless the expanded root holds exactly one ClientMainNode.
			ClientMainNode clients = root.Nodes.OfType<ClientMainNode>().Single();
			clients.Expand();
			// Lambdas cannot capture an out parameter, so the ID is copied to a local before the
			// node lookup.
			Guid id = outClientID;
			ClientNode node = clients.Nodes.OfType<ClientNode>().Single(n => n.Client.ClientId == id);
			node.Expand();
			return node;
		}

		[Fact]
		public void AQuotaTargetSetInTheEditorIsSavedAndReadBack()
		{
			OCMainForm form = Start();
			try
			{
				ISurvey survey = StaticUtils.STGAPI.RootFolder.CreateFolder("Quotas " + Guid.NewGuid().ToString("N")).CreateSurvey("Quota survey");
				Survey content = new Survey();
				content.ID = survey.ID;
				content.mName = "Quota survey";
				BucketName men = content.BucketNames.AddNew();
				men.BucketID = 1;
				men.Name = "Men";
				men.DefaultQuota = 20;
				// The survey content is written with the same ID as the survey just created, so
				// the editor below loads one bucket, Men, with a default quota of 20.
				new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner()).GetSurveyByID(survey.ID).SurveyData = content;

				EditQuotaControl control = new EditQuotaControl();
				control.InitQuotaEditor(StaticUtils.STGAPI.GetSurveyByID(survey.ID), false);
				// Passing true to Find searches nested controls as well, and Single requires
				// exactly one QuotasEditor by that name.
				QuotasEditor editor = control.Controls.Find("dgQuotasEditor", true).OfType<QuotasEditor>().Single();
				DataRow row = editor.GetDatatable().Rows.Cast<DataRow>().Single(r => (string)r[eQuotasProgressColumnNames.BucketName.ToString()] == "Men");
				Assert.Equal(20, (int)row[eQuotasProgressColumnNames.CountTarget.ToString()]);
				row[eQuotasProgressColumnNames.CountTarget.ToString()] = 35;
				// UpdateBuckets returns true once the changed target, 20 to 35, has been saved.
				Assert.True(control.UpdateBuckets());

				// Reloading from a fresh GetSurveyByID makes the 35 come back from the server
				// rather than from the edited table. The row must be fetched again from the
				// reloaded table.
				control.InitQuotaEditor(StaticUtils.STGAPI.GetSurveyByID(survey.ID), false);
				row = editor.GetDatatable().Rows.Cast<DataRow>().Single(r => (string)r[eQuotasProgressColumnNames.BucketName.ToString()] == "Men");
				Assert.Equal(35, (int)row[eQuotasProgressColumnNames.CountTarget.ToString()]);
				Assert.False(control.IsDirty);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void AProjectsEditQuotasVerbShowsThePickedSurveysBucketsInTheQuotasTab()
		{
			OCMainForm form = Start();
			try
			{
				ISurvey survey = StaticUtils.STGAPI.RootFolder.CreateFolder("Quotas " + Guid.NewGuid().ToString("N")).CreateSurvey("Project quota survey");
				Survey content = new Survey();
				content.ID = survey.ID;
				content.mName = "Project quota survey";
				BucketName women = content.BucketNames.AddNew();
				women.BucketID = 1;
				women.Name = "Women";
				women.DefaultQuota = 15;
				new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner()).GetSurveyByID(survey.ID).SurveyData = content;

				string error;
				SO_Services service = new global::SO.WebServices.SOMain().Service;
				Guid clientID = Guid.NewGuid(), projectID = Guid.NewGuid();
				SOClientWire client;
				Assert.True(service.InsertClient(clientID, "Quotas client " + clientID, "", 0, "", "", out client, out error), error);
				SOProjectWire projectWire;
				// The project is tied to the new client, and InsertSOSurvey then links the quota
				// survey to that project so the verb can list it.
				Assert.True(service.InsertProject(projectID, "Quotas project", new string[0], "", "", clientID, 0, "", 0, out projectWire, out error), error);
				SOSurveyWire soSurvey;
				Assert.True(service.InsertSOSurvey(survey.ID, 1, 0, projectID, 0, out soSurvey, out error), error);

				SOProject[] projects;
				Assert.True(StaticUtils.ALVATRA.GetProjectsByProjectIDs(new[] { projectID }, out projects, out error), error);
				ProjectNode node = new ProjectNode(projects[0]);
				// The verb is picked by its display name and run by its ID.
				node.DoVerb(node.GetVerbs().First(v => v.Name == "Edit Quotas...").ID);
				EVVAVEL.OperatorConsole.TabControls.EditQuotasTab tab = FindTab(form);
				Assert.NotNull(tab);

				ListView surveys = tab.Controls.Find("ucSelectSurvey", true).Single().Controls.OfType<ListView>().Single();
				// Selecting the survey, then pumping messages, lets the tab load that survey's
				// buckets into its editor.
				surveys.Items.Cast<ListViewItem>().Single(i => i.Text == "Project quota survey").Selected = true;
				Application.DoEvents();
				QuotasEditor editor = tab.Controls.Find("dgQuotasEditor", true).OfType<QuotasEditor>().Single();
				DataRow row = editor.GetDatatable().Rows.Cast<DataRow>().Single(r => (string)r[eQuotasProgressColumnNames.BucketName.ToString()] == "Women");
				Assert.Equal(15, (int)row[eQuotasProgressColumnNames.CountTarget.ToString()]);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>A survey that answers GetGlobalQuotaProgress with the given table; any other call fails.</summary>
		class QuotaProgressStandIn : RealProxy
		{
			readonly DataTable mProgress;
			/// <summary>
			/// Passing ISurvey to the base lets GetTransparentProxy be cast to that interface.
			/// </summary>
			public QuotaProgressStandIn(DataTable inProgress) : base(typeof(ISurvey)) { mProgress = inProgress; }
			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				// Any call other than GetGlobalQuotaProgress comes back as a
				// NotSupportedException, so the test fails if the shower asks for anything else.
				if (call.MethodName != "GetGlobalQuotaProgress")
					return new ReturnMessage(new NotSupportedException(call.MethodName), call);
				// The table is the return value; there are no out arguments, hence null and 0.
				return new ReturnMessage(mProgress, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void TheGlobalQuotasGridShowsNoEarlierSurveysFiguresForASurveyWithoutProgress()
		{
			// One bucket, Men, with a current count of 7, and only the name and current-count
			// columns.
			DataTable progress = new DataTable();
			progress.Columns.Add(eQuotasProgressColumnNames.BucketName.ToString());
			progress.Columns.Add(eQuotasProgressColumnNames.CountCurr.ToString(), typeof(int));
			progress.Rows.Add("Men", 7);
			QuotasShower shower = new QuotasShower();
			using (Form form = new Form())
			{
				form.Controls.Add(shower);
				form.Show();
				DataGridView grid = shower.Controls.OfType<DataGridView>().Single();
				shower.ShowGlobalQuotas((ISurvey)new QuotaProgressStandIn(progress).GetTransparentProxy());
				Application.DoEvents();
				Assert.Equal("Men", grid.Rows.Cast<DataGridViewRow>().Single().Cells["colName"].Value);

				// The next survey's progress comes back null: the first survey's buckets are not shown as its.
				shower.ShowGlobalQuotas((ISurvey)new QuotaProgressStandIn(null).GetTransparentProxy());
				Application.DoEvents();
				Assert.Empty(grid.Rows.Cast<DataGridViewRow>());
			}
		}

		/// <summary>
		/// Searches depth-first, checking each child before its descendants, and returns the first
		/// EditQuotasTab in control order, or null if none exists.
		/// </summary>
		private static EVVAVEL.OperatorConsole.TabControls.EditQuotasTab FindTab(Control inParent)
		{
			foreach (Control child in inParent.Controls)
			{
				EVVAVEL.OperatorConsole.TabControls.EditQuotasTab found = child as EVVAVEL.OperatorConsole.TabControls.EditQuotasTab ?? FindTab(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void AClientsUsersNodeListsTheUsersOfThatClientOnly()
		{
			OCMainForm form = Start();
			try
			{
				Guid clientID;
				ClientNode client = NewClient(form, "Users client " + Guid.NewGuid(), out clientID);
				string errors;
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser("quotas-test-client-user", "pw", clientID.ToString(), string.Empty, false, out errors));
				// The second user belongs to a random other client ID and must not appear under
				// the new client's users node.
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser("quotas-test-other-client-user", "pw", Guid.NewGuid().ToString(), string.Empty, false, out errors));
				ClientUsersAndGroupNode users = client.Nodes.OfType<ClientUsersAndGroupNode>().Single();
				users.Expand();
				// Exactly one user name is expected, so any user of another client breaks the
				// equality.
				Assert.Equal(new[] { "quotas-test-client-user" }, users.Nodes.OfType<ClientUserNode>().Select(n => n.Text).ToArray());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ALocationListAddedToAClientIsListedUnderItsLocations()
		{
			OCMainForm form = Start();
			try
			{
				int storeID;
				string errors;
				// A location store with an empty item list is enough, since only its returned ID
				// is linked to the client.
				Assert.True(StaticUtils.STGAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Quotas stores " + Guid.NewGuid().ToString("N"),
					(int)SurveyToGo.ClientInterface.eStoreType.Locations, "NY stores", 0, null, "<Items></Items>", null, out storeID, out errors), errors);
				Guid clientID;
				ClientNode client = NewClient(form, "Locations client " + Guid.NewGuid(), out clientID);
				LocationsMainNode locations = client.Nodes.OfType<LocationsMainNode>().Single();
				// Before the link exists the client has no locations.
				Assert.False(locations.HasChildren());
				Assert.True(StaticUtils.ALVATRA.AddClientLocations(clientID, new[] { storeID }, out errors), errors);
				// The node is refreshed after AddClientLocations so that Expand reads the new link
				// instead of the empty list from before.
				locations.RefreshNode();
				locations.Expand();
				// Location nodes carry the store ID as a string, so the expected value is
				// storeID.ToString().
				Assert.Equal(new[] { storeID.ToString() }, locations.Nodes.OfType<LocationNode>().Select(n => n.ID).ToArray());
			}
			finally
			{
				form.Close();
			}
		}
	}
}
