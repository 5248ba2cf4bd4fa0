using System;
using System.Data;
using System.Linq;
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
		private readonly ServerFixture mServer;

		public ConsoleQuotasTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private OCMainForm Start()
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
			Application.DoEvents();
			return form;
		}

		/// <summary>A new client of the organisation, and its node in the console's tree.</summary>
		private static ClientNode NewClient(OCMainForm inForm, string inName, out Guid outClientID)
		{
			string error;
			SOClientWire client;
			outClientID = Guid.NewGuid();
			Assert.True(new global::SO.WebServices.SOMain().Service.InsertClient(outClientID, inName, "", 0, "", inName, out client, out error), error);
			OrganizationNode root = (OrganizationNode)inForm.Tree.RootNode;
			root.Expand();
			ClientMainNode clients = root.Nodes.OfType<ClientMainNode>().Single();
			clients.Expand();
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
				new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner()).GetSurveyByID(survey.ID).SurveyData = content;

				EditQuotaControl control = new EditQuotaControl();
				control.InitQuotaEditor(StaticUtils.STGAPI.GetSurveyByID(survey.ID), false);
				QuotasEditor editor = control.Controls.Find("dgQuotasEditor", true).OfType<QuotasEditor>().Single();
				DataRow row = editor.GetDatatable().Rows.Cast<DataRow>().Single(r => (string)r[eQuotasProgressColumnNames.BucketName.ToString()] == "Men");
				Assert.Equal(20, (int)row[eQuotasProgressColumnNames.CountTarget.ToString()]);
				row[eQuotasProgressColumnNames.CountTarget.ToString()] = 35;
				Assert.True(control.UpdateBuckets());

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
		public void AClientsUsersNodeListsTheUsersOfThatClientOnly()
		{
			OCMainForm form = Start();
			try
			{
				Guid clientID;
				ClientNode client = NewClient(form, "Users client " + Guid.NewGuid(), out clientID);
				string errors;
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser("quotas-test-client-user", "pw", clientID.ToString(), string.Empty, false, out errors));
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser("quotas-test-other-client-user", "pw", Guid.NewGuid().ToString(), string.Empty, false, out errors));
				ClientUsersAndGroupNode users = client.Nodes.OfType<ClientUsersAndGroupNode>().Single();
				users.Expand();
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
				Assert.True(StaticUtils.STGAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Quotas stores " + Guid.NewGuid().ToString("N"),
					(int)SurveyToGo.ClientInterface.eStoreType.Locations, "NY stores", 0, null, "<Items></Items>", null, out storeID, out errors), errors);
				Guid clientID;
				ClientNode client = NewClient(form, "Locations client " + Guid.NewGuid(), out clientID);
				LocationsMainNode locations = client.Nodes.OfType<LocationsMainNode>().Single();
				Assert.False(locations.HasChildren());
				Assert.True(StaticUtils.ALVATRA.AddClientLocations(clientID, new[] { storeID }, out errors), errors);
				locations.RefreshNode();
				locations.Expand();
				Assert.Equal(new[] { storeID.ToString() }, locations.Nodes.OfType<LocationNode>().Select(n => n.ID).ToArray());
			}
			finally
			{
				form.Close();
			}
		}
	}
}
