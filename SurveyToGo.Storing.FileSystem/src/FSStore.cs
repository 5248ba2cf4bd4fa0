/*
 * Exposes a directory on disk as the root of a survey store, where each immediate subdirectory of
 * the storing path becomes a folder object kept in a sorted list keyed by its name. Reading
 * Folders rebuilds that list from disk every time. LocateFolder and GetSurveyByID walk the list in
 * key order and ask each folder whether it holds a given survey id. CreateNewFolder and CreateCopy
 * work against the list as of the last read. They register a folder before creating it on disk and
 * remove it again on failure. The root answers most folder-role members with null, false, an empty
 * array or no action.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing.FileSystem
{
	public class FSStore : ISurveyStore, ISurveyStoreFolder
	{

		protected	System.Globalization.CultureInfo	mCultureInfo		=	CultureInfo.CreateSpecificCulture("en-US");
		/// <summary>
		/// Keys are directory names and must be unique, so SortedList.Add throws on a duplicate.
		/// Entries are enumerated in key order, which fixes the search order used by LocateFolder.
		/// </summary>
		protected	System.Collections.SortedList		mFolders			=	new SortedList();
		protected	bool								mLoaded				=	false;
		/// <summary>
		/// The default "." resolves against the process's current working directory.
		/// </summary>
		protected	string								mFullPath			=	@".";
		
		#region construction

		public FSStore()
		{

		}

		public FSStore(string inStoringPath)
		{
			mFullPath	=	inStoringPath;
		}

		#endregion

		#region ISurveyStoreFolder implementation

		public ISurveyStoreFolder[] Folders
		{
			get
			{
				// Every read of this property rescans the disk, so a folder that exists only in
				// the list is dropped at that point.
				LoadFolders();
				ISurveyStoreFolder[] items = new FSStoreFolder[mFolders.Count];
				for (int i = 0; i < mFolders.Count; i++)
				{
					items[i]	=	(FSStoreFolder)mFolders.GetByIndex(i);
				}		
        
				return items;
			}
		}

		public ISurveyStoreItem[] ExternalItems 
		{
			get
			{
				return null;
			}
		}

		public void GetAllSurveysFolder(out Guid[] outSurveyIds)
		{
			outSurveyIds	=	null;
		}

		public ISurveyStoreItem AddItem(ISurveyStoreItem inItem)
		{
			throw new Exception("Not Supported!");
		}
		#endregion

		#region ISurveyStore implementation

		public string StoringPath
		{
			get
			{
				return mFullPath;
			}
			set
			{
				mFullPath	=	value;
			}
		}
		#endregion
	
		#region Helper functions

		/// <summary>
		/// Directory.GetDirectories returns full paths, and Path.GetFileName keeps only the last
		/// segment; for example, "./Alpha" becomes the key "Alpha". A missing root directory makes
		/// GetDirectories throw.
		/// </summary>
		protected void LoadFolders()
		{
			mFolders	=	new SortedList();
			string	folderName;
			string	fullFolderName;

			// here we manually pick all folders from the root directory		
			string[]	folders	=	Directory.GetDirectories(mFullPath);
			for (int i = 0; i < folders.Length ; i++)
			{	
				fullFolderName	=	folders[i];
				folderName		=	Path.GetFileName(fullFolderName);
				mFolders.Add(folderName, new FSStoreFolder(folderName, mFullPath, false));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when the name is already in the cached list or when Create throws; the
		/// exception itself is swallowed. Registering the folder first and removing it in the catch
		/// leaves the list unchanged on failure.
		/// </summary>
		public ISurveyStoreFolder CreateNewFolder(String inName)
		{
			FSStoreFolder folder = null;
			if (!mFolders.ContainsKey(inName))
			{
				folder	=	new FSStoreFolder(inName, mFullPath, false);
				mFolders.Add(inName, folder);
				try
				{
					folder.Create();
				}
				catch
				{
					mFolders.Remove(inName);
					folder = null;
				}
			}
			
			return folder;
		}

		// meaningless
		public int ID
		{
			get
			{
				// GetFolderByID compares against this value, so a request for -1 returns the store
				// itself.
				return -1;
			}
		}

		/// <summary>
		/// The result is null if the source is not in the cached list, the destination name is
		/// taken, or creating the destination fails. Surveys are copied only after the destination
		/// exists on disk.
		/// </summary>
		public ISurveyStoreFolder CreateCopy(string inSrcName, string inDestName)
		{
			int				index		=	mFolders.IndexOfKey(inSrcName);
			FSStoreFolder	folder		=	null;

			if (index != -1)
			{
				FSStoreFolder	srcFolder	=	(FSStoreFolder)mFolders.GetByIndex(index);
				folder						=	(FSStoreFolder)CreateNewFolder(inDestName);
				if (folder != null)
				{
					srcFolder.CopySurveys(folder);
				}
			}

			return folder;
		}

		public ISurveyStoreFolder LocateFolder(Guid inSurveyId)
		{
			return LocateFolder(inSurveyId, false);
		}

		/// <summary>
		/// Returns the first folder in key order that reports the survey, or null. Each call
		/// rescans the disk through Folders.
		/// </summary>
		public ISurveyStoreFolder LocateFolder(Guid inSurveyId, bool inIncludeDeleted)
		{
			ISurveyStoreFolder result = null;

			ISurveyStoreFolder currentFolder;
			foreach (ISurveyStoreFolder folder in Folders)
			{
				currentFolder	=	folder;
				if (currentFolder.ExistSurvey(inSurveyId, inIncludeDeleted))
				{
					result	=	currentFolder;
					break;
				}
			}

			return result;
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID)
		{
			return GetSurveyByID(inSurveyID, false);
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID, bool inIncludeDeleted)
		{
			ISurveyStoreSurvey result	=	null;

			ISurveyStoreFolder	folder	=	null;
			folder	=	LocateFolder(inSurveyID, inIncludeDeleted);
			if (folder != null)
			{
				// The folder is asked again with the same deleted flag, so the survey it returns
				// matches the one ExistSurvey reported.
				result	=	folder.GetSurveyByID(inSurveyID, inIncludeDeleted);
			}

			return result;
		}

		public ISurveyStoreSurvey GetSurveyByInstanceID(decimal inInstanceID)
		{
			return null;
		}
		
		public ISurveyStoreSurvey[] FindSurveys(ISurveySearchFilter inFilter)
		{
			return null;
		}

		public ISurveyStoreItem[] FindItems(IFolderItemsSearchFilter inFilter)
		{
			return null;
		}

		public ISurveySearchFilter CreateSurveySearchFilter()
		{
			return null;
		}

		public IFolderItemsSearchFilter CreateItemSearchFilter()
		{
			return null;
		}

		public ISurveyStoreFolder GetFolderByID(int inID)
		{
			ISurveyStoreFolder folder	=	null;

			try
			{
				if (this.ID == inID)
				{
					folder	=	this;				
				}
				else
				{
					folder	=	GetFolderRecursive(this, inID);
				}
			} 
			catch (Exception e)
			{
				// Any exception during the search is discarded and the method returns null.
				e.ToString();
			}
			
			return folder;
		}

		/// <summary>
		/// Checks every direct child's ID before descending into any child, then recurses into the
		/// children in order; the first match wins. For example, with children A and B where B
		/// matches, B is returned before anything inside A is searched.
		/// </summary>
		private ISurveyStoreFolder GetFolderRecursive(ISurveyStoreFolder inFolder, int inID)
		{
			ISurveyStoreFolder		folder			=	null;
			bool					folderFound		=	false;
			ISurveyStoreFolder		currentFolder	=	null;

			int	length	=	inFolder.Folders.Length;
			// The condition also stops the loop as soon as a match is found.
			for(int i=0; i<length && !folderFound; i++)
			{
				currentFolder	=	inFolder.Folders[i];
				if (currentFolder != null)
				{
					if (currentFolder.ID == inID)
					{
						folder		=	currentFolder;
						folderFound	=	true;
					}
				}
			}
			
			// This descent is skipped entirely when a direct child already matched.
			for(int i=0; i<length && !folderFound; i++)
			{
				currentFolder	=	inFolder.Folders[i];
				if (currentFolder != null)
				{
					folder	=	GetFolderRecursive(currentFolder, inID);
					if (folder != null)
					{
						folderFound	=	true;
					}
				}
			}
			
			return folder;
		}
	
		public bool IsNewNameOK(string inName)
		{
			return true;
		}

		public ISurveyStoreSurvey CreateNewSurvey(SurveyInfoRow inInfoRow)
		{
			return null;
		}

		#endregion

		#region not needed stuff

		// explicit implementation keep clean ISurveyStoreFolder interface
		ISurveyStoreSurvey ISurveyStoreFolder.CreateNewSurvey(string inName)
		{
			return null;
		}
	
		public String Description
		{
			get
			{
				return null;
			}
		
			set
			{
			}
		}


		public String Name
		{
			get
			{
				return null;
			}

			set 
			{
			}
		}


		public void Reload()
		{
		}


		public void Delete()
		{
		}


		// explicit implementation keep clean ISurveyStoreFolder interface
		ISurveyStoreSurvey ISurveyStoreFolder.CreateCopy(ISurveyStoreSurvey inSrcSurvey, string inDestName)
		{
			return null;
		}


		public	ISurveyStoreResult[]	Results
		{
			get
			{
				return null;
			}
		}

		public bool ExistSurvey(Guid inSurveyID, bool inIncludeDeleted)
		{			
			return false;
		}

		// explicit implementation keep clean ISurveyStoreFolder interface
		bool ISurveyStoreFolder.ExistSurvey(Guid inSurveyID)
		{	
			return false;
		}


		public	ISurveyStoreSurvey[]	Surveys
		{
			get
			{
				// Returns an empty array rather than null, so callers can iterate without a null
				// check.
				return new ISurveyStoreSurvey[0];
			}
		}


		public ISurveyStoreFolder ParentFolder
		{
			get
			{
				return null;
			}
		}


		public void Move(ISurveyStoreFolder inDestFolder)
		{
		}

		public ISurveyStoreItem AddItem(Guid inID, eFolderItemType inType, eExternalSystems inSystem, int inExternalType)
		{
			return null;
		}

		public ISurveyStoreItem GetItemByID(Guid inItemID)
		{
			return null;
		}
		#endregion
	}
}
