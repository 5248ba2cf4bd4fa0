/*
 * Tests the console's project sample tab against the fixture's server. OpenProject signs the
 * console in, creates a store of six shops, a client and a project on that store, and optionally a
 * one-level region hierarchy. It then runs the project's "Project Samples..." verb and finds the
 * ProjectSampleTab inside the main form. Each test clicks Create Sample and answers the wizard and
 * its message boxes, either from a WinForms timer, whose ticks run while a dialog's message loop
 * runs, or through Designer.Answering. Every test closes the main form in finally, whatever the
 * outcome.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.UI;
using SOServices.Services.SOMain;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>A project's samples, as the project's verb opens them, against the server stand-ins.</summary>
	public class ConsoleSamplesTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Server address, organisation and sign-in details, shared by every test of the class
		/// through xUnit's class fixture.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleSamplesTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Depth-first search that checks each child and then that child's descendants before
		/// moving to the next sibling. It returns the first control of type T that the predicate
		/// accepts, or null. With a predicate of t =&gt; true it yields the first T in that order,
		/// so callers depend on the wanted control being the first of its type.
		/// </summary>
		private static T Find<T>(Control inParent, Func<T, bool> inWhich) where T : Control
		{
			foreach (Control child in inParent.Controls)
			{
				T found = child as T;
				if (found != null && inWhich(found))
					return found;
				found = Find(child, inWhich);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void ASampleMadeThroughTheWizardShowsInTheProjectsSampleTab()
		{
			ProjectSampleTab tab;
			Guid projectID;
			OCMainForm form = OpenProject(true, out tab, out projectID);
			try
			{
				// The wizard's steps: the project's location file, the definition's requirements (none), the sample named.
				Timer answer = new Timer { Interval = 200 };
				// Runs every 200 ms. It does nothing until a visible "Sample Wizard" form exists,
				// then reads the selected tab's text to tell which page is showing. On the
				// location page it picks the project location file and then clicks Next. On the
				// Finish page it names the sample and clicks Finish. On any other page it only
				// clicks Next.
				answer.Tick += delegate
				{
					Form wizard = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Sample Wizard" && f.Visible);
					if (wizard == null)
						return;
					// The wizard's first TabControl holds its pages, and the selected tab's text
					// names the current step.
					TabControl pages = Find<TabControl>(wizard, p => true);
					switch (pages.SelectedTab.Text)
					{
						case "SelectLocationMode":
							Find<RadioButton>(wizard, r => r.Text == "Use project location file").Checked = true;
							break;
						case "Finish":
							// The timer is stopped before Finish is clicked, so no later tick can
							// act on a wizard that is closing.
							answer.Stop();
							Find<TextBox>(pages.SelectedTab, t => true).Text = "Shops sample";
							Find<Button>(wizard, b => b.Text == "Finish").PerformClick();
							return;
					}
					Find<Button>(wizard, b => b.Text == "Next >").PerformClick();
				};
				answer.Start();
				Find<Button>(tab, b => b.Text == "Create Sample").PerformClick();
				// Stops the timer after the click returns, in case the Finish page was never
				// reached.
				answer.Stop();

				DataGridView list = Find<DataGridView>(tab, g => true);
				// Assert.Single fails on zero rows or on more than one, so exactly one sample must
				// be listed and it must carry the given name.
				DataGridViewRow made = Assert.Single(list.Rows.Cast<DataGridViewRow>());
				Assert.Equal("Shops sample", made.Cells["Name"].Value);
				SOProjectSample[] samples;
				string error;
				// Checks the server as well as the grid. The error text becomes the assertion
				// message if the call fails.
				Assert.True(StaticUtils.ALVATRA.GetProjectSamples(projectID, false, out samples, out error), error);
				Assert.Equal("Shops sample", Assert.Single(samples).Name);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>Signs the console in and makes a project on a store of six shops, with a region hierarchy when inWithHierarchy.</summary>
		private OCMainForm OpenProject(bool inWithHierarchy, out ProjectSampleTab outTab, out Guid outProjectID)
		{
			// Points the shared provider at the fixture's server with its organisation and user.
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			// A null form means the sign-in did not succeed.
			OCMainForm form = Program.Login(provider);
			Assert.NotNull(form);
			form.Show();
			// Item template for the store's fields: {0} fills both name and codeName, {1} is the
			// type and {2} is the isTag flag.
			const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"{1}\" isTag=\"{2}\" isName=\"False\" />";
			// Three fields in this order: ShopID (tagged), Region and RegionName. The rows added
			// below follow the same column order.
			string fields = string.Format(item, "ShopID", 1, "True") + string.Format(item, "Region", 1, "False") + string.Format(item, "RegionName", 0, "False");
			int storeID;
			string error;
			// A GUID in the store name keeps each run's store apart.
			Assert.True(StaticUtils.STGAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Shops " + Guid.NewGuid().ToString("N"), 1, "", 0, "", "<Items>" + fields + "</Items>", null, out storeID, out error), error);
			// Reads the store's data set so that new rows can be added with the store's own column
			// layout.
			DataSet shops = StaticUtils.STGAPI.STGSubjStoreService.GetDataForSubjectTop(storeID, -1, "");
			// Shops 1 to 3 go to region 1 "North" and shops 4 to 6 to region 2 "South". For
			// example, i = 4 adds the row (4, 2, "South").
			for (int i = 1; i <= 6; i++)
				shops.Tables[0].Rows.Add(i, i <= 3 ? 1 : 2, i <= 3 ? "North" : "South");
			Assert.True(StaticUtils.STGAPI.STGSubjStoreService.SetData(storeID, shops, null, null));

			SO_Services service = new global::SO.WebServices.SOMain().Service;
			Guid clientID = Guid.NewGuid(), projectID = Guid.NewGuid();
			outProjectID = projectID;
			SOClientWire client;
			Assert.True(service.InsertClient(clientID, "Samples client " + clientID, "", 0, "", "", out client, out error), error);
			SOProjectWire projectWire;
			// The new project is tied to the new client and to the shop store.
			Assert.True(service.InsertProject(projectID, "Samples project", new string[0], "", "", clientID, storeID, "", 0, out projectWire, out error), error);
			if (inWithHierarchy)
			{
				HierarchyWire hierarchy;
				Assert.True(service.AddHierarchy(clientID, "Regions", "", out hierarchy, out error), error);
				// A single level, ID 1, that takes location codes from the store's Region column
				// and names from its RegionName column.
				HierarchyItem level = new HierarchyItem();
				level.ID = 1;
				level.Name = "Region";
				level.LocationValueCol = "Region";
				level.LocationNameCol = "RegionName";
				hierarchy.Items = new HierarchyItem[] { level };
				Assert.True(service.UpdateHierarchy(hierarchy, out error), error);
				// Attaches the hierarchy to the project. The "no location hierarchy" test skips
				// this branch.
				Assert.True(service.SetProjectHierarchies(projectID, new int[] { hierarchy.ID }, out error), error);
				// Two top-level entries (ParentID -1) at level 1, with codes 1 and 2 matching the
				// Region values written to the store.
				HiearchyDataWire north = new HiearchyDataWire();
				north.ID = 0; north.ParentID = -1; north.HierarchyItemID = 1; north.LocationCode = 1; north.LocationName = "North"; north.Key = "1";
				HiearchyDataWire south = new HiearchyDataWire();
				south.ID = 1; south.ParentID = -1; south.HierarchyItemID = 1; south.LocationCode = 2; south.LocationName = "South"; south.Key = "2";
				Assert.True(service.UpdateHierarchyData(hierarchy.ID, new HiearchyDataWire[] { north, south }, out error), error);
			}

			SOProject[] projects;
			// Reads the project back through the provider, because ProjectNode needs an SOProject.
			Assert.True(provider.GetProjectsByProjectIDs(new[] { projectID }, out projects, out error), error);
			ProjectNode node = new ProjectNode(projects[0]);
			// First throws if the node has no verb with this name.
			node.DoVerb(node.GetVerbs().First(v => v.Name == "Project Samples...").ID);
			// The verb must open the tab inside the main form, or this assertion fails.
			outTab = Find<ProjectSampleTab>(form, t => true);
			Assert.NotNull(outTab);
			return form;
		}

		[Fact]
		public void TheSampleWizardGoesOnFromALoadedSourceFileToTheRequirements()
		{
			// A uniquely named workbook in the temp folder, deleted in finally.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shops-" + Guid.NewGuid().ToString("N") + ".xls");
			DataTable source = new DataTable("Shops");
			source.Columns.Add("ShopID", typeof(int));
			source.Columns.Add("Region", typeof(int));
			source.Columns.Add("RegionName", typeof(string));
			// The same six shops and regions as in the store, in the same column order.
			for (int i = 1; i <= 6; i++)
				source.Rows.Add(i, i <= 3 ? 1 : 2, i <= 3 ? "North" : "South");
			Assert.True(SPSGWrap.WorkbookWrap.WriteFromTable(file, source));
			ProjectSampleTab tab;
			Guid projectID;
			OCMainForm form = OpenProject(true, out tab, out projectID);
			try
			{
				// "Load sample source file" with the workbook, then Next on the file step; a refused step is left by Cancel.
				System.Collections.Generic.List<string> pages = new System.Collections.Generic.List<string>();
				bool refused = false;
				// Callback for each dialog that opens. Wizard pages are recorded and advanced;
				// other dialogs are answered.
				Designer.Answering(() => Find<Button>(tab, b => b.Text == "Create Sample").PerformClick(), dialog =>
				{
					if (dialog is SampleCreatorWizard)
					{
						string page = Find<TabControl>(dialog, p => true).SelectedTab.Text;
						// The test leaves at the requirements page, which is the goal, or at the
						// file page once an error has refused that step.
						bool leave = page == "DefineReq" || (page == "DefineFile" && refused);
						// If the same page is reported again and the test is not leaving, it
						// returns false without recording it or clicking again, so one page is
						// never clicked twice.
						if (pages.Count > 0 && pages[pages.Count - 1] == page && !leave)
							return false;
						pages.Add(page);
						if (page == "SelectLocationMode")
						{
							Find<RadioButton>(dialog, r => r.Text == "Load sample source file").Checked = true;
							Find<SurveyToGo.ControlLib.FilePath>(dialog, f => true).FullFilePath = file;
						}
						Button button = Find<Button>(dialog, b => b.Text == (leave ? "Cancel" : "Next >"));
						// BeginInvoke queues the click so that it runs after this callback has
						// returned, not inside it.
						dialog.BeginInvoke((Action)button.PerformClick);
						return leave;
					}
					// The step's error, or "exit this wizard?" answered Yes.
					refused = refused || dialog.Text == "Error";
					dialog.DialogResult = dialog.Text == "Error" ? DialogResult.OK : DialogResult.Yes;
					return true;
				});
				// A refused file step would end the list with a second "DefineFile" instead of
				// "DefineReq", and the assertion would then show that sequence.
				Assert.Equal(new[] { "Welcome", "SelectLocationMode", "DefineFile", "DefineReq" }, pages.ToArray());
			}
			finally
			{
				form.Close();
				// The workbook is deleted even when the test fails.
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void CreatingASampleForAProjectWithNoLocationHierarchySaysSo()
		{
			ProjectSampleTab tab;
			Guid projectID;
			// No hierarchy is made for this project.
			OCMainForm form = OpenProject(false, out tab, out projectID);
			try
			{
				// Every dialog is answered OK. The returned list of what was seen is joined with
				// "|" so the message can be searched for as a single string.
				System.Collections.Generic.List<string> seen = Designer.Answering(() => Find<Button>(tab, b => b.Text == "Create Sample").PerformClick(), dialog =>
				{
					dialog.DialogResult = DialogResult.OK;
					return true;
				});
				Assert.Contains("The project has no location hierarchy.", string.Join("|", seen));
				// The wizard must not have opened at all.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is SampleCreatorWizard);
			}
			finally
			{
				form.Close();
			}
		}
	}
}
