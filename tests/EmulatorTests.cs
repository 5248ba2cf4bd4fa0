using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SurveyToGo.Client.Emulator;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.WebServices;
using Xunit;
using AssignerWire = SurveyToGo.WebServices.Services.Assigner;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The field client's emulator (010 EmulatorShell) against the server stand-in: opened with the
	/// designer's connection data (EmulatorForm.Init) it logs in, and given the survey the designer
	/// saves to a file (StartSurvey) it runs it on the device's screen. The emulator keeps the client's
	/// database at GenInfo.DataPath (c:\Lorbenix\SurveyToGo\Data), which off Windows is taken relative to
	/// the current folder, so a temporary folder is made current.
	/// </summary>
	[Collection("WinForms")]
	public class EmulatorTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public EmulatorTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// The designer's side: signed in to the server (DBMain), it builds the connection data it
		/// sends to the emulator.
		/// </summary>
		private ConnectionMessageData SignIn(string inPassword, out DBMainWire.User outUser)
		{
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), DBMainWire.eAuthClientType.Designer, "EmulatorTests", "EmulatorTests");
			DBMain.Service.Login(out outUser);
			ConnectionMessageData data = ConnectionMessageData.CreateFrom();
			if (outUser != null)
			{
				data.UserId = outUser.UserID;
			}
			return data;
		}

		private static ISurveyStoreSurvey StoreSurvey(out decimal outInstanceID, bool inAcceptMultimedia = false)
		{
			WSStore store = new WSStore(new DBMain(), new Assigner());
			ISurveyStoreFolder folder = store.CreateNewFolder("Emulator " + Guid.NewGuid().ToString("N"));
			ISurveyStoreSurvey stored = folder.CreateNewSurvey("Shelf check");
			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			survey.AcceptMultimedia = inAcceptMultimedia;
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			survey.UpdateChapterIndices();
			string[] texts = { "Which brand?", "How many facings?" };
			eQuestionType[] types = { eQuestionType.eqtFreeText, eQuestionType.eqtNumeric };
			for (int i = 0; i < texts.Length; i++)
			{
				Question question = survey.Questions.AddNew(types[i]);
				question.ID = survey.GetNextQuesID();
				question.ChapterID = intro.ID;
				question.mText = texts[i];
			}
			stored.SurveyData = survey;

			Instance instance = new Instance(survey);
			WSStoreInstance instanceStore = (WSStoreInstance)stored.CreateNewInstance(instance.InstanceName);
			instance.SurveyID = survey.ID;
			instance.TimeCreated = DateTime.Now;
			instance.Active = true;
			instance.SetActiveOn(eClientTypes.All, true);
			DataSet data = new DataSet();
			Instances instances = new Instances();
			instances.Add(instance);
			instances.SaveToDataSet(ref data);
			instanceStore.Data = data;
			outInstanceID = instanceStore.ID;
			return stored;
		}

		/// <summary>Lets the form's timers and layout run until inDone holds (at most 20 seconds).</summary>
		private static void Pump(Func<bool> inDone)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!inDone() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Application.DoEvents();
		}

		/// <summary>The question on the page that the interviewer sees (not the chapter's own).</summary>
		private static ExecuteQuestion Shown(ObneVan inEngine)
		{
			foreach (ExecuteQuestion question in inEngine.CurrPage.Questions)
			{
				if (question.EffectiveVisible && !question.IsChapterInto)
				{
					return question;
				}
			}
			return null;
		}

		private static bool ShowsText(Control inControl, string inText)
		{
			if (inControl.Visible && inControl is Label && inControl.Text.Contains(inText))
			{
				return true;
			}
			foreach (Control child in inControl.Controls)
			{
				if (ShowsText(child, inText))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Types inText in the answer box the device's screen shows.</summary>
		private static void Typed(Control inControl, string inText)
		{
			foreach (Control child in inControl.Controls)
			{
				if (child is TextBoxBase && child.Visible && child.Name != "txtMessages")
				{
					child.Text = inText;
				}
				Typed(child, inText);
			}
		}

		/// <summary>The device's data folder (one per process: the client's store is a singleton).</summary>
		internal static string MakeDataFolder()
		{
			string dir = FieldClientTests.DeviceFolder();
			Directory.CreateDirectory(Path.Combine(dir, GenInfo.DataPath, ResultsDAL.kDbDirName));
			return dir;
		}

		[Fact]
		public void EmulatorLogsInAndRunsASurveyStoredOnTheServer()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;

				// The designer saves the survey it shows (here: as read back from the server) to a
				// file for the emulator.
				Survey saved = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;
				string surveyFile = Path.Combine(dir, "emulator.srv");
				File.WriteAllText(surveyFile, saved.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				Assert.True(UILogic.IsLoggedin);
				Assert.Equal(user.UserID, Clients.UserID);
				Assert.Equal(user.OrgID, Clients.OrgID);

				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				ObneVan engine = UILogic.Instance.ObneVan;
				Pump(() => engine.FirstQuesInCurrPage != null && ShowsText(form, "Which brand?"));

				Assert.Equal(surveyID, engine.Survey.ID);
				// A survey without script logic loads with no script error among the emulator's messages.
				Assert.DoesNotContain("OnLoad", form.Controls.Find("txtMessages", true)[0].Text);
				Assert.Equal("Which brand?", Shown(engine).LogicQuestion.mText);
				Assert.True(ShowsText(form, "Which brand?"));

				// Sent again (as the designer does after an edit), the survey starts over on the screen.
				engine.SetSubjectAnswerData(Shown(engine).mIdx, "Brand A", null, null);
				engine.UpdatePageIndex(IdxChangeEventArgs.CreateNextEventArgs(engine.CurrentPageIndex + 1));
				Assert.Equal("How many facings?", Shown(engine).LogicQuestion.mText);
				form.StartSurvey(load);
				Pump(() => engine.FirstQuesInCurrPage != null && ShowsText(form, "Which brand?"));
				Assert.Equal("Which brand?", Shown(engine).LogicQuestion.mText);
				Assert.Equal(0, engine.CurrentPageIndex);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// The client's syncs with the server: an interview kept on the device is uploaded, so the
		/// server counts it and the device no longer holds it to send; a survey assigned to the
		/// surveyor on the server arrives in the device's survey folder.
		/// </summary>
		[Fact]
		public void SyncUploadsResultsAndBringsAssignedSurveys()
		{
			string oldDir = Environment.CurrentDirectory;
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = MakeDataFolder();
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;

				// Logged in by the emulator, the client runs an interview of the survey to its end.
				form = new EmulatorForm();
				form.Init(connection);
				Assert.True(UILogic.Instance.SetCurrentSurvey(survey));
				ObneVan engine = UILogic.Instance.ObneVan;
				engine.PagingMode = ePagingMode.ForceToOneQuesInPage;
				engine.Reset(true, null, null);
				engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg());
				engine.SetSubjectAnswerData(Shown(engine).mIdx, "Brand A", null, null);
				engine.RecordCurrentSubjectAnswers(true, true, false, true);
				Assert.True(UILogic.Instance.HasResultsToUpload());

				Assert.True(UILogic.Instance.SyncResults(true));
				Assert.False(UILogic.Instance.HasResultsToUpload());
				SignIn(mServer.Password, out user);
				Assert.Equal(1, DBMain.Service.GetResultsCount(surveyID));

				Assert.DoesNotContain(UILogic.Instance.StoreSurveys, survey => survey.ID == surveyID);
				Assign(instanceID, user);
				Assert.True(UILogic.Instance.SyncSurveys(true));
				Assert.Contains(UILogic.Instance.StoreSurveys, survey => survey.ID == surveyID);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// An interview not yet uploaded stays on the device through Sync Surveys (whose package
		/// names no server results to replace), and the next Sync Results uploads it.
		/// </summary>
		[Fact]
		public void SyncSurveysKeepsAnInterviewNotYetUploaded()
		{
			string oldDir = Environment.CurrentDirectory;
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = MakeDataFolder();
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;

				form = new EmulatorForm();
				form.Init(connection);
				Assert.True(UILogic.Instance.SetCurrentSurvey(survey));
				ObneVan engine = UILogic.Instance.ObneVan;
				engine.PagingMode = ePagingMode.ForceToOneQuesInPage;
				engine.Reset(true, null, null);
				engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg());
				engine.SetSubjectAnswerData(Shown(engine).mIdx, "Brand A", null, null);
				engine.RecordCurrentSubjectAnswers(true, true, false, true);

				Assert.True(UILogic.Instance.SyncSurveys(true));
				Assert.Equal(1, ResultsDAL.DAL.GetSubjectsCount(true, surveyID, Guid.Empty, null, null, true));
				Assert.True(UILogic.Instance.SyncResults(true));
				SignIn(mServer.Password, out user);
				Assert.Equal(1, DBMain.Service.GetResultsCount(surveyID));
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// Quotas on the device: an interview submitted on the emulator's screen counts in the bucket
		/// its answers put it in; with the bucket's target (1) reached, the next interview that falls
		/// in it is cancelled and not kept.
		/// </summary>
		[Fact]
		public void AnInterviewCountsInItsQuotaAndAFullQuotaCancelsTheNext()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				// The designer's quota: shelves of more than 5 facings (question 2).
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;
				UserLogicCreator creator = new UserLogicCreator();
				creator.Create();
				BucketName big = survey.BucketNames.AddNew();
				big.BucketID = creator.AddBucket("Big shelves", "Answer(2) > 5", 1, "", true);
				big.Name = "Big shelves";
				string[] errors;
				SurveyLogic logic = creator.Save(out errors);
				survey.ULAssembly = logic.compiledAssembly;
				survey.ULClassName = logic.mainClassName;
				survey.DoNotPromptAnyMsgOnCancel = true;
				string surveyFile = Path.Combine(dir, "quota.srv");
				File.WriteAllText(surveyFile, survey.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				// The emulator's Quota Targets: the bucket's target is 1.
				BucketMgr.Manager.UpdateBucketTarget(new Dictionary<int, int> { { big.BucketID, 1 } });

				ToolStripItem next = ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["btnNext"];
				TextBoxBase messages = (TextBoxBase)form.Controls.Find("txtMessages", true)[0];
				string[] ends = { "Interview ended: OK", "Interview ended: Abort" };
				foreach (string end in ends)
				{
					Pump(() => ShowsText(form, "Which brand?"));
					Typed(form, "Brand A");
					next.PerformClick();
					Pump(() => ShowsText(form, "How many facings?"));
					Typed(form, "8");
					next.PerformClick();
					Pump(() => messages.Text.Contains(end));
					Assert.Contains(end, messages.Text);
					Assert.Equal(1, UILogic.GetBucketCount(surveyID, big.BucketID, -1));
					Assert.Equal(1, ResultsDAL.DAL.GetSubjectsCount(true, surveyID, Guid.Empty, null, null, null));
				}
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// A file attached in an interview run on the emulator's screen is kept with the submitted
		/// interview in the local store, and Sync Results uploads it with the result to the server.
		/// </summary>
		[Fact]
		public void AnInterviewsAttachmentIsKeptAndUploadedWithItsResult()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID, true).ID;
				string surveyFile = Path.Combine(dir, "attach.srv");
				File.WriteAllText(surveyFile, new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData.ToXmlString());
				string picture = Path.Combine(dir, "shelf.jpg");
				File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 });

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				ObneVan engine = UILogic.Instance.ObneVan;
				Pump(() => engine.FirstQuesInCurrPage != null && ShowsText(form, "Which brand?"));
				string error;
				Assert.True(engine.AttachFileToSubject(picture, true, "the shelf", "shelf.jpg", false, out error), error);

				// The interviewer answers and goes on past the last question: the interview is submitted.
				ToolStripItem next = ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["btnNext"];
				Typed(form, "Brand A");
				next.PerformClick();
				Pump(() => ShowsText(form, "How many facings?"));
				Typed(form, "4");
				next.PerformClick();
				Pump(() => ResultsDAL.DAL.GetAttachments().Rows.Count > 0);
				Assert.Equal(1, ResultsDAL.DAL.GetAttachments().Rows.Count);

				Assert.True(UILogic.Instance.SyncResults(true));
				Assert.Equal(0, ResultsDAL.DAL.GetAttachments().Rows.Count);
				SignIn(mServer.Password, out user);
				DBMainWire.ResultFilterWire filter = new DBMainWire.ResultFilterWire();
				filter.SurveyID = surveyID;
				DBMainWire.ResultAttachmentWireEx[] uploaded = DBMain.Service.GetResultAttachments(filter, false, null);
				Assert.Single(uploaded);
				Assert.Equal("shelf.jpg", uploaded[0].Name);
				Assert.Equal(File.ReadAllBytes(picture), uploaded[0].Data);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// A survey's logo as the designer's Logos... sets it (a Logo picture kept on the server) shows at the
		/// top of the emulator's screen: the client keeps it among its attachments and hands that file to the picture loader.
		/// </summary>
		[Fact]
		public void ASurveysLogoFromTheServerShowsOnTheScreen()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(StoreSurvey(out instanceID).ID).SurveyData;
				string picture = Path.Combine(dir, "logo.png");
				using (Bitmap bitmap = new Bitmap(120, 40))
				{
					bitmap.Save(picture, ImageFormat.Png);
				}
				SrvAttachHeader logo = SurveyToGo.Builder.Attachments.SrvAttachMgr.CreateNewMgr().CreateFromFile(survey.mName, picture, "Logo " + Guid.NewGuid().ToString("N"), eSurveyAttachmentType.Logo);
				survey.Attachments.Add(new Attachment(survey, logo, logo.Name, string.Empty));
				string surveyFile = Path.Combine(dir, "logo.srv");
				File.WriteAllText(surveyFile, survey.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				Pump(() => ShowsText(form, "Which brand?"));
				Assert.Equal(40, Logo(form).Height);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		private static SurveyToGo.ControlLib.Pocket.ImageLogo Logo(Control inControl)
		{
			foreach (Control child in inControl.Controls)
			{
				SurveyToGo.ControlLib.Pocket.ImageLogo logo = child as SurveyToGo.ControlLib.Pocket.ImageLogo ?? Logo(child);
				if (logo != null)
				{
					return logo;
				}
			}
			return null;
		}

		/// <summary>Assigns an instance to the user, as the designer's assigning does.</summary>
		/// <summary>
		/// The client's survey sync (its package download) is listed by the client API as the
		/// surveyor's latest sync, with the survey it brought.
		/// </summary>
		[Fact]
		public void ASurveySyncIsListedAsTheSurveyorsLatestSync()
		{
			string oldDir = Environment.CurrentDirectory;
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = MakeDataFolder();
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Assign(instanceID, user);
				form = new EmulatorForm();
				form.Init(connection);
				Assert.True(UILogic.Instance.SyncSurveys(true));

				SurveyToGo.ClientAPI.APIProvider api = (SurveyToGo.ClientAPI.APIProvider)SurveyToGo.ClientAPI.APIProvider.GetAPI();
				api.UserName = mServer.UserName;
				api.Password = mServer.Password;
				api.Organization = mServer.Organization;
				api.URL = mServer.URLBase;
				api.Login("EmulatorTests");
				SurveyToGo.ClientInterface.ISurveyorSyncFilter filter = (SurveyToGo.ClientInterface.ISurveyorSyncFilter)api.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurveyorSync);
				filter.UserID = user.UserID;
				filter.LatestSync = true;
				SurveyToGo.ClientInterface.ISurveyorSyncs syncs = api.GetSurveyorsSync(filter);
				Assert.Equal(1, syncs.Count);
				Assert.Equal(user.UserID, syncs[0].UserId);
				Assert.True(syncs[0].Completed);
				Assert.Contains(surveyID.ToString(), syncs[0].SyncData);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		private void Assign(decimal inInstanceID, DBMainWire.User inUser)
		{
			Assigner.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			Assigner.Init(new AssignerWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), AssignerWire.eAuthClientType.STGCI, "EmulatorTests", "EmulatorTests");
			AssignerWire.SurveyorSubjectAssigningRecord record = new AssignerWire.SurveyorSubjectAssigningRecord();
			record.InstanceID = inInstanceID;
			record.OrgID = inUser.OrgID;
			record.GroupID = inUser.UserID;
			record.GroupName = inUser.UserName;
			record.IsUser = true;
			record.IsAssigned = true;
			record.SubjStoreID = record.SubSubjStoreID = "AnonymousStore";
			record.UserUnique = string.Empty;
			record.Quata = -1;
			record.Mode = 2;
			Assert.True(Assigner.Service.UpdateSurveyorSubjectAssigings(new[] { record }));
		}

		[DllImport("libX11")]
		private static extern IntPtr XOpenDisplay(string inName);
		[DllImport("libX11")]
		private static extern IntPtr XDefaultRootWindow(IntPtr inDisplay);
		[DllImport("libX11")]
		private static extern int XQueryTree(IntPtr inDisplay, IntPtr inWindow, out IntPtr outRoot, out IntPtr outParent, out IntPtr outChildren, out int outCount);
		[DllImport("libX11")]
		private static extern int XFetchName(IntPtr inDisplay, IntPtr inWindow, out IntPtr outName);
		[DllImport("libX11")]
		private static extern int XCloseDisplay(IntPtr inDisplay);

		/// <summary>Whether inWindow or a window under it has the title inName (a window's Text under Mono).</summary>
		private static bool HasWindowNamed(IntPtr inDisplay, IntPtr inWindow, string inName)
		{
			IntPtr root, parent, children, name;
			int count;
			if (XFetchName(inDisplay, inWindow, out name) != 0 && Marshal.PtrToStringAnsi(name) == inName)
			{
				return true;
			}
			XQueryTree(inDisplay, inWindow, out root, out parent, out children, out count);
			for (int i = 0; i < count; i++)
			{
				if (HasWindowNamed(inDisplay, Marshal.ReadIntPtr(children, i * IntPtr.Size), inName))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The designer's "run in emulator" (PreviewControlPC): under Mono the proxy finds no emulator
		/// window (window messages do not cross processes) and starts the emulator program placed in
		/// ..\Emulator beside the designer's folder, which opens the PC emulator's helper window, the one
		/// the proxy looks for.
		/// </summary>
		[Fact]
		public void TheDesignersProxyStartsTheEmulatorProgram()
		{
			string program = Path.Combine(Path.GetDirectoryName(typeof(SurveyToGo.Emulator.PCEmulatorProxy).Assembly.Location), "..", "Emulator", "EmulatorShell.PC.exe");
			Assert.True(File.Exists(program));
			// The designer is signed in: the connection data is its own. The emulator keeps its device's
			// data under the current folder, which it takes from the designer.
			DBMainWire.User user;
			SignIn(mServer.Password, out user);
			string oldDir = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "stg-proxy-" + Guid.NewGuid().ToString("N"))).FullName;
			SurveyToGo.Emulator.PCEmulatorProxy.Instance.Start(SurveyToGo.Client.PCEmulator.ConnectionMessageData.CreateFrom());
			Environment.CurrentDirectory = oldDir;
			try
			{
				Assert.True(Array.Exists(Directory.GetDirectories("/proc"), process =>
					File.Exists(Path.Combine(process, "cmdline")) && File.ReadAllText(Path.Combine(process, "cmdline")).Contains("EmulatorShell.PC.exe")));
				IntPtr display = XOpenDisplay(null);
				Pump(() => HasWindowNamed(display, XDefaultRootWindow(display), "STG_PCEMU_HELPER_WINDOW"));
				Assert.True(HasWindowNamed(display, XDefaultRootWindow(display), "STG_PCEMU_HELPER_WINDOW"));
				XCloseDisplay(display);
			}
			finally
			{
				SurveyToGo.Emulator.PCEmulatorProxy.Instance.Kill();
			}
		}

		[Fact]
		public void AWrongPasswordIsNotLoggedIn()
		{
			string oldDir = Environment.CurrentDirectory;
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = MakeDataFolder();
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password + "-wrong", out user);
				Assert.Null(user);

				form = new EmulatorForm();
				form.Init(connection);
				Assert.False(UILogic.IsLoggedin);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// Starts the stored survey on the emulator's screen with one more question after its two,
		/// answers those two, and waits for the added question (inText) to show.
		/// </summary>
		private static EmulatorForm ShowAddedQuestion(ConnectionMessageData inConnection, string inDir, eQuestionType inType, string inText, Action<Question> inSetUp)
		{
			decimal instanceID;
			Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(StoreSurvey(out instanceID).ID).SurveyData;
			Question question = survey.Questions.AddNew(inType);
			question.ID = survey.GetNextQuesID();
			question.ChapterID = survey.Questions[0].ChapterID;
			question.mText = inText;
			inSetUp(question);
			string surveyFile = Path.Combine(inDir, "added.srv");
			File.WriteAllText(surveyFile, survey.ToXmlString());

			EmulatorForm form = new EmulatorForm();
			form.Show();
			form.Init(inConnection);
			LoadSurveyData load = new LoadSurveyData();
			load.FullSurveyPath = surveyFile;
			load.InstanceId = instanceID;
			form.StartSurvey(load);
			ToolStripItem next = ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["btnNext"];
			Pump(() => ShowsText(form, "Which brand?"));
			Typed(form, "Brand A");
			next.PerformClick();
			Pump(() => ShowsText(form, "How many facings?"));
			Typed(form, "4");
			next.PerformClick();
			Pump(() => ShowsText(form, inText));
			return form;
		}

		private static T Find<T>(Control inControl) where T : Control
		{
			foreach (Control child in inControl.Controls)
			{
				T found = (child.Visible ? child as T : null) ?? Find<T>(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A question of several topics answered from drop-downs, with a comment link under each
		/// topic, where one topic is a heading (not selectable, so without a drop-down): it shows on
		/// the emulator's screen, and a choice made in a topic's drop-down is that topic's answer.
		/// </summary>
		[Fact]
		public void TopicDropDownsWithCommentsAndAHeadingTopicShow()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				form = ShowAddedQuestion(SignIn(mServer.Password, out user), dir, eQuestionType.eqtMultiTopics, "How full is each shelf?", question =>
				{
					question.RenderCombo = true;
					question.ShowAddComment = true;
					foreach (string text in new[] { "Main aisle", "Front shelf" })
					{
						Topic topic = question.Topics.AddNew();
						topic.ID = question.Topics.Count;
						topic.Index = question.Topics.Count - 1;
						topic.Text = text;
						topic.NotSelectable = text == "Main aisle";
					}
					foreach (string text in new[] { "Full", "Empty" })
					{
						Answer answer = question.Answers.AddNew();
						answer.ID = question.Answers.Count;
						answer.Index = question.Answers.Count - 1;
						answer.Text = text;
					}
				});
				ObneVan engine = UILogic.Instance.ObneVan;
				Assert.Equal("How full is each shelf?", Shown(engine).LogicQuestion.mText);
				Assert.True(ShowsText(form, "Front shelf"));

				ComboBox front = Find<ComboBox>(form);
				front.SelectedIndex = 1;
				Assert.Equal(new[] { -1, 2 }, Shown(engine).CurrSubjectAnswer.ChoicesIDs);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// A choice question shown as links: the "other" answer's link shows the box for the other
		/// answer's text under the links (the interview waits for it), and the text typed there is
		/// kept with the answer.
		/// </summary>
		[Fact]
		public void AnOtherLinkShowsTheBoxForItsText()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				form = ShowAddedQuestion(SignIn(mServer.Password, out user), dir, eQuestionType.eqtAmerican, "Who fills the shelf?", question =>
				{
					question.RenderAsLinks = true;
					foreach (string text in new[] { "The store", "Someone else" })
					{
						Answer answer = question.Answers.AddNew();
						answer.ID = question.Answers.Count;
						answer.Index = question.Answers.Count - 1;
						answer.Text = text;
						answer.IsOtherSpecify = text == "Someone else";
					}
				});
				ObneVan engine = UILogic.Instance.ObneVan;
				LinkLabel other = FindLink(form, "Someone else");
				Assert.NotNull(other);
				// The interviewer clicks the link.
				System.Reflection.MethodInfo click = typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				click.Invoke(other, new object[] { EventArgs.Empty });
				Application.DoEvents();

				Assert.Equal("Who fills the shelf?", Shown(engine).LogicQuestion.mText);
				TextBox box = Find<TextBox>(other.Parent);
				Assert.NotNull(box);
				Assert.True(box.Top >= other.Bottom);
				box.Text = "The supplier";
				Assert.Equal(2, Shown(engine).CurrSubjectAnswer.IDAnswer);
				Assert.Equal("The supplier", Shown(engine).CurrSubjectAnswer.AdditionalText);
				// Clicked again, the link keeps the text its box shows.
				click.Invoke(other, new object[] { EventArgs.Empty });
				Assert.Equal("The supplier", Shown(engine).CurrSubjectAnswer.AdditionalText);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		private static LinkLabel FindLink(Control inControl, string inText)
		{
			foreach (Control child in inControl.Controls)
			{
				LinkLabel link = (child.Visible && child is LinkLabel && child.Text.Contains(inText) ? (LinkLabel)child : null) ?? FindLink(child, inText);
				if (link != null)
				{
					return link;
				}
			}
			return null;
		}

		/// <summary>
		/// Sync Results' attachment upload ends when the server takes none of the attachments it is
		/// sent (those of a result it does not keep, e.g. one deleted there): they stay on the device
		/// for a later sync instead of being sent again and again.
		/// </summary>
		[Fact]
		public void AnAttachmentTheServerRefusesStaysOnTheDeviceAndTheUploadEnds()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID, true).ID;
				form = new EmulatorForm();
				form.Show();
				form.Init(connection);

				// A picture kept with interview 4242, uploaded as result 987654, which the server has not.
				string picture = Path.Combine(dir, "aisle.jpg");
				File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 });
				string error;
				MuMeHolder.MultiMedia.StartCollecting(0);
				Assert.True(MuMeHolder.MultiMedia.AddToCollection(picture, "aisle.jpg", "the aisle", 1, null, 0, -1, out error), error);
				MuMeHolder.MultiMedia.SaveCollection(4242, surveyID, false);
				Assert.True(MuMeHolder.MultiMedia.ChangeSubjectIDsAndMark(new[] { 4242 }, new[] { 987654 }));

				bool uploaded = false;
				Thread upload = new Thread(() => uploaded = UploadMgr.UploadSmallAttachments());
				upload.IsBackground = true;
				upload.Start();
				Assert.True(upload.Join(TimeSpan.FromSeconds(30)));
				Assert.True(uploaded);
				Assert.Single(MuMeHolder.MultiMedia.GetSmallMarkedPictures());
			}
			finally
			{
				MuMeHolder.MultiMedia.RemoveSubjectIDs(new[] { 987654 });
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// The emulator's Edit Quota Targets: a target the user empties is left as it was, and the
		/// other targets the user sets are kept.
		/// </summary>
		[Fact]
		public void QuotaTargetsKeepTheSetTargetsWhenOneIsEmptied()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;
				UserLogicCreator creator = new UserLogicCreator();
				creator.Create();
				BucketName big = survey.BucketNames.AddNew();
				big.BucketID = creator.AddBucket("Big shelves", "Answer(2) > 5", 1, "", true);
				big.Name = "Big shelves";
				BucketName small = survey.BucketNames.AddNew();
				small.BucketID = creator.AddBucket("Small shelves", "Answer(2) <= 5", 1, "", true);
				small.Name = "Small shelves";
				string[] errors;
				SurveyLogic logic = creator.Save(out errors);
				survey.ULAssembly = logic.compiledAssembly;
				survey.ULClassName = logic.mainClassName;
				string surveyFile = Path.Combine(dir, "targets.srv");
				File.WriteAllText(surveyFile, survey.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				Pump(() => ShowsText(form, "Which brand?"));
				int bigTarget = UILogic.Instance.ObneVan.Buckets.Cast<Bucket>().Single(b => b.BucketID == big.BucketID).CountTarget;

				// The user empties the big bucket's target, sets the small one's to 5 and presses OK;
				// anything else the dialog shows is closed.
				int ticks = 0;
				System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer();
				clicker.Interval = 100;
				clicker.Tick += delegate
				{
					ticks++;
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
					{
						if (dialog.Name == "QuotaTargetForm" && ticks == 3)
						{
							DataGridView grid = (DataGridView)dialog.Controls.Find("dataGridView1", true)[0];
							foreach (DataGridViewRow row in grid.Rows)
							{
								row.Cells["Target"].Value = (int)row.Cells["BucketID"].Value == big.BucketID ? (object)DBNull.Value : 5;
							}
							((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
						}
						else if (dialog.Name != "QuotaTargetForm" || ticks > 30)
						{
							dialog.Close();
						}
					}
				};
				clicker.Start();
				try
				{
					ToolStripMenuItem quotaTargets = form.MainMenuStrip.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>()
						.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == "menuQuotaTargets");
					quotaTargets.PerformClick();
				}
				finally
				{
					clicker.Stop();
					clicker.Dispose();
				}

				Dictionary<int, int> targets = new Dictionary<int, int>();
				foreach (Bucket bucket in UILogic.Instance.ObneVan.Buckets)
				{
					targets[bucket.BucketID] = bucket.CountTarget;
				}
				Assert.Equal(bigTarget, targets[big.BucketID]);
				Assert.Equal(5, targets[small.BucketID]);
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// The quota exceeded message the designer set for the survey is the one the interviewer is
		/// shown when a full quota cancels the interview, with the bucket's name in it.
		/// </summary>
		[Fact]
		public void AFullQuotaShowsTheSurveysQuotaMessage()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			EmulatorForm form = null;
			List<string> shown = new List<string>();
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
			closer.Interval = 100;
			closer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				{
					// Mono's message box draws its text itself and keeps it in msgbox_text.
					System.Reflection.FieldInfo text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					shown.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
					dialog.Close();
				}
			};
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;
				UserLogicCreator creator = new UserLogicCreator();
				creator.Create();
				BucketName big = survey.BucketNames.AddNew();
				big.BucketID = creator.AddBucket("Big shelves", "Answer(2) > 5", 1, "", true);
				big.Name = "Big shelves";
				string[] errors;
				SurveyLogic logic = creator.Save(out errors);
				survey.ULAssembly = logic.compiledAssembly;
				survey.ULClassName = logic.mainClassName;
				survey.SetSurveyUIText(eUIPartsSubType.EEQuotaExceeded, "Shelf quota {0} is full");
				string surveyFile = Path.Combine(dir, "quota-message.srv");
				File.WriteAllText(surveyFile, survey.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				BucketMgr.Manager.UpdateBucketTarget(new Dictionary<int, int> { { big.BucketID, 1 } });

				closer.Start();
				ToolStripItem next = ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["btnNext"];
				TextBoxBase messages = (TextBoxBase)form.Controls.Find("txtMessages", true)[0];
				foreach (string end in new[] { "Interview ended: OK", "Interview ended: Abort" })
				{
					Pump(() => ShowsText(form, "Which brand?"));
					Typed(form, "Brand A");
					next.PerformClick();
					Pump(() => ShowsText(form, "How many facings?"));
					Typed(form, "8");
					next.PerformClick();
					Pump(() => messages.Text.Contains(end));
					Assert.Contains(end, messages.Text);
				}
				Assert.Contains(shown, t => t.Contains("Shelf quota Big shelves is full"));
			}
			finally
			{
				closer.Stop();
				closer.Dispose();
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// A file monitor that a survey's script sets as the survey starts: a change to a watched file
		/// runs the script's OnFileMonitor on the emulator's screen thread, where its other script calls
		/// run, and not on the watcher's own thread beside them.
		/// </summary>
		[Fact]
		public void AScriptsFileMonitorRunsOnTheScreensThread()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = MakeDataFolder();
			string watched = Path.Combine(dir, "drop");
			Directory.CreateDirectory(watched);
			EmulatorForm form = null;
			try
			{
				Environment.CurrentDirectory = dir;
				DBMainWire.User user;
				ConnectionMessageData connection = SignIn(mServer.Password, out user);
				decimal instanceID;
				Guid surveyID = StoreSurvey(out instanceID).ID;
				Survey survey = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData;
				UserLogicCreator creator = new UserLogicCreator();
				creator.Create();
				Assert.True(creator.SetSurveyInitCode("FileMonitors.SetMonitor(\"drop\", @\"" + watched + "\", \"*.txt\");", false));
				Assert.True(creator.SetSurveyBlockCode("public override void OnFileMonitor(string inKey, string inFilePath, string inName, string inOldPath, string inOldName, FileChangeTypes inChangeType) " +
					"{ System.AppDomain.CurrentDomain.SetData(\"stg-monitor-thread\", System.Threading.Thread.CurrentThread.ManagedThreadId); }", false));
				string[] errors;
				SurveyLogic logic = creator.Save(out errors);
				survey.ULAssembly = logic.compiledAssembly;
				survey.ULClassName = logic.mainClassName;
				string surveyFile = Path.Combine(dir, "watched.srv");
				File.WriteAllText(surveyFile, survey.ToXmlString());

				form = new EmulatorForm();
				form.Show();
				form.Init(connection);
				LoadSurveyData load = new LoadSurveyData();
				load.FullSurveyPath = surveyFile;
				load.InstanceId = instanceID;
				form.StartSurvey(load);
				Pump(() => ShowsText(form, "Which brand?"));
				File.WriteAllText(Path.Combine(watched, "order.txt"), "1");
				Pump(() => AppDomain.CurrentDomain.GetData("stg-monitor-thread") != null);
				UILogic.Instance.ObneVan.FileMonitors.RemoveMonitor("drop");
				Assert.Equal(Thread.CurrentThread.ManagedThreadId, AppDomain.CurrentDomain.GetData("stg-monitor-thread"));
			}
			finally
			{
				if (form != null)
				{
					form.Dispose();
				}
				Environment.CurrentDirectory = oldDir;
			}
		}
	}
}
