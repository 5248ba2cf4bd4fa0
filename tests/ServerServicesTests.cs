/*
 * Checks the server's Security, STGUsersStore, TaskMng and STGSubjStore services through the
 * static helpers, all against the fixture's server. The constructor logs in with a raw WSDBMain
 * proxy to learn the organisation and user IDs, and the tests pass these IDs as arguments. Each
 * helper is set up by BaseInit and then Init with the credentials a test needs, and running Init
 * again switches the user or password for the calls after it. The tests create users, groups,
 * items, tasks and stores under fresh GUID names. They check how access rights combine, follow a
 * task from creation to assignment, and edit a subject store's rows and fields. Finally they check
 * that bad logins and other organisations are refused with empty results and flags set on the auth
 * header.
 */
using System;
using System.Data;
using System.Linq;
using SurveyToGo.Logic;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;
using SecurityWire = SurveyToGo.WebServices.Services.Security;
using SubjStoreWire = SurveyToGo.WebServices.Services.STGSubjStore;
using TaskMngWire = SurveyToGo.WebServices.Services.TaskMng;
using UsersWire = SurveyToGo.WebServices.Services.STGUsersStore;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The server stand-in's Security, UsersStore, TaskMng and SubjStore services, called through
	/// the suite's own web service helpers (each test class gets a server of its own).
	/// </summary>
	public class ServerServicesTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Rights are bit flags: kRead | kExecute is 0x05, and kAdmin is the value the server
		/// returns for an item with no access list and for an owner.
		/// </summary>
		private const int kRead = 0x01, kExecute = 0x04, kAdmin = 0x3F;
		private readonly ServerFixture mServer;
		private readonly string mOrgID;
		private readonly string mUserID;

		public ServerServicesTests(ServerFixture inServer)
		{
			mServer = inServer;
			// xUnit builds a new instance of the class for every test, so this login runs before
			// each test; it uses the proxy directly and leaves the static helpers' state
			// untouched.
			DBMainWire.WSDBMain dbMain = new DBMainWire.WSDBMain();
			dbMain.Url = mServer.URLBase + "WSDBMain.asmx";
			// UserInfoHeader supplies the SOAP header the proxy sends with Login.
			dbMain.UserLoginInfoHeaderValue = new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, "").UserInfoHeader;
			DBMainWire.User admin;
			Assert.True(dbMain.Login(out admin));
			mOrgID = admin.OrgID;
			mUserID = admin.UserID;
		}

		private IWSSettings Settings()
		{
			return new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
		}

		/// <summary>
		/// Unlike the other Init helpers this one also takes the user name, so a test can sign in
		/// as a user it has just created.
		/// </summary>
		private void InitSecurity(string inUserName, string inPassword)
		{
			Security.BaseInit(new STDLocalWSKeeper(), Settings());
			Security.Init(new SecurityWire.UserInfo(mServer.Organization, inUserName, inPassword, ""), SecurityWire.eAuthClientType.STGCI, "ServerServicesTests", "ServerServicesTests");
		}

		private void InitUsersStore(string inPassword)
		{
			STGUsersStore.BaseInit(new STDLocalWSKeeper(), Settings());
			STGUsersStore.Init(new UsersWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), UsersWire.eAuthClientType.STGCI, "ServerServicesTests", "ServerServicesTests");
		}

		private void InitSubjStore(string inPassword)
		{
			STGSubjStore.BaseInit(new STDLocalWSKeeper(), Settings());
			STGSubjStore.Init(new SubjStoreWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), SubjStoreWire.eAuthClientType.STGCI, "ServerServicesTests", "ServerServicesTests");
		}

		[Fact]
		public void GroupMembersGetTheGroupsAccessToAnItem()
		{
			InitUsersStore(mServer.Password);
			string name = "Surveyor " + Guid.NewGuid().ToString("N");
			UsersWire.User added;
			// The user gets the password "secret" and the external reference ext-1; the first is
			// used later to sign in, the second to check GetUsersByID.
			string userID = STGUsersStore.Service.AddClientUser(mOrgID, name, "secret", "", "ext-1", true, out added);
			Assert.False(string.IsNullOrEmpty(userID));
			Assert.Equal(name, added.UserName);
			string groupID = STGUsersStore.Service.AddClientGroup(mOrgID, "Group " + name, "", "", false);
			Assert.False(string.IsNullOrEmpty(groupID));
			Assert.True(STGUsersStore.Service.AddUserToGroup(mOrgID, userID, groupID));

			InitSecurity(mServer.UserName, mServer.Password);
			// Membership is read from both sides: the group lists only the new user, and the user
			// belongs only to the new group.
			Assert.Equal(new[] { userID }, Security.Service.GetGroupUsers(mOrgID, groupID).Select(u => u.UserID).ToArray());
			Assert.Equal(new[] { groupID }, Security.Service.GetUserGroups(mOrgID, userID).Select(g => g.GroupID).ToArray());
			Assert.Equal("Group " + name, Security.Service.GetGroupsByID(groupID).GroupName);
			Assert.Equal("ext-1", Security.Service.GetUsersByID(userID).ExtRefID);
			SecurityWire.UserGroupQueryData surveyors = new SecurityWire.UserGroupQueryData();
			surveyors.UserGroupType = SecurityWire.eUserGroupTypes.Surveyer;
			// The query by the Surveyer type has to include the new user.
			Assert.Contains(Security.Service.GetUsersByQuery(surveyors), u => u.UserID == userID);

			// An item with no access list is open to all; the group's entry then rules its members.
			Guid item = Guid.NewGuid();
			// While the item has no entries, the new user gets kAdmin on it.
			Assert.Equal(kAdmin, Security.Service.GetItemSecurityRights(userID, item, false));
			SecurityWire.AccessRecord entry = new SecurityWire.AccessRecord();
			entry.ItemID = item;
			entry.GroupID = groupID;
			entry.IsUser = false;
			entry.OrgID = mOrgID;
			entry.AccessType = kRead | kExecute;
			// Once the group has an entry, its member gets that entry's rights, and asking with
			// the group's own ID and true gives the same.
			Assert.True(Security.Service.SetItemAccess(entry));
			SecurityWire.AccessRecord[] list = Security.Service.GetItemAccess(item);
			Assert.Single(list);
			Assert.Equal("Group " + name, list[0].GroupName);
			Assert.Equal(kRead | kExecute, list[0].AccessType);
			Assert.Equal(kRead | kExecute, Security.Service.GetItemSecurityRights(userID, item, false));
			Assert.Equal(kRead | kExecute, Security.Service.GetItemSecurityRights(groupID, item, true));
			// The admin has no entry of its own, so its rights are 0 until TakeOverAccess adds an
			// entry with kAdmin, which makes two entries.
			Assert.Equal(0, Security.Service.GetMyItemSecurityRights(item));
			Assert.True(Security.Service.TakeOverAccess(item));
			Assert.Equal(kAdmin, Security.Service.GetMyItemSecurityRights(item));
			Assert.Equal(2, Security.Service.GetItemAccess(item).Length);

			// The new user signs in with its own password and sees its rights, until made inactive.
			InitSecurity(name, "secret");
			Assert.Equal(kRead | kExecute, Security.Service.GetMyItemSecurityRights(item));
			// This call goes through STGUsersStore, still logged in as the admin; afterwards the
			// inactive user's Security call gives 0 and sets NotLoggedin.
			STGUsersStore.Service.UpdateUserActivness(userID, mOrgID, "", false);
			Assert.Equal(0, Security.Service.GetMyItemSecurityRights(item));
			Assert.True(Security.AuthInfoHeader.NotLoggedin);
		}

		[Fact]
		public void TaskIsCreatedQueriedAndAssigned()
		{
			TaskMng.BaseInit(new STDLocalWSKeeper(), Settings());
			TaskMng.Init(new TaskMngWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), TaskMngWire.eAuthClientType.STGCI, "ServerServicesTests", "ServerServicesTests");
			TaskBatches made = new TaskBatches();
			made.Add(new TaskBatch());
			DataSet sentBatch = new DataSet();
			// The empty batch is saved as an added row so the server assigns its BatchID, which
			// LoadFromDataSet reads back into made.
			made.SaveToDataSet(sentBatch, DataRowState.Added);
			Assert.True(made.LoadFromDataSet(TaskMng.Service.UpdateTasks(sentBatch)));
			int batch = made[0].BatchID;
			Task task = new Task();
			task.BatchID = batch;
			task.Name = "Visit " + batch;
			task.DueDate = new DateTime(2030, 1, 2, 10, 0, 0);
			Tasks tasks = new Tasks();
			tasks.Add(task);
			DataSet sent = new DataSet();
			// Tasks.SaveToDataSet takes the DataSet by ref; the reply loaded back gives the task
			// its server ID.
			tasks.SaveToDataSet(ref sent);
			Assert.True(tasks.LoadFromDataSet(TaskMng.Service.UpdateTasks(sent), true));
			int id = tasks[0].TaskID;
			Assert.True(id > 0);

			TaskMngWire.TaskFilterWire byBatch = new TaskMngWire.TaskFilterWire();
			byBatch.Mask = TaskMngWire.eTaskFilterMask.Batch;
			byBatch.BatchIDs = new[] { batch };
			Tasks found = new Tasks();
			// The batch filter finds only this task, with its name and due date unchanged.
			Assert.True(found.LoadFromDataSet(TaskMng.Service.GetTasks(byBatch)));
			Assert.Single(found);
			Assert.Equal(id, found[0].TaskID);
			Assert.Equal("Visit " + batch, found[0].Name);
			Assert.Equal(new DateTime(2030, 1, 2, 10, 0, 0), found[0].DueDate);

			TaskMngWire.TaskUpdateInfo assign = new TaskMngWire.TaskUpdateInfo();
			// Only the fields named in Mask are changed, here UserID and Status, and the comment
			// text is added to the task's comments.
			assign.Mask = TaskMngWire.eTaskInfoUpdateMask.UserID | TaskMngWire.eTaskInfoUpdateMask.Status;
			assign.UserID = mUserID;
			assign.Status = (int)eTaskStatus.Assigned;
			TaskMngWire.TaskFilterWire byID = new TaskMngWire.TaskFilterWire();
			byID.Mask = TaskMngWire.eTaskFilterMask.ID;
			byID.IDs = new[] { id };
			Assert.True(TaskMng.Service.UpdateTasksByFilter(assign, byID, "assigned by the test"));
			Assert.True(found.LoadFromDataSet(TaskMng.Service.GetTasks(byID)));
			Assert.Equal(eTaskStatus.Assigned, found[0].Status);
			Assert.Equal(mUserID, found[0].UserID);
			Assert.Equal("assigned by the test", found[0].GetCommentItems()[0].CommentText);
			// After the creation and the assignment, the task's history has two rows.
			Assert.Equal(2, TaskMng.Service.GetTaskHistory(id).Tables[0].Rows.Count);

			TaskMngWire.TaskBatchFilterWire batches = new TaskMngWire.TaskBatchFilterWire();
			batches.Mask = TaskMngWire.eTaskBatchFilterMask.ID;
			batches.BatchIDs = new[] { batch };
			DataTable info = TaskMng.Service.GetTaskBatchesInfo(batches).Tables[0];
			// Total counts the tasks in the batch, which is one here.
			Assert.Equal(1, info.Rows[0]["Total"]);
			string error;
			// A known name comes back as a row, and an unknown name is listed in error without
			// failing the call.
			DataTable users = TaskMng.Service.GetUsersForTasks(new[] { mServer.UserName, "nobody-" + batch }, out error);
			Assert.Equal(mUserID, users.Rows[0]["UserID"]);
			Assert.Contains("nobody-" + batch, error);
		}

		[Fact]
		public void SubjectStoreKeepsItsFieldsAndRows()
		{
			InitSubjStore(mServer.Password);
			// Each field is an Item element whose name, codeName and isTag are filled in by
			// Format; Code is the only field marked as a tag.
			const string item = "<Item name=\"{0}\" codeName=\"{1}\" notify=\"0\" type=\"0\" isTag=\"{2}\" isName=\"False\" />";
			string fields = string.Format(item, "Code", "Code", "True") + string.Format(item, "Shop name", "ShopName", "False");
			int storeID;
			string errors;
			// The new store's ID comes back in storeID, and any messages come back in errors.
			Assert.True(STGSubjStore.Service.CreateNewSubStoreWithReturnAndError("Shops " + Guid.NewGuid().ToString("N"), 1, "made by the test", 0, "", "<Items>" + fields + "</Items>", null, out storeID, out errors));

			// Rows are added to the store's own (empty) table, as the console's import does.
			DataSet store = STGSubjStore.Service.GetDataForSubjectTop(storeID, -1, "");
			Assert.Equal(0, store.Tables[0].Rows.Count);
			// The store's table starts empty with its columns in field order, so each row is given
			// as Code and then ShopName.
			store.Tables[0].Rows.Add("S1", "First shop");
			store.Tables[0].Rows.Add("S2", "Second shop");
			Assert.True(STGSubjStore.Service.SetData(storeID, store, null, null));

			// The console's editor sends back only its changes.
			DataSet edit = STGSubjStore.Service.GetData(storeID);
			Assert.Equal(2, edit.Tables[0].Rows.Count);
			edit.Tables[0].Select("Code = 'S1'")[0]["ShopName"] = "Renamed shop";
			edit.Tables[0].Select("Code = 'S2'")[0].Delete();
			// GetChanges sends only the edited and deleted rows; the server applies both, leaving
			// one row with the new name.
			Assert.True(STGSubjStore.Service.SetData(storeID, edit.GetChanges(), null, null));
			DataTable rows = STGSubjStore.Service.GetData(storeID).Tables[0];
			Assert.Single(rows.Rows);
			Assert.Equal("Renamed shop", rows.Rows[0]["ShopName"]);

			// A new field joins the store, its rows keep their values.
			Assert.True(STGSubjStore.Service.AlterSubjectStore(storeID, "<Items>" + fields + string.Format(item, "City", "City", "False") + "</Items>"));
			string header;
			Assert.True(STGSubjStore.Service.GetHeaders(storeID, out header, out errors));
			Assert.Contains("City", header);
			// The single string "ShopName,City" groups by both columns, so the result has exactly
			// those two columns.
			rows = STGSubjStore.Service.GetDataGroupBy(storeID, new[] { "ShopName,City" }).Tables[0];
			Assert.Equal(2, rows.Columns.Count);
			Assert.Equal("Renamed shop", rows.Rows[0]["ShopName"]);
			Assert.Contains(STGSubjStore.Service.GetStoresByType(1), s => s.storeID == storeID);

			int copyID;
			// With true the copy comes back with no rows; deleting it then removes it from the
			// store list.
			Assert.True(STGSubjStore.Service.CopySubjectStore(storeID, "Blank copy", true, out copyID));
			Assert.Equal(0, STGSubjStore.Service.GetData(copyID).Tables[0].Rows.Count);
			Assert.True(STGSubjStore.Service.DeleteSubStore(copyID));
			Assert.DoesNotContain(STGSubjStore.Service.GetStores(), s => s.storeID == copyID);
		}

		[Fact]
		public void CallsWithoutAValidLoginOrForAnotherOrganizationAreRefused()
		{
			// A wrong password never throws: queries give null, actions give false or an empty
			// string, and NotLoggedin is set on each helper's auth header.
			InitSecurity(mServer.UserName, mServer.Password + "-wrong");
			Assert.Null(Security.Service.GetUsersByID(mUserID));
			Assert.True(Security.AuthInfoHeader.NotLoggedin);
			Assert.False(Security.Service.TakeOverAccess(Guid.NewGuid()));

			InitSubjStore(mServer.Password + "-wrong");
			Assert.Null(STGSubjStore.Service.GetStores());
			Assert.True(STGSubjStore.AuthInfoHeader.NotLoggedin);

			InitUsersStore(mServer.Password + "-wrong");
			UsersWire.User added;
			Assert.Equal(string.Empty, STGUsersStore.Service.AddClientUser(mOrgID, "Refused", "x", "", "", false, out added));
			Assert.True(STGUsersStore.AuthInfoHeader.NotLoggedin);

			InitUsersStore(mServer.Password);
			// With a valid login but an unknown organisation ID the call also returns an empty
			// string, and this time NotAuthorized is set.
			Assert.Equal(string.Empty, STGUsersStore.Service.AddClientGroup(Guid.NewGuid().ToString(), "Other org", "", "", false));
			Assert.True(STGUsersStore.AuthInfoHeader.NotAuthorized);
		}
	}
}
