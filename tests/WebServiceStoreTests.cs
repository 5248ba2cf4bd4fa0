/*
 * Runs the designer's server store against the server started by ServerFixture. Each test signs
 * in, opens a WSStore and creates folders, surveys, results or items on the server. It then reads
 * them back, often through a second store built on a new DBMain, so that what is checked came from
 * the server and not from the objects just changed. CreateSurvey saves a survey model with one
 * chapter, one question and a default instance, and Interviews builds the data set of uploaded
 * results. A final test shows every call of a store with a failed sign-in throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer's server store (039 SurveyToGo.Storing.WebService) against the server stand-in
	/// (started by ServerFixture): opened as the client API opens it (004 APIProvider: the DBMain
	/// helper signed in, then a WSStore over DBMain and Assigner), and used as 004's FolderImpl
	/// and the designer use it.
	/// </summary>
	public class WebServiceStoreTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public WebServiceStoreTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Signs the DBMain helper in (as APIProvider.Login does) and opens a store.</summary>
		private WSStore OpenStore(string inPassword)
		{
			// BaseInit, then Init with the credentials, then Login must run in this order before a
			// store is opened; these static calls set up the session that the new DBMain objects
			// given to WSStore then use.
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), DBMainWire.eAuthClientType.Login, "WebServiceStoreTests", "WebServiceStoreTests");
			DBMainWire.User user;
			// With a wrong password Login returns false, yet a store is still returned, so
			// AWrongPasswordGivesNotLoggedIn can check that its calls throw.
			Assert.Equal(inPassword == mServer.Password, DBMain.Service.Login(out user));
			return new WSStore(new DBMain(), new Assigner());
		}

		/// <summary>
		/// Creates a survey in a folder as 004 FolderImpl.CreateSurvey does: a store survey, its 022
		/// Survey saved through SurveyData, and a default instance saved through its Data.
		/// </summary>
		private static ISurveyStoreSurvey CreateSurvey(ISurveyStoreFolder inFolder, string inName)
		{
			// The store survey is created first so its server ID and name can be copied into the
			// model before the model is saved.
			ISurveyStoreSurvey stored = inFolder.CreateNewSurvey(inName);
			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			survey.mDescription = "Shelf check";
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			survey.UpdateChapterIndices();
			Question brand = survey.Questions.AddNew(eQuestionType.eqtAmerican);
			brand.ID = survey.GetNextQuesID();
			brand.ChapterID = intro.ID;
			brand.mText = "Which brand?";
			// Assigning SurveyData saves the model through the store.
			stored.SurveyData = survey;

			Instance instance = new Instance(survey);
			// The instance record is created under the instance's name; setting Data then saves a
			// data set with this one instance, active on all client types, which is why
			// IsActiveOn(PC) holds in the main test.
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
			Assert.NotEqual(-1m, instanceStore.ID);
			return stored;
		}

		/// <summary>Interviews as a field client uploads them: surveyors, subjects (new: InstanceID -1) and one answer each.</summary>
		private static DataSet Interviews(Guid inSurveyID, params string[] inNames)
		{
			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// These local IDs only number the subjects 1, 2, ... in input order; the tests check
			// the IDs that AddResults returns.
			int id = 0;
			foreach (string name in inNames)
			{
				Subject subject = new Subject(++id, inSurveyID, surveyor.ID);
				subject.mName = name;
				subject.Completed = true;
				subject.Status = eSubjectStatus.PendingReview;
				SubjectAnswer answer = subject.SubjectAnswers.AddNew();
				// Each subject gets one answer to question 1 whose text is its name plus "
				// answer", as the XML read-back checks for "Shop B".
				answer.Init(1, id, name + " answer", "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			return data;
		}

		[Fact]
		public void FolderSurveyAndResultsGoThroughTheServerStore()
		{
			WSStore store = OpenStore(mServer.Password);
			// The root store reports ID -1, while created folders get positive IDs.
			Assert.Equal(-1, store.ID);

			// A folder, renamed and described.
			string folderName = "Field " + Guid.NewGuid().ToString("N");
			ISurveyStoreFolder folder = store.CreateNewFolder(folderName);
			Assert.True(folder.ID > 0);
			folder.Name = folderName + " 2";
			folder.Description = "Shelf checks";
			// A separate store reads the folder from the server, so the rename and the description
			// must already have been sent when the properties were set.
			WSStore other = new WSStore(new DBMain(), new Assigner());
			ISurveyStoreFolder found = other.GetFolderByID(folder.ID);
			Assert.Equal(folderName + " 2", found.Name);
			Assert.Equal("Shelf checks", found.Description);

			// A survey saved in it, with its default instance.
			ISurveyStoreSurvey survey = CreateSurvey(folder, "Store visit");
			Guid id = survey.ID;
			ISurveyStoreInstance instance = survey.Instances[0];
			Assert.True(instance.IsActiveOn(eClientTypes.PC));

			// Found by the search filter, by ID and by folder, and not by another ID.
			ISurveySearchFilter filter = other.CreateSurveySearchFilter();
			filter.SurveyIDs = new Guid[] { id };
			ISurveyStoreSurvey[] hits = other.FindSurveys(filter);
			Assert.Single(hits);
			Assert.Equal("Store visit", hits[0].Name);
			((SurveySearchFilterImpl)filter).FolderIDs = new int[] { folder.ID };
			Assert.Single(other.FindSurveys(filter));
			filter.SurveyIDs = new Guid[] { Guid.NewGuid() };
			Assert.Empty(other.FindSurveys(filter));
			Assert.Equal(id, other.GetSurveyByInstanceID(instance.ID).ID);

			// Loaded back through another store: the folder that holds it, and its content.
			Assert.Equal(folder.ID, other.LocateFolder(id).ID);
			Survey loaded = found.GetSurveyByID(id).SurveyData;
			Assert.Equal("Store visit", loaded.mName);
			Assert.Equal("Shelf check", loaded.mDescription);
			Assert.Equal("Which brand?", loaded.Questions[0].mText);

			// The mode goes to the server.
			Assert.True(survey.SetSurveyMode(eSurveyMode.Production));
			// The mode set on one store's survey is seen as Deployed through the other store.
			Assert.True(other.GetSurveyByID(id).Deployed);

			// Results: uploaded, counted, found by a filter, read back as XML, saved to a file, deleted and restored.
			WSStoreResult result = (WSStoreResult)survey.Result;
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// AddResults returns one ID per uploaded subject, two here, and RealCount counts both.
			int[] subjectIDs = result.AddResults(Interviews(id, "Shop A", "Shop B"), execute);
			Assert.Equal(2, subjectIDs.Length);
			Assert.Equal(2, result.RealCount);

			IResultSearchFilter resultFilter = survey.CreateResultSearchFilter();
			resultFilter.SubjectIDs = new int[] { subjectIDs[1] };
			// Filtering on the second subject's ID yields just that subject; filtering on Canceled
			// yields none, since both subjects were uploaded as PendingReview.
			ISurveyStoreResult filtered = survey.GetFilterResults(resultFilter, false);
			Assert.Equal(1, filtered.FilteredCount);
			Assert.Equal(new int[] { subjectIDs[1] }, filtered.FilteredSubjectIDs);
			resultFilter = survey.CreateResultSearchFilter();
			resultFilter.SubjectStatus = new int[] { (int)eSubjectStatus.Canceled };
			Assert.Equal(0, survey.GetFilterResults(resultFilter, true).FilteredCount);

			string error;
			// An empty error string means success; the XML holds a Results element whose nested
			// subjects come back in upload order with the IDs AddResults returned.
			string xml = survey.Result.GetXMLData(1, out error);
			Assert.True(error == string.Empty, error);
			XmlTextReader reader = new XmlTextReader(new StringReader(xml));
			// Positions the reader on the Results element so that LoadFromNestedXmlReader starts
			// there.
			reader.ReadToFollowing("Results");
			Subjects readBack = new Subjects();
			readBack.LoadFromNestedXmlReader(reader);
			Assert.Equal(2, readBack.Count);
			Assert.Equal("Shop B", readBack[1].mName);
			Assert.Equal(subjectIDs[1], readBack[1].ID);
			Assert.Equal("Shop B answer", readBack[1].SubjectAnswers[0].TextAnswer);

			string file = Path.GetTempFileName();
			// The saved file is XML that DataSet.ReadXml loads with a Subjects table; the
			// temporary file is removed after reading.
			other.GetSurveyByID(id).Result.SaveToFile(file);
			DataSet saved = new DataSet();
			saved.ReadXml(file);
			File.Delete(file);
			Assert.Equal(2, saved.Tables["Subjects"].Rows.Count);

			// RealCount drops to 0 on Delete and returns to 2 on Restore, so deleted results can
			// be brought back.
			result.Delete();
			Assert.Equal(0, result.RealCount);
			result.Restore();
			Assert.Equal(2, result.RealCount);

			// A folder that holds a survey can't be deleted; an empty one can.
			Assert.Throws<FolderNotEmptyException>(() => folder.Delete());
			ISurveyStoreFolder empty = store.CreateNewFolder("Empty " + Guid.NewGuid().ToString("N"));
			empty.Delete();
			Assert.Null(new WSStore(new DBMain(), new Assigner()).GetFolderByID(empty.ID));
		}

		[Fact]
		public void AWrongPasswordGivesNotLoggedIn()
		{
			WSStore store = OpenStore(mServer.Password + "-wrong");
			// Each call throws NotLoggedinException, the Folders getter as well as the methods.
			Assert.Throws<NotLoggedinException>(() => store.Folders);
			Assert.Throws<NotLoggedinException>(() => store.GetSurveyByID(Guid.NewGuid()));
			Assert.Throws<NotLoggedinException>(() => store.CreateNewFolder("Refused"));
		}

		[Fact]
		public void AFoldersExternalItemsAreListed()
		{
			WSStore store = OpenStore(mServer.Password);
			ISurveyStoreFolder folder = store.CreateNewFolder("Reports " + Guid.NewGuid().ToString("N"));
			// The folder holds a subfolder and an external item, yet ExternalItems lists only the
			// item.
			folder.CreateNewFolder("Archive");
			Guid report = folder.AddItem(Guid.NewGuid(), SurveyToGo.ServerClientEnums.eFolderItemType.External, SurveyToGo.ServerClientEnums.eExternalSystems.StoreObservation, 1).ID;

			ISurveyStoreItem[] items = new WSStore(new DBMain(), new Assigner()).GetFolderByID(folder.ID).ExternalItems;
			Assert.Equal(report, Assert.Single(items).ID);
		}

		[Fact]
		public void AnItemSearchByFolderFindsOnlyThatFoldersItems()
		{
			WSStore store = OpenStore(mServer.Password);
			ISurveyStoreFolder north = store.CreateNewFolder("North " + Guid.NewGuid().ToString("N"));
			ISurveyStoreFolder south = store.CreateNewFolder("South " + Guid.NewGuid().ToString("N"));
			Guid report = north.AddItem(Guid.NewGuid(), SurveyToGo.ServerClientEnums.eFolderItemType.External, SurveyToGo.ServerClientEnums.eExternalSystems.StoreObservation, 1).ID;
			south.AddItem(Guid.NewGuid(), SurveyToGo.ServerClientEnums.eFolderItemType.External, SurveyToGo.ServerClientEnums.eExternalSystems.StoreObservation, 1);

			IFolderItemsSearchFilter filter = store.CreateItemSearchFilter();
			filter.FolderID = north.ID;
			// Both folders hold an item of the same kind; the filter on north's ID yields only
			// north's item.
			Assert.Equal(report, Assert.Single(store.FindItems(filter)).ID);
		}

		[Fact]
		public void ACopyIsListedInTheFolderItWasCopiedTo()
		{
			WSStore store = OpenStore(mServer.Password);
			ISurveyStoreFolder field = store.CreateNewFolder("Field " + Guid.NewGuid().ToString("N"));
			ISurveyStoreFolder archive = store.CreateNewFolder("Archive " + Guid.NewGuid().ToString("N"));
			ISurveyStoreSurvey original = CreateSurvey(field, "Store visit");
			Assert.Empty(archive.Surveys);

			// The copy gets a new ID and the given name in the archive folder, which then lists
			// only the copy, while the source keeps its name.
			ISurveyStoreSurvey copy = original.CreateCopyIn("Store visit copy", archive);
			Assert.NotEqual(original.ID, copy.ID);
			ISurveyStoreSurvey listed = Assert.Single(archive.Surveys);
			Assert.Equal(copy.ID, listed.ID);
			Assert.Equal("Store visit copy", listed.Name);
			Assert.Equal("Store visit", original.Name);
		}
	}
}
