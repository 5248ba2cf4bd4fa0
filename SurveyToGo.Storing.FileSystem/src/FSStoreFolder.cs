/*
 * Keeps one directory of survey files together with an XML index file in it, which holds one row
 * per survey and stores the folder description as the data set name. Most reads and writes first
 * call LoadIndexFile if the index is not loaded yet. If the index file is missing,
 * GenerateIndexFile scans the directory for survey files, builds their rows and saves them.
 * Changes to the in-memory index are written back by SaveIndexFile, which rewrites the whole file.
 * Survey objects are built fresh from index rows on each access, and the constructor scans
 * leftover .tmp files for a numeric temp-file index.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using System.IO;

using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing.FileSystem
{
	public class FSStoreFolder : ISurveyStoreFolder
	{
		protected string mName = null;
		protected string mPath = null;
		protected bool mLoaded = false;
		/// <summary>
		/// Set only after a successful read in LoadIndexFile or by GenerateIndexFile. While it is
		/// false, SaveIndexFile refuses to overwrite an existing index file, so a failed read
		/// cannot replace the file's rows with an empty index.
		/// </summary>
		protected bool mIndexLoaded = false;
		protected string mFullPath = null;
		/// <summary>
		/// Written as the DataSetName of the saved index and replaced by that name on every
		/// successful load.
		/// </summary>
		protected string mDescription = "[no description]";
		protected ArrayList mResults = new ArrayList();

		protected SurveyIndex mSurveysIndex = new SurveyIndex();
		
		protected const string mINDEX_FILE_NAME = "SurveysIndex.idx";
		
		/// <summary>
		/// Assigned as the Locale of the DataSet that SaveIndexFile writes, so the saved data set
		/// carries en-US rather than the machine's current culture.
		/// </summary>
		protected System.Globalization.CultureInfo mCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
		
		internal const string kTempFileExtention = "tmp";
		/// <summary>
		/// Holds the number taken from the last numeric .tmp file name that InitTempFiles met. For
		/// example, a leftover 7.tmp gives 7. Other code in the assembly reads and changes it
		/// through LastTempFileIdx.
		/// </summary>
		protected int mLastTempFileIdx = 0;

		/// <summary>
		/// Only computes paths and scans temp files. The directory itself is created by Create or
		/// GenerateIndexFile, not here.
		/// </summary>
		public FSStoreFolder(string inName,string inParentPath,bool inDeleteTemp)
		{
			mName = inName;
			mFullPath = System.IO.Path.Combine(inParentPath, inName);
			mPath = inParentPath;
			InitTempFiles(inDeleteTemp);
		}

		#region ISurveyStoreFolder Members

		public void GetAllSurveysFolder(out Guid[] outSurveyIds)
		{
			outSurveyIds = null;
		}

		public string FullPath
		{
			get
			{
				return mFullPath;
			}
		}

		public static string IndexFileName
		{
			get
			{
				return mINDEX_FILE_NAME;
			}
		}

		internal int LastTempFileIdx
		{
			get
			{
				return mLastTempFileIdx;
			}
			set
			{
				mLastTempFileIdx = value;
			}
		}

        public string Name
        {
            get
            {
                return mName;
            }
            // The directory is renamed on disk first. Any failure becomes a generic exception, and
            // the stored name and path stay unchanged.
            set
            {
                try
                {
                    System.IO.Directory.Move(mFullPath, System.IO.Path.Combine(mPath, value));
                }
                catch (Exception e)
                {
                    e.ToString();
                    throw new Exception("Folder name already exists or illegal name.");
                }
                mName = value;
                mFullPath = System.IO.Path.Combine(mPath, value);
                // Parent is reassigned on the survey objects that Surveys builds fresh from the
                // index rows.
                foreach ( FSStoreSurvey s in Surveys )
                {
                    s.Parent = this;
                }
            }
		}

		public ISurveyStoreSurvey[] Surveys
		{
			get
			{
				if (!mIndexLoaded)
				{
					LoadIndexFile();
				}

				int i = 0;
				// Builds one survey per index row, including rows marked Deleted. GetSurveyByID
				// and ExistSurvey skip those rows by default.
				FSStoreSurvey[] retVal = new FSStoreSurvey[mSurveysIndex.Count];
				SurveyInfoRow indexRow;

				foreach (SurveyInfoRow isir in mSurveysIndex)
				{
					indexRow = isir;
					retVal[i] = new FSStoreSurvey(indexRow, this);
					i++;
				}
				return retVal;
			}
		}

		public ISurveyStoreItem[] ExternalItems
		{
			get
			{
				return null;
			}
		}

		public ISurveyStoreItem AddItem(ISurveyStoreItem inItem)
		{
			throw new Exception("Not Supported!");
		}

		public ISurveyStoreResult[] Results
		{
			get
			{
				if (!mIndexLoaded)
				{
					LoadIndexFile();
				}

				ArrayList resultsAL = new ArrayList();
				foreach (SurveyInfoRow row in mSurveysIndex)
				{
					// Only rows with a positive results count produce an entry. Each result is
					// reached through a temporary survey built from the row, and the cast below
					// throws if that result is not an FSStoreResult.
					if (row.mResultsCount > 0)
					{
						FSStoreSurvey s = new FSStoreSurvey(row, this);
						resultsAL.Add(s.Result);
					}
				}
				FSStoreResult[] retVal = new FSStoreResult[resultsAL.Count];
				for (int i = 0; i < resultsAL.Count; i++)
				{
					retVal[i] = (FSStoreResult)resultsAL[i];
				}
				return retVal;
			}
		}

		public int ID
		{
			get
			{
				return -1;
			}
		}

		public string Description
		{
			get
			{
				if (!mIndexLoaded)
				{
					LoadIndexFile();
				}
				return mDescription;
			}
			set
			{
				// Loading first means the save below keeps the existing rows and does not hit the
				// unloaded-index guard. The whole file is rewritten on every assignment.
				if (!mIndexLoaded)
				{
					LoadIndexFile();
				}
				mDescription = value;
				SaveIndexFile();
			}
		}

		public void Reload()
		{
			// Clearing the flags before loading forces a fresh read even if the index was loaded
			// before. If the read fails, mIndexLoaded stays false.
			mResults.Clear();
			mLoaded = false;
			mIndexLoaded = false;

			LoadIndexFile();
		}

		/// <summary>
		/// Returns false when the file cannot be parsed. mIndexLoaded then stays false, and the
		/// rows and description held from before are kept.
		/// </summary>
		protected bool LoadIndexFile()
		{
			if (!ExistIndexFile())
			{
				GenerateIndexFile();
			}

			bool retVal = true;
			DataSet ds = new DataSet();

            XmlTextReader r = new XmlTextReader(System.IO.Path.Combine(mFullPath, mINDEX_FILE_NAME));
            // With no resolver, the reader resolves no external entities or DTDs while the index
            // is read.
            r.XmlResolver = null;
			try
			{
				ds.ReadXml(r, XmlReadMode.Auto);

				mDescription = ds.DataSetName;
				// The description is copied before the rows. A failure inside LoadFromDataSet can
				// therefore leave the new description in place while mIndexLoaded stays false.
				mSurveysIndex.LoadFromDataSet(ds);

				mIndexLoaded = true;
			}
			catch (Exception e)
			{
				e.ToString();
				retVal = false;
			}

			r.Close();
			return retVal;
		}

		protected bool SaveIndexFile()
		{
			// An index file that exists but was never read successfully must not be overwritten. A
			// missing file may be written even while nothing is loaded, which Create relies on.
			if (!mIndexLoaded && ExistIndexFile())
			{
				throw new Exception("Index file could not be read.");
			}

			DataSet ds = new DataSet();

			mSurveysIndex.SaveToDataSet(ref ds);

			ds.DataSetName = mDescription;
			ds.Locale = mCultureInfo;

			try
			{
				// Writes UTF-16 text with the schema inline, so LoadIndexFile's XmlReadMode.Auto
				// can rebuild the column types when the file is read back.
				XmlTextWriter xmlw = new XmlTextWriter(System.IO.Path.Combine(mFullPath, mINDEX_FILE_NAME), System.Text.Encoding.Unicode);
				// Disposing the base stream closes the file once WriteXml has finished.
				using (xmlw.BaseStream)
				{
					xmlw.Formatting = System.Xml.Formatting.Indented;
					ds.WriteXml(xmlw, XmlWriteMode.WriteSchema);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return true;
		}

		public bool ExistIndexFile()
		{
			return File.Exists(System.IO.Path.Combine(mFullPath, mINDEX_FILE_NAME));
		}

		public void GenerateIndexFile()
		{
			// Discards any rows in memory and rebuilds the index only from the files in the
			// directory.
			mSurveysIndex = new SurveyIndex();
			
			FSStoreSurvey s;
			SurveyInfoRow infoRow;
			Guid theSurveyID;

            try
            {
                // An error creating the directory is swallowed. GetFiles below then throws if the
                // directory is still missing.
                if (!Directory.Exists(mFullPath))
                {
                    Directory.CreateDirectory(mFullPath);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            

			string[] surveys = Directory.GetFiles(mFullPath);
			for (int i=0;i<surveys.Length;i++)
			{
				string aFile = surveys[i];
				// Both the current and the old survey extension are indexed. A file that fails to
				// parse is skipped and gets no row.
				if (Path.GetExtension(aFile) == FSStoreSurvey.Extention || Path.GetExtension(aFile) == FSStoreSurvey.OldExtention)
				{
					try
					{
						theSurveyID = FSStoreSurvey.GetIdByFileName(aFile);
						s = new FSStoreSurvey(theSurveyID, this);
						infoRow = s.GenerateIndexRow();

						mSurveysIndex.Add(infoRow);
					}
					catch (Exception e) 
					{
						e.ToString();
					}
				}
			}

			// Must be set before saving, otherwise SaveIndexFile would throw when an index file
			// already exists on disk.
			mIndexLoaded = true;
			SaveIndexFile();

		}

		public bool IsNewNameOK(string inName)
		{
			return true;
		}

		/// <summary>
		/// The survey created here is not added to the index. The overload taking a row adds it and
		/// saves.
		/// </summary>
		public ISurveyStoreSurvey CreateNewSurvey(string inName)
		{
			return new FSStoreSurvey(inName, this);
		}

		public ISurveyStoreSurvey CreateNewSurvey(SurveyInfoRow inInfoRow)
		{
			FSStoreSurvey retVal = new FSStoreSurvey(inInfoRow, this);
			return AddSurveyToIndex(retVal, false);
		}

		public ISurveyStoreItem AddItem(Guid inID,eFolderItemType inType,eExternalSystems inSystem,int inExternalType)
		{
			return null;
		}

		public ISurveyStoreItem GetItemByID(Guid inItemID)
		{
			return null;
		}

		public ISurveyStoreSurvey AddSurveyToIndex(ISurveyStoreSurvey inNewSurvey,bool inResetResultCount)
		{
			if (!mIndexLoaded)
			{
				LoadIndexFile();
			}

			// The new row takes the survey's ID, name and description, and its results count
			// starts at 0. The index is saved at once, and the caller gets a new survey wrapped
			// around that row.
			SurveyInfoRow newInfoRow = mSurveysIndex.AddNew();

			newInfoRow.ID = inNewSurvey.ID;
			newInfoRow.mName = inNewSurvey.Name;
			newInfoRow.mDescription = inNewSurvey.Description;
			newInfoRow.mResultsCount = inResetResultCount?0:0;

			SaveIndexFile();

			return new FSStoreSurvey(newInfoRow, this);
		}

		public void UpdateIndex()
		{
			UpdateIndex(null, true);
		}
		public void UpdateIndex(FSStoreSurvey inNewSurvey)
		{
			UpdateIndex(inNewSurvey, true);
		}
		/// <summary>
		/// With a null survey this only loads and saves the index. Passing false for inSaveToFile
		/// lets a caller add several rows and save once.
		/// </summary>
		public void UpdateIndex(FSStoreSurvey inNewSurvey, bool inSaveToFile)
		{
			if (!mIndexLoaded)
			{
				LoadIndexFile();
			}

			if (inNewSurvey != null)
			{
				mSurveysIndex.Add(inNewSurvey.QuickInfo);
			}
			if (inSaveToFile)
			{
				SaveIndexFile();
			}
		}

		public void DeleteAllSurveys()
		{
			FSStoreSurvey aSurvey;
			// Each survey is deleted through its own Delete. The index is then saved a single time
			// by UpdateIndex.
			foreach (FSStoreSurvey s in Surveys)
			{
				aSurvey = s;
				aSurvey.Delete(true, false);
			}
            UpdateIndex();
		}

		public ISurveyStoreSurvey CreateCopy(ISurveyStoreSurvey inSrcSurvey, string inDestName)
		{
			return inSrcSurvey.CreateCopyIn(inDestName, this);
		}

        public void RemoveSurvey(FSStoreSurvey inSurvey)
        {
            RemoveSurvey(inSurvey, true);
        }

        /// <summary>
        /// The row is removed by the survey's QuickInfo row, which must be the same row held in
        /// this index.
        /// </summary>
        public void RemoveSurvey(FSStoreSurvey inSurvey, bool inSaveIndexFile)
        {
            mSurveysIndex.Remove(inSurvey.QuickInfo);
            if (inSaveIndexFile)
            {
                SaveIndexFile();
            }
        }

		public void Delete()
		{
			// Removes the directory with every survey and the index file. The rows held in memory
			// are not cleared.
			System.IO.Directory.Delete(mFullPath, true);
		}

		public void Create()
		{
			try
			{
				System.IO.Directory.CreateDirectory(mFullPath);
				// A new folder gets an index file straight away, holding the current description
				// and rows, unless one already exists.
				if (!ExistIndexFile())
				{
					SaveIndexFile();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public void CopySurveys(ISurveyStoreFolder inDestFolder)
		{
			FSStoreSurvey aSurvey;
			// Copies every indexed survey, deleted rows included, into the destination under its
			// current name.
			foreach (FSStoreSurvey s in Surveys)
			{
				aSurvey = s;
				aSurvey.CreateCopyIn(aSurvey.Name, inDestFolder);
			}
		}

		public bool ExistSurvey(Guid inSurveyID)
		{
			return ExistSurvey(inSurveyID, false);
		}

		public bool ExistSurvey(Guid inSurveyID, bool inIncludeDeleted)
		{
			bool retVal = false;
			if (!mIndexLoaded)
			{
				LoadIndexFile();
			}

			foreach (SurveyInfoRow survey in mSurveysIndex)
			{
				// A row matches when its ID is equal and it is either not deleted or deleted rows
				// are allowed. For example, a deleted row with inIncludeDeleted false gives !(true
				// && true), which is false, so the row is skipped.
				if (survey.ID   == inSurveyID && !(survey.Deleted && !inIncludeDeleted))
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID)
		{
			return GetSurveyByID(inSurveyID, false);
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID, bool inIncludeDeleted)
		{
			ISurveyStoreSurvey retVal = null;

			if (!mIndexLoaded)
			{
				LoadIndexFile();
			}

			foreach (SurveyInfoRow survey in mSurveysIndex)
			{
				// The first matching row wins, and the result stays null if no row matches.
				if (survey.ID   == inSurveyID && !(survey.Deleted && !inIncludeDeleted))
				{
					retVal = new FSStoreSurvey(survey, this);
					break;
				}
			}
			return retVal;
		}
		#endregion

		protected void InitTempFiles(bool inDelete)
		{
			mLastTempFileIdx = 0;
			// When the directory does not exist yet, the index stays 0.
			if(Directory.Exists(mFullPath))
			{
                if (inDelete)
                {
                    // If every delete succeeds, the scan below finds no files and the index stays
                    // 0.
                    string[] files = Directory.GetFiles(mFullPath, "*.tmp");
                    foreach (string file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch
                        {
                            // We don't want anything to go wrong, but the delete is not critical.
                        }
                    }
                }

                // There could be files left from a previous operation; We don't want to overwrite them.
                foreach (string file in Directory.GetFiles(mFullPath, "*.tmp"))
                {
                    try
                    {
                        // A name like 12.tmp sets the index to 12. Later numeric files overwrite
                        // it in the order GetFiles returns them.
                        mLastTempFileIdx = int.Parse(Path.GetFileNameWithoutExtension(file));
                    }
                    catch (Exception e)
                    {
                        // This is not a file created by SurveyToGo, it is from some other system or user.
                        // It has a .tmp extension.
                        e.ToString();
                    }
                }
			}
		}

        #region ISurveyStoreFolder Members - Not supported

        /// <summary>
        /// This folder has no subfolders and no parent. The members in this region return null or
        /// an empty array.
        /// </summary>
        public ISurveyStoreFolder CreateNewFolder(string inName)
        {
            return null;
        }

        public ISurveyStoreFolder ParentFolder
        {
            get { return null; }
        }

        public ISurveyStoreFolder[] Folders
        {
            get { return new ISurveyStoreFolder[0]; }
        }

        public ISurveyStoreFolder LocateFolder(Guid inSurveyId, bool inIncludeDeleted)
        {
            return null;
        }

        ISurveyStoreFolder ISurveyStoreFolder.LocateFolder(Guid inSurveyId)
        {
            return null;
        }
        #endregion

        public void Move(ISurveyStoreFolder inDestFolder)
        {
        }
    }


}
