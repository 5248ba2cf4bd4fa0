/*
 * Keeps the list of media files (photos, ink, voice) gathered for the survey subject being filled
 * in, and moves that list in and out of the results store through ResultsDAL.DAL. StartCollecting
 * loads or clears the list and starts a FileSystemWatcher. Its Created and Renamed handlers add
 * files with collectable extensions under the current question and iteration, raising Added,
 * Removed and Changed as the list changes. SaveCollection writes the list to the store, and
 * CancelCollecting or StopCollecting ends the run. The store-facing methods read, filter, delete
 * and update attachment rows and lock on the single shared instance. The private constructor first
 * imports any leftover Pictures.xml into the store.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices; //for sync

namespace SurveyToGo.Pocket
{
	//--------------------------------------------
	// MuMeHolder manages pictures - photos, Ink, Voice
	//--------------------------------------------
	/// <summary>
	/// for ResultsDB filling
	/// </summary>
	public sealed class MuMeHolder
	{
        /// <summary>
        /// Added and Removed handlers get the file path; Changed handlers get the new path first
        /// and the old path second.
        /// </summary>
        public delegate void CollectionModifiedHandler(string inPath);
        public delegate void CollectionModifiedChangedHandler(string inPath, string inOldPath);

        #region Public
        /// <summary>
        /// One collected file: its path, the question and iteration it belongs to, a display name,
        /// a description, an optional attachment type and flag bits that decide whether it is a
        /// link.
        /// </summary>
        public class CollectionItem
        {
            #region Private
            private string mItemPath = null;
            private int mFlags = 0; 
            private string mName = null; 
            /// <summary>
            /// Iterations count from 1 by default, so an item built without an explicit index is
            /// placed in the first iteration.
            /// </summary>
            private int mIterationIdx = 1; 
            private int mQuestionID = 0;
            private string mDescription = null;
            /// <summary>
            /// Null means the type is not known yet; GetAttachType and FixType then derive it from
            /// the file extension.
            /// </summary>
            private ServerClientEnums.eAttachmentType? mType = null;
            #endregion Private

            #region Public
            public string ItemPath
            {
                get
                { 
                    return mItemPath;
                }
                set
                {
                    mItemPath = value;
                }
            }

            public int Flags
            {
                get
                {
                    return mFlags;
                }
                set
                {
                    mFlags = value;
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
                    mName = value;
                }
            }

            public int IterationIdx
            {
                get
                {
                    return mIterationIdx;
                }
                set
                {
                    mIterationIdx = value;
                }
            }

            public int QuestionID
            {
                get
                {
                    return mQuestionID;
                }
                set
                {
                    mQuestionID = value;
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
                    mDescription = value;
                }
            }

            public ServerClientEnums.eAttachmentType? Type
            {
                get
                {
                    return mType;
                }
                set
                {
                    mType = value;
                }
            }
            /// <summary>
            /// A stored type wins. Otherwise the type comes from the extension of ItemPath, so an
            /// item at "x.jpg" with no Type gets whatever AttachmentTypeHandler maps ".jpg" to.
            /// </summary>
            public ServerClientEnums.eAttachmentType GetAttachType()
            {
                if (Type.HasValue && Type.HasValue)
                {
                    return Type.Value;
                }
                else
                {
                    return AttachmentTypeHandler.GetAttachemntType(Path.GetExtension(ItemPath));
                }
            }
            /// <summary>
            /// Returns a default DateTime (all fields zero) for links and for paths with no file on
            /// disk, because only a real local file has a write time to read.
            /// </summary>
            public DateTime GetFileDate()
            {
                DateTime file_date = new DateTime();
                if (this.Exists && !this.IsLink)
                {
                    file_date = File.GetLastWriteTime(this.ItemPath);
                }
                return file_date;
            }
            /// <summary>
            /// Returns 0 for links and missing files. FileSizeIsOK treats 0 as within the limit, so
            /// such items are never rejected for size.
            /// </summary>
            public long GetFileSize()
            {
                long file_date = 0;
                if (Exists && !IsLink)
                {
                    FileInfo fileinf = new FileInfo(this.ItemPath);
                    file_date = fileinf.Length;
                }
                return file_date;
            } 
            #endregion Public

            /// <summary>
            /// Tests the IsLink bit of Flags. Link items have no local file, so the size and date
            /// helpers skip them.
            /// </summary>
            private bool IsLink
            {
                get
                {
                    return (0 != (this.mFlags & ((int)ServerClientEnums.eResultAttachmentFlags.IsLink)));
                }
            }

            /// <summary>
            /// A link always counts as existing without a disk check; any other item exists only
            /// while a file is at ItemPath.
            /// </summary>
            public bool Exists
            {
                get
                {
                    return this.IsLink || File.Exists(mItemPath);
                }
            }
            /// <summary>
            /// Fills Type once from the extension when it is null. A failing lookup is swallowed
            /// and leaves Type null, so later GetAttachType calls try the extension again.
            /// </summary>
            public void FixType()
            {
                if (!mType.HasValue)
                {
                    try
                    {
                        this.Type = GetAttachType();
                    }
                    catch
                    {
                    }
                }
            }

            #region Construction
            /// <summary>
            /// Calls FixType, so an item built with a null type gets one straight away when its
            /// extension can be mapped.
            /// </summary>
            public CollectionItem(string inPath, int inQuestionID, string inName, string inDescription,
                ServerClientEnums.eAttachmentType? inType, int inFlags, int inIterationIdx)
            {
                this.mItemPath = inPath;
                this.mQuestionID = inQuestionID;
                this.mName = inName;
                this.mDescription = inDescription;
                this.mType = inType;
                this.mFlags = inFlags;
                this.mIterationIdx = inIterationIdx;

                FixType();
            }
            /// <summary>
            /// Lets a plain path string match the item through Object.Equals, which here is an
            /// exact, case-sensitive string comparison. Any other argument falls back to reference
            /// equality.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is string)
                {
                    return Object.Equals(obj, this.ItemPath);
                }

                return base.Equals(obj);
            }
            #endregion Construction 
        }
        #endregion Public

		#region Vars
		/// <summary>
		/// Both names start with a backslash because they are appended directly to
		/// GenInfo.FilesFullPath; the .bac file is the fallback copy read when the .xml is missing.
		/// </summary>
		private const string kPicturesFileName = "\\Pictures.xml";
        private const string kPicturesBackFileName = "\\Pictures.bac";

        /// <summary>
        /// 150 * 1024 = 153600 bytes. It is the combined-size cap for the small batch in
        /// GetMarkedPictures and the boundary between small and big files.
        /// </summary>
        public const int kMaxPicsSize = 150 * 1024;//150kB

        private CollectionModifiedHandler mAdded = null;
        private CollectionModifiedHandler mRemoved = null;
        private CollectionModifiedChangedHandler mChanged = null;

		private string mAppPath = String.Empty;
		private FileSystemWatcher mWatcher = null;
        /// <summary>
        /// The live list of collected items. It stays null until StartCollecting or LoadColletion
        /// sets it, and several readers below dereference it without a check.
        /// </summary>
        private List<CollectionItem> mCurrCollection = null;
        /// <summary>
        /// Paths of created files whose extension was not collectable. A later rename of such a
        /// path to a collectable name moves it into the main list.
        /// </summary>
        private List<string> mTempCollection = new List<string>();
		/// <summary>
		/// Gates every watcher-driven addition and AddToCollection. GetCollectionCount also reports
		/// 0 while this is false.
		/// </summary>
		private bool mCollecting = false;
		/// <summary>
		/// Row template for SaveCollection; Init fills it with the empty attachment table.
		/// </summary>
		private DataTable mPicTable = null;
		
		private static MuMeHolder sPics = null;
        /// <summary>
        /// Holds the collecting flag saved by PauseCollecting so ResumeCollecting can restore it.
        /// </summary>
        private bool mOldCollect = false;
		#endregion Vars
		//---------------------------------------------------------------------
		#region Properties
        #region events
        public event CollectionModifiedHandler Added
        {
            // Synchronized instance accessors lock on this object, the same monitor as the
            // lock(this) blocks below, so subscribing waits for any running store query.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAdded += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAdded -= value;
            }
        }
        public event CollectionModifiedHandler Removed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mRemoved += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mRemoved -= value;
            }
        }
        public event CollectionModifiedChangedHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mChanged -= value;
            }
        }
        #endregion events

        /// <summary>
        /// Returns the list itself, not a copy; callers that change it bypass the Added and Removed
        /// events.
        /// </summary>
        public List<CollectionItem> CurrCollection
        {
            get
            {
                return mCurrCollection;
            }
        }
		#endregion Properties
		
		//---------------------------------------------------------------------	
		#region Construction
		//private constructor for singleton
		private MuMeHolder()
		{
			// Runs once, when the singleton is first built. It recovers the .bac copy if the .xml
			// is missing, imports the .xml rows into the store and then deletes the .xml. Every
			// failure is swallowed, so construction never throws.
			try
			{
				DataSet ds = new DataSet();

                mAppPath = GenInfo.FilesFullPath;

                // The backup is only promoted when the main file is missing, so an existing
                // Pictures.xml is never overwritten.
                if (!File.Exists(mAppPath + kPicturesFileName) && File.Exists(mAppPath + kPicturesBackFileName))
                {
                    File.Move(mAppPath + kPicturesBackFileName, mAppPath + kPicturesFileName);
                }
				
                if (File.Exists(mAppPath + kPicturesFileName))
				{
                    StreamReader sr = null;
                    XmlTextReader xr = null;
                    try
                    {
                        sr = new StreamReader(mAppPath + kPicturesFileName, Encoding.Unicode);
                        xr = new XmlTextReader(sr);
                        // ReadSchema takes the column layout from the file itself, and the file is
                        // read as UTF-16 text.
                        ds.ReadXml(xr, System.Data.XmlReadMode.ReadSchema);
                        DataTable dt = ds.Tables[0];
                        // Only a non-empty table is imported. The extra columns are added first so
                        // the rows match the layout AddAttachments works with.
                        if (dt.Rows.Count > 0)
                        {
                            //file has data
                            dt.Columns.Add(eMultimediaFilePropsEx.Description.ToString(), typeof(string));
                            dt.Columns.Add(eMultimediaFilePropsEx.ByteTransfered.ToString(), typeof(int));
                            dt.Columns.Add(eMultimediaFilePropsEx.Flags.ToString(), typeof(int));
                            dt.Columns.Add(eMultimediaFilePropsEx.ServerID.ToString(), typeof(int));
                            dt.Columns.Add(eMultimediaFilePropsEx.SurveyorID.ToString(), typeof(Guid));
                            dt.Columns.Add(eMultimediaFilePropsEx.IterationIdx.ToString(), typeof(int));
                            ResultsDAL.DAL.AddAttachments(dt,null);
                        }
                    }
                    catch
                    {
                        //corrupted
                    }
                    finally
                    {
                        if (xr != null)
                        {
                            xr.Close();
                        }
                    }

                    // Runs whether or not the import succeeded, so an unreadable file is discarded
                    // rather than retried on every start.
                    File.Delete(mAppPath + kPicturesFileName);
				}
			}
			catch (Exception eee)
			{
				// Any error from the recovery steps is dropped here and the instance is built
				// anyway.
				eee.ToString();	
			}	
		}

		public void Init()
		{
			// SaveCollection builds its rows from this table, so Init must run before any
			// collection is saved.
			mPicTable = ResultsDAL.DAL.GetEmptyAttachTable();
		}

		//singleton instance
		public static MuMeHolder MultiMedia
		{
			get
			{
				// Built lazily on first access; every later call returns the same instance.
				if (sPics == null)
				{
					sPics = new MuMeHolder();
				}
				return sPics;
			}
		}
        public void PauseCollecting()
        {
            // Calls must pair: a second Pause before Resume saves false and overwrites the earlier
            // saved state.
            mOldCollect = mCollecting;
            mCollecting = false;
        }
        public void ResumeCollecting()
        {
            // Pending messages are processed first, while collecting is still off, and only then
            // is the saved flag restored.
            System.Windows.Forms.Application.DoEvents();
            mCollecting = mOldCollect;
        }
        #endregion Construction

        //---------------------------------------------------------------------
        #region Collection
        public void StartCollecting(int inSubjectID)
		{
            // A positive subject ID reloads that subject's saved attachments so editing continues
            // from them. Zero or a negative ID starts an empty list.
            if (inSubjectID > 0)
            {
                LoadColletion(inSubjectID);
            }
            else
            {
                mCurrCollection = new List<CollectionItem>();
                mTempCollection.Clear();
            }
			// Collecting is switched on before the watcher exists, so direct AddToCollection calls
			// work even if watcher creation fails.
			mCollecting = true;

            Logger.AddTrace("Pictures::StartCollecting");
			try
			{
				// The watcher watches subdirectories and reacts only to Created and Renamed
				// events. A failure to create it is logged and collecting stays on.
				mWatcher = new FileSystemWatcher();
				mWatcher.IncludeSubdirectories = true;
				mWatcher.EnableRaisingEvents = true;
                mWatcher.Created += new FileSystemEventHandler(mWatcher_Created);
                mWatcher.Renamed += new RenamedEventHandler(mWatcher_Renamed); 				
			}
            catch (Exception ee)
            {
                Logger.AddExceptionTrace("Pictures::StartCollecting::Create Watcher Exception", ee);
            }
            catch
            {
                Logger.AddTrace("Pictures::StartCollecting::Create Watcher Exception - General");
            }
		}

        /// <summary>
        /// Removes, and deletes from disk, every item for the question. A null iteration matches
        /// all iterations and a null type matches all types. Errors are swallowed.
        /// </summary>
        public void RemoveFromCollectionByQuestionID(int inQuestionID, int? inIterationIdx, ServerClientEnums.eAttachmentType? inType)
        {
            try
            {
                if (mCurrCollection != null)
                {
                    CollectionItem ci = null;
                    
                    Boolean lookint = false;

                    // With a type filter, items whose Type is null are skipped rather than
                    // matched.
                    if( inType.HasValue == true && inType.HasValue == true ) {
                        lookint = true;
                    }

                    // Walks backwards because RemoveFromCollection removes by index; going from
                    // the end keeps the indices still to be visited valid.
                    for (int i = mCurrCollection.Count - 1; i >= 0; i--)
                    { 
                    
                        ci = mCurrCollection[i];
                        if( ci == null ) continue;

                        if( ci.QuestionID != inQuestionID )continue;

                        if (lookint) {
                            if ( ci.Type.HasValue==false) continue;
                            if ( ci.Type == null) continue;
                            if ( ci.Type.Value != inType.Value) continue;  
                        }

                        
                        // For example, inIterationIdx 2 removes only items with IterationIdx 2,
                        // while null removes items of that question in every iteration.
                        if (false == inIterationIdx.HasValue || false == inIterationIdx.HasValue || inIterationIdx.Value == ci.IterationIdx)
                        {
                            RemoveFromCollection(i);
                        }
                    }
                    
                }
            }
            catch
            {}
        }
        /// <summary>
        /// Returns matches in list order. A null list gives an empty array rather than null.
        /// </summary>
        public CollectionItem[] GetFromCollection(int inQuestionID, int? inIterationIdx)
        {
            List<CollectionItem> list = new List<CollectionItem>();

            for (int i = 0; mCurrCollection != null && i < mCurrCollection.Count; i++)
            {
                if (mCurrCollection[i].QuestionID == inQuestionID)
                {
                    if (false == inIterationIdx.HasValue || false == inIterationIdx.HasValue || inIterationIdx.Value == mCurrCollection[i].IterationIdx)
                    {
                        list.Add(mCurrCollection[i]);
                    }
                }
            }
            return list.ToArray();
        }
        public void RemoveFromCollection(int inIdx)
        {
            // -1 is the not-found index from the FindInCollection methods and is ignored.
            if (inIdx != -1 && inIdx < mCurrCollection.Count)
            {
                CollectionItem item = mCurrCollection[inIdx];
                string path = item.ItemPath;
                DeleteFileSafe(path);
                mCurrCollection.RemoveAt(inIdx);
                // Order matters: the file is deleted and the item dropped before subscribers hear
                // of the removal, so they see the updated list.
                OnRemoved(path);
            }
        }
        private void OnRemoved(string inPath)
        {
            if (mRemoved != null)
            {
                try
                {
                    mRemoved(inPath);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns the first item for the question and iteration (any iteration when null) with its
        /// index, or null and -1.
        /// </summary>
        private CollectionItem FindInCollection(int inQuestionID, int? inIterationIdx, out int outIdx)
        {
            CollectionItem ret = null;
            outIdx = -1;

            for (int i = 0; mCurrCollection != null && ret == null && i < mCurrCollection.Count; i++)
            {
                if (mCurrCollection[i].QuestionID == inQuestionID)
                {
                    if (false == inIterationIdx.HasValue || false == inIterationIdx.HasValue || inIterationIdx.Value == mCurrCollection[i].IterationIdx)
                    {
                        outIdx = i;
                        ret = mCurrCollection[i];
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Skips items whose path is null or blank and returns the rest trimmed. The list must
        /// already exist.
        /// </summary>
        public string[] GetCollectionPaths()
        {
            List<string> listRet = new List<string>();
            foreach (CollectionItem item in mCurrCollection)
            {
                if (item.ItemPath != null && item.ItemPath.Trim() != String.Empty)
                {
                    listRet.Add(item.ItemPath.Trim());
                }
            }
            return listRet.ToArray();
        }
         
        public string[] GetCollectionNames()
        {
            List<string> listRet = new List<string>();
            foreach (CollectionItem item in mCurrCollection)
            {
                if (item.Name != null && item.Name.Trim() != String.Empty)
                {
                    listRet.Add(item.Name.Trim());
                }
            }
            return listRet.ToArray();
        }

        /// <summary>
        /// Path match ignores case, so "A.JPG" and "a.jpg" are the same item. Stops at the first
        /// match.
        /// </summary>
        private CollectionItem FindInCollection(string inFilePath, out int outIdx)
		{
           CollectionItem ret = null;
           outIdx = -1;

           for (int i = 0; mCurrCollection != null && ret == null && i < mCurrCollection.Count; i++)
            {
                if (String.Compare(mCurrCollection[i].ItemPath, inFilePath, true) == 0)
                {
                    outIdx = i;
                    ret = mCurrCollection[i];
                }
            }
            return ret;
		}
        /// <summary>
        /// Same first-match search, comparing names without regard to case.
        /// </summary>
        private CollectionItem FindInCollectionByName(string inName, out int outIdx)
        {
            CollectionItem ret = null;
            outIdx = -1;

            for (int i = 0; mCurrCollection != null && ret == null && i < mCurrCollection.Count; i++)
            {
                if (String.Compare(mCurrCollection[i].Name, inName, true) == 0)
                {
                    outIdx = i;
                    ret = mCurrCollection[i];
                }
            }
            return ret;
        }

		/// <summary>
		/// Files go to the question and iteration currently shown by UILogic, with its default
		/// attachment flags, no name or description, and a type derived from the extension.
		/// </summary>
		public bool AddToCollection(string inFilePath, out string outError)
		{
            int questionID = UILogic.Instance.GetCurrentSurveyQuestionID();
            int iterationIdx = UILogic.Instance.GetCurrentSurveyIterationIdx();
            int defaultFlags = UILogic.Instance.GetCurrentSurveyDefaultAttachmentFlags();
            return AddToCollection(inFilePath, String.Empty, String.Empty, questionID, null, defaultFlags, iterationIdx, out outError);
		}
        /// <summary>
        /// Returns false without a message when not collecting or when there is no list. outError
        /// is set only when a new file is too large.
        /// </summary>
        public bool AddToCollection(string inFilePath, string inName,
            string inDescription, int inQuestionID,
            ServerClientEnums.eAttachmentType? inType, int inFlags, int inIterationIDx, out string outError)
        {
            bool bRet = false;
            outError = String.Empty;

            // Paths are matched ignoring case, so a second add of the same file updates the
            // existing entry instead of duplicating it.
            if (mCollecting && mCurrCollection != null)
            {
                int idx = 0;
                CollectionItem item = FindInCollection(inFilePath, out idx);
                if (null == item)
                {
                    item = new CollectionItem(inFilePath, inQuestionID, inName, inDescription, inType, inFlags, inIterationIDx);
                    // Only new files are size-checked. A missing file has size 0 and passes, so it
                    // is added anyway.
                    if (this.FileSizeIsOK(item.GetFileSize()))
                    {
                        mCurrCollection.Add(item);
                        OnAdded(inFilePath);
                        bRet = true;
                    }
                    else
                    {
                        outError = string.Format("File is too big. Max File Size: {0} MB Current file size: {1}", GenInfo.MaxFileSize, UIHelper.GetFileSizeString(item.GetFileSize()));
                    }
                }
                else
                {
                    //file already exists - update
                    item.Description = inDescription;
					// An existing entry is overwritten field by field with no size check and no
					// Added event. A null type is then rederived by FixType.
					item.Name = inName;
					item.QuestionID = inQuestionID;
                    item.Type = inType;
                    item.Flags = inFlags;
                    item.IterationIdx = inIterationIDx;
                    item.FixType();

                    bRet = true;
                }
            }
            return bRet;
        }
        private void OnAdded(string inFilePath)
        {
            if (mAdded != null)
            {
                try
                {
                    mAdded(inFilePath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Trims the name before searching. A null or blank name, or no match, gives an empty
        /// string rather than null.
        /// </summary>
        public string FindPathByName(string inName)
        {
            CollectionItem item = null;
            if (inName != null && inName.Trim() != String.Empty)
            {
                inName = inName.Trim();
                int idx = 0;
                item = FindInCollectionByName(inName, out idx);
            }
            if (item == null)
            {
                return String.Empty;
            }
            else
            {
                return item.ItemPath;
            }
        }

        /// <summary>
        /// Also deletes the file from disk through RemoveFromCollection; returns false when no item
        /// has that path.
        /// </summary>
        public bool RemoveByPath(string inPath)
        {
            int idx = 0;
            bool bRet = false;
            CollectionItem item = FindInCollection(inPath, out idx);
            if (item != null)
            {
                RemoveFromCollection(idx);
                bRet = true;
            }
            return bRet;            
        }
        /// <summary>
        /// Reports 0 while collecting is off, even when the list still holds items.
        /// </summary>
        public int GetCollectionCount()
        {
            int nRet = 0;
            if (mCollecting)
            {
                nRet = mCurrCollection.Count;
            } 
            return nRet;
        }
        /// <summary>
        /// Stops the watcher and deletes every collected file from disk. The list itself is left in
        /// place.
        /// </summary>
        public void CancelCollecting()
		{
			try
			{
                try
                {
                    if (mWatcher != null)
                    {
                        mWatcher.Created -= new FileSystemEventHandler(mWatcher_Created);
                        mWatcher.Dispose();
                        mWatcher = null;
                    }
                }
                catch
                {
                }
                // Throws when the list is null; that is caught below and logged, and collecting is
                // still switched off.
                foreach (CollectionItem item in mCurrCollection)
                {
                    DeleteFileSafe(item.ItemPath);
                }
			}
            catch (Exception ee)
            {
                Logger.AddExceptionTraceHard("Pictures::CancelCollecting::Exception", ee);
            }
            catch
            {
                Logger.AddTrace("Pictures::CancelCollecting::Exception - General");
            }
			// Set outside the try blocks so collecting always ends, even after an error.
			mCollecting = false;
		}
        /// <summary>
        /// Like CancelCollecting but keeps the collected files on disk.
        /// </summary>
        public void StopCollecting()
        {
            try
            {
                try
                {
                    if (mWatcher != null)
                    {
                        mWatcher.Created -= new FileSystemEventHandler(mWatcher_Created);
                        mWatcher.Dispose();
                        mWatcher = null;
                    }
                }
                catch
                {
                }
            }
            catch (Exception ee)
            {
                Logger.AddExceptionTraceHard("Pictures::CancelCollecting::Exception", ee);
            }
            catch
            {
                Logger.AddTrace("Pictures::CancelCollecting::Exception - General");
            }
            mCollecting = false;
        }
        /// <summary>
        /// Errors are swallowed, so a locked or vanished file is silently left alone.
        /// </summary>
        public static bool DeleteFileSafe(string inPath)
        {
            bool bRet = false;
            try
            {
                if (File.Exists(inPath))
                {
                    FileInfo fi = new FileInfo(inPath);
                    // The read-only attribute is cleared first because deleting a read-only file
                    // through FileInfo.Delete fails.
                    fi.Attributes = fi.Attributes & ~FileAttributes.ReadOnly;
                    fi.Delete();
                }
            }
            catch
            {
            }
            return bRet;
        }
        /// <summary>
        /// A negative GenInfo.MaxFileSize means no limit, and a size of 0 always passes.
        /// </summary>
        public bool FileSizeIsOK(long inFileSize)
        {
            bool bRet = true;
            if (GenInfo.MaxFileSize >= 0 && inFileSize > 0)
            {
                // MaxFileSize is in megabytes. With 5, the limit is 5 * 1024 * 1024 = 5242880
                // bytes, and a file of exactly 5242880 bytes is rejected because the test is
                // strict.
                long nMax = GenInfo.MaxFileSize * 1024 * 1024;
                bRet = inFileSize < nMax;
            }
            return bRet;
        }


        /// <summary>
        /// Writes the current list as the subject's attachments. inKeepRunning keeps the watcher
        /// and collecting on and reloads the list from the store afterwards.
        /// </summary>
        public void SaveCollection(int inSubjectID, Guid inSurveyID, bool inKeepRunning)
		{
			try
			{
                try
                {
                    // The watcher is disposed only when the run ends; with inKeepRunning it keeps
                    // reporting new files.
                    if (!inKeepRunning && mWatcher != null)
                    {
                        mWatcher.Created -= new FileSystemEventHandler(mWatcher_Created);
                        mWatcher.Dispose();
                        mWatcher = null;
                    }
                }
                catch
                {
                }
                // Order numbers go only to rows actually written. For items A (kept), B (missing
                // file) and C (kept), A gets 0 and C gets 1.
                int iOrder = 0;
                Logger.AddTrace("Pictures::SaveCollection::Start subject = {0} Survey = {1}", inSubjectID.ToString(), inSurveyID.ToString());				
                if (mPicTable != null)
				{
					// Rows left from a previous save are cleared so each save writes only the
					// current list.
					mPicTable.Clear();
				}
				DataRow r = null;
				if (mCurrCollection != null)
				{
					foreach (CollectionItem item in mCurrCollection)
					{
                        // Missing files and files over the size limit are logged and left out of
                        // the saved rows. Links count as existing.
                        if (item.Exists)
						{
                            if (FileSizeIsOK(item.GetFileSize()))
                            {
                                r = mPicTable.NewRow();
                                
                                Logger.AddTrace("Pictures::SaveCollection::Add to subject path = {0}", item.ItemPath);
                                // Passes -1 as the first argument. Name, description, type, flags
                                // and iteration are copied from the item.
                                MultimediaItem mi = new MultimediaItem(-1, item.ItemPath, inSubjectID, inSurveyID, iOrder++, item.QuestionID, item.Name, item.Description, item.Type, item.Flags, item.IterationIdx);
                                mi.ToRow(r, false);
                                mPicTable.Rows.Add(r);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::SaveCollection::Not Adding path = {0} - file size too big. Max File Size {1} MB Current File Size: {2}", 
                                    item.ItemPath, GenInfo.MaxFileSize, UIHelper.GetFileSizeString(item.GetFileSize()));
                            } 
						}
                        else
                        {
                            Logger.AddTrace("Pictures::SaveCollection::Not Adding path = {0} - no file", item.ItemPath);
                        }
					}
				}

                // The whole table goes to the store in one call for this subject, including when
                // it has no rows.
                ResultsDAL.DAL.DeleteAndAddAttachements(inSubjectID,mPicTable);
				
				// Reloading rebuilds the list from what GetPictures now returns for the subject
				// and clears the temp list.
				if (inKeepRunning)
				{
                    LoadColletion(inSubjectID);
				}
                Logger.AddTrace("Pictures::SaveCollection::End subject = {0} Survey = {1}", inSubjectID.ToString(), inSurveyID.ToString());
			}
            catch (Exception ee)
            {
                Logger.AddExceptionTraceHard("Pictures::SaveCollection::Exception", ee);
            }
            catch
            {
                Logger.AddTrace("Pictures::SaveCollection::Exception - General");
            }
			// Set after the try, so on an error collecting continues only when inKeepRunning was
			// asked for.
			mCollecting = inKeepRunning;
		}

        /// <summary>
        /// Replaces the list with the subject's stored attachments and clears the temp list.
        /// Returns false only when an exception escapes.
        /// </summary>
        private bool LoadColletion(int inSubjectID)
        {
            bool bRet = false;
            try
            {
                MultimediaItem[] mi = GetPictures(inSubjectID);
                // GetPictures returns null on its own failure; that case leaves an empty list
                // instead of a null one.
                mCurrCollection = new List<CollectionItem>();
                mTempCollection.Clear();
                
                if (mi != null)
                {
                    foreach (MultimediaItem item in mi)
                    {
                        mCurrCollection.Add(new CollectionItem(item.FullPath, item.QuestionID, item.Name, item.Description, item.Type,item.Flags, item.IterationIdx));
                    }
                }

                bRet = true;
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// Returns false and changes nothing when the two arrays differ in length. Any exception is
        /// logged and also gives false.
        /// </summary>
        public bool ChangeSubjectIDsAndMark(int[] inOldSubjectIDs, int[] inSubjectIDs)
        {
            bool bRet = false;
            try
            {
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - Start");
                if (inOldSubjectIDs.Length == inSubjectIDs.Length)
                {
                    ResultsDAL.DAL.ChangeSubjectIDAndMark(inOldSubjectIDs, inSubjectIDs);
                    bRet = true;
                }
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - FAIL!!!!");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Deletes each subject's files from disk first and then its rows from the store. An
        /// exception part way leaves earlier deletions done and returns false.
        /// </summary>
        public bool RemoveSubjectIDs(int[] inSubjectIDs)
        {
            bool bRet = false;
            try
            {
                Logger.AddTrace("Pictures::RemoveSubjectIDs - Start");
                foreach (int id in inSubjectIDs)
                {
                    MultimediaItem[] mi = GetPictures(id);
                    if (mi != null)
                    {
                        foreach (MultimediaItem item in mi)
                        {
                            DeleteFileSafe(item.FullPath);
                        }
                    }
                }
                // Runs after every file has been deleted, so rows are removed only once the file
                // pass has finished without an exception.
                ResultsDAL.DAL.DeleteAttachmentsBySubjectIDs(inSubjectIDs,null);
                bRet = true;
                Logger.AddTrace("Pictures::RemoveSubjectIDs - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::RemoveSubjectIDs - FAIL!!!!");
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Returns null, not an empty array, when the query fails; callers such as LoadColletion
        /// check for that.
        /// </summary>
        public MultimediaItem[] GetPictures(int inSubjectID)
        {
            MultimediaItem[] ret = null;
            // Locks on the instance, the same monitor as the event accessors and the other store
            // queries here.
            lock(this)
			{
                try
                {
                    DataTable dt = ResultsDAL.DAL.GetSubjectAttachments(inSubjectID);
                    // The array is sized to the row count, one MultimediaItem per row in table
                    // order.
                    ret = new MultimediaItem[dt.Rows.Count];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        ret[i] = new MultimediaItem(this, dt.Rows[i]);
                    }
                }
                catch(Exception ee)
                {
                    ee.ToString();
                }
			}
			return ret;
        }
        /// <summary>
        /// Small batch: only files smaller than 153600 bytes, taken until their combined size
        /// reaches 153600.
        /// </summary>
        public MultimediaItem[] GetSmallMarkedPictures()
        {
            //mMaxSize only for small now...
            return GetMarkedPictures(kMaxPicsSize, true, false, false);
        }
        /// <summary>
        /// Big batch: only files of 153600 bytes or more, with no combined cap.
        /// </summary>
        public MultimediaItem[] GetBigMarkedPictures()
        {
            //mMaxSize only for small now...
            return GetMarkedPictures(kMaxPicsSize, false, true, true);
        }
        /// <summary>
        /// Reads the surveyor's marked attachments. It filters by size, caps the batch total unless
        /// inNoMax is set, and removes rows whose file no longer exists.
        /// </summary>
        private MultimediaItem[] GetMarkedPictures(int inMaxSize, bool inOnlySmall, bool inOnlyBig, bool inNoMax)
        {
            MultimediaItem[] ret = null;
			lock(this)
			{
                try
                {
                    Logger.AddTrace("Pictures::GetMarkedPictures - START");
                    DataTable dt = ResultsDAL.DAL.GetMarkedAttachments(UILogic.Instance.Surveyor.ID );
                    List<MultimediaItem> list = new List<MultimediaItem>();
                    MultimediaItem mmi;
                    int nCombinedSize = 0;
                    // The cap is checked before each row, so the last item taken may push the
                    // total past it. With sizes 100000, 60000 and 20000 the first two are taken
                    // (160000) and the loop stops before the third.
                    for (int i = 0; (inNoMax || nCombinedSize < inMaxSize) && i < dt.Rows.Count; i++)
                    {
                        mmi = new MultimediaItem(this, dt.Rows[i]);
                        // A row whose file is gone is deleted from the store by the integer in its
                        // first column and is not returned, so later calls stop seeing it.
                        if (mmi.Exists)
                        {
                            // inOnlySmall drops files at or above the limit and inOnlyBig drops
                            // files below it, so the two modes split files at exactly inMaxSize.
                            if ((inOnlySmall && mmi.Size >= inMaxSize) ||
                                (inOnlyBig && mmi.Size < inMaxSize))
                            {
                                //ignore
                                Logger.AddTrace("Pictures::GetMarkedPictures - Not taking (size issues) path = {0} subjectid = {1}", mmi.FullPath, mmi.SubjectID);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::GetMarkedPictures - Adding path = {0} subjectid = {1}", mmi.FullPath, mmi.SubjectID);
                                nCombinedSize += mmi.Size;
                                list.Add(mmi);
                            }
                        }
                        else
                        {
                            //remove from db
                            ResultsDAL.DAL.DeleteAttachments(new int[] { (int)dt.Rows[i][0] });
                            Logger.AddTrace("Pictures::GetMarkedPictures - NOT Adding path = {0} subjectid = {1}", mmi.FullPath, mmi.SubjectID);
                        }
                    }
                    ret = list.ToArray();
                    Logger.AddTrace("Pictures::GetMarkedPictures - END count = {0}", ret.Length);
                }
                catch (Exception ee)
                {
                    ee.ToString();
                    Logger.AddTrace("Pictures::GetMarkedPictures - FAIL!!! {0}", ee.ToString());
                }
			}
			return ret;
        }

        /// <summary>
        /// Returns the surveyor's server attachments that still have files, deleting rows whose
        /// file is gone. Returns null if the query fails.
        /// </summary>
        public MultimediaItem[] GetServerPictures()
        {
            MultimediaItem[] ret = null;
            lock (this)
            {
                try
                {
                    Logger.AddTrace("Pictures::GetServerPictures - START");
                    DataTable dt = ResultsDAL.DAL.GetServerAttachments(UILogic.Instance.Surveyor.ID);
                    List<MultimediaItem> list = new List<MultimediaItem>();
                    MultimediaItem mmi;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        mmi = new MultimediaItem(this, dt.Rows[i]);
                        if (mmi.Exists)
                        {
                            Logger.AddTrace("Pictures::GetServerPictures - Adding path = {0} subjectid = {1}", mmi.FullPath, mmi.SubjectID);
                            list.Add(mmi);
                        }
                        else
                        {
                            //remove from db
                            ResultsDAL.DAL.DeleteAttachments(new int[] { (int)dt.Rows[i][0] });
                            Logger.AddTrace("Pictures::GetServerPictures - NOT Adding path = {0} subjectid = {1}", mmi.FullPath, mmi.SubjectID);
                        }
                    }
                    ret = list.ToArray();
                    Logger.AddTrace("Pictures::GetServerPictures - END count = {0}", ret.Length);
                }
                catch (Exception ee)
                {
                    ee.ToString();
                    Logger.AddTrace("Pictures::GetServerPictures - FAIL!!! {0}", ee.ToString());
                }
            }
            return ret;
        }

		//--------------------------------------------
		// get all pictures from current app folder
		public MultimediaItem[] GetPictures()
		{
		    // Returns every attachment row in the store, whatever its subject, under the instance
		    // lock. Returns null on failure.
		    MultimediaItem[] ret = null;
			lock(this)
			{
                try
                {
                    int i = 0;
                    DataTable dt = ResultsDAL.DAL.GetAttachments();
                    ret = new MultimediaItem[dt.Rows.Count];
                    foreach (DataRow dr in dt.Rows)
                    {
                        ret[i] = new MultimediaItem(this, dr);
                        i++;
                    }
                }
                catch(Exception ee)
                {
                    ee.ToString();
                }
			}
			return ret;
		}
		
		/// <summary>
		/// Wraps the single item in an array so it follows the same file-then-store path as
		/// RemovePictures.
		/// </summary>
		public bool RemovePicture(MultimediaItem inPic)
		{
			return RemovePictures( new MultimediaItem[]{inPic} );
		}
		
		public bool RemovePictures(MultimediaItem[] inPics)
		{
			bool bRet = false;
			lock(this)
			{
                try
                {
                    // Files are deleted first, then all the IDs are removed from the store in one
                    // call. The result is that call's return value, or false on an exception.
                    Logger.AddTrace("Pictures::RemovePictures - START");
                    List<int> ids = new List<int>();
                    //first delete the files
                    foreach (MultimediaItem mi in inPics)
                    {
                        Logger.AddTrace("Pictures::RemovePictures - Deleteing path = {0}", mi.FullPath);
                        DeleteFileSafe(mi.FullPath);
                        ids.Add(mi.ID);
                    }
					//now remove from database
					bRet = ResultsDAL.DAL.DeleteAttachments(ids.ToArray() );
                    Logger.AddTrace("Pictures::RemovePictures - END");
                }
                catch(Exception ee)
                {
                    ee.ToString(); 
                    Logger.AddTrace("Pictures::RemovePictures - FAIL");
                }
			}
			return bRet;
		}
		#endregion Collection
		
		//---------------------------------------------------------------------
        #region Handlers
        void mWatcher_Created(object sender, FileSystemEventArgs e)
		{
            // Runs on watcher events. Files created while collecting is off are ignored, so
            // PauseCollecting suppresses them.
            try
            {
                Logger.AddTrace("Pictures::mWatcher_Created - {0}", e.Name);
                if (mCollecting)
                {
                    // The decision uses only the file extension. A collectable file is added under
                    // the current question and iteration.
                    if (AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)))
                    {
                        string error;
                        if( AddToCollection(e.FullPath,out error)) {
                            Logger.AddTrace("Pictures::mWatcher_Created::Added to collection - {0}", e.Name);
                        } else {
                            Logger.AddTrace("Pictures::mWatcher_Created::NOT Added to collection - {0}. Error: {1}", e.Name,error);

                        }

                    }
                    else
                    {
                        Logger.AddTrace("Pictures::mWatcher_Created::Save To Temp - {0}", e.Name);
                        // Non-collectable files are remembered so a later rename to a collectable
                        // name can still bring them in.
                        mTempCollection.Add(e.FullPath);
                    }
                    

                }
                else
                {
                    Logger.AddTrace("Pictures::mWatcher_Created - !mCollecting - ignoring...{0}", e.Name);
                }
            }
            catch (Exception ee)
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - {0}", ee.ToString());
            }
            catch
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - General");
            }
        }


        /// <summary>
        /// Handles renames only while collecting and only when the new name has a collectable
        /// extension; every other rename is ignored here.
        /// </summary>
        void mWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                Logger.AddTrace("Pictures::mWatcher_Renamed - new {0} old {1}", e.Name, e.OldName);
                if (mCollecting && AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)))
                {
                    int idx = 0;
                    // A collected file that is renamed keeps its entry with the new path and
                    // raises Changed. A temp path renamed to a collectable name is added as a new
                    // item.
                    string oldPath = e.OldFullPath;
                    CollectionItem item = FindInCollection(oldPath, out idx);
                    if (item != null)
                    {
                        item.ItemPath = e.FullPath;
                        OnChanged(oldPath, e.FullPath);
                        Logger.AddTrace("Pictures::mWatcher_Renamed::Change collection - new {0} old {1}", e.Name, e.OldName);
                    }
                    else if (mTempCollection.Contains(e.OldFullPath) )
                    {
                        //file that was copied and then when we got the event it was renamed...
                        if (AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)))
                        {
                            string error;
                            if (AddToCollection(e.FullPath,out error))
                            {
                                Logger.AddTrace("Pictures::mWatcher_Renamed - Add From Temp Collection - new {0} old {1}", e.Name, e.OldName);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::mWatcher_Renamed - NOT Add From Temp Collection - new {0} old {1}. Error: {2}", e.Name, e.OldName,error);
                            }
                        }
                        else
                        {
                            Logger.AddTrace("Pictures::mWatcher_Created::Save To Temp - {0}", e.Name);
                            mTempCollection.Add(e.FullPath);
                        }
                        // The old temp path is dropped in either branch so it cannot match a later
                        // rename again.
                        mTempCollection.Remove(e.OldFullPath);
                    }
                }
            }
            catch (Exception ee)
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - {0}", ee.ToString());
            }
            catch
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - General");
            }
        }
        /// <summary>
        /// Takes the old path first but calls the handler with the new path first, matching the
        /// order of the handler's own parameters.
        /// </summary>
        private void OnChanged(string inOldName, string inPath)
        {
            if (mChanged != null)
            {
                try
                {
                    mChanged(inPath,inOldName);
                }
                catch
                {
                }
            }
        }
        #endregion Handlers

        //---------------------------------------------------------------------
        #region Update
        public bool UpdateTranseferBytes(MultimediaItem[] inPics)
        {
            // Passes the items straight to the store; returns false when the update throws.
            bool bRet = false;
            try
            {
                Logger.AddTrace("Pictures::UpdateTranseferBytes - Start");
                ResultsDAL.DAL.UpdateAttachmentBytesTransfered(inPics);
                bRet = true;
                Logger.AddTrace("Pictures::UpdateTranseferBytes - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::UpdateTranseferBytes - FAIL!!!!");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Stores the server IDs held by the given items. Any exception is logged and gives false.
        /// </summary>
        public bool UpdateServerIDs(List<MultimediaItem> inPics)
        {
            bool bRet = false;
            try
            {
                Logger.AddTrace("Pictures::UpdateServerIDs - Start");
                ResultsDAL.DAL.UpdateAttachmentServerID(inPics);
                bRet = true;
                Logger.AddTrace("Pictures::UpdateServerIDs - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::UpdateServerIDs - FAIL!!!!");
                bRet = false;
            }
            return bRet;
        }
        #endregion Update
    }
}
