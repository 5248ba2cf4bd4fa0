/*
 * Drives the console's main window through the same Program.Login path that start-up uses, pointed
 * at the ServerFixture's URL, organization and credentials. It then checks the organisation tree,
 * that a tab opens only once, the settings round trip and the status colours. Each UI test gets
 * its form from Start and closes it in a finally block, so no window outlives its test. The
 * settings test reaches the console's internal Properties.Settings by reflection and restores
 * every value it changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.UI;
using STG.CommonControls.UI;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The management console (005+026) as its Program starts it, against the server stand-ins.</summary>
	public class ConsoleTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// xUnit makes one fixture for the whole class and passes it to each test's constructor, so
		/// every test logs in to the same server and organization.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Logs in as Program.Main does with its arguments and shows the main window.</summary>
		private OCMainForm Start()
		{
			// The provider is filled entirely from the fixture before Program.Login reads it. If
			// Login returns no form, the NotNull check fails the test.
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			OCMainForm form = Program.Login(provider);
			Assert.NotNull(form);
			form.Show();
			// Processes the messages queued by Show, since a test runs no message loop of its own
			// to handle them.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void LoginBuildsTheOrganisationTree()
		{
			// Start has already logged in, so the tree must hold the organisation before anything
			// is expanded.
			OCMainForm form = Start();
			try
			{
				OrganizationNode root = Assert.IsType<OrganizationNode>(form.Tree.RootNode);
				Assert.Equal(mServer.Organization, root.Text);
				// The children are read only after Expand, as a user opening the node would see
				// them.
				root.Expand();
				string[] children = root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
				Assert.Contains("Clients", children);
				Assert.Contains("Additional Data Lists", children);
				// The first user of the organisation is its administrator, who sees the account node.
				Assert.Contains(root.Nodes.Cast<TreeNode>(), n => n is BillingNode);
			}
			finally
			{
				// Closing in finally keeps a failed assertion from leaving the window open while
				// the next test of the shared fixture runs.
				form.Close();
			}
		}

		[Fact]
		public void ATabOpensFromTheTreeOnce()
		{
			OCMainForm form = Start();
			try
			{
				OrganizationNode root = (OrganizationNode)form.Tree.RootNode;
				root.Expand();
				// Single requires exactly one billing node and one usage report under it; it
				// throws on none or on duplicates.
				BillingNode billing = root.Nodes.OfType<BillingNode>().Single();
				billing.Expand();
				SnappyNode usage = billing.Nodes.OfType<UsageReport>().Single();
				// The tab is requested twice for the same node. The single page counted afterwards
				// shows that the second request reuses the first tab instead of adding one.
				usage.ShowCustomTab();
				usage.ShowCustomTab();
				TabControl tabs = FindTabs(form);
				Assert.Equal(1, tabs.TabPages.Count);
				// The page's Tag holds the pane control that the tab shows.
				Assert.IsType<BillingRightPaneControl>(tabs.TabPages[0].Tag);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Searches depth first: a child's whole subtree is searched before its next sibling, and
		/// the first TabControl met is returned. For a form holding a panel that holds a
		/// TabControl, the result comes from the recursive call on the panel. Returns null when the
		/// tree has none.
		/// </summary>
		private static TabControl FindTabs(Control inControl)
		{
			foreach (Control child in inControl.Controls)
			{
				TabControl found = child as TabControl ?? FindTabs(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void ASettingSavedInTheSettingsReachesCommonSettingsAndComesBackWhenLoaded()
		{
			// The settings as the console keeps them (Properties.Settings, internal) and as its Settings... grid edits them.
			System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(Program).Assembly
				.GetType("EVVAVEL.OperatorConsole.Properties.Settings").GetProperty("Default").GetValue(null);
			// A new TALTALORSettings reads the current values. They are kept in locals so the
			// finally block can put them back.
			TALTALORSettings edited = new TALTALORSettings();
			bool shown = edited.ShowAllFolderSurveyNode;
			EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags statuses = edited.ProjectSubjectStatusFilter;
			try
			{
				edited.ShowAllFolderSurveyNode = !shown;
				// Two flags are combined, so the conversion to CommonSettings must produce both
				// statuses.
				edited.ProjectSubjectStatusFilter = EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags.ObservationGood | EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags.PendingReview;
				// The assertions run only after Save, which is the step expected to push the
				// values into CommonSettings. The flags ObservationGood | PendingReview must
				// arrive as the array [ObservationGood, PendingReview].
				settings.Save();
				Assert.Equal(!shown, EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode);
				Assert.Equal(new[] { SurveyToGo.ClientInterface.eSubjectStatus.ObservationGood, SurveyToGo.ClientInterface.eSubjectStatus.PendingReview },
					EVVAVEL.OperatorConsole.Operations.CommonSettings.ProjectSubjectStatusFilter);

				// Loaded again, as on the next start: the stored values go into CommonSettings.
				EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode = shown;
				// CommonSettings was just set back to the old value. Reading !shown after Reload
				// therefore shows that Reload wrote the stored value in again, not that the
				// earlier value merely stayed.
				settings.Reload();
				Assert.Equal(!shown, edited.ShowAllFolderSurveyNode);
				Assert.Equal(!shown, EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode);
			}
			finally
			{
				// Restores both values and saves, so the stored settings look as they did before
				// the test, even after a failed assertion.
				edited.ShowAllFolderSurveyNode = shown;
				edited.ProjectSubjectStatusFilter = statuses;
				settings.Save();
			}
		}

		[Fact]
		public void AStatusReadByItsNumberGetsItsColour()
		{
			// The stored numbers are the same in the client interface and the survey logic.
			foreach (string name in new[] { "QA", "Pass", "Rejected", "Not_Qualified" })
			{
				// Compares the integers that both enums give for each name, so a number stored by
				// one side reads as the same status on the other.
				Assert.Equal((int)Enum.Parse(typeof(SurveyToGo.Logic.eSubjectStatus), name), (int)Enum.Parse(typeof(SurveyToGo.ClientInterface.eSubjectStatus), name));
			}
			// The status is built from a raw number rather than a named member, as it would be
			// when read from storage. It must still map to a colour.
			Assert.Equal(Color.Tomato, GenUtils.GetSubjectStatusColor((SurveyToGo.ClientInterface.eSubjectStatus)19));
			Assert.Equal(Color.MediumSeaGreen, GenUtils.GetSubjectStatusColor(SurveyToGo.ClientInterface.eSubjectStatus.Pass));
			// ObservationGood is expected to get no highlight colour, only White.
			Assert.Equal(Color.White, GenUtils.GetSubjectStatusColor(SurveyToGo.ClientInterface.eSubjectStatus.ObservationGood));
			Assert.Equal(Color.Tomato, GenUtils.GetTaskStatusColor(SurveyToGo.ClientInterface.eTaskStatus.Error));
		}
	}
}
