/*
 * Represents one folder of a survey store whose data lives behind web-service calls, and caches
 * its subfolders, folder items and a survey index. Content is fetched lazily: the first read of
 * Folders, Items, Surveys, Results or a lookup calls LoadContent, which fetches a DataSet and lets
 * ParseContent rebuild all three caches. Reload forces a new fetch. Renaming, describing, moving,
 * creating and deleting call the service first and change local state only when it reports
 * success; otherwise the auth header decides between an authorization, login or generic exception.
 * Subfolders and surveys are built with this folder as their parent, and deleting or removing them
 * updates this folder's cached lists.
 */
using System;
using System.Data;
using System.Collections;

using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;
using DBMain = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Storing.WebService
{
	/// <summary>
	/// Thrown by Delete and GetAllSurveysFolder when the service call fails for a reason other than
	/// authorization or login.
	/// </summary>
	public class FolderNotEmptyException : System.Exception
	{
		public FolderNotEmptyException(string inMsg) : base (inMsg) { }
		public FolderNotEmptyException() : base("Folder is not empty") { }
	}

	/// <summary>
	/// The caches are filled only by ParseContent, and the mLoaded flag guards each lazy read, so
	/// content is fetched on first access and kept until Reload.
	/// </summary>
	public class WSStoreFolder : WSStoreBase, ISurveyStoreFolder
	{
		protected string mName;
		protected bool mLoaded;
		protected WSStoreFolder mParent;
		protected WSStore mStore;
		/// <summary>
		/// -1 means the folder has no server ID yet; Create replaces it with the ID returned by the
		/// service, which also uses -1 to report failure.
		/// </summary>
		protected int mID = -1;
		/// <summary>
		/// This text is sent to the service by Create unless the six-argument constructor supplied
		/// a description.
		/// </summary>
		protected string mDescription = "[no description]";
		/// <summary>
		/// ParseContent replaces this index as a whole, and Surveys and Results build new survey
		/// objects from its rows on each read.
		/// </summary>
		protected SurveyIndex mSurveysIndex = new SurveyIndex();
		protected ArrayList mFolders = new ArrayList();
		protected ArrayList mFolderItems = new ArrayList();
		#region ISurveyStoreFolder Members

		/// <summary>
		/// Builds a folder with no name and no parent, and with ID -1.
		/// </summary>
		public WSStoreFolder(WSStore inStore)
		{
			mStore = inStore;
		}

		protected WSStoreFolder(WSStore inStore, WSStoreBase inBase) : base(inBase)
		{
			mID = -1;
			mStore = inStore;
		}

		/// <summary>
		/// Builds a folder that is not on the server yet; Create must be called afterwards to get
		/// its ID, and it needs mParent to read the parent's ID.
		/// </summary>
		public WSStoreFolder(WSStore inStore, string inName, WSStoreFolder inParent, WSStoreBase inBase) : base(inBase)
		{
			mStore = inStore;
			mName = inName;
			mParent = inParent;
		}

		/// <summary>
		/// ParseContent uses this for subfolders the server already knows, so no service call is
		/// made.
		/// </summary>
		public WSStoreFolder(WSStore inStore, int inId, string inName, string inDescription, WSStoreFolder inParent, WSStoreBase inBase) : base(inBase)
		{
			mStore = inStore;
			mID = inId;
			mName = inName;
			mDescription = inDescription;
			mParent = inParent;
		}

		public ISurveyStore Store
		{
			get
			{
				return mStore;
			}
		}

		public int ID
		{
			get
			{
				return mID;
			}
		}

		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				// The cached description changes only after the server accepts it.
				if (WebService.SetFolderDesc(mID, value))
				{
					mDescription = value;
				}
				else
				{
					//we have an error
					if (AuthInfoHeader.NotAuthorized)
						throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
					else if (AuthInfoHeader.NotLoggedin)
						throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
					else
						throw new Exception("Error updating folder's description");
				}
			}
		}

		public void Move(ISurveyStoreFolder inDestFolder)
		{
			// The cast requires the destination to be a WSStoreFolder; the local parent link
			// changes only after the server move succeeds.
			if (WebService.MoveFolder(this.mID, ((WSStoreFolder)inDestFolder).ID))
			{
				this.mParent = (WSStoreFolder)inDestFolder;
			}
			else
			{
				//we have an error
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("An error occurred while moving the folder");
			}
		}

		public ISurveyStoreFolder ParentFolder
		{
			get
			{
				return this.mParent;
			}
		}

		/// <summary>
		/// Returns the folder items, not the subfolder list.
		/// </summary>
		public ISurveyStoreItem[] ExternalItems
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				// Copies into a new typed array, so callers cannot change mFolderItems through the
				// result.
				return (ISurveyStoreItem[]) mFolderItems.ToArray(typeof(ISurveyStoreItem));
			}
		}

		public ISurveyStoreItem[] Items
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				return (ISurveyStoreItem[]) mFolderItems.ToArray(typeof(ISurveyStoreItem));
			}
		}

		public ISurveyStoreResult[] Results
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				ArrayList l = new ArrayList();
				// Only surveys with at least one result contribute; for example, an index with
				// counts 0, 3 and 1 yields two results.
				foreach (SurveyInfoRow qi in mSurveysIndex)
				{
					if (qi.mResultsCount > 0)
					{
						WSStoreSurvey s = new WSStoreSurvey(qi, this, this.mStore, this);
						l.Add(s.Result);
					}
				}

				// Copies the untyped list into a WSStoreResult array, which is returned as
				// ISurveyStoreResult[] through array covariance.
				WSStoreResult[] results = new WSStoreResult[l.Count];
				for (int i = 0; i < l.Count; i++)
				{
					results[i] = (WSStoreResult)l[i];
				}

				return results;
			}
		}

		/// <summary>
		/// Compares case-insensitively against each survey name with its spaces trimmed, but inName
		/// is not trimmed; for example, survey "Alpha " and inName "alpha" clash, while inName "
		/// alpha" does not. The loop stops at the first clash, and deleted surveys in the index are
		/// checked too.
		/// </summary>
		public bool IsNewNameOK(string inName)
		{
			bool newOK = true;
			ISurveyStoreSurvey[] surveys = this.Surveys;
			for (int i = 0; (newOK && (i < surveys.Length)); i++)
			{
				newOK = (string.Compare(surveys[i].Name.Trim(), inName, true) != 0);
			}

			return newOK;
		}

		public ISurveyStoreSurvey CreateNewSurvey(string inName)
		{
			// Only builds the store object, with no server call and no index row, so the survey
			// does not appear in Surveys until it is indexed elsewhere.
			WSStoreSurvey s = new WSStoreSurvey(this.mStore, inName, this, this);

			//we let others create the survey (do the real nuts & bolts of creating)
			//we only build the store object to be handled by others

			return s;
		}

		public ISurveyStoreSurvey CreateNewSurvey(SurveyInfoRow inInfoRow)
		{
			WSStoreSurvey s = new WSStoreSurvey(inInfoRow, this, this.mStore, this);
			SurveyServerDataWire sd;
			// The server data returned by Create is not used here; the survey is then indexed with
			// its result count kept.
			s.Create(out sd);
			
			return AddSurveyToIndex(s, false);
		}

		public ISurveyStoreFolder CreateNewFolder(string inName)
		{
			// The folder joins the cache before the server call and is removed again if Create
			// throws, so the cache never keeps a folder without a server ID.
			WSStoreFolder f = new WSStoreFolder(this.mStore, inName, this, this);
			this.mFolders.Add(f);
			try
			{
				f.Create();
			}
			catch(System.Exception e)
			{
				this.mFolders.Remove(f);
				f = null;

				throw e;
			}
			return f;
		}

		/// <summary>
		/// Ignores deleted surveys.
		/// </summary>
		public ISurveyStoreFolder LocateFolder(System.Guid inSurveyId)
		{
			return LocateFolder(inSurveyId, false);
        }

        /// <summary>
        /// Returns the first folder, in depth-first order, whose index contains the survey, or
        /// null. Each visited folder loads its content on first access, so a deep search can make
        /// one service call per folder.
        /// </summary>
        public ISurveyStoreFolder LocateFolder(System.Guid inSurveyId, bool inIncludeDeleted)
		{
			ISurveyStoreFolder Result = null;
            if (ExistSurvey(inSurveyId, inIncludeDeleted))
			{
				Result = this;
			}
			else
			{
				foreach (ISurveyStoreFolder tmpF in this.Folders)
				{
					WSStoreFolder f = (WSStoreFolder)tmpF;
					Result = f.LocateFolder(inSurveyId, inIncludeDeleted);
					if (Result != null)
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Appends a row to the local index only, with no server call. When inResetResultCount is
		/// true the row starts at zero results, so Results skips it until the count is refreshed.
		/// </summary>
		public ISurveyStoreSurvey AddSurveyToIndex(ISurveyStoreSurvey inNewSurvey, bool inResetResultCount)
		{
			SurveyInfoRow qi = mSurveysIndex.AddNew();
			qi.ID = inNewSurvey.ID;
			qi.mName = inNewSurvey.Name;
			qi.mDescription = inNewSurvey.Description;
			qi.Deleted = inNewSurvey.Deleted;
			qi.mResultsCount = inResetResultCount ? 0 : inNewSurvey.SubjectsCount;

			return new WSStoreSurvey(qi, this, mStore, this);
		}

		/// <summary>
		/// Adds a row holding only the survey's ID and name and links it to the survey as
		/// QuickInfo, which RemoveSurvey later uses to find the row.
		/// </summary>
		public void UpdateIndex(WSStoreSurvey inNewSurvey)
		{
			SurveyInfoRow qi = mSurveysIndex.AddNew();
			qi.ID = inNewSurvey.ID;
			qi.mName = inNewSurvey.Name;

			inNewSurvey.QuickInfo = qi;
		}

		public ISurveyStoreSurvey CreateCopy(ISurveyStoreSurvey inSrcSurvey, string inDestName)
		{
			return inSrcSurvey.CreateCopyIn(inDestName, this);
		}

		/// <summary>
		/// The survey's QuickInfo must be a row of this folder's index for anything to be removed.
		/// </summary>
		public void RemoveSurvey(WSStoreSurvey inSurvey)
		{
			mSurveysIndex.Remove(inSurvey.QuickInfo);
		}

		public void RemoveSubFolder(WSStoreFolder inFolder)
		{
			mFolders.Remove(inFolder);
		}

		/// <summary>
		/// On success the folder detaches itself from its parent's cached subfolder list, so
		/// mParent must be set.
		/// </summary>
		public void Delete()
		{
			if (WebService.DeleteFolder(this.ID))
			{
				this.mParent.RemoveSubFolder(this);
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new FolderNotEmptyException(AuthInfoHeader.ErrorMessage);
			}
		}

		public void Create()
		{
			// Reads the parent's ID, so the parent must already exist on the server; a return of
			// -1 means failure.
			int newId = WebService.CreateFolder(this.Name, this.Description, this.mParent.ID);
			if (newId != -1)
				this.mID = newId;
			else
			{
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Unable to create new folder");
			}
		}

		/// <summary>
		/// Each survey is copied under its own name; if one copy throws, the loop stops and earlier
		/// copies are not undone here.
		/// </summary>
		public void CopySurveys(ISurveyStoreFolder inDestFolder)
		{
			foreach (ISurveyStoreSurvey s in this.Surveys)
			{
				WSStoreSurvey ws = (WSStoreSurvey)s;
				ws.CreateCopyIn(ws.Name, inDestFolder);
			}
		}

		/// <summary>
		/// Clearing the flag first means a failed fetch leaves the folder unloaded, so the next
		/// read tries again.
		/// </summary>
		public void Reload()
		{
			this.mLoaded = false;
			LoadContent();
		}

		public bool ExistSurvey(System.Guid inSurveyID)
		{
			return ExistSurvey(inSurveyID, false);
		}

		/// <summary>
		/// Deleted rows match only when inIncludeDeleted is true.
		/// </summary>
		public bool ExistSurvey(System.Guid inSurveyID, bool inIncludeDeleted)
		{
			bool Result = false;
			if (!mLoaded)
				LoadContent();

			foreach (SurveyInfoRow row in mSurveysIndex)
			{
				if (row.ID == inSurveyID && (!row.Deleted || inIncludeDeleted))
				{
					Result = true;
					break;
				}
			}

			return Result;
		}

		public void GetAllSurveysFolder(out System.Guid[] outSurveyIds)
		{
			if (!WebService.GetAllSurveysFolder(this.ID, out outSurveyIds))
			{
				//we have an error
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new FolderNotEmptyException(AuthInfoHeader.ErrorMessage);
			}
		}

		#endregion

		#region IFolderItemsStore Members

		public void RemoveItem(WSStoreItem inItem)
		{
			this.mFolderItems.Remove(inItem);
		}

		/// <summary>
		/// Uses the same add-then-roll-back order as CreateNewFolder: the item is cached before
		/// Create and removed if Create throws.
		/// </summary>
		public ISurveyStoreItem AddItem(System.Guid inID, eFolderItemType inType, eExternalSystems inSystem, int inExternalType)
		{
			WSStoreItem Result = new WSStoreItem(this.mStore, inID, inType, inSystem, inExternalType, this, this);
			this.mFolderItems.Add(Result);
			try
			{
				Result.Create();
			}
			catch(System.Exception e)
			{
				this.mFolderItems.Remove(Result);
				Result = null;
				throw e;
			}

			return Result;
		}

		/// <summary>
		/// Searches the cached items one by one and returns null when none matches.
		/// </summary>
		public ISurveyStoreItem GetItemByID(System.Guid inItemID)
		{
			ISurveyStoreItem Result = null;
			if (!mLoaded)
				LoadContent();

			foreach(WSStoreItem tmpItem in this.mFolderItems)
			{
				if (tmpItem.ID == inItemID)
				{
					Result = tmpItem;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Caches an existing item without calling the server.
		/// </summary>
		public ISurveyStoreItem AddItemToFolder(WSStoreItem inWSStoreItem)
		{
			this.mFolderItems.Add(inWSStoreItem);
			return inWSStoreItem;
		}

		#endregion

		public ISurveyStoreFolder[] Folders
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				return (ISurveyStoreFolder[]) mFolders.ToArray(typeof(ISurveyStoreFolder));
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				if (WebService.SetFolderName(mID, value))
				{
					mName = value;
				}
				else
				{
					//we have an error
					if (AuthInfoHeader.NotAuthorized)
						throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
					else if (AuthInfoHeader.NotLoggedin)
						throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
					else
						throw new Exception("Unable to rename the folder");
				}
			}
		}

		public ISurveyStoreSurvey[] Surveys
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				int i = 0;
				// Each read builds new WSStoreSurvey objects, so two reads return different
				// instances for the same row.
				ISurveyStoreSurvey[] l = new WSStoreSurvey[this.mSurveysIndex.Count];
				foreach (SurveyInfoRow qi in mSurveysIndex)
				{
					l[i] = new WSStoreSurvey(qi, this, this.mStore, this);
					i++;
				}
				return l;
			}
		}

		protected void LoadContent()
		{
			// A null DataSet means failure, and mLoaded is set only after parsing completes.
			DataSet folderContents = WebService.GetFolderContents(mID);
			if (folderContents != null)
			{
				ParseContent(folderContents);
				mLoaded = true;
			}
			else
			{
				//we have an error
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Error retriving folder's content");
			}
		}

		protected void ParseContent(DataSet inContentDs)
		{
			// The FolderInfo table is read without a null check, while a missing FolderContent
			// table just leaves the item list empty.
			DataTable foldersTbl = inContentDs.Tables[DBMain.eTableNames.FolderInfo.ToString()];
			// Clearing before refilling lets Reload replace the lists instead of appending, and
			// earlier subfolder objects are dropped along with their loaded content.
			mFolders.Clear();
			foreach (DataRow row in foldersTbl.Rows)
			{
				string name = (string) row[DBMain.eColumnNames.FolderName.ToString()];
				string desc = (string) row[DBMain.eColumnNames.FolderDescription.ToString()];
				int fid = (int) row[DBMain.eColumnNames.FolderId.ToString()];
				WSStoreFolder f = new WSStoreFolder(this.mStore, fid, name, desc, this, this);
				mFolders.Add(f);
			}

			DataTable contentTbl = inContentDs.Tables[DBMain.eTableNames.FolderContent.ToString()];
			mFolderItems.Clear();
			if (contentTbl != null)
			foreach (DataRow row in contentTbl.Rows)
			{
				FolderItemWire fiw = new FolderItemWire();
				fiw.FolderID = (int)row[DBMain.eColumnNames.FolderId.ToString()];
				fiw.ItemID = (Guid)row[DBMain.eColumnNames.ItemGuid.ToString()];
				fiw.ItemType = (int)row[DBMain.eColumnNames.ItemType.ToString()];
				fiw.ExternalType = (int)row[DBMain.eColumnNames.ExternalType.ToString()];
				fiw.ExternalSystem = (int)row[DBMain.eColumnNames.ExternalSystem.ToString()];
				WSStoreItem item = new WSStoreItem(this.mStore, fiw, this, this);
				this.mFolderItems.Add(item);
			}

			// Result counts are applied only when a SubmitCount table with a ResultsCount column
			// is present; otherwise they stay as CreateFromDataSet set them.
			mSurveysIndex = SurveyIndex.CreateFromDataSet(inContentDs);
			if (inContentDs.Tables.Contains(DBMain.eTableNames.SubmitCount.ToString()))
			{
				DataTable subCountTbl = inContentDs.Tables[DBMain.eTableNames.SubmitCount.ToString()];
				if (subCountTbl.Columns.Contains(DBMain.eColumnNames.ResultsCount.ToString()))
				{
					// Each row passes the survey Guid, a deleted flag read as an int, and the
					// result count.
					foreach (DataRow row in subCountTbl.Rows)
						this.mSurveysIndex.UpdateResultsCount((Guid)row[DBMain.eColumnNames.SurveyGuid.ToString()], (int)row[DBMain.eColumnNames.DeletedSurvey.ToString()], (int)row[DBMain.eColumnNames.ResultsCount.ToString()]);
				}
			}
		}

		public ISurveyStoreSurvey GetSurveyByID(System.Guid inSurveyID)
		{
			return GetSurveyByID(inSurveyID, false);
		}

		/// <summary>
		/// Returns a new survey object for the first matching row, or null.
		/// </summary>
		public ISurveyStoreSurvey GetSurveyByID(System.Guid inSurveyID, bool inIncludeDeleted)
		{
			ISurveyStoreSurvey Result = null;
			if (!mLoaded)
				LoadContent();

			foreach (SurveyInfoRow row in mSurveysIndex)
			{
				if (row.ID == inSurveyID && (!row.Deleted || inIncludeDeleted))
				{
					Result = new WSStoreSurvey(row, this, this.mStore, this);
					break;
				}
			}
			return Result;
		}

	}
}
