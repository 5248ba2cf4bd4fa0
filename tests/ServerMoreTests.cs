/*
 * Drives the server's DBMain and Assigner services through the static service helpers and their
 * wire proxies, against the server a shared ServerFixture runs for this class. Each test logs in
 * through DBMain first and usually creates a new folder, survey and instance, so tests never share
 * data. The tests then check surveyor and subject assignments, survey attachments with versions
 * and chunked uploads, and imported results with their export and attachments. The helpers keep
 * static state: BaseInit and Init must run before Service is used, and a later Init replaces the
 * credentials for every call after it, which the refusal test relies on.
 */
using System;
using System.Data;
using SurveyToGo.Logic;
using SurveyToGo.WebServices;
using Xunit;
using AssignerWire = SurveyToGo.WebServices.Services.Assigner;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The server stand-in's assigner, survey attachments and results export, through the suite's
	/// own service helpers and proxies (048).
	/// </summary>
	public class ServerMoreTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// xUnit shares one fixture among all tests of the class, so data made by one test stays on
		/// the server for the next; hence the unique names.
		/// </summary>
		private readonly ServerFixture mServer;

		public ServerMoreTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private IWSSettings Settings()
		{
			// Every service is pointed at the fixture's URLBase, and the other settings are left
			// at null, false or zero.
			return new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
		}

		private DBMainWire.User LogIn()
		{
			// BaseInit has to come before Init; Login then fills user with the organisation and
			// user IDs the tests need.
			DBMain.BaseInit(new STDLocalWSKeeper(), Settings());
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), DBMainWire.eAuthClientType.Login, "ServerMoreTests", "ServerMoreTests");
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			return user;
		}

		private void InitAssigner(string inPassword)
		{
			Assigner.BaseInit(new STDLocalWSKeeper(), Settings());
			// The password is a parameter, so a test can log in with a wrong one and then again
			// with the right one.
			Assigner.Init(new AssignerWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), AssignerWire.eAuthClientType.STGCI, "ServerMoreTests", "ServerMoreTests");
		}

		/// <summary>A new survey in a new folder of the root.</summary>
		private Guid NewSurvey()
		{
			// The GUID suffix keeps folder names unique across the tests that share the server.
			int folderID = DBMain.Service.CreateFolder("ServerMoreTests " + Guid.NewGuid().ToString("N"), "", -1);
			Guid surveyID = Guid.NewGuid();
			DataSet survey = new DataSet("SurveyToGo");
			DataTable surveys = survey.Tables.Add("Surveys");
			surveys.Columns.Add("SurveyID", typeof(Guid));
			surveys.Columns.Add("SurveyName", typeof(string));
			surveys.Rows.Add(surveyID, "made by ServerMoreTests");
			DBMainWire.SurveyServerDataWire serverData;
			// The survey is sent as a DataSet with one Surveys row holding the new SurveyID, and
			// AddSurvey has to report success.
			Assert.True(DBMain.Service.AddSurvey(folderID, surveyID, survey, out serverData));
			return surveyID;
		}

		private decimal NewInstance(Guid inSurveyID)
		{
			DataSet instance = new DataSet("Instances");
			DataTable instances = instance.Tables.Add("Instances");
			instances.Columns.Add("InstanceID", typeof(decimal));
			instances.Columns.Add("SurveyID", typeof(Guid));
			// The row goes out with InstanceID -1; SetInstance returns the ID the server gave it,
			// which must be positive.
			instances.Rows.Add(-1m, inSurveyID);
			decimal id = DBMain.Service.SetInstance(inSurveyID, instance);
			Assert.True(id > 0);
			return id;
		}

		[Fact]
		public void SurveyorAndSubjectAssignmentsAreStoredAndReadBack()
		{
			DBMainWire.User user = LogIn();
			decimal instanceID = NewInstance(NewSurvey());
			InitAssigner(mServer.Password);

			// The record assigns the logged-in user itself to the instance: IsUser is true and
			// GroupID is the user's own ID. Mode is checked after the read-back.
			AssignerWire.SurveyorSubjectAssigningRecord record = new AssignerWire.SurveyorSubjectAssigningRecord();
			record.InstanceID = instanceID;
			record.OrgID = user.OrgID;
			record.GroupID = user.UserID;
			record.GroupName = user.UserName;
			record.IsUser = true;
			record.IsAssigned = true;
			record.SubjStoreID = record.SubSubjStoreID = "AnonymousStore";
			record.UserUnique = string.Empty;
			record.Quata = -1;
			record.Mode = 2;
			Assert.True(Assigner.Service.UpdateSurveyorSubjectAssigings(new[] { record }));
			AssignerWire.SurveyorSubjectAssigningRecord[] stored = Assigner.Service.GetInstanceSubjectsAssignings(instanceID);
			// Reading back gives exactly this one record, with its GroupID, Mode and IsAssigned as
			// sent.
			Assert.Single(stored);
			Assert.Equal(user.UserID, stored[0].GroupID);
			Assert.Equal(2, stored[0].Mode);
			Assert.True(stored[0].IsAssigned);

			AssignerWire.AssignedSubject subject = new AssignerWire.AssignedSubject();
			subject.StoreID = subject.SubStoreID = "EMailStore";
			subject.UserUnique = "someone@example.com";
			subject.UserName = "Someone";
			// Assigning the subject gives the instance an execution, which is listed as free with
			// a non-empty ticket; the first row of GetExecutionTable carries the same ticket.
			Assert.True(Assigner.Service.AssignSubjects(instanceID, new[] { subject }));
			AssignerWire.ExecuteInfo[] executes = Assigner.Service.GetInstanceFreeSubjects(instanceID, "EMailStore", 0);
			Assert.Single(executes);
			Assert.Equal("someone@example.com", executes[0].UserUnique);
			Assert.False(string.IsNullOrEmpty(executes[0].Ticket));
			Assert.Equal(executes[0].Ticket, (string)Assigner.Service.GetExecutionTable(new[] { instanceID }, true, false, DateTime.Now, 0, "*", "*", "*", "*", true).Tables[0].Rows[0]["Ticket"]);

			// Removing the same subject leaves the instance with no executions at all.
			Assert.True(Assigner.Service.RemoveSubjects(instanceID, new[] { subject }));
			Assert.Empty(Assigner.Service.GetInstanceExecutes(instanceID));
		}

		[Fact]
		public void AssignerRefusesAWrongPasswordAndAnUnknownInstance()
		{
			LogIn();
			decimal instanceID = NewInstance(NewSurvey());

			InitAssigner(mServer.Password + "-wrong");
			// With a wrong password the calls fail without throwing: false for the action, null
			// for the query, and NotLoggedin set on the auth header.
			Assert.False(Assigner.Service.AssignSubjects(instanceID, new AssignerWire.AssignedSubject[0]));
			Assert.True(Assigner.AuthInfoHeader.NotLoggedin);
			Assert.Null(Assigner.Service.GetInstanceExecutes(instanceID));

			InitAssigner(mServer.Password);
			// With the right password an unknown instance also gives null, but NotLoggedin stays
			// false and ErrorMessage holds the reason, which tells the two failures apart.
			Assert.Null(Assigner.Service.GetInstanceExecutes(instanceID + 1000));
			Assert.False(Assigner.AuthInfoHeader.NotLoggedin);
			Assert.False(string.IsNullOrEmpty(Assigner.AuthInfoHeader.ErrorMessage));
		}

		[Fact]
		public void SurveyAttachmentIsSetAndReadBack()
		{
			LogIn();
			SrvAttachHeaders headers = new SrvAttachHeaders();
			SrvAttachHeader header = new SrvAttachHeader();
			header.AttachID = Guid.NewGuid();
			header.Name = "Logo " + header.AttachID.ToString("N");
			header.Type = eSurveyAttachmentType.Picture;
			header.ExtRefKey = 77;
			headers.Add(header);
			DataSet sent = new DataSet();
			// Saving with DataRowState.Added sends the header as a new row, so the server inserts
			// it instead of updating one.
			headers.SaveToDataSet(sent, DataRowState.Added);
			DBMain.Service.UpdateSurveyAttachmentHeaders(sent);

			SrvAttachHeaders stored = new SrvAttachHeaders();
			// GetSurveyAttachmentHeaders returns every header on the server, so the loop picks out
			// this test's header by AttachID.
			stored.LoadFromDataSet(DBMain.Service.GetSurveyAttachmentHeaders());
			SrvAttachHeader readBack = null;
			foreach (SrvAttachHeader one in stored)
				if (one.AttachID == header.AttachID)
					readBack = one;
			Assert.NotNull(readBack);
			Assert.Equal(header.Name, readBack.Name);
			// The Picture type together with ExtRefKey 77 finds the same attachment again.
			Assert.Equal(header.AttachID, DBMain.Service.GetSurveyAttachmentIDByExtRefNum((int)eSurveyAttachmentType.Picture, 77));

			byte[] first = { 1, 2, 3, 4 };
			// A first upload in one call becomes version 1 and reads back byte for byte.
			Assert.Equal(1, DBMain.Service.SetSurveyAttachment(header.AttachID, 2, first).Version);
			Assert.Equal(first, DBMain.Service.GetSurveyAttachment(header.AttachID, 2));

			// A second version comes in two parts.
			DBMainWire.SurveyAttachmentDataHeaderWire data = DBMain.Service.CreateSurveyAttachment(header.AttachID, 2);
			int position;
			// Each append names its start offset and returns the next one in position: 0 plus 2
			// bytes gives 2, where the second append starts; that second append passes true as the
			// last part.
			Assert.True(DBMain.Service.AppendSurveyAttachment(data.ID, header.AttachID, 0, false, new byte[] { 9, 8 }, out position));
			Assert.Equal(2, position);
			Assert.True(DBMain.Service.AppendSurveyAttachment(data.ID, header.AttachID, 2, true, new byte[] { 7 }, out position));
			int version;
			// Asking with version 1 returns the bytes of version 2 and that version number; asking
			// with 2 returns null because nothing newer exists.
			Assert.Equal(new byte[] { 9, 8, 7 }, DBMain.Service.GetSurveyAttachmentWithVersion(header.AttachID, 2, 1, out version));
			Assert.Equal(2, version);
			Assert.Null(DBMain.Service.GetSurveyAttachmentWithVersion(header.AttachID, 2, 2, out version));
			// Both the single-call version and the two-part version remain as data headers.
			Assert.Equal(2, DBMain.Service.GetSurveyAttachmentDataHeader(header.AttachID).Length);
		}

		[Fact]
		public void ImportedResultsAreFoundForExportWithTheirAttachments()
		{
			LogIn();
			Guid surveyID = NewSurvey();
			DataSet results = new DataSet();
			DataTable subjects = results.Tables.Add("Subjects");
			subjects.Columns.Add("SubjectID", typeof(int));
			subjects.Columns.Add("SurveyID", typeof(Guid));
			subjects.Columns.Add("Status", typeof(int));
			subjects.Rows.Add(-1, surveyID, 0);
			subjects.Rows.Add(-2, surveyID, 0);
			string serverVersion;
			// The rows carry negative SubjectIDs, and AddResultsDataPDA returns one server ID for
			// each, together with a non-empty server version.
			int[] ids = DBMain.Service.AddResultsDataPDA(results, out serverVersion);
			Assert.Equal(2, ids.Length);
			Assert.False(string.IsNullOrEmpty(serverVersion));

			DBMainWire.SurveyFilterWire surveys = new DBMainWire.SurveyFilterWire();
			surveys.Mask = DBMainWire.eSurveyFilterMask.SurveyIDs;
			surveys.SurveyIDs = new[] { surveyID };
			// The survey filter finds exactly the two new subjects, in the same order as
			// AddResultsDataPDA returned them.
			Assert.Equal(ids, DBMain.Service.GetSubjectDataIDs(surveys, null));

			DBMainWire.ResultAttachmentWire attachment = new DBMainWire.ResultAttachmentWire();
			attachment.SurveyID = surveyID;
			attachment.SubjectID = ids[1];
			attachment.QuestionID = 5;
			attachment.Name = "photo.jpg";
			attachment.IsComplete = true;
			attachment.Data = new byte[] { 1, 2, 3 };
			bool limitPassed;
			int[] attachIDs = DBMain.Service.AddResultsAttachments(new[] { attachment }, out limitPassed);
			// Only the first attachment ID is checked; limitPassed is not.
			Assert.True(attachIDs[0] > 0);

			DBMainWire.ResultFilterWire filter = new DBMainWire.ResultFilterWire();
			filter.SurveyID = surveyID;
			filter.Mask = DBMainWire.eResultFilterMask.SubjectIDs;
			filter.SubjectIDs = new[] { ids[1] };
			// Filtering on the second subject alone gives one subject row in the export, and its
			// attachment's name appears in SubjectAttachments.
			DataSet export = DBMain.Service.GetBulkResultsParams(filter, false, true, false, false, false);
			Assert.Single(export.Tables["Subjects"].Rows);
			Assert.Equal("photo.jpg", export.Tables["SubjectAttachments"].Rows[0]["Name"]);
			int read;
			bool end;
			// Reading from offset 1 with room for 100 bytes returns the last two of the three
			// bytes and sets end, because the data runs out.
			Assert.Equal(new byte[] { 2, 3 }, DBMain.Service.GetResultAttachmentPart(attachIDs[0], 1, 100, out read, out end));
			Assert.True(end);

			// Deleted results are no longer found.
			Assert.True(DBMain.Service.DeleteSubjects(filter, "ServerMoreTests"));
			Assert.Equal(new[] { ids[0] }, DBMain.Service.GetSubjectDataIDs(surveys, null));

			// Results of a survey the organisation doesn't have are refused.
			subjects.Rows[0]["SurveyID"] = Guid.NewGuid();
			Assert.Empty(DBMain.Service.AddResultsDataPDA(results, out serverVersion));
			Assert.False(string.IsNullOrEmpty(DBMain.AuthInfoHeader.ErrorMessage));
		}
	}
}
