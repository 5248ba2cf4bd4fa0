/*
 * Runs ALVATRAProvider end to end against the server that the shared ServerFixture exposes. Each
 * test logs in through LogIn with the fixture's organisation and user, then mixes provider calls
 * with direct calls on the SOMain service object: the service sets up clients, hierarchies,
 * projects and notify groups, and the provider reads or copies them back. Names and IDs mostly
 * carry a fresh Guid, so data left by earlier tests in the class does not collide with a test's
 * own.
 */
using System;
using System.Linq;
using ALVATRA;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>032's ALVATRAProvider against the SO server stand-in (SOMain.asmx, on the host ServerFixture starts).</summary>
	public class ALVATRATests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// One fixture instance serves every test in the class, so data one test adds stays visible
		/// to the others; assertions therefore match on IDs rather than on list lengths.
		/// </summary>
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
			// Login's return value, outFailed and outError are all handed back, so callers can
			// check all three of the login signals.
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
			// The fixed client name may already exist from another run, which is why the listing
			// below is searched by ClientId as well as by name.
			Assert.True(provider.AddClient("ALVATRA client", "made by ALVATRATests", 0, "http://example.org/", "ALVATRA client", out client, out error), error);
			SOClient[] clients;
			Assert.True(provider.GetClients(true, out clients, out error), error);
			Assert.Contains(clients, c => c.ClientId == client.ClientId && c.ClientName == "ALVATRA client");
			SOProject[] projects;
			Assert.True(provider.GetClientProjects(client.ClientId, out projects, out error), error);
			// A client just added has no projects, so the list comes back empty rather than null.
			Assert.Empty(projects);

			// With a wrong password, Login returns false, sets outFailed and fills outError; the
			// provider it returns is thrown away.
			LogIn(mServer.Password + "x", out ok, out error, out failed);
			Assert.False(ok);
			Assert.True(failed);
			Assert.False(string.IsNullOrEmpty(error));
		}

		/// <summary>A hierarchy whose middle level was removed and saved still loads; the level that hung under it is kept apart.</summary>
		[Fact]
		public void AHierarchyLoadsAfterItsMiddleLevelIsRemoved()
		{
			bool ok, failed;
			string error;
			ALVATRAProvider provider = LogIn(mServer.Password, out ok, out error, out failed);
			Assert.True(ok, error);
			SOClient client;
			Assert.True(provider.AddClient("Levels " + Guid.NewGuid().ToString("N"), "", 0, "http://example.org/", "Levels", out client, out error), error);
			SOServices.Services.SOMain.SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOServices.Services.SOMain.HierarchyWire wire;
			Assert.True(service.AddHierarchy(client.ClientId, "Shops", "", out wire, out error), error);
			// Builds a three-level chain: Region gets ID 1 and parent -1 (the root), Branch gets
			// ID 2 and parent 1, and Shop gets ID 3 and parent 2. For i > 0, ParentId = i points
			// at the previous item's ID.
			wire.Items = new[] { "Region", "Branch", "Shop" }.Select((name, i) => new SOServices.Services.SOMain.HierarchyItem { ID = i + 1, ParentId = i == 0 ? -1 : i, IsOrdered = true, Name = name, LocationValueCol = name, LocationNameCol = name + "Name" }).ToArray();
			Assert.True(service.UpdateHierarchy(wire, out error), error);

			SOHierarchy hierarchy;
			Assert.True(provider.GetHierarchy(wire.ID, true, out hierarchy, out error), error);
			// Removing Items[1] (Branch) leaves Shop's parent ID 2 pointing at no item; the update
			// saves that state.
			Assert.True(hierarchy.RemoveItem(hierarchy.Items[1]));
			Assert.True(provider.UpdateHierarchy(hierarchy, out error), error);

			// The load runs on a task so that a hang fails the test after 20 seconds instead of
			// blocking the whole run.
			System.Threading.Tasks.Task<bool> load = System.Threading.Tasks.Task.Run(() => { string e; return provider.GetHierarchy(wire.ID, true, out hierarchy, out e); });
			Assert.True(load.Wait(TimeSpan.FromSeconds(20)), "the load hangs");
			Assert.True(load.Result);
			Assert.Equal(new[] { "Region" }, hierarchy.Items.Select(i => i.LocationName));
			// Shop, whose parent is gone, comes back in ExtraItems rather than among the ordered
			// Items.
			Assert.Equal(new[] { "Shop" }, hierarchy.ExtraItems.Select(i => i.LocationName));
		}

		[Fact]
		public void AProjectWithTwoHierarchiesCopiedToAnotherClientGetsItsNotifyGroupsOnce()
		{
			bool ok, failed;
			string error;
			ALVATRAProvider provider = LogIn(mServer.Password, out ok, out error, out failed);
			Assert.True(ok, error);
			SOServices.Services.SOMain.SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOServices.Services.SOMain.SOClientWire client;
			Guid origClientID = Guid.NewGuid(), targetClientID = Guid.NewGuid();
			Assert.True(service.InsertClient(origClientID, "Copy from " + origClientID, "", 0, "", "", out client, out error), error);
			Assert.True(service.InsertClient(targetClientID, "Copy to " + targetClientID, "", 0, "", "", out client, out error), error);

			// Format slots: {0} is the item name, {1} the type, {2} isTag and {3} isName. Region
			// is the tag item and RegionName the name item.
			const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"{1}\" isTag=\"{2}\" isName=\"{3}\" isNum=\"False\" />";
			int store;
			SurveyToGo.ClientAPI.APIProvider api = (SurveyToGo.ClientAPI.APIProvider)provider.STGAPI;
			Assert.True(api.STGSubjStoreService.CreateNewSubStoreWithReturnAndError("Regions " + Guid.NewGuid().ToString("N"), (int)SurveyToGo.ClientInterface.eStoreType.Locations, "", 0, "",
				"<Items>" + string.Format(item, "Region", 1, "True", "False") + string.Format(item, "RegionName", 0, "False", "True") + "</Items>", null, out store, out error), error);
			System.Data.DataSet regions = api.STGSubjStoreService.GetDataForSubjectTop(store, -1, "");
			// Rows are added by position, so each pair of values follows the column order of the
			// table that came back.
			regions.Tables[0].Rows.Add(1, "North");
			regions.Tables[0].Rows.Add(2, "South");
			Assert.True(api.STGSubjStoreService.SetData(store, regions, null, null));

			SOServices.Services.SOMain.SOProjectWire project;
			Guid origProjectID = Guid.NewGuid(), targetProjectID = Guid.NewGuid();
			// Only the origin project is tied to the store; the target project gets -1.
			Assert.True(service.InsertProject(origProjectID, "Alpha", new string[0], "", "", origClientID, store, "", 0, out project, out error), error);
			Assert.True(service.InsertProject(targetProjectID, "Beta", new string[0], "", "", targetClientID, -1, "", 0, out project, out error), error);
			SOServices.Services.SOMain.NotifyGroupWire managers = new SOServices.Services.SOMain.NotifyGroupWire();
			managers.ClientId = origClientID;
			managers.GroupName = "Managers";
			managers.Email = "managers@example.org";
			Assert.True(service.UpdateNotifyGroups(new[] { managers }, out error), error);
			SOServices.Services.SOMain.NotifyGroupWire[] groups;
			Assert.True(service.GetClientNotifyGroups(origClientID, 0, out groups, out error), error);
			// Assert.Single checks that the client has exactly one group and returns it, giving
			// the ID used below.
			int managersID = Assert.Single(groups).NotifyGroupID;

			System.Collections.Generic.List<int> hierarchyIDs = new System.Collections.Generic.List<int>();
			foreach (string name in new[] { "Regions", "Areas" })
			{
				SOServices.Services.SOMain.HierarchyWire hierarchy;
				Assert.True(service.AddHierarchy(origClientID, name, "", out hierarchy, out error), error);
				hierarchy.LocationId = store;
				hierarchy.Items = new[] { new SOServices.Services.SOMain.HierarchyItem { ID = 1, ParentId = -1, IsOrdered = true, Name = "Region", LocationValueCol = "Region", LocationNameCol = "RegionName" } };
				Assert.True(service.UpdateHierarchy(hierarchy, out error), error);
				// Key "1" matches the hierarchy item whose ID is 1 and ties it to the Managers
				// group for the origin project.
				Assert.True(service.UpdateHierarchyNotifyGroup(origProjectID, hierarchy.ID, new[] { new SOServices.Services.SOMain.StringIntPair { Key = "1", Value = managersID } }, out error), error);
				hierarchyIDs.Add(hierarchy.ID);
			}
			// Both hierarchies now reach the same notify group through the one project, which is
			// the case the copy must not duplicate.
			Assert.True(service.SetProjectHierarchies(origProjectID, hierarchyIDs.ToArray(), out error), error);

			int newLocationID;
			Assert.True(provider.CopyLocationAndHierarchies(store, "Beta", targetClientID, origClientID, targetProjectID, origProjectID, true, true, true, out newLocationID, out error), error);
			Assert.True(service.GetClientNotifyGroups(targetClientID, 0, out groups, out error), error);
			// The group shared by both hierarchies is copied once, named with the target project
			// name "Beta" as its suffix.
			SOServices.Services.SOMain.NotifyGroupWire copied = Assert.Single(groups);
			Assert.Equal("Managers_Beta", copied.GroupName);
			SOHierarchy[] copies;
			Assert.True(provider.GetHierarchies(newLocationID, targetClientID, false, out copies, out error), error);
			// Names are sorted before comparing because the order GetHierarchies returns is not
			// asserted.
			Assert.Equal(new[] { "Areas_Beta", "Regions_Beta" }, copies.Select(h => h.Name).OrderBy(n => n).ToArray());
			foreach (SOHierarchy copy in copies)
			{
				SOServices.Services.SOMain.StringIntPair[] pairs;
				Assert.True(service.GetProjectHierarchyNotifyGroups(targetProjectID, copy.ID, out pairs, out error), error);
				// Each copied hierarchy's single pair points at the one copied group, not at the
				// original.
				Assert.Equal(copied.NotifyGroupID, Assert.Single(pairs).Value);
			}
		}
	}
}
