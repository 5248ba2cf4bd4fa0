/*
 * Integration tests for the SO web services and for the cube queries built over uploaded
 * interviews. LogIn sets the static SOMain state in a fixed order (BaseInit, then Init, then
 * Login), and tests that make a new SOMain to reach its Service do so only after that login. The
 * project tests build a cube project through the TransformerTests helpers, add a survey holding
 * two interviews, refresh the project data and then check counts, groupings, periods and filters.
 * LocatedProject also adds a region hierarchy, a custom field, a location store of two shops and a
 * round, so the interviews can be told apart by each of these.
 */
using System;
using System.Data;
using System.Linq;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using System.Web.Services.Protocols;
using SO.WebServices;
using SOServices.Services.SOMain;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The SO server stand-in (SOMain.asmx, on the same host as the main server stand-in) through the SO.WebServices helper.</summary>
	public class SOServerTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public SOServerTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// A minimal keeper: SOMain sets Service and UserInfo, and ShouldInit returns true on every
		/// call.
		/// </summary>
		private class Keeper : IWSKeeper
		{
			public SoapHttpClientProtocol Service { get; set; }
			public object UserInfo { get; set; }
			public bool ShouldInit() { return true; }
		}

		/// <summary>
		/// Only URLBase is set. There is no proxy and no IE settings, default timeouts are used,
		/// and the timeout is zero.
		/// </summary>
		private class Settings : IWSSettings
		{
			public string URLBase { get; set; }
			public string Proxy { get { return null; } }
			public bool UseIE { get { return false; } }
			public bool UseUserDefinedCredentials { get { return false; } }
			public bool UseDefaultTimeouts { get { return true; } }
			public int Timeout { get { return 0; } }
			public string ProxyCredUser { get { return null; } }
			public string ProxyCredPassword { get { return null; } }
			public string ProxyCredDomain { get { return null; } }
		}

		/// <summary>Sets up the SOMain helper for a user as the console's provider does, and logs in.</summary>
		private bool LogIn(string inPassword, out string outSTGAPIURL, out string outError, out bool outFailed)
		{
			// BaseInit gets the keeper and settings before Init gets the user, and Login comes
			// last. The client and user results are discarded.
			SOMain.BaseInit(new Keeper(), new Settings { URLBase = mServer.URLBase });
			SOMain.Init(new UserInfo(mServer.Organization, mServer.UserName, inPassword, string.Empty), eAuthClientType.Windows, string.Empty, "SOServerTests");
			SOClientWire client;
			User user;
			return SOMain.Login(out client, out outSTGAPIURL, out user, out outError, out outFailed);
		}

		[Fact]
		public void LoginNamesTheSurveyServerAndAWrongPasswordIsRefused()
		{
			string url, error;
			bool failed;
			// With the right password, Login succeeds and returns the fixture's own URL as the
			// survey API URL. ExtRefNum is the empty string passed to Init.
			Assert.True(LogIn(mServer.Password, out url, out error, out failed));
			Assert.False(failed);
			Assert.Equal(mServer.URLBase, url);
			Assert.Equal(string.Empty, SOMain.UserInfo.ExtRefNum);

			// A wrong password returns false with failed set, and the error text matches the one
			// kept in SOMain.AuthInfoHeader.
			Assert.False(LogIn(mServer.Password + "x", out url, out error, out failed));
			Assert.True(failed);
			Assert.False(string.IsNullOrEmpty(error));
			Assert.Equal(error, SOMain.AuthInfoHeader.ErrorMessage);
		}

		[Fact]
		public void AClientAndItsProjectAreListed()
		{
			string url, error;
			bool failed;
			Assert.True(LogIn(mServer.Password, out url, out error, out failed));
			// The service object is reached only after the LogIn above.
			SO_Services service = new SOMain().Service;

			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Client A", "made by SOServerTests", 0, "http://example.org/", "Client A", out client, out error), error);
			// A second client whose name differs only in case is refused.
			Assert.False(service.InsertClient(Guid.NewGuid(), "client a", "", 0, "", "", out client, out error));
			SOProjectWire project;
			Guid projectID = Guid.NewGuid();
			// The project hangs under the client just inserted, so GetClientProjects below must
			// return exactly this one.
			Assert.True(service.InsertProject(projectID, "Project 1", new string[0], "", "", clientID, 0, "first", 0, out project, out error), error);

			SOClientWire[] clients;
			Assert.True(service.GetClients(out clients, out error));
			Assert.Contains(clients, c => c.ClientID == clientID && c.ClientName == "Client A");
			SOProjectWire[] projects;
			Assert.True(service.GetClientProjects(clientID, out projects, out error));
			Assert.Equal(projectID, Assert.Single(projects).ID);
			Assert.Equal(0x3F, service.GetProjectAccess(projectID));
		}
			[Fact]
		public void ARefreshedProjectAnswersQueriesWithTheCountsOfItsUploadedResults()
		{
			ALVATRAProvider provider;
			int[] subjects;
			// The project's execution cube holds the two uploaded interviews.
			ASProjectData project = RefreshedProject(out provider, out subjects);
			string error;

			// Two interviews were uploaded: the execution cube counts them, within the dates and outside them.
			Assert.Equal(2, provider.Queries.GetProjectExecutionCount(project.ProjectID, new GeneralSearchParams(), out error));
			// A one-month range that contains neither interview counts zero.
			Assert.Equal(0, provider.Queries.GetProjectExecutionCount(project.ProjectID, new GeneralSearchParams(new DateTime(2026, 4, 1), new DateTime(2026, 5, 1)), out error));

			// The answers grouped by question: each question answered twice; filtered on a choice's code, once.
			SimpleGroupingQueryDescriptor grouped = new SimpleGroupingQueryDescriptor();
			grouped.ProjectID = project.ProjectID;
			grouped.CubeType = eCubeType.Answers;
			grouped.NoMeasurements = true;
			grouped.AddRowCount = true;
			// One row per question, sorted ascending, with no measurements and a row-count column
			// named Count. Both questions were answered twice, giving {2, 2}.
			grouped.GroupByKnownCols = new int[] { (int)eSOAnswerDataCubeKnownColumns.Question };
			grouped.SortColumns = new SortColumn[] { new SortColumn { KnownColumn = (int)eSOAnswerDataCubeKnownColumns.Question, Measurement = -1, Fact = -1, SortAsc = true } };
			DataTable questions = provider.Queries.GetDataQuery(grouped, false, out error).Tables[0];
			Assert.Equal(new[] { 2, 2 }, Array.ConvertAll(questions.Select(), r => (int)r["Count"]));
			// A filter on answer code "10" keeps one matching answer, so a single row with count 1
			// remains.
			grouped.FilterInfos = new FilterInfoCube[] { new FilterInfoCube { Column = -1, KnownColumn = (int)eSOAnswerDataCubeKnownColumns.Code, Values = new[] { "10" } } };
			Assert.Equal(1, (int)Assert.Single(provider.Queries.GetDataQuery(grouped, false, out error).Tables[0].Select())["Count"]);

			// Counted per month up to March 2026: both in the last of two periods.
			QueryDescriptor periods = new QueryDescriptor();
			periods.ProjectID = project.ProjectID;
			// Monthly periods by surveyor. CurrDay is a yyyymmdd integer that ends the last of the
			// two periods, and NumOfPeriods 2 yields the columns P_1_CNT and P_2_CNT.
			periods.CubeType = eCubeType.ExecutionCube;
			periods.MainCol = (int)eSOExecutionCubeKnownColumns.SurveyorName;
			periods.ReportInterval = eReportInterval.Monthly;
			periods.NumOfPeriods = 2;
			periods.CurrDay = 20260331;
			// Only one surveyor took both interviews, so there is a single row, with 0 in the
			// earlier period and 2 in the later one.
			DataRow surveyor = Assert.Single(provider.Queries.GetDataQuery(periods, false, out error).Tables[0].Select());
			Assert.Equal(new object[] { 0, 2 }, new[] { surveyor["P_1_CNT"], surveyor["P_2_CNT"] });

			// An expression takes only what the server reads: a format with a name of its own is refused.
			grouped.Expressions = new ExpressionDef[] { new ExpressionDef { ColumnName = "X", ExpFormat = "sqlite_version()", ExpParts = new ExpresionColumn[0] } };
			Assert.Null(provider.Queries.GetDataQuery(grouped, false, out error));
			Assert.Contains("expression", error);
		}
			/// <summary>A project with its cubes refreshed from two uploaded interviews; its subjects' IDs in outSubjects.</summary>
		private ASProjectData RefreshedProject(out ALVATRAProvider outProvider, out int[] outSubjects)
		{
			// The survey is added before the refresh, and the refresh builds the cubes that every
			// query below reads.
			ASProjectManager manager;
			ASProjectData project = TransformerTests.NewCubeProject(mServer, out outProvider, out manager);
			string error;
			Assert.True(manager.AddExistingSurveyToProject(project.ProjectID, new[] { TransformerTests.SurveyWithResults(outProvider) }, -1, true, out error), error);
			Assert.True(outProvider.RefreshProjectData(project.ProjectID, out error), error);
			// Only the SubjectID dimension is asked for, so column 0 of each row is a subject ID,
			// and each row becomes one int in outSubjects.
			SimpleQueryDescriptor subjects = new SimpleQueryDescriptor();
			subjects.ProjectID = project.ProjectID;
			subjects.CubeType = eCubeType.ExecutionCube;
			subjects.NoMeasurements = true;
			subjects.BasicDimensionColumns = new int[] { (int)eSOExecutionCubeKnownColumns.SubjectID };
			outSubjects = Array.ConvertAll(outProvider.Queries.GetDataQuery(subjects, false, out error).Tables[0].Select(), r => (int)r[0]);
			return project;
		}

		/// <summary>
		/// A project with a hierarchy of regions (its one item in outRegion) and a custom field Brand (in the group
		/// Products) bound to its choice question, its cubes refreshed from two interviews of the round outRound:
		/// at shop 1 of a location store (region 1) answering Alpha, and at shop 2 (region 2) answering Beta.
		/// </summary>
		private ASProjectData LocatedProject(out ALVATRAProvider outProvider, out int outRegion, out string outRound)
		{
			// regions is filled inside the callback that NewCubeProject runs while making the
			// project, so outRegion can be read only after that call returns.
			ASProjectManager manager;
			string error;
			SOHierarchy regions = null;
			ASProjectData project = TransformerTests.NewCubeProject(mServer, out outProvider, out manager, (provider, made) =>
			{
				SO_Services service = new SOMain().Service;
				HierarchyWire hierarchy;
				Assert.True(service.AddHierarchy(made.Project.ClientID, "Regions", "", out hierarchy, out error), error);
				// One root item (ParentId -1) whose values come from the location store's "Region"
				// column.
				hierarchy.Items = new[] { new HierarchyItem { ID = 1, ParentId = -1, IsOrdered = true, Name = "Region", LocationValueCol = "Region" } };
				Assert.True(service.UpdateHierarchy(hierarchy, out error), error);
				Assert.True(provider.GetHierarchy(hierarchy.ID, true, out regions, out error), error);
				made.Hierarchies.Add(regions);
				// The custom field Brand reads its value from question qu_001 and belongs to the
				// group Products, which the filter tests use by name and by group.
				made.CustomFields.Add(new SOProjectCustomFields { Name = "Brand", Bind = "qu_001", Group = "Products" });
			});
			outRegion = regions.Items[0].ID;

			// Fills name and codeName with one field name, then the type and the three flags.
			// ShopID is the tag, ShopName the name, ShopNo the number, and Region carries the
			// region value that the hierarchy item reads.
			const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"{1}\" isTag=\"{2}\" isName=\"{3}\" isNum=\"{4}\" />";
			string fields = string.Format(item, "ShopID", 1, true, false, false) + string.Format(item, "ShopName", 0, false, true, false)
				+ string.Format(item, "ShopNo", 0, false, false, true) + string.Format(item, "Region", 1, false, false, false);
			int store;
			SurveyToGo.ClientAPI.APIProvider api = (SurveyToGo.ClientAPI.APIProvider)outProvider.STGAPI;
			Assert.True(api.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Shops " + Guid.NewGuid().ToString("N"),
				(int)SurveyToGo.ClientInterface.eStoreType.Locations, "", 0, "", "<Items>" + fields + "</Items>", null, out store, out error), error);
			DataSet shops = api.STGSubjStoreService.GetDataForSubjectTop(store, -1, "");
			// Cells follow the field order ID, name, number, region: shop 1 is in region 1 and
			// shop 2 in region 2.
			shops.Tables[0].Rows.Add(1, "Shop One", "S-1", 1);
			shops.Tables[0].Rows.Add(2, "Shop Two", "S-2", 2);
			Assert.True(api.STGSubjStoreService.SetData(store, shops, null, null));
			// The round name has a GUID in it and is returned, so tests can compare the RoundName
			// column against it.
			string roundName = outRound = "Spring " + Guid.NewGuid().ToString("N");
			int round = api.AddRound(roundName, "").ID;

			// Each interview's location is the shop whose ID equals the subject's ID, in the new
			// store and round.
			Guid survey = TransformerTests.SurveyWithResults(outProvider, subject =>
			{
				subject.LocationStoreID = store;
				subject.LocationID = subject.ID;
				subject.RoundID = round;
			});
			Assert.True(manager.AddExistingSurveyToProject(project.ProjectID, new[] { survey }, -1, true, out error), error);
			Assert.True(outProvider.RefreshProjectData(project.ProjectID, out error), error);
			return project;
		}

		[Fact]
		public void ARefreshedProjectsExecutionsNameTheirLocationsAndRound()
		{
			ALVATRAProvider provider;
			int region;
			string round, error;
			ASProjectData project = LocatedProject(out provider, out region, out round);
			// Each row is joined into one string of location name, number, region and round, and
			// the strings are sorted, so row order does not matter.
			DataTable executions = provider.Queries.GetProjectExecutionDetailed(project.ProjectID, new GeneralSearchParams(), (Queries.SOHieararchyValueItemQuery[])null, null, out error);
			Assert.True(executions != null, error);
			Assert.Equal(new[] { "Shop One S-1 1 " + round, "Shop Two S-2 2 " + round },
				executions.Select().Select(r => r["LocationName"] + " " + r["LocationNum"] + " " + r["Region"] + " " + r["RoundName"]).OrderBy(s => s).ToArray());
		}

		[Fact]
		public void AProjectsExecutionsAreCountedByACustomFieldItsGroupAndAHierarchyItem()
		{
			ALVATRAProvider provider;
			int region;
			string round, error;
			ASProjectData project = LocatedProject(out provider, out region, out round);
			GeneralSearchParams alpha = new GeneralSearchParams(), beta = new GeneralSearchParams();
			// One interview answered Alpha in region 1 and the other answered Beta in region 2. So
			// Brand Alpha, group Products Beta, and region value 1 each count 1. Alpha together
			// with region 1 counts 1, and Beta with region 1 counts 0, which shows the filters are
			// combined so that all must match.
			alpha.CustomFieldValues = new[] { new Queries.SOCustomFieldValueItemQuery { Name = "Brand", Value = "Alpha" } };
			beta.CustomFieldValues = new[] { new Queries.SOCustomFieldValueItemQuery { Name = "Products", IsGroup = true, Value = "Beta" } };
			Queries.SOHieararchyValueItemQuery[] first = { new Queries.SOHieararchyValueItemQuery { ItemID = region, ValueID = 1 } };

			Assert.Equal(1, provider.Queries.GetProjectExecutionCount(project.ProjectID, alpha, (Queries.SOHieararchyValueItemQuery[])null, null, out error));
			Assert.Equal(1, provider.Queries.GetProjectExecutionCount(project.ProjectID, beta, (Queries.SOHieararchyValueItemQuery[])null, null, out error));
			Assert.Equal(1, provider.Queries.GetProjectExecutionCount(project.ProjectID, new GeneralSearchParams(), first, null, out error));
			Assert.Equal(1, provider.Queries.GetProjectExecutionCount(project.ProjectID, alpha, first, null, out error));
			Assert.Equal(0, provider.Queries.GetProjectExecutionCount(project.ProjectID, beta, first, null, out error));
		}

		[Fact]
		public void AProjectsExecutionsAreGroupedByAHierarchyItemAndByACustomField()
		{
			ALVATRAProvider provider;
			int region, periods;
			string round, error, series, seriesName, tableBreak, tableBreakName;
			ASProjectData project = LocatedProject(out provider, out region, out round);

			// Counted per month in March 2026, one row per region.
			DataTable regions = provider.Queries.GetProjectExcutionPeriods(project.ProjectID, new GeneralSearchParams(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)), eSOReportInterval.Month,
				new GroupItem { GroupByHierarchy = region }, (Queries.SOHieararchyValueItemQuery[])null, true, out series, out seriesName, out tableBreak, out tableBreakName, out periods, out error);
			Assert.True(regions != null, error);
			Assert.Equal(new[] { "1: 1", "2: 1" }, regions.Select().Select(r => r["Region"] + ": " + r["P_1_CNT"]).OrderBy(s => s).ToArray());

			string[] names, values;
			// The custom field's values across the project, sorted because their order is not
			// asserted.
			Assert.True(provider.Queries.GetProjectCustomFieldValues(project.ProjectID, "Brand", false, -1, out names, out values, out error), error);
			Assert.Equal(new[] { "Alpha", "Beta" }, values.OrderBy(v => v).ToArray());
		}

		[Fact]
		public void UnmergedSubjectsLeaveTheProjectsReportsAndViewedMarksAreKept()
		{
			ALVATRAProvider provider;
			int[] subjects;
			ASProjectData project = RefreshedProject(out provider, out subjects);
			string error;
			Assert.Equal(2, subjects.Length);
			// Unmerging the first subject takes it out of the project, so the execution count
			// drops from 2 to 1.
			Assert.True(provider.UnMergeSubjects(project.ProjectID, new[] { subjects[0] }, 1, "Recreate Project", out error), error);
			Assert.Equal(1, provider.Queries.GetProjectExecutionCount(project.ProjectID, new GeneralSearchParams(), out error));

			// A Handled viewed mark is set on the subject that stays, and it must be the only mark
			// read back for that subject.
			Assert.True(provider.ReportSubjectViewed(new[] { subjects[1] }, eSubjectViewedAction.Handled, eSOProjectAccessType.Reviewer, project.ProjectID, 0, "called the shop", out error), error);
			SOSubjectViewedDetails[] marks;
			Assert.True(provider.GetSubjectViewedDetails(subjects[1], project.ProjectID, out marks, out error), error);
			Assert.Equal((int)eSubjectViewedAction.Handled, Assert.Single(marks).Action);
		}

		[Fact]
		public void AProjectsReportHasALinkToItsFileAndTheOrganisationsLogoIsKept()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			ASProjectData project = TransformerTests.NewCubeProject(mServer, out provider, out manager);
			string error, link;
			SOReport report;
			byte[] data = { 1, 2, 3, 4 };
			// The link must be a file URI whose local file holds the same four bytes the report
			// was added with.
			Assert.True(provider.AddReport("Weekly", "weekly.xls", "", true, project.ProjectID, false, eSOReportInterval.Week, eSOReportType.Regular, data, 0, 0, "", out report, out error), error);
			Assert.True(provider.GetReportLink(report, out link, out error), error);
			Assert.Equal(data, System.IO.File.ReadAllBytes(new Uri(link).LocalPath));

			byte[] logo;
			// Setting the organization logo and reading it back must return the same bytes.
			Assert.True(provider.SetOrgLogo(data, false, out error), error);
			Assert.True(provider.GetOrgLogo(out logo, out error), error);
			Assert.Equal(data, logo);
		}

		[Fact]
		public void TheOrganisationsWebReportsAddressIsTheOneItsPropertiesKeep()
		{
			// This test logs in a provider by hand instead of through NewCubeProject, then reaches
			// the organization properties through its STGAPI.
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("SOServerTests", out error, out failed), error);
			SurveyToGo.ClientAPI.APIProvider api = (SurveyToGo.ClientAPI.APIProvider)provider.STGAPI;
			SurveyToGo.WebServices.Services.DBMain.OrgPropsWire props = api.DBMainService.GetOrgProps(api.LocalUser.OrgID);
			// A GUID makes the address new on each run, so the later read can only match if it
			// comes from the update just saved.
			props.WebReportsURL = "http://127.0.0.1/reports/" + Guid.NewGuid().ToString("N");
			Assert.True(api.DBMainService.UpdateOrgProps(props));
			Assert.Equal(props.WebReportsURL, provider.GetOrgWebReportURL(out error));
		}
	}
}
