/*
 * Drives the operator console's billing, usage and payment views through its real forms while
 * logged in to the server. It reads back what they show from grids, list views, labels and private
 * fields. Interviews are uploaded first through the API provider, the SO services and the results
 * store, each under its own client, project and survey, and checks filter by survey name where the
 * organisation's data is shared. Each test opens the console with Program.Login, expands tree
 * nodes, shows a node's tab and pumps the message loop before reading the tab's control. Payment
 * tests first turn the payments feature on directly in the server's database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATRA;
using Mono.Data.Sqlite;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.UI;
using STG.CommonControls.UI;
using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.Storing.WebService;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The console's account, usage and payment views against the server stand-ins.</summary>
	public class ConsoleBillingTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ConsoleBillingTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private ALVATRAProvider Provider()
		{
			// Every field is set on each call, so changes a test makes to the returned provider
			// afterwards are overwritten the next time it is asked for.
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			return provider;
		}

		/// <summary>A survey of a client's project with inCount interviews uploaded to it; its ID.</summary>
		private Guid UploadInterviews(string inSurveyName, int inCount)
		{
			int[] subjectIDs;
			return UploadInterviews(inSurveyName, inCount, out subjectIDs);
		}

		private Guid UploadInterviews(string inSurveyName, int inCount, out int[] outSubjectIDs, string inSurveyorUserID = "ann")
		{
			// Logs in, points StaticUtils at this provider and its STGAPI, and then creates a
			// client named "Acme " plus the survey name and a project "Audits" under it. It also
			// creates a survey in a new folder and attaches it to the project.
			ALVATRAProvider provider = Provider();
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleBillingTests", out error, out failed), error);
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (APIProvider)provider.STGAPI;
			// The SO service is created after the static provider and API are set.
			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Acme " + inSurveyName, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			Assert.True(service.InsertProject(Guid.NewGuid(), "Audits", new string[0], "", "", clientID, 0, "", 0, out project, out error), error);
			ISurvey survey = StaticUtils.STGAPI.RootFolder.CreateFolder("Billing " + Guid.NewGuid().ToString("N")).CreateSurvey(inSurveyName);
			provider.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { survey.ID }, out error);

			Surveyors surveyors = new Surveyors();
			// The surveyor's user ID defaults to "ann". Passing a real user's ID ties the uploaded
			// results to that user, which the custom payment test needs.
			Surveyor surveyor = new Surveyor("Ann", "", inSurveyorUserID);
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			Subjects subjects = new Subjects();
			// Subjects are numbered 1 to inCount locally, and the server's own IDs come back from
			// AddResults through outSubjectIDs.
			for (int i = 1; i <= inCount; i++)
			{
				Subject subject = new Subject(i, survey.ID, surveyor.ID);
				subject.Completed = true;
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			outSubjectIDs = ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(data, execute);
			// One server ID per subject is required, or the upload only partly succeeded.
			Assert.Equal(inCount, outSubjectIDs.Length);
			return survey.ID;
		}

		/// <summary>Starts the console as Program does and opens the tab of the account node's report of type T.</summary>
		private static Control OpenAccountReport<T>(OCMainForm inForm) where T : SnappyNode
		{
			// Expands the organisation root and its only billing node, then shows the tab of its
			// only child of type T. Single throws unless exactly one such node exists.
			OrganizationNode root = (OrganizationNode)inForm.Tree.RootNode;
			root.Expand();
			BillingNode billing = root.Nodes.OfType<BillingNode>().Single();
			billing.Expand();
			billing.Nodes.OfType<T>().Single().ShowCustomTab();
			// Pending UI work is processed before the selected tab is read. The tab's Tag holds
			// the report's control.
			Application.DoEvents();
			return (Control)FindTabs(inForm).SelectedTab.Tag;
		}

		private static TabControl FindTabs(Control inControl)
		{
			// A depth-first search of the child controls returns the first TabControl found, or
			// null when there is none.
			foreach (Control child in inControl.Controls)
			{
				TabControl found = child as TabControl ?? FindTabs(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void TheMonthlyUsageSummaryCountsTheMonthsUploadedInterviewsUnderTheirProject()
		{
			// Three completed interviews this month, under project Audits and client "Acme Store
			// visit".
			UploadInterviews("Store visit", 3);
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				MonthlyUsageReport report = Assert.IsType<MonthlyUsageReport>(OpenAccountReport<MonthlyReport>(form));
				// The report's rows as its Excel export writes them: one a result, under the survey's project and client.
				DataTable rows = (DataTable)typeof(MonthlyUsageReport).GetField("mExportData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
				// Filtering by survey name keeps interviews that other tests uploaded to the same
				// organisation out of the count.
				DataRow[] visits = rows.Select("SurveyName = 'Store visit'");
				Assert.Equal(3, visits.Length);
				// Each row counts one result, shown as the string "1".
				Assert.All(visits, r => Assert.Equal(new object[] { "1", "Audits", "Acme Store visit" }, new[] { r["Results"], r["ProjectName"], r["ClientName"] }));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TheUsageByPeriodReportListsTheInterviewsUsedPerSurvey()
		{
			UploadInterviews("Shelf check", 2);
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				Control report = OpenAccountReport<EVVAVEL.OperatorConsole.UI.UsageByPeriodReport>(form);
				DataGridView grid = report.Controls.Find("dataGridView1", true).OfType<DataGridView>().First();
				// Cell values are compared as strings. Exactly one row must carry this survey's
				// name.
				DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => "Shelf check".Equals(r.Cells["Survey name"].Value));
				Assert.Equal("2", row.Cells["Interviews used"].Value);
				Assert.Equal("Audits", row.Cells["Project name"].Value);
				Assert.False(grid.Columns["ProjectID"].Visible);
				// This month's balances: none before it, then a debit of one a listed interview; after it, the same.
				int used = grid.Rows.Cast<DataGridViewRow>().Sum(r => int.Parse((string)r.Cells["Interviews used"].Value));
				Func<string> balances = () => string.Join("/", new[] { "lblBalanceStart", "lblBalanceEnd", "lblBalanceCurr" }.Select(n => report.Controls.Find(n, true)[0].Text));
				Assert.Equal("0/" + -used + "/" + -used, balances());
				// Both pickers are moved to next month, the end first, and the report is shown
				// again. Next month has no usage, so start, end and current balances all equal the
				// debit so far.
				foreach (string picker in new[] { "dtpEnd", "dtpStart" })
					((DateTimePicker)report.Controls.Find(picker, true)[0]).Value = DateTime.Today.AddMonths(1);
				((Button)report.Controls.Find("btnShow", true)[0]).PerformClick();
				Assert.Empty(grid.Rows.Cast<DataGridViewRow>());
				Assert.Equal(-used + "/" + -used + "/" + -used, balances());
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>The rows of an Ongoing Usage pane: action, debit and comment each.</summary>
		private static string[] UsageRows(Control inPane, string inSurveyName)
		{
			// Keeps the items whose fifth column ends with the survey name and joins their second,
			// fourth and fifth columns with slashes, giving for example "Used/1/Result uploaded:
			// Ongoing visit".
			ListView list = inPane.Controls.OfType<ListView>().Single();
			return list.Items.Cast<ListViewItem>().Where(i => i.SubItems[4].Text.EndsWith(inSurveyName))
				.Select(i => i.SubItems[1].Text + "/" + i.SubItems[3].Text + "/" + i.SubItems[4].Text).ToArray();
		}

		[Fact]
		public void TheOngoingUsageListsEachUploadedInterviewAlsoToTheManagingOrganisation()
		{
			UploadInterviews("Ongoing visit", 2);
			// Two interviews give two lines, each a debit of 1.
			string[] expected = { "Used/1/Result uploaded: Ongoing visit", "Used/1/Result uploaded: Ongoing visit" };
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				Assert.Equal(expected, UsageRows(Assert.IsType<BillingRightPaneControl>(OpenAccountReport<UsageReport>(form)), "Ongoing visit"));
				// No SMS is sent: the SMS usage summary has its month column and no month.
				DataGridView sms = (DataGridView)OpenAccountReport<SMSUsageReport>(form).Controls[0];
				Assert.True(sms.Columns.Contains("CreationMonth"));
				Assert.Empty(sms.Rows.Cast<DataGridViewRow>());
			}
			finally
			{
				form.Close();
			}

			// The administrator of the organisation that manages this one sees its usage under it.
			System.Xml.XmlDocument settings = new System.Xml.XmlDocument();
			// The managing organisation's name and login are read from the server's settings file,
			// which sits beside the test assembly.
			settings.Load(Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "server", "site", "STGServer.settings.xml"));
			System.Xml.XmlElement manager = (System.Xml.XmlElement)settings.SelectSingleNode("/STGServer/ManagingOrganization");
			ALVATRAProvider provider = Provider();
			provider.Organization = manager.GetAttribute("Name");
			provider.UserName = manager.GetAttribute("User");
			provider.Password = manager.GetAttribute("Password");
			form = Program.Login(provider);
			form.Show();
			try
			{
				OrganizationNode root = (OrganizationNode)form.Tree.RootNode;
				root.Expand();
				ManagedOrgsMainNode managed = root.Nodes.OfType<ManagedOrgsMainNode>().Single();
				managed.Expand();
				// The managed organisation's node is picked by the fixture's organisation name.
				managed.Nodes.OfType<ManagedOrgsNode>().Single(n => n.Text == mServer.Organization).ShowCustomTab();
				Application.DoEvents();
				Control usage = (Control)FindTabs(form).SelectedTab.Tag;
				Assert.Equal(expected, UsageRows(usage, "Ongoing visit"));
				// The newest line's running balance is the account's balance: a debit of one for each interview listed.
				ListViewItem[] lines = usage.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().ToArray();
				// The first line is the newest, and its running balance is in the sixth column.
				// With four lines the balance is -4.
				Assert.Equal((-lines.Length).ToString(), lines[0].SubItems[5].Text);
				// The balance label is looked for one level down, inside the pane's child
				// controls.
				Assert.Contains("Balance: " + -lines.Length, usage.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Label>()).Select(l => l.Text));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>The organisation's managing organisation turns its Surveyor Payments feature (11) on.</summary>
		private void TurnPaymentsOn()
		{
			// Writes directly to the server's SQLite file. It creates OrgFeatures if needed and
			// marks feature 11 accessible for every organisation in Orgs, with an empty ExtRefNum.
			// Because INSERT OR REPLACE works on the primary key, repeated calls leave one row per
			// organisation.
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(mServer.DataFolder, "STGServer.db")))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand("CREATE TABLE IF NOT EXISTS OrgFeatures (OrgID TEXT NOT NULL, ExtRefNum TEXT NOT NULL, FeatureID INTEGER NOT NULL, " +
					"Accessible INTEGER NOT NULL, PRIMARY KEY (OrgID, ExtRefNum, FeatureID)); INSERT OR REPLACE INTO OrgFeatures SELECT OrgID, '', 11, 1 FROM Orgs", connection))
					command.ExecuteNonQuery();
			}
		}

		/// <summary>The views of the Payments node's entries, each opened in its tab.</summary>
		private static Control[] OpenPaymentViews(OCMainForm inForm)
		{
			OrganizationNode root = (OrganizationNode)inForm.Tree.RootNode;
			root.Expand();
			// Each child of the single Payments node is shown in turn. The result lists each tab's
			// inner view in node order.
			PaymentMainNode payments = root.Nodes.OfType<PaymentMainNode>().Single();
			payments.Expand();
			return payments.Nodes.Cast<SnappyNode>().Select(node =>
			{
				node.ShowCustomTab();
				Application.DoEvents();
				return ((Control)FindTabs(inForm).SelectedTab.Tag).Controls[0];
			}).ToArray();
		}

		private static T Find<T>(Control inParent, string inName) where T : Control
		{
			// Searches all descendants, and Single throws unless exactly one control of that name
			// and type exists.
			return inParent.Controls.Find(inName, true).OfType<T>().Single();
		}

		/// <summary>Brings the tab of a view to the front, as a click on it does; the view.</summary>
		private static T Front<T>(OCMainForm inForm, Control inView) where T : Control
		{
			// The tab is chosen by matching the first child of its content to the view. This
			// matters because OpenPaymentViews leaves only the last view in front.
			TabControl tabs = FindTabs(inForm);
			tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(tab => ((Control)tab.Tag).Controls[0] == inView);
			Application.DoEvents();
			return (T)inView;
		}

		private static Button ButtonText(Control inParent, string inText)
		{
			// A depth-first search by caption returns the first Button whose text matches, or
			// null.
			foreach (Control child in inParent.Controls)
			{
				Button found = child is Button && child.Text == inText ? (Button)child : ButtonText(child, inText);
				if (found != null)
					return found;
			}
			return null;
		}

		private static object Field(object inControl, string inName)
		{
			// Reads a non-public instance field declared on the control's own runtime type.
			return inControl.GetType().GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inControl);
		}

		[Fact]
		public void ThePaymentsNodeOpensThePaymentSchemesThePaymentEntryAndTheMonthlyPaymentsReport()
		{
			TurnPaymentsOn();
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				Type[] shown = OpenPaymentViews(form).Select(view => view.GetType()).ToArray();
				// Both the types and the order of the entries under the Payments node are checked.
				Assert.Equal(new[] { typeof(PaymentInfoEditor), typeof(AddPaymentData), typeof(PaymentsUI.MonthlyPaymentsForOrgPerUserReportControl) }, shown);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void APaymentSchemeSavedInTheEditorIsListedByTheServerUntilItIsRemoved()
		{
			TurnPaymentsOn();
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				PaymentInfoEditor editor = Front<PaymentInfoEditor>(form, OpenPaymentViews(form)[0]);
				ButtonText(editor, "New").PerformClick();
				// The new scheme's values are set on the details control held in the editor's
				// private mControl field.
				PaymentInfoDetailsControl details = (PaymentInfoDetailsControl)Field(editor, "mControl");
				details.PaymentInfoName = "Evening shift";
				details.BasePay = 12.5m;
				string name = null;
				// Every dialog the save opens is closed by the callback, and the strings returned
				// are searched for the save message.
				List<string> seen = Designer.Answering(() => Find<Button>(editor, "btnSave").PerformClick(), dialog => { dialog.Close(); return true; });
				Assert.Contains("Payment template successfully saved.", string.Join("|", seen));
				string error;
				// The server is asked directly, so the check does not depend on the editor's own
				// list.
				Assert.Equal(12.5m, StaticUtils.STGAPI.PaymentsMgr.GetOrgPaymentInfos(out error).Single(i => i.PaymentInfoName == "Evening shift").BasePay);

				// The delete confirmation is answered Yes, and its title is kept for the check.
				Designer.Answering(() => ButtonText(editor, "Remove").PerformClick(),
					dialog => { name = dialog.Text; dialog.DialogResult = DialogResult.Yes; return true; });
				Assert.Equal("Deleting Payment Program", name);
				Assert.DoesNotContain(StaticUtils.STGAPI.PaymentsMgr.GetOrgPaymentInfos(out error), i => i.PaymentInfoName == "Evening shift");
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ASurveysNewSchemeIsAttachedToItAndItsPaymentsReportPaysEachResultByIt()
		{
			UploadInterviews("Price check", 2);
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				// The path runs Clients, the client, Projects, the project, Surveys, with each
				// node expanded before its children are searched.
				TreeNode surveys = form.Tree.RootNode;
				foreach (string text in new[] { "Clients", "Acme Price check", "Projects", "Audits", "Surveys" })
				{
					surveys.Expand();
					surveys = surveys.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
				}
				surveys.Expand();
				// Surveys sit one level further down under grouping nodes. Each grouping node is
				// expanded and its SurveyNode children are collected, and exactly one is expected.
				SurveyNode survey = surveys.Nodes.Cast<TreeNode>().SelectMany(mode => { mode.Expand(); return mode.Nodes.OfType<SurveyNode>(); }).Single();
				// A verb is run by its display name, looked up among the node's verbs.
				Action<string> verb = name => survey.DoVerb(survey.GetVerbs().First(v => v.Name == name).ID);

				// A scheme of 10 a result, a 10% bonus and 2 for travel, made from the survey and attached to it.
				Designer.Answering(() => verb("New Payment Scheme..."), dialog =>
				{
					PaymentInfoDetailsControl details = Find<PaymentInfoDetailsControl>(dialog, "uclPaymentInfo");
					details.PaymentInfoName = "Per visit";
					details.BasePay = 10m;
					details.BonusType = SurveyToGo.ClientInterface.ePaymentInfoBonusType.Percentage;
					details.BonusValue = 10m;
					details.TravelValue = 2m;
					// The Add click is posted with BeginInvoke, so the callback returns first and
					// the click runs from the dialog's message loop.
					dialog.BeginInvoke((Action)Find<Button>(dialog, "btnAdd").PerformClick);
					return true;
				});
				string attached = null;
				Designer.Answering(() => verb("Payment Scheme..."), dialog =>
				{
					attached = Find<PaymentInfoBrowser>(dialog, "uclPaymentInfoBrowser").SelectedPaymentInfo.PaymentInfoName;
					dialog.Close();
					return true;
				});
				Assert.Equal("Per visit", attached);

				verb("Payments Report...");
				Application.DoEvents();
				PaymentsUI.PaymentsForSurveyPerUserReportControl report = (PaymentsUI.PaymentsForSurveyPerUserReportControl)((Control)FindTabs(form).SelectedTab.Tag).Controls[0];
				SurveyToGo.ClientInterface.IPaymentDataReport[] rows = (SurveyToGo.ClientInterface.IPaymentDataReport[])Field(report, "mExportData");
				Assert.Equal(2, rows.Length);
				// Each result is paid a base of 10, a bonus of 10% of 10 = 1 and travel of 2, for
				// a total of 13.
				Assert.All(rows, r => Assert.Equal(new[] { 10m, 1m, 2m, 13m }, new[] { r.BasePay, r.BonusValue, r.TravelValue, r.TotalAmount }));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void APaymentAddedForASurveyorsResultIsInTheMonthlyPaymentsReport()
		{
			TurnPaymentsOn();
			ALVATRAProvider provider = Provider();
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleBillingTests", out error, out failed), error);
			// The user name is unique per run, and the interviews are uploaded under this user's
			// ID so that the payment can be matched to them.
			string userName = "pay-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			SurveyToGo.ClientInterface.Security.IUser user = provider.STGAPI.UserManager.AddUser(userName, "pw", string.Empty, string.Empty, true, out error);
			int[] subjects;
			UploadInterviews("Door to door", 1, out subjects, user.ID);
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				Control[] views = OpenPaymentViews(form);
				// The entry view is the second payment view and the monthly report the third, in
				// node order.
				AddPaymentData entry = Front<AddPaymentData>(form, views[1]);
				ComboBox users = Find<ComboBox>(entry, "cbUsers");
				// The user is picked by the text of the combo item.
				users.SelectedItem = users.Items.Cast<object>().Single(u => u.ToString() == userName);
				Find<TextBox>(entry, "tbSubjectID").Text = subjects[0].ToString();
				Find<TextBox>(entry, "tbAmount").Text = "7.50";
				List<string> seen = Designer.Answering(() => Find<Button>(entry, "btnAddPaymentData").PerformClick(), dialog => { dialog.Close(); return true; });
				Assert.Contains("Successfully added a Custom Payment.", string.Join("|", seen));

				PaymentsUI.MonthlyPaymentsForOrgPerUserReportControl report = Front<PaymentsUI.MonthlyPaymentsForOrgPerUserReportControl>(form, views[2]);
				Find<Button>(report, "btnShowReport").PerformClick();
				SurveyToGo.ClientInterface.IPaymentDataReport row = ((SurveyToGo.ClientInterface.IPaymentDataReport[])Field(report, "mExportData")).Single(r => r.UserName == userName);
				// The custom 7.50 lands in MiscPay and makes up the whole total for that subject.
				Assert.Equal(new object[] { subjects[0], 7.5m, 7.5m }, new object[] { row.SubjectID, row.MiscPay, row.TotalAmount });
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void AHelpLinkOpensTheFloatingHelpOnlyForAPageShippedBesideTheProgram()
		{
			// The page is looked for in a Help folder beside the program. Before the page is
			// written, ShowHelp returns false.
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
			string page = Path.Combine(folder, CommonControls.eHelpCommands.WhyAreMySurveysNotHere + ".htm");
			Assert.False(CommonControls.FloatingHelpForm.ShowHelp(CommonControls.eHelpCommands.WhyAreMySurveysNotHere, Guid.Empty));
			Directory.CreateDirectory(folder);
			File.WriteAllText(page, "<html><body>Only the project's surveys are listed.</body></html>");
			try
			{
				Assert.True(CommonControls.FloatingHelpForm.ShowHelp(CommonControls.eHelpCommands.WhyAreMySurveysNotHere, Guid.Empty));
				Form help = Application.OpenForms.OfType<CommonControls.FloatingHelpForm>().Single();
				Assert.True(help.Visible);
				help.Close();
			}
			finally
			{
				// The folder is deleted so that later runs again start without the page.
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheResultAttachmentUsageReportSumsTheMonthsAttachments()
		{
			int[] subjects;
			Guid survey = UploadInterviews("Photo audit", 2, out subjects);
			// One three-byte attachment, marked complete, is made for each uploaded subject.
			DBMainWire.ResultAttachmentWire[] attachments = subjects.Select(id => new DBMainWire.ResultAttachmentWire
			{
				SurveyID = survey, SubjectID = id, Name = "shelf.jpg", IsComplete = true, Data = new byte[] { 1, 2, 3 }
			}).ToArray();
			bool limitPassed;
			// Every attachment must be given a positive ID.
			Assert.All(SurveyToGo.WebServices.DBMain.Service.AddResultsAttachments(attachments, out limitPassed), id => Assert.True(id > 0));
			OCMainForm form = Program.Login(Provider());
			form.Show();
			try
			{
				DataGridView grid = (DataGridView)OpenAccountReport<ResultAttachmentReport>(form).Controls[0];
				DataGridViewRow month = grid.Rows.Cast<DataGridViewRow>().Single();
				// The month is year * 100 + month, for example 202402 for February 2024. The
				// upload and the check must fall in the same month.
				Assert.Equal(DateTime.Now.Year * 100 + DateTime.Now.Month, month.Cells["CreationMonth"].Value);
				// Two attachments of 3 bytes each give a count of 2 and a size of 6, held as a
				// long.
				Assert.Equal(new object[] { 2, 6L }, new[] { month.Cells["Attachments"].Value, month.Cells["Size"].Value });
			}
			finally
			{
				form.Close();
			}
		}
	}
}
