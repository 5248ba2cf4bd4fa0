/*
 * Drives the results export wizard from a timer, as a user would, and checks the workbook it
 * writes. StoreSurveyWithResults puts a three-question survey, its instance and two interviews on
 * the server. The test then starts the wizard modally. While that dialog is up, each timer tick
 * calls Act, which closes message boxes and hands each new wizard page to Answer once. Answer
 * fills the page's field from mTargetFile or mSaveSettings, records the page in mPages and clicks
 * Next or Finish. The test then compares the recorded pages and messages, the wizard's out values,
 * the sheet's cells and whether the settings cache file exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorbenix.UILib.Wizard;
using SPSGWrap;
using SurveyToGo.ExportWizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.RegistryServices;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 016's export wizard as the designer opens it on a survey of the server stand-in
	/// (ExportWizardHelper.StartUIExport), driven as a user drives it: Next through the action,
	/// survey and provider pages, the Excel provider picked, Next through the results options, a
	/// file name typed and Finish; the export runs behind the progress form and the file is read
	/// back through 034.
	/// </summary>
	[Collection("WinForms")]
	public class ExportWizardTests : IClassFixture<ServerFixture>, IDisposable
	{
		/// <summary>
		/// Display text of the provider: Answer matches list items against it, and the test expects
		/// it back as providerName.
		/// </summary>
		private const string kExcelProvider = "Microsoft Excel Provider";

		private readonly ServerFixture mServer;
		private readonly string mFolder;
		/// <summary>
		/// A Forms timer, so Tick runs on the message loop that the modal wizard keeps pumping;
		/// every 100 ms it calls Act.
		/// </summary>
		private readonly Timer mUser = new Timer();
		/// <summary>
		/// Started just before the wizard opens; after 90 seconds Act closes every modal form, so a
		/// stuck page ends the test instead of hanging it.
		/// </summary>
		private readonly Stopwatch mClock = new Stopwatch();
		/// <summary>
		/// One entry per page clicked, as "type: header [button text]", compared in order against
		/// the five expected pages.
		/// </summary>
		private readonly List<string> mPages = new List<string>();
		/// <summary>
		/// Text of each message box that was closed, or "timeout"; on failure both lists go into
		/// the assert message.
		/// </summary>
		private readonly List<string> mMessages = new List<string>();
		/// <summary>
		/// Last page clicked. A page stays on screen until the next one replaces it, and this keeps
		/// later ticks from clicking it again.
		/// </summary>
		private WizPage mDone;
		private string mTargetFile;
		private bool mSaveSettings;
		/// <summary>
		/// An exception from Act is kept here rather than thrown out of the tick, and the test
		/// asserts it is null once the wizard returns.
		/// </summary>
		private Exception mFailure;

		public ExportWizardTests(ServerFixture inServer)
		{
			mServer = inServer;
			// A unique folder per test instance, so the two theory cases never share a target
			// file.
			mFolder = Path.Combine(Path.GetTempPath(), "stg-exportwizard-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mFolder);
			mUser.Interval = 100;
			mUser.Tick += delegate
			{
				try
				{
					Act();
				}
				catch (Exception e)
				{
					mFailure = e;
					// Closing the modal forms makes StartUIExport return, so the test reaches its
					// asserts instead of waiting.
					CloseAll();
				}
			};
		}

		public void Dispose()
		{
			mUser.Stop();
			mUser.Dispose();
			try
			{
				// A leftover file that cannot be deleted raises IOException, which is ignored so
				// cleanup never fails the test.
				Directory.Delete(mFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Depth-first walk that yields the root, then every descendant, so pages, buttons and
		/// fields are found at any depth.
		/// </summary>
		private static IEnumerable<Control> All(Control inRoot)
		{
			yield return inRoot;
			foreach (Control child in inRoot.Controls)
				foreach (Control c in All(child))
					yield return c;
		}

		private static void CloseAll()
		{
			// ToArray copies the list first, because closing a form changes Application.OpenForms
			// during enumeration.
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				form.Close();
		}

		/// <summary>
		/// One look at the screen: a message box is noted and closed, the progress form is left to
		/// run, and the page the wizard shows gets the user's answer once (when it is ready for it).
		/// </summary>
		private void Act()
		{
			if (mClock.Elapsed.TotalSeconds > 90)
			{
				mMessages.Add("timeout");
				CloseAll();
				return;
			}
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
			{
				if (dialog is ExportWizardForm)
				{
					// The wizard shows one page at a time. Null means no page yet, and
					// SingleOrDefault throws if two are found.
					WizPage page = All(dialog).OfType<WizPage>().SingleOrDefault();
					if (page != null && page != mDone)
						Answer(dialog, page);
				}
				else if (!(dialog is ExportProgressForm))
				{
					// Mono's message box draws its text itself and keeps it in msgbox_text.
					FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// When the message-box field is absent, the text of every control in the
					// dialog is joined instead.
					mMessages.Add(dialog.Text + ": " + (text != null ? text.GetValue(dialog) : string.Join(" ", All(dialog).Select(c => c.Text))));
					dialog.Close();
				}
			}
		}

		private void Answer(Form inWizard, WizPage inPage)
		{
			// Finish replaces Next on the last page; Single throws if neither label or both are
			// present.
			Button next = All(inWizard).OfType<Button>().Single(b => b.Text == "&Next >" || b.Text == "&Finish");
			if (inPage is WPageSelectProvider)
			{
				ListView providers = All(inPage).OfType<ListView>().Single();
				ListViewItem excel = providers.Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == kExcelProvider);
				// The list may not be filled yet; returning without a click lets a later tick try
				// again.
				if (excel == null)
					return;
				excel.Focused = true;
				excel.Selected = true;
			}
			else if (inPage is WPageFileSelect)
			{
				All(inPage).OfType<TextBox>().Single(b => b.Name == "textBoxDestFile").Text = mTargetFile;
			}
			else if (inPage is WPageSelectSurvey)
			{
				All(inPage).OfType<CheckBox>().Single(b => b.Name == "checkSaveSettings").Checked = mSaveSettings;
			}
			else if (inPage is WPageSelectAction)
			{
				// The test only checks that Export Results is already chosen; it never sets it.
				Assert.True(All(inPage).OfType<RadioButton>().Single(r => r.Text == "Export Results").Checked);
			}
			// The survey page enables Next once the survey is located and selected.
			if (!next.Enabled)
				return;
			// Example: "WPageSelectSurvey: Select Survey: [&Next >]". Header carries its own
			// colon, except on the results options page.
			mPages.Add(inPage.GetType().Name + ": " + inPage.Header + " [" + next.Text + "]");
			mDone = inPage;
			next.PerformClick();
		}

		/// <summary>
		/// Stores a survey (a brand choice coded 10/20/30, a count and a remark) with its instance
		/// on the server stand-in, as the designer does through 039, and uploads two interviews.
		/// </summary>
		private Guid StoreSurveyWithResults()
		{
			// Points the client at the fixture's server URL and logs in as the fixture's user
			// before anything is stored.
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), DBMainWire.eAuthClientType.Login, "ExportWizardTests", "ExportWizardTests");
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			WSStore store = new WSStore(new DBMain(), new Assigner());
			ISurveyStoreSurvey stored = store.CreateNewFolder("Wizard " + Guid.NewGuid().ToString("N")).CreateNewSurvey("Shelf check");

			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			survey.UpdateChapterIndices();
			Question[] questions = new Question[3];
			// Each row holds a question's text and variable name; the variable names become the
			// sheet columns the test reads.
			string[,] kinds = { { "Which brand?", "BRAND" }, { "How many facings?", "FACINGS" }, { "Remarks", "REMARKS" } };
			eQuestionType[] types = { eQuestionType.eqtAmerican, eQuestionType.eqtNumeric, eQuestionType.eqtFreeText };
			for (int q = 0; q < 3; q++)
			{
				questions[q] = survey.Questions.AddNew(types[q]);
				questions[q].ID = survey.GetNextQuesID();
				questions[q].ChapterID = intro.ID;
				questions[q].mText = kinds[q, 0];
				questions[q].VariableName = kinds[q, 1];
			}
			foreach (string text in new string[] { "Alpha", "Beta", "Gamma" })
			{
				Answer answer = questions[0].Answers.AddNew();
				answer.ID = questions[0].Answers.Count;
				answer.Index = questions[0].Answers.Count - 1;
				answer.Text = text;
				// Count is read after AddNew, so Alpha, Beta and Gamma get IDs 1, 2, 3, indexes 0,
				// 1, 2 and codings 10, 20, 30.
				answer.Coding = questions[0].Answers.Count * 10;
			}
			stored.SurveyData = survey;

			Instance instance = new Instance(survey);
			WSStoreInstance instanceStore = (WSStoreInstance)stored.CreateNewInstance(instance.InstanceName);
			instance.SurveyID = survey.ID;
			instance.TimeCreated = DateTime.Now;
			instance.Active = true;
			instance.SetActiveOn(eClientTypes.All, true);
			DataSet instanceData = new DataSet();
			Instances instances = new Instances();
			instances.Add(instance);
			instances.SaveToDataSet(ref instanceData);
			instanceStore.Data = instanceData;

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// Each row is the subject name, then the answers to the three questions. Brands "2"
			// and "3" are answer IDs, so the sheet shows codings 20 and 30.
			string[,] answers = { { "Shop A", "2", "12", "Clean shelf" }, { "Shop B", "3", "4", "Empty" } };
			for (int i = 0; i < 2; i++)
			{
				Subject subject = new Subject(i + 1, survey.ID, surveyor.ID);
				subject.mName = answers[i, 0];
				subject.Completed = true;
				subject.SubmitTime = DateTime.Now;
				subject.Status = eSubjectStatus.PendingReview;
				for (int q = 0; q < questions.Length; q++)
					subject.SubjectAnswers.AddNew().Init(questions[q].ID, i + 1, answers[i, q + 1], "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet results = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref results);
			subjects.SaveToDataSet(ref results);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// The test requires AddResults to return two entries for the two uploaded interviews.
			Assert.Equal(2, ((WSStoreResult)stored.Result).AddResults(results, execute).Length);
			return stored.ID;
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void TheWizardExportsTheSurveysResultsToTheExcelFileTheUserNames(bool inSaveSettings)
		{
			Guid surveyID = StoreSurveyWithResults();
			mSaveSettings = inSaveSettings;
			Assert.True(ExportHelper.Init(mServer.UserName, mServer.Password, mServer.Organization, false, false, mServer.URLBase, null, null, null, null, true, 100));
			mTargetFile = Path.Combine(mFolder, "wizard-results.xls");
			// The wizard's per-survey settings cache, named by survey ID; its presence is asserted
			// and it is removed at the end.
			string cachedSettings = Path.Combine(RegServices.GetCommonStoringPath(eCommonPaths.ExportCache), surveyID + ".xml");
			int exportType;
			Survey exported;
			string providerName;

			mClock.Start();
			mUser.Start();
			// Blocks until the wizard closes; every user action happens in timer ticks during this
			// call.
			bool done = ExportWizardHelper.StartUIExport(null, false, surveyID, out exportType, out exported, out providerName);
			mUser.Stop();

			Assert.Null(mFailure);
			// On failure, the message lists the pages passed and the messages seen.
			Assert.True(done, string.Join(" | ", mPages.Concat(mMessages)));
			Assert.Equal(new string[]
			{
				"WPageSelectAction: Choose Operation: [&Next >]",
				"WPageSelectSurvey: Select Survey: [&Next >]",
				"WPageSelectProvider: Choose Provider: [&Next >]",
				"ResultsOptionsPage: Results Options [&Next >]",
				"WPageFileSelect: Select a destination file: [&Finish]",
			}, mPages.ToArray());
			Assert.Equal(new string[] { "Export Wizard: Export Succeeded!" }, mMessages.ToArray());
			Assert.Equal((int)ExportTypes.eetResult, exportType);
			Assert.Equal(surveyID, exported.ID);
			Assert.Equal(kExcelProvider, providerName);

			DataTable sheet = WorkbookWrap.ReadAsDataSet(mTargetFile, true).Tables[0];
			Assert.Equal(2, sheet.Rows.Count);
			// BRAND holds codings, not answer text: Beta gives "20" and Gamma gives "30".
			Assert.Equal(new string[] { "20", "30" }, new string[] { (string)sheet.Rows[0]["BRAND"], (string)sheet.Rows[1]["BRAND"] });
			Assert.Equal(new string[] { "12", "4" }, new string[] { (string)sheet.Rows[0]["FACINGS"], (string)sheet.Rows[1]["FACINGS"] });
			Assert.Equal(new string[] { "Clean shelf", "Empty" }, new string[] { (string)sheet.Rows[0]["REMARKS"], (string)sheet.Rows[1]["REMARKS"] });
			Assert.Equal("Ann", (string)sheet.Rows[0]["Srvyr"]);
			Assert.Equal("Shop B", (string)sheet.Rows[1]["SbjNam"]);

			// A results export keeps its settings for the survey's next export, unless the user
			// unticked Save Settings.
			Assert.Equal(inSaveSettings, File.Exists(cachedSettings));
			// Deleted so the other theory case starts without cached settings.
			File.Delete(cachedSettings);
		}
	}
}
