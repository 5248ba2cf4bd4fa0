using System;
using SurveyToGo.WebServices;
using WebServiceTransformer;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>049's Transformer: it sets up the four web services for a user against the server stand-in.</summary>
	public class TransformerTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public TransformerTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private IWSSettings Settings()
		{
			return new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
		}

		[Fact]
		public void LoginSetsUpTheServicesForTheUser()
		{
			string error;
			Assert.True(Transformer.Login(Settings(), mServer.Organization, mServer.UserName, mServer.Password, out error), error);
			Assert.Equal(string.Empty, error);

			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			Assert.Equal(mServer.UserName, user.UserName);
		}

		[Fact]
		public void AWrongPasswordIsRefusedByTheServer()
		{
			string error;
			Assert.True(Transformer.Login(Settings(), mServer.Organization, mServer.UserName, mServer.Password + "-wrong", out error), error);

			DBMainWire.User user;
			Assert.False(DBMain.Service.Login(out user));
			Assert.True(DBMain.AuthInfoHeader.NotLoggedin);
		}

		[Fact]
		public void LoginWithoutSettingsFailsWithTheError()
		{
			string error;
			Assert.False(Transformer.Login(null, mServer.Organization, mServer.UserName, mServer.Password, out error));
			Assert.False(string.IsNullOrEmpty(error));
		}
	}
}
