using System;
using System.Data;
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
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleViewsTests", out error, out failed), error);
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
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
			Assert.True(provider.AddProjectSample(projectID, "first", 0, 1, 7, "admin", true, "<s/>", false, new int[] { 3, 4 }, 0, "LocID", out added, out error), error);
			Assert.True(added);
			Assert.True(provider.AddProjectSample(projectID, "second", 0, 1, 7, "admin", true, "<s/>", true, new int[] { 5 }, 0, "LocID", out added, out error), error);

			SOProjectSample[] samples;
			Assert.True(provider.GetProjectSamples(projectID, false, out samples, out error), error);
			Assert.Equal(new[] { "first", "second" }, Array.ConvertAll(samples, s => s.Name));
			Assert.False(samples[0].IsActive);
			Assert.True(samples[1].IsActive);

			Assert.True(provider.UpdateSampleRowStatus(projectID, samples[0].ID, 9, (int)eSampleDataStatus.Used, out error), error);
			SOProjectSampleData data;
			Assert.True(provider.GetProjectSampleData(projectID, samples[0].ID, out data, out error), error);
			Assert.Equal(new[] { 3, 4, 9 }, data.RowIDs);
			Assert.Equal(eSampleDataStatus.Used, data.Status);

			SOProjectSample other;
			Assert.False(provider.GetProjectSampleByID(Guid.NewGuid(), samples[0].ID, out other, out error));
		}
			[Fact]
		public void TheSurveyViewerListsASurveysChaptersAndQuestionsFromTheServer()
		{
			string error;
			IWSSettings settings = new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
			Assert.True(SurveyBuilder.Login(settings, mServer.Organization, mServer.UserName, mServer.Password, out error), error);
			int folderID = new WSStore(null, null).CreateNewFolder("Views " + Guid.NewGuid().ToString("N")).ID;
			SurveyBuilder builder = new SurveyBuilder();
			bool shouldSave;
			builder.CreateSurvey(folderID, "Viewed survey", false, eClientTypes.PC, out shouldSave);
			Chapter chapter = builder.AddChapter("Shelf", builder.Survey.RootChapter, false);
			builder.AddNumericQues("How many packs?", chapter, false, 0, 50, null);
			builder.AddNumericQues("How many shelves?", chapter, false, 0, 9, null);
			builder.Save(false);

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
				Assert.Equal(2, viewer.GetQuestionCount());
				DataTable shown = viewer.GetTable();
				string all = string.Join("|", Array.ConvertAll(shown.Select(), row => string.Join(";", Array.ConvertAll(row.ItemArray, v => v.ToString()))));
				Assert.Contains("Shelf", all);
				Assert.Contains("How many packs?", all);
				Assert.Contains("How many shelves?", all);
			}
		}
	}
}
