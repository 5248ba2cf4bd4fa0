/*
 * Runs the server host as a separate process for the class's tests, then calls it over HTTP
 * through the DBMain and Clients web service helpers. ServerFixture reads the organisation and
 * user from the site's settings file, picks a free loopback port, starts the host with its own
 * data folder, waits for it to report that it listens, and removes process and folder afterwards.
 * The test class gets that one fixture and, before each call, sets up the static DBMain or Clients
 * state again, since every test relies on the login set up last.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using SurveyToGo.WebServices;
using Xunit;
using ClientsWire = SurveyToGo.WebServices.Services.Clients;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// Starts the server stand-in (out/server/STGServerHost.exe) as a child process on a free local
	/// port with an empty data folder of its own, and stops it when the tests are done.
	/// </summary>
	public class ServerFixture : IDisposable
	{
		/// <summary>
		/// The host process, killed in Dispose if it has not exited.
		/// </summary>
		private readonly Process mProcess;
		/// <summary>
		/// Fresh folder under the temp path with a tmp subfolder; deleted with everything in it on
		/// Dispose.
		/// </summary>
		private readonly string mDataFolder;
		/// <summary>
		/// Set only after the host has reported that it listens, so a failed start never leaves a
		/// usable address.
		/// </summary>
		public readonly string URLBase;
		/// <summary>
		/// Organisation, user name and password are read from the site's settings file, so the
		/// tests log in with the account the host was started with.
		/// </summary>
		public readonly string Organization;
		public readonly string UserName;
		public readonly string Password;

		/// <summary>The stand-in's data folder (its SQLite store STGServer.db).</summary>
		public string DataFolder { get { return mDataFolder; } }

		public ServerFixture()
		{
			// The server folder is looked for beside the test assembly's own location.
			string outDir = Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location);
			string site = Path.Combine(outDir, "server", "site");
			XmlDocument settings = new XmlDocument();
			settings.Load(Path.Combine(site, "STGServer.settings.xml"));
			Organization = ((XmlElement)settings.SelectSingleNode("/STGServer/Organization")).GetAttribute("Name");
			UserName = ((XmlElement)settings.SelectSingleNode("/STGServer/User")).GetAttribute("Name");
			Password = ((XmlElement)settings.SelectSingleNode("/STGServer/User")).GetAttribute("Password");

			// Binding to port 0 lets the OS choose a free loopback port; the listener is stopped
			// at once so the host can bind that port itself.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			// A new GUID per fixture keeps every run's data folder separate and empty.
			mDataFolder = Path.Combine(Path.GetTempPath(), "stgserver-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(mDataFolder, "tmp"));
			// The current process's executable is started with the host's path as its first
			// argument, followed by port, site folder and data folder.
			ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
				string.Format("\"{0}\" --port {1} --site \"{2}\" --data \"{3}\"", Path.Combine(outDir, "server", "STGServerHost.exe"), port, site, mDataFolder));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			// Points TMPDIR at the data folder's tmp subfolder, so the host's temporary files are
			// removed with the folder.
			start.EnvironmentVariables["TMPDIR"] = Path.Combine(mDataFolder, "tmp");
			mProcess = Process.Start(start);
			ManualResetEvent listening = new ManualResetEvent(false);
			// Lines are read asynchronously; the first one containing "listening" releases the
			// wait below, and a null line (end of output) is ignored.
			mProcess.OutputDataReceived += (sender, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
			mProcess.BeginOutputReadLine();
			// Waits up to 60 seconds; on timeout the process is killed and the folder removed
			// before the constructor throws.
			if (!listening.WaitOne(60000))
			{
				Dispose();
				throw new Exception("The server stand-in did not start.");
			}
			URLBase = "http://127.0.0.1:" + port + "/";
		}

		/// <summary>
		/// Also called from the constructor on a failed start, so every step tolerates a process
		/// that has already exited and a folder that cannot be deleted.
		/// </summary>
		public void Dispose()
		{
			try
			{
				if (!mProcess.HasExited)
				{
					mProcess.Kill();
					// Waits up to 10 seconds so the process has let go of its files before the
					// folder is deleted.
					mProcess.WaitForExit(10000);
				}
			}
			catch (InvalidOperationException)
			{
			}
			try
			{
				Directory.Delete(mDataFolder, true);
			}
			catch (IOException)
			{
			}
		}
	}

	/// <summary>
	/// xUnit creates one ServerFixture for all tests of this class, so they share one host and one
	/// data store; names made unique with GUIDs keep their data apart.
	/// </summary>
	public class ServerTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ServerTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private IWSSettings Settings()
		{
			// Only the base URL is taken from the fixture; the other arguments are passed as they
			// stand.
			return new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
		}

		/// <summary>Sets up the DBMain helper for a user, as the client API does before it logs in.</summary>
		private void InitDBMain(string inPassword)
		{
			// BaseInit comes before Init; both act on static DBMain state, so each test sets it up
			// again instead of inheriting the previous test's login.
			DBMain.BaseInit(new STDLocalWSKeeper(), Settings());
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), DBMainWire.eAuthClientType.Login, "ServerTests", "ServerTests");
		}

		private void LogIn()
		{
			InitDBMain(mServer.Password);
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
		}

		/// <summary>
		/// Builds the minimal survey DataSet the server accepts: one Surveys row, with the user
		/// logic text in ULSource so later reads can show whether it was included.
		/// </summary>
		private static DataSet NewSurvey(Guid inID, string inName)
		{
			DataSet survey = new DataSet("SurveyToGo");
			DataTable surveys = survey.Tables.Add("Surveys");
			surveys.Columns.Add("SurveyID", typeof(Guid));
			surveys.Columns.Add("SurveyName", typeof(string));
			surveys.Columns.Add("Description", typeof(string));
			surveys.Columns.Add("ULSource", typeof(string));
			surveys.Rows.Add(inID, inName, "made by ServerTests", "// user logic");
			return survey;
		}

		[Fact]
		public void LoginWithTheRightPasswordGivesTheUser()
		{
			InitDBMain(mServer.Password);
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			Assert.Equal(mServer.UserName, user.UserName);
			Assert.False(string.IsNullOrEmpty(user.OrgID));
			Assert.False(DBMain.AuthInfoHeader.NotLoggedin);
			Assert.False(DBMain.AuthInfoHeader.NotAuthorized);
		}

		[Fact]
		public void LoginWithAWrongPasswordIsRefused()
		{
			InitDBMain(mServer.Password + "-wrong");
			DBMainWire.User user;
			Assert.False(DBMain.Service.Login(out user));
			// A refused login leaves the out parameter null and sets NotLoggedin with a message in
			// the returned auth header.
			Assert.Null(user);
			Assert.True(DBMain.AuthInfoHeader.NotLoggedin);
			Assert.False(string.IsNullOrEmpty(DBMain.AuthInfoHeader.ErrorMessage));

			// Every later call checks the login header again.
			Assert.Equal(-1, DBMain.Service.CreateFolder("Refused", "", -1));
			Assert.True(DBMain.AuthInfoHeader.NotLoggedin);
		}

		[Fact]
		public void FieldClientLogsInAndReadsTheServerVersion()
		{
			Clients.BaseInit(new STDLocalWSKeeper(), Settings());
			// Logs in as the field client type rather than Login, against the Clients service.
			Clients.Init(new ClientsWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), ClientsWire.eAuthClientType.PDAClient, "ServerTests", "ServerTests");
			ClientsWire.User user;
			Assert.True(Clients.Service.Login(out user));
			Assert.False(string.IsNullOrEmpty(user.UserID));
			// The version the server reports must equal the version of the assembly holding the
			// DBMain wire types.
			Assert.Equal(typeof(DBMainWire.WSDBMain).Assembly.GetName().Version.ToString(), Clients.Service.GetVersion());

			LogIn();
			// With equal versions, IsNewerMSI reports no newer installer.
			Assert.False(DBMain.Service.IsNewerMSI(Clients.Service.GetVersion()));
		}

		[Fact]
		public void FolderAndSurveyAreStoredAndReadBack()
		{
			LogIn();
			string folderName = "Folder " + Guid.NewGuid().ToString("N");
			// A parent of -1 creates the folder at the top level; a successful create returns a
			// positive ID.
			int folderID = DBMain.Service.CreateFolder(folderName, "made by ServerTests", -1);
			Assert.True(folderID > 0);

			DataTable folders = DBMain.Service.GetFolderContents(-1).Tables[DBMainWire.eTableNames.FolderInfo.ToString()];
			// DataTable.Select takes a filter expression such as "FolderId = 7"; exactly one row
			// must match the new folder.
			Assert.Single(folders.Select(string.Format("{0} = {1}", DBMainWire.eColumnNames.FolderId, folderID)));
			Assert.Equal(folderName, folders.Select(string.Format("{0} = {1}", DBMainWire.eColumnNames.FolderId, folderID))[0][DBMainWire.eColumnNames.FolderName.ToString()]);

			Guid surveyID = Guid.NewGuid();
			DBMainWire.SurveyServerDataWire serverData;
			// Adding a survey starts its server version at 1; each stored change of its data adds
			// one.
			Assert.True(DBMain.Service.AddSurvey(folderID, surveyID, NewSurvey(surveyID, "First name"), out serverData));
			Assert.Equal(1, serverData.Version);

			StringWriter content = new StringWriter();
			// The schema is written with the data so the server can read the column types back.
			NewSurvey(surveyID, "Second name").WriteXml(content, XmlWriteMode.WriteSchema);
			Assert.True(DBMain.Service.SetSurveyDataFromXml(surveyID, content.ToString(), out serverData));
			Assert.Equal(2, serverData.Version);

			DataSet readBack = new DataSet();
			// Passing true asks for the survey with its user logic, so ULSource comes back as it
			// was stored.
			readBack.ReadXml(new StringReader(DBMain.Service.GetSurveyXmlByIdParams(surveyID, true)), XmlReadMode.Auto);
			Assert.Equal("Second name", readBack.Tables["Surveys"].Rows[0]["SurveyName"]);
			Assert.Equal("// user logic", readBack.Tables["Surveys"].Rows[0]["ULSource"]);
			DataSet withoutLogic = new DataSet();
			// Passing false leaves out the user logic: the ULSource column is missing from the
			// returned XML.
			withoutLogic.ReadXml(new StringReader(DBMain.Service.GetSurveyXmlByIdParams(surveyID, false)), XmlReadMode.Auto);
			Assert.Equal("Second name", withoutLogic.Tables["Surveys"].Rows[0]["SurveyName"]);
			Assert.False(withoutLogic.Tables["Surveys"].Columns.Contains("ULSource"));

			// The folder's SurveyIndex lists the survey once, under its latest name.
			DataTable index = DBMain.Service.GetFolderContents(folderID).Tables["SurveyIndex"];
			Assert.Equal(1, index.Rows.Count);
			Assert.Equal(surveyID, index.Rows[0]["SurveyID"]);
			Assert.Equal("Second name", index.Rows[0]["SurveyName"]);

			DataSet info = DBMain.Service.GetSurveyInfoRow(surveyID);
			Assert.Equal(1, info.Tables[DBMainWire.eTableNames.SurveyInfo.ToString()].Rows.Count);
			// The info row's version column shows the same count as serverData, 2 after one add
			// and one update.
			Assert.Equal(2, info.Tables[DBMainWire.eTableNames.SurveyInfo.ToString()].Rows[0][DBMainWire.eColumnNames.SurveyVers.ToString()]);
		}

		[Fact]
		public void ResultsAreUploadedAndCounted()
		{
			LogIn();
			int folderID = DBMain.Service.CreateFolder("Results " + Guid.NewGuid().ToString("N"), "", -1);
			Guid surveyID = Guid.NewGuid();
			DBMainWire.SurveyServerDataWire serverData;
			Assert.True(DBMain.Service.AddSurvey(folderID, surveyID, NewSurvey(surveyID, "With results"), out serverData));
			Assert.Equal(0, DBMain.Service.GetResultsCount(surveyID));

			DataSet results = new DataSet();
			// Subjects and their answers are tied by SubjectID; the negative IDs only link rows
			// within this upload.
			DataTable subjects = results.Tables.Add("Subjects");
			subjects.Columns.Add("SubjectID", typeof(int));
			subjects.Columns.Add("Name", typeof(string));
			DataTable answers = results.Tables.Add("SubjectAnswers");
			answers.Columns.Add("SubjectID", typeof(int));
			answers.Columns.Add("AnswerText", typeof(string));
			// Subject -1 has one answer and subject -2 has two.
			subjects.Rows.Add(-1, "first");
			subjects.Rows.Add(-2, "second");
			answers.Rows.Add(-1, "a");
			answers.Rows.Add(-2, "b");
			answers.Rows.Add(-2, "c");
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;

			// One second is taken off so the stored upload time still falls in the range when the
			// clock has coarse resolution.
			DateTime before = DateTime.Now.AddSeconds(-1);
			// The server returns one ID per uploaded subject; the test takes ids[1] as the second
			// subject's ID, which must carry the two answers "b" and "c".
			int[] ids = DBMain.Service.AddResultsData(surveyID, results, execute);
			Assert.Equal(2, ids.Length);
			Assert.Equal(2, DBMain.Service.GetResultsCount(surveyID));

			DataSet stored = DBMain.Service.GetResultData(surveyID);
			Assert.Equal(2, stored.Tables["Subjects"].Rows.Count);
			Assert.Equal(2, stored.Tables["SubjectAnswers"].Select("SubjectID = " + ids[1]).Length);
			Assert.InRange((DateTime)stored.Tables["Subjects"].Rows[0]["UploadTime"], before, DateTime.Now.AddSeconds(1));

			// A survey of no folder of the organisation has no results to count.
			Assert.Equal(-1, DBMain.Service.GetResultsCount(Guid.NewGuid()));
		}
	}
}
