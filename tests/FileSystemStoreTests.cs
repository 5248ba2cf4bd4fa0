/*
 * Tests the file system survey store through its public classes, each test working in a fresh
 * temporary root that Dispose deletes. SaveNewSurvey builds a small survey the way the designer
 * saves one: one chapter and a question with two answers. Answers builds a results DataSet with
 * one subject per interviewer. Most tests write through one store object and read back through a
 * new FSStore or FSStoreFolder over the same path, so they check what reached disk rather than
 * what an object holds in memory. The rest pin the rules for folder names, deleting and restoring,
 * copying, file names and temp file cleanup.
 */
using System;
using System.Data;
using System.IO;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.FileSystem;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The local survey store (037): a root folder (FSStore) whose sub folders (FSStoreFolder) hold
	/// .srv surveys, a SurveysIndex.idx index and .sbj result files. Each test works in its own
	/// temporary folder.
	/// </summary>
	public class FileSystemStoreTests : IDisposable
	{
		/// <summary>
		/// Unique per test, since xUnit makes a new instance for each test, so no two tests share
		/// files.
		/// </summary>
		private readonly string mRoot;

		public FileSystemStoreTests()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "fsstore-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
		}

		public void Dispose()
		{
			// Any failure to delete is ignored, so cleanup never fails a test.
			try { Directory.Delete(mRoot, true); } catch { }
		}

		/// <summary>
		/// Creates a survey in the folder the way the designer does (024 SurveyCreator, 004
		/// FolderImpl.CreateSurvey): a new store survey, then a 022 Survey with its ID and name.
		/// </summary>
		private static ISurveyStoreSurvey SaveNewSurvey(ISurveyStoreFolder inFolder, string inName)
		{
			// The store picks the ID; the Survey object is given that ID and name so the two
			// agree.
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
			foreach (string text in new string[] { "Alpha", "Beta" })
			{
				Answer ans = brand.Answers.AddNew();
				// Alpha gets ID 1 and index 0, Beta ID 2 and index 1; the reload test reads Beta
				// at index 1.
				ans.ID = brand.Answers.Count;
				ans.Index = brand.Answers.Count - 1;
				ans.Text = text;
			}
			stored.SurveyData = survey;
			return stored;
		}

		/// <summary>
		/// Results as a field device sends them: interviewers and their subjects.
		/// </summary>
		private static DataSet Answers(Guid inSurveyID, params string[] inSurveyorNames)
		{
			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			// Subject IDs start at 101 and grow by one per name; each timestamp is now plus that
			// many minutes, so later names get later stamps.
			int id = 100;
			foreach (string name in inSurveyorNames)
			{
				Surveyor surveyor = new Surveyor(name, "", name.ToLower());
				surveyor.ID = Guid.NewGuid();
				surveyors.Add(surveyor);
				Subject subject = new Subject(++id, inSurveyID, surveyor.ID);
				subject.mName = name + " visit";
				subject.mTimeStamp = DateTime.Now.AddMinutes(id);
				subjects.Add(subject);
			}
			DataSet ds = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref ds);
			subjects.SaveToDataSet(ref ds);
			return ds;
		}

		[Fact]
		public void SurveySavedInAFolderIsFoundAndLoadedBack()
		{
			// A new empty root has no folders.
			FSStore store = new FSStore(mRoot);
			Assert.Empty(store.Folders);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			Assert.NotNull(folder);
			// Creating a folder writes its index file at once.
			Assert.True(File.Exists(Path.Combine(mRoot, "Field", FSStoreFolder.IndexFileName)));

			ISurveyStoreSurvey saved = SaveNewSurvey(folder, "Store visit");
			Guid id = saved.ID;
			// Survey files are named by ID with the .srv extension, and the survey knows its
			// store's path.
			Assert.True(File.Exists(Path.Combine(mRoot, "Field", id + ".srv")));
			Assert.Equal(mRoot, saved.Store.StoringPath);

			// A fresh store over the same path, as the storing dialog opens it.
			FSStore again = new FSStore();
			again.StoringPath = mRoot;
			Assert.Equal(new string[] { "Field" }, Array.ConvertAll(again.Folders, f => f.Name));
			ISurveyStoreFolder found = again.LocateFolder(id);
			Assert.Equal("Field", found.Name);
			// An unknown ID gives null, not an exception.
			Assert.Null(again.LocateFolder(Guid.NewGuid()));

			ISurveyStoreSurvey back = again.GetSurveyByID(id);
			Assert.Equal("Store visit", back.Name);
			Assert.Equal("Shelf check", back.Description);
			Assert.Equal(1, found.Surveys.Length);
			Survey survey = back.SurveyData;
			Assert.Equal(id, survey.ID);
			Assert.Equal("Store visit", survey.mName);
			Assert.Equal("Intro", survey.RootChapter.Chapters[0].Name);
			Assert.Equal("Which brand?", survey.Questions[0].mText);
			Assert.Equal("Beta", survey.Questions[0].Answers[1].Text);

			// Saving again, as the designer does after an edit, rewrites the file and the index.
			survey.Questions[0].mText = "Which brand first?";
			survey.mDescription = "Shelf check, v2";
			// Setting SurveyData on a stored survey saves it again: a new store reads the new
			// description and text, and the folder still lists one survey, not two.
			back.SurveyData = survey;
			ISurveyStoreSurvey edited = new FSStore(mRoot).GetSurveyByID(id);
			Assert.Equal("Shelf check, v2", edited.Description);
			Assert.Equal("Which brand first?", edited.SurveyData.Questions[0].mText);
			Assert.Equal(1, new FSStoreFolder("Field", mRoot, false).Surveys.Length);
		}

		[Fact]
		public void SurveysInTestOrProductionAreDeployed()
		{
			// This folder object has no store; GenerateIndexFile creates the directory and an
			// empty index.
			FSStoreFolder folder = new FSStoreFolder("Files", mRoot, false);
			folder.GenerateIndexFile();
			foreach (eSurveyMode mode in new eSurveyMode[] { eSurveyMode.Draft, eSurveyMode.Test, eSurveyMode.Production, eSurveyMode.Closed })
			{
				Survey survey = new Survey();
				survey.ID = Guid.NewGuid();
				survey.SurveyMode = mode;
				FSStoreSurvey stored = new FSStoreSurvey(survey, folder);
				Assert.Equal(mode, stored.SurveyMode);
				// Deployed is true only for Test and Production, false for Draft and Closed.
				Assert.Equal(mode == eSurveyMode.Test || mode == eSurveyMode.Production, stored.Deployed);
			}
		}

		[Fact]
		public void TheFileStoreHasNoSurveySearch()
		{
			// Searching by filter is a server feature; the local store offers no filter.
			FSStore store = new FSStore(mRoot);
			// All three give null, including FindSurveys called with a null filter.
			Assert.Null(store.CreateSurveySearchFilter());
			Assert.Null(store.FindSurveys(null));
			Assert.Null(store.CreateItemSearchFilter());
		}

		[Fact]
		public void FieldClientFolderStoresAndIndexesASurvey()
		{
			// The field client opens its files folder directly (012 UILogic / PPCPackageMgr).
			FSStoreFolder folder = new FSStoreFolder("Files", mRoot, false);
			// The constructor does not create the folder, so no index exists yet.
			Assert.False(folder.ExistIndexFile());
			// A missing folder is made, with an empty index, when the index is generated.
			folder.GenerateIndexFile();
			Assert.True(folder.ExistIndexFile());
			Assert.Empty(folder.Surveys);
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = "Delivered";
			FSStoreSurvey stored = new FSStoreSurvey(survey, folder);
			// UpdateIndex writes the new survey into the index, so a reopened folder finds it by
			// ID.
			folder.UpdateIndex();

			FSStoreFolder reopened = new FSStoreFolder("Files", mRoot, false);
			Assert.True(reopened.ExistSurvey(survey.ID));
			ISurveyStoreSurvey back = reopened.GetSurveyByID(survey.ID);
			Assert.Equal("Delivered", back.Name);
			Assert.Equal("Delivered", back.SurveyData.mName);
			// A survey saved from a Survey object is not Compiled.
			Assert.False(((FSStoreSurvey)back).Compiled);
		}

		[Fact]
		public void MissingIndexIsRebuiltFromTheSurveyFiles()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			Guid id = SaveNewSurvey(folder, "Store visit").ID;
			string dir = Path.Combine(mRoot, "Field");
			// With the index removed and a non-survey file added, reading Surveys rebuilds the
			// index from the .srv files only, so exactly the one survey comes back.
			File.Delete(Path.Combine(dir, FSStoreFolder.IndexFileName));
			File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a survey");

			FSStoreFolder reopened = new FSStoreFolder("Field", mRoot, false);
			ISurveyStoreSurvey[] surveys = reopened.Surveys;
			Assert.True(reopened.ExistIndexFile());
			Assert.Single(surveys);
			Assert.Equal(id, surveys[0].ID);
			Assert.Equal("Store visit", surveys[0].Name);
		}

		[Fact]
		public void ResultsAreAddedMergedByInterviewerAndMarkedDeleted()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			FSStoreSurvey survey = (FSStoreSurvey)SaveNewSurvey(folder, "Store visit");
			FSStoreResult result = (FSStoreResult)survey.Result;
			// A newly saved survey has no results.
			Assert.Equal(0, result.RealCount);

			int[] first = result.AddResults(Answers(survey.ID, "Ann", "Bob"));
			// Subjects are numbered from 1 in the order given, not by the 101 and 102 in the
			// DataSet.
			Assert.Equal(new int[] { 1, 2 }, first);
			Assert.Equal(2, survey.SubjectsCount);
			// Results go to a .sbj file named by the survey ID.
			Assert.True(File.Exists(Path.Combine(mRoot, "Field", survey.ID + ".sbj")));

			// "ANN" joins the stored Ann; numbering goes on from the stored count.
			FSStoreSurvey reread = (FSStoreSurvey)new FSStore(mRoot).GetSurveyByID(survey.ID);
			Assert.Equal(2, reread.SubjectsCount);
			FSStoreResult more = (FSStoreResult)reread.Result;
			// Two subjects are stored, so the new ones get 3 and 4.
			Assert.Equal(new int[] { 3, 4 }, more.AddResults(Answers(survey.ID, "ANN", "Cy")));

			FSStoreSurvey last = (FSStoreSurvey)new FSStore(mRoot).GetSurveyByID(survey.ID);
			Assert.Equal(4, last.SubjectsCount);
			// Folder ID -1 is the root; its one folder lists one result set, for the one survey
			// that has results.
			Assert.Equal(1, new FSStore(mRoot).GetFolderByID(-1).Folders[0].Results.Length);
			ISurveyStoreResult stored = last.Result;
			Assert.Equal(4, stored.Count);
			Surveyors surveyors = new Surveyors();
			surveyors.LoadFromDataSet(stored.Data);
			// Three interviewers, not four, because Ann and ANN were merged.
			Assert.Equal(3, surveyors.Count);
			Subjects subjects = new Subjects();
			subjects.LoadFromDataSet(stored.Data, true);
			Assert.Equal(4, subjects.Count);
			Guid ann = Guid.Empty;
			foreach (Surveyor s in surveyors)
			{
				if (s.mName == "Ann") ann = s.ID;
			}
			// Ann's subjects are 1 from the first batch and 3, the renumbered ANN subject.
			int[] annSubjects = Array.ConvertAll(Array.FindAll(subjects.ToArray(), s => ((Subject)s).mSurveyorID == ann), s => ((Subject)s).ID);
			Array.Sort(annSubjects);
			Assert.Equal(new int[] { 1, 3 }, annSubjects);

			// Local results come from Data, not from service XML.
			string error;
			Assert.Null(stored.GetXMLData(10, out error));
			// The error comes back empty, not null.
			Assert.Equal(string.Empty, error);

			// After Delete, all four subjects still load, each flagged Deleted; the results are
			// marked, not removed.
			stored.Delete();
			Subjects deleted = new Subjects();
			deleted.LoadFromDataSet(last.Result.Data, true);
			Assert.Equal(4, deleted.Count);
			Assert.All(deleted.ToArray(), s => Assert.True(((Subject)s).Deleted));

			// Restore clears the flag on every subject.
			last.Result.Restore();
			Subjects restored = new Subjects();
			restored.LoadFromDataSet(last.Result.Data, true);
			Assert.All(restored.ToArray(), s => Assert.False(((Subject)s).Deleted));
		}

		[Fact]
		public void ResultsOfAnotherSurveyAreRefused()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			FSStoreSurvey one = (FSStoreSurvey)SaveNewSurvey(folder, "One");
			FSStoreSurvey two = (FSStoreSurvey)SaveNewSurvey(folder, "Two");
			((FSStoreResult)two.Result).AddResults(Answers(two.ID, "Ann"));
			// Adding results that belong to another survey throws ArgumentException.
			Assert.Throws<ArgumentException>(() => ((FSStoreResult)one.Result).AddResults(two.Result));
		}

		[Fact]
		public void DeletedSurveyIsHiddenUntilRestored()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			ISurveyStoreSurvey survey = SaveNewSurvey(folder, "Store visit");
			Guid id = survey.ID;
			string dir = Path.Combine(mRoot, "Field");

			// Delete(false) renames the file to .srv.old; GetSurveyByID then gives null unless
			// asked to include deleted surveys.
			survey.Delete(false);
			Assert.True(File.Exists(Path.Combine(dir, id + ".srv.old")));
			Assert.False(File.Exists(Path.Combine(dir, id + ".srv")));
			FSStore again = new FSStore(mRoot);
			Assert.Null(again.GetSurveyByID(id));
			ISurveyStoreSurvey deleted = again.GetSurveyByID(id, true);
			Assert.True(deleted.Deleted);

			// Restore renames the file back and clears Deleted.
			deleted.Restore();
			Assert.True(File.Exists(Path.Combine(dir, id + ".srv")));
			Assert.False(new FSStore(mRoot).GetSurveyByID(id).Deleted);

			// Delete(true) removes the survey file, and the folder no longer lists the survey.
			new FSStore(mRoot).GetSurveyByID(id).Delete(true);
			Assert.False(File.Exists(Path.Combine(dir, id + ".srv")));
			Assert.Empty(new FSStoreFolder("Field", mRoot, false).Surveys);
		}

		[Fact]
		public void FolderNameClashes()
		{
			FSStore store = new FSStore(mRoot);
			Assert.NotNull(store.CreateNewFolder("Field"));
			// Same name again: refused with null, as the new-folder dialog expects.
			Assert.Null(store.CreateNewFolder("Field"));

			ISurveyStoreFolder other = store.CreateNewFolder("Office");
			// Renaming onto an existing name throws a plain Exception and leaves the directory
			// where it was.
			Exception clash = Assert.Throws<Exception>(() => other.Name = "Field");
			Assert.Equal("Folder name already exists or illegal name.", clash.Message);
			Assert.True(Directory.Exists(Path.Combine(mRoot, "Office")));

			other.Name = "Archive";
			Assert.True(Directory.Exists(Path.Combine(mRoot, "Archive")));
			// After the rename, the folders are listed as Archive then Field.
			Assert.Equal(new string[] { "Archive", "Field" }, Array.ConvertAll(store.Folders, f => f.Name));
		}

		[Fact]
		public void FolderCopyTakesTheSurveysAlong()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder folder = store.CreateNewFolder("Field");
			Guid id = SaveNewSurvey(folder, "Store visit").ID;

			// Copying a folder that does not exist gives null and creates nothing.
			Assert.Null(store.CreateCopy("Nowhere", "Copy"));
			Assert.False(Directory.Exists(Path.Combine(mRoot, "Copy")));

			ISurveyStoreFolder copy = store.CreateCopy("Field", "Copy");
			ISurveyStoreSurvey[] copied = new FSStoreFolder("Copy", mRoot, false).Surveys;
			Assert.Single(copied);
			// The copy gets a new ID, also written into its survey data, while its name and
			// content are kept.
			Assert.NotEqual(id, copied[0].ID);
			Assert.Equal("Store visit", copied[0].Name);
			Assert.Equal("Which brand?", copied[0].SurveyData.Questions[0].mText);
			Assert.Equal(copied[0].ID, copied[0].SurveyData.ID);
		}

		[Fact]
		public void MissingStoreFolderFails()
		{
			// With a root that does not exist, listing folders throws, but a lookup by ID gives
			// null.
			FSStore store = new FSStore(Path.Combine(mRoot, "absent"));
			Assert.Throws<DirectoryNotFoundException>(() => store.Folders);
			Assert.Null(store.GetFolderByID(5));
		}

		[Fact]
		public void StoreIsItsOwnRootFolder()
		{
			FSStore store = new FSStore(mRoot);
			// ID -1 returns the store itself, and the store has no parent.
			Assert.Same(store, store.GetFolderByID(-1));
			Assert.Null(store.ParentFolder);
		}

		[Fact]
		public void SurveyFilesAreNamedByTheirID()
		{
			Guid id = Guid.NewGuid();
			Assert.Equal(id + ".srv", FSStoreSurvey.GetFileName(id));
			Assert.Equal(id, FSStoreSurvey.GetIdByFileName(Path.Combine(mRoot, id + ".srv")));
			// A file name that is not an ID throws with this message.
			Exception bad = Assert.Throws<Exception>(() => FSStoreSurvey.GetIdByFileName("survey.srv"));
			Assert.Equal("Lorbenix - Illegal file name or file not found", bad.Message);
		}

		[Fact]
		public void AFileStartingWithMZIsACompiledSurvey()
		{
			FSStoreFolder folder = new FSStoreFolder("Files", mRoot, false);
			Directory.CreateDirectory(folder.FullPath);
			Guid compiled = Guid.NewGuid();
			// Compiled is judged from the file's first bytes: the file written with these bytes
			// counts as compiled, the XML text file does not.
			File.WriteAllBytes(Path.Combine(folder.FullPath, FSStoreSurvey.GetFileName(compiled)), new byte[] { 0x4D, 0x5A, 0x90, 0 });
			Guid plain = Guid.NewGuid();
			File.WriteAllText(Path.Combine(folder.FullPath, FSStoreSurvey.GetFileName(plain)), "<Surveys/>");

			Assert.True(new FSStoreSurvey(compiled, folder).Compiled);
			Assert.False(new FSStoreSurvey(plain, folder).Compiled);
		}

		[Fact]
		public void LeftoverTempFilesAreCountedOrRemoved()
		{
			string dir = Path.Combine(mRoot, "Files");
			Directory.CreateDirectory(dir);
			// Two leftover temp files, one with a numeric name and one without.
			File.WriteAllText(Path.Combine(dir, "7.tmp"), "");
			File.WriteAllText(Path.Combine(dir, "other.tmp"), "");

			// Constructed with false, the folder leaves the temp files in place.
			FSStoreFolder kept = new FSStoreFolder("Files", mRoot, false);
			Assert.True(File.Exists(Path.Combine(dir, "7.tmp")));

			// Constructed with true, it removes every .tmp file, whatever its name.
			FSStoreFolder cleaned = new FSStoreFolder("Files", mRoot, true);
			Assert.Empty(Directory.GetFiles(dir, "*.tmp"));
		}

		[Fact]
		public void SavingInAFolderOfAFreshStoreKeepsTheFolderIndex()
		{
			Guid first = SaveNewSurvey(new FSStore(mRoot).CreateNewFolder("Field"), "Store visit").ID;

			// Opened again (as the client API opens it), a second survey is saved in the listed folder.
			Guid second = SaveNewSurvey(new FSStore(mRoot).Folders[0], "Home visit").ID;
			// And a fresh store asked for a folder of the same name keeps what is there.
			new FSStore(mRoot).CreateNewFolder("Field");

			FSStoreFolder reopened = new FSStoreFolder("Field", mRoot, false);
			Assert.True(reopened.ExistSurvey(first));
			Assert.True(reopened.ExistSurvey(second));
			// Both surveys stay indexed, exactly two of them.
			Assert.Equal(2, reopened.Surveys.Length);
		}
	}
}
