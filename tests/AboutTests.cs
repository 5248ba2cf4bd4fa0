/*
 * Checks the program's version text and the update check against the fixture's server. InitDBMain
 * sets DBMain's static state (BaseInit, then Init), so each test that uses DBMain calls it first.
 * The unreachable case points that state at a loopback port where nothing listens.
 */
using System;
using System.Net;
using System.Net.Sockets;
using SurveyToGo.About;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The version check (001's VerUpdateMgr) against the server stand-in.</summary>
	public class AboutTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public AboutTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Points DBMain at inURLBase for the fixture's user, as the client API does.</summary>
		private static void InitDBMain(string inURLBase, ServerFixture inServer)
		{
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, inURLBase, null, null, null, null, true, 10, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(inServer.Organization, inServer.UserName, inServer.Password, ""), DBMainWire.eAuthClientType.Login, "AboutTests", "AboutTests");
		}

		[Fact]
		public void MainVersionIsTheProgramVersionWithoutRevision()
		{
			string version = AboutForm.GetMainVersion();
			Assert.Equal(typeof(AboutForm).Assembly.GetName().Version.ToString(3), version);
			// 009's registration check asks for a key of this major version: 0 would let no key pass.
			Assert.True(int.Parse(version.Split('.')[0]) >= 1);
		}

		[Fact]
		public void ServerWithNoNewerPackageGivesUpToDate()
		{
			InitDBMain(mServer.URLBase, mServer);
			DBMainWire.User user;
			// Logging in first means the result below comes from the server's answer; a failed
			// call gives UnKnown, as the next test shows.
			Assert.True(DBMain.Service.Login(out user));

			Assert.Equal(eVerStatuses.UpToDate, new VerUpdateMgr(new DBMain()).CheckForUpdates());
			Assert.Equal(eVerStatuses.UpToDate, VerUpdateMgr.StatCheckForUpdates());
		}

		[Fact]
		public void UnreachableServerGivesUnKnown()
		{
			// Binding port 0 lets the system choose a free port; stopping the listener leaves
			// nothing on it, so connections to it are refused.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			InitDBMain("http://127.0.0.1:" + port + "/", mServer);

			// Both the instance check and the static check must report UnKnown.
			Assert.Equal(eVerStatuses.UnKnown, new VerUpdateMgr(new DBMain()).CheckForUpdates());
			Assert.Equal(eVerStatuses.UnKnown, VerUpdateMgr.StatCheckForUpdates());
		}
	}
}
