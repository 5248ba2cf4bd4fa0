using System;
using ALVATRA;
using SOServices.Services.SOMain;
using Xunit;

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
	}
}
