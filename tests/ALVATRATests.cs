using System;
using ALVATRA;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>032's ALVATRAProvider against the SO server stand-in (SOMain.asmx, on the host ServerFixture starts).</summary>
	public class ALVATRATests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ALVATRATests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Sets the provider up as the console does (server, organisation, user, password) and logs in.</summary>
		private ALVATRAProvider LogIn(string inPassword, out bool outOk, out string outError, out bool outFailed)
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = inPassword;
			outOk = provider.Login("ALVATRATests", out outError, out outFailed);
			return provider;
		}

		[Fact]
		public void LoginListsAClientAndAWrongPasswordIsRefused()
		{
			bool ok, failed;
			string error;
			ALVATRAProvider provider = LogIn(mServer.Password, out ok, out error, out failed);
			Assert.True(ok, error);
			Assert.False(failed);
			Assert.Equal(mServer.UserName, provider.LocalUser.Name);

			SOClient client;
			Assert.True(provider.AddClient("ALVATRA client", "made by ALVATRATests", 0, "http://example.org/", "ALVATRA client", out client, out error), error);
			SOClient[] clients;
			Assert.True(provider.GetClients(true, out clients, out error), error);
			Assert.Contains(clients, c => c.ClientId == client.ClientId && c.ClientName == "ALVATRA client");
			SOProject[] projects;
			Assert.True(provider.GetClientProjects(client.ClientId, out projects, out error), error);
			Assert.Empty(projects);

			LogIn(mServer.Password + "x", out ok, out error, out failed);
			Assert.False(ok);
			Assert.True(failed);
			Assert.False(string.IsNullOrEmpty(error));
		}
	}
}
