/*
 * Keeps one lazily created, process-wide list of media files attached to survey answers for the
 * current subject, and moves it to and from the attachment store behind ResultsDAL.DAL.
 * StartCollecting loads or empties the list, raises the collecting flag and hooks a
 * FileSystemWatcher whose Created and Renamed events feed AddToCollection. SaveCollection replaces
 * the subject's stored rows with the list and then reloads or stops; CancelCollecting deletes the
 * collected files instead. The mCollecting flag gates every add and watcher event. Other methods
 * query, re-mark or prune stored attachments across subjects, several under a lock on the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using SurveyToGo.ServerClientEnums;


namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Reached only through the MultiMedia property, since the constructor is private; the
    /// constructor also performs a one-time import of a legacy XML file.
    /// </summary>
    public sealed class MuMeHolder
    {
        /// <summary>
        /// Both file names begin with a backslash so they can be appended straight to mAppPath; the
        /// constructor imports the XML file and deletes it, falling back to the .bac name when only
        /// that file exists.
        /// </summary>
        const string kPicturesFileName = "\\Pictures.xml";
        const string kPicturesBackFileName = "\\Pictures.bac";
        /// <summary>
        /// Size threshold shared by GetSmallMarkedPictures and GetBigMarkedPictures: items whose
        /// Size is below it count as small, and the small batch stops growing once the summed sizes
        /// reach it.
        /// </summary>
        public const int kMaxPicsSize = 153600;

        /// <summary>
        /// Created by StartCollecting and released by StopCollecting, CancelCollecting, or
        /// SaveCollection when it is not kept running; null in between.
        /// </summary>
        private FileSystemWatcher mWatcher = null;
        /// <summary>
        /// The working list, null until StartCollecting or LoadColletion assigns it. The finders
        /// and AddToCollection test for null, while GetCollectionPaths, GetCollectionNames and
        /// RemoveFromCollection expect it to be set.
        /// </summary>
        private List<CollectionItem> mCurrCollection = null;
        /// <summary>
        /// Checked by AddToCollection and by both watcher handlers, so while it is false no item
        /// can be added.
        /// </summary>
        private bool mCollecting = false;
        /// <summary>
        /// Filled by Init with the store's empty attachment schema; SaveCollection calls NewRow on
        /// it, so Init must run before the first save.
        /// </summary>
        private DataTable mPicTable = null;
   
        /// <summary>
        /// One collected file with the question and iteration it belongs to; a null Type is
        /// resolved from the file extension by FixType.
        /// </summary>
        public class CollectionItem
        {
            private string mItemPath;
            private int mFlags;
            private string mName;
            private int mIterationIdx;
            private int mQuestionID;
            private string mDescription;
            /// <summary>
            /// Null means no explicit type was given; GetAttachType then derives one from the
            /// extension of ItemPath.
            /// </summary>
            private eAttachmentType? mType = null;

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

            public eAttachmentType? Type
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
            /// Both tests in the condition mean the same thing for a nullable; when no type is
            /// stored the lookup runs again on each call and is not cached here.
            /// </summary>
            public eAttachmentType GetAttachType()
            {
                if ((Type == null) || (!Type.HasValue))
                {
                    // then we look it up
                    return AttachmentTypeHandler.GetAttachemntType(Path.GetExtension(ItemPath));
                }

                return Type.Value;
            }

            /// <summary>
            /// Link items and missing files return a default DateTime instead of touching the file
            /// system.
            /// </summary>
            public DateTime GetFileDate()
            {
                DateTime theDate = new DateTime();
                if (Exists && (!IsLink))
                {
                    theDate = File.GetLastWriteTime(ItemPath);
                }
                return theDate;
            }

            /// <summary>
            /// Link items and missing files report 0, which FileSizeIsOK always accepts, so such
            /// items pass the size limit.
            /// </summary>
            public long GetFileSize()
            {
                long theSize = 0;
                if (Exists && (!IsLink))
                {
                    FileInfo theInfo = new FileInfo(ItemPath);
                    theSize = theInfo.Length;
                }
                return theSize;
            }

            /// <summary>
            /// Bit 4 of Flags marks the item as a link; for example Flags 5 or 4 gives true, while
            /// Flags 3 gives false.
            /// </summary>
            private bool IsLink
            {
                get 
                {
                    return (0 != (mFlags & 4));
                }
            }

            /// <summary>
            /// A link item counts as existing without any file check; SaveCollection relies on this
            /// to keep it when saving.
            /// </summary>
            public bool Exists
            {
                get 
                {
                    return IsLink || File.Exists(ItemPath);
                }
            }

            /// <summary>
            /// Any exception from the lookup is swallowed and Type stays null, so GetAttachType
            /// will try the extension lookup again on each later call.
            /// </summary>
            public void FixType()
            {
                if ((Type == null) || (!Type.HasValue))
                {
                    try
                    {
                        Type = GetAttachType();
                    }
                    catch
                    {
                    }
                }
            }

            public CollectionItem(string inPath, int inQuestionID, string inName,
                string inDescription, eAttachmentType? inType, int inFlags, int inIterationIdx)
            {
                ItemPath = inPath;
                QuestionID = inQuestionID;
                Name = inName;
                Description = inDescription;
                Type = inType;
                Flags = inFlags;
                IterationIdx = inIterationIdx;
                // Runs last, after ItemPath is assigned, because the type lookup reads the
                // extension of ItemPath.
                FixType();
            }

            // for searching the collection by path
            public override bool Equals(object obj)
            {
                if (obj is string)
                {
                    // This comparison is ordinal and case-sensitive, unlike
                    // FindInCollection(string), which ignores case.
                    return object.Equals(obj, ItemPath);
                }
                else
                {
                    return base.Equals(obj);
                }
            }
        }
        
        /// <summary>
        /// Added and Removed carry the item path. Changed carries the new path first and the old
        /// one second. OnAdded, OnRemoved and OnChanged raise them and swallow any subscriber
        /// exception.
        /// </summary>
        public delegate void CollectionModifiedHandler(string inPath);
        public delegate void CollectionModifiedChangedHandler(string inPath, string inOldPath);
        public event CollectionModifiedHandler Added = null;
        public event CollectionModifiedHandler Removed = null;
        public event CollectionModifiedChangedHandler Changed = null;

        public List<CollectionItem> CurrCollection
        {
            get 
            { 
                return mCurrCollection; 
            }
        }

        /// <summary>
        /// Directory prefix taken from GenInfo.FilesFullPath in the constructor; the legacy file
        /// names are appended to it.
        /// </summary>
        private string mAppPath = string.Empty;
        /// <summary>
        /// Full paths of created files whose extension ShouldCollect rejected; a later rename of
        /// such a path can move it into the collection. Cleared whenever the list is started or
        /// reloaded.
        /// </summary>
        private List<string> mTempCollection = new List<string>();

        /// <summary>
        /// Migrates the legacy pictures file into the attachment store: restore the backup name if
        /// needed, read the data set with its embedded schema, add the extra columns, hand the
        /// table to AddAttachments, then delete the file. The outer catch discards every failure,
        /// so construction always completes.
        /// </summary>
        private MuMeHolder()
        {
            try
            {
                DataSet theSet = new DataSet();

                mAppPath = GenInfo.FilesFullPath;
                // Example: only Pictures.bac present means it is renamed to Pictures.xml and
                // imported; if both exist the .bac file is left as it is.
                if ((!File.Exists(mAppPath + kPicturesFileName)) && File.Exists(mAppPath + kPicturesBackFileName))
                {
                    File.Move(mAppPath + kPicturesBackFileName, mAppPath + kPicturesFileName);
                }

                // taking old pictures.xml
                if (File.Exists(mAppPath + kPicturesFileName))
                {
                    StreamReader theReader = null;
                    XmlTextReader theXMLReader = null;
                    try
                    {
                        // The file is read as UTF-16 text; the XML reader takes its input from
                        // this StreamReader.
                        theReader = new StreamReader(mAppPath + kPicturesFileName, System.Text.Encoding.Unicode);
                        theXMLReader = new XmlTextReader(theReader);
                        // With a null resolver the reader does not fetch external resources
                        // referenced by the file.
                        theXMLReader.XmlResolver = null;
                        theSet.ReadXml(theXMLReader, XmlReadMode.ReadSchema);
                        DataTable theTable = theSet.Tables[0];
                        // An empty table is not imported, but the file is still deleted
                        // afterwards.
                        if (theTable.Rows.Count > 0)
                        {
                            // Each added column starts as DBNull for every imported row, so
                            // AddAttachments receives the legacy rows in the current column shape
                            // with those values unset.
                            theTable.Columns.Add(eMultimediaFilePropsEx.Description.ToString(), typeof(System.String));
                            theTable.Columns.Add(eMultimediaFilePropsEx.ByteTransfered.ToString(), typeof(System.Int32));
                            theTable.Columns.Add(eMultimediaFilePropsEx.Flags.ToString(), typeof(System.Int32));
                            theTable.Columns.Add(eMultimediaFilePropsEx.ServerID.ToString(), typeof(System.Int32));
                            theTable.Columns.Add(eMultimediaFilePropsEx.SurveyorID.ToString(), typeof(System.Guid));
                            theTable.Columns.Add(eMultimediaFilePropsEx.IterationIdx.ToString(), typeof(System.Int32));
                            ResultsDAL.DAL.AddAttachments(theTable, null);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (theXMLReader != null)
                        {
                            theXMLReader.Close();
                        }
                    }
                    // Runs after the inner try has swallowed any import error, so a file that
                    // failed to import is removed as well; a failure here falls to the outer
                    // catch.
                    File.Delete(mAppPath + kPicturesFileName);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Must be called before SaveCollection, which fills this table with the rows it writes.
        /// </summary>
        public void Init()
        {
            mPicTable = ResultsDAL.DAL.GetEmptyAttachTable();
        }

        /// <summary>
        /// Backing field for the lazily created single instance.
        /// </summary>
        static MuMeHolder sPics = null;
        public static MuMeHolder MultiMedia
        {
            get
            {
                // The first access runs the constructor, and with it the one-time legacy import.
                if (sPics == null)
                {
                    sPics = new MuMeHolder();
                }
                return sPics;
            }
        }

        /// <summary>
        /// Flag value saved by PauseCollecting. Calls must pair: two pauses in a row save false, so
        /// the following resume leaves collecting off.
        /// </summary>
        private bool mOldCollect = false;
        public void PauseCollecting()
        {
            mOldCollect = mCollecting;
            mCollecting = false;

        }

        public void ResumeCollecting()
        {
            // Pending window messages are processed while collecting is still off, so anything
            // they trigger that checks mCollecting sees false.
            Application.DoEvents();
            mCollecting = mOldCollect;
        }

        public void StartCollecting(int inSubjectID)
        {
            // A positive subject ID reloads that subject's stored attachments. Zero or a negative
            // ID starts an empty list and clears the pending temp paths.
            if (inSubjectID > 0)
            {
                LoadColletion(inSubjectID);
            }
            else
            {
                mCurrCollection = new List<CollectionItem>();
                mTempCollection.Clear();
            }
            // Set before the watcher is built, so if watcher creation throws and is logged, direct
            // AddToCollection calls still work.
            mCollecting = true;

            Logger.AddTrace("Pictures::StartCollecting");
            try
            {
                // Only Created and Renamed are handled. A file deleted on disk stays in the list,
                // although SaveCollection skips items whose file no longer exists.
                mWatcher = new FileSystemWatcher();
                mWatcher.IncludeSubdirectories = true;
                mWatcher.EnableRaisingEvents = true;
                mWatcher.Created += new System.IO.FileSystemEventHandler(mWatcher_Created);
                mWatcher.Renamed += new System.IO.RenamedEventHandler(mWatcher_Renamed);
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTrace("Pictures::StartCollecting::Create Watcher Exception", ex);
            }
            catch
            {
                Logger.AddTrace("Pictures::StartCollecting::Create Watcher Exception - General");
            }
        }

        /// <summary>
        /// Removes every item of the question, optionally narrowed by iteration and type, deleting
        /// each file and raising Removed. Any exception ends the loop silently, so a partial
        /// removal is possible.
        /// </summary>
        public void RemoveFromCollectionByQuestionID(int inQuestionID, int? inIterationIdx, eAttachmentType? inType)
        {
            try
            {
                if (mCurrCollection != null)
                {
                    bool checkType = inType.HasValue;

                    // Walks backward so RemoveAt does not shift indices not yet visited; with
                    // matches at 1 and 3, index 3 goes first and index 1 still points at the right
                    // item.
                    for (int i = mCurrCollection.Count - 1; i >= 0; i--)
                    {
                        CollectionItem theItem = mCurrCollection[i];
                        if ((theItem != null) && (theItem.QuestionID == inQuestionID))
                        {
                            // When a type is requested, an item with a null Type never matches it.
                            if (checkType && ((null == theItem.Type) || (theItem.Type.Value != inType.Value)))
                            {
                                // they want a type and didn't match
                                continue;
                            }

                            // A null iteration removes the question's items in every iteration.
                            if ((inIterationIdx == null) || (!inIterationIdx.HasValue) || (inIterationIdx.Value == theItem.IterationIdx))
                            {
                                RemoveFromCollection(i);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Returns matches in list order; a null iteration matches every iteration, and a null list
        /// yields an empty array.
        /// </summary>
        public CollectionItem[] GetFromCollection(int inQuestionID, int? inIterationIdx)
        {
            // >= would be more effice but, as for now, this is a simple list + they should be
            // in order
            List<CollectionItem> theList = new List<CollectionItem>();
            for (int i = 0; (mCurrCollection != null) && (i < mCurrCollection.Count); i++)
            {
                if (mCurrCollection[i].QuestionID == inQuestionID)
                {
                    if ((inIterationIdx == null) || (!inIterationIdx.HasValue) ||
                        (inIterationIdx.Value == mCurrCollection[i].IterationIdx))
                    {
                        theList.Add(mCurrCollection[i]);
                    }
                }
            }

            return theList.ToArray();
        }

        public void RemoveFromCollection(int inIdx)
        {
            // The -1 that the finders return for no match is ignored; other out-of-range indices
            // are not checked.
            if ((inIdx != -1) && (inIdx < mCurrCollection.Count))
            {
                CollectionItem theItem = mCurrCollection[inIdx];
                string thePath = theItem.ItemPath;
                // The file is deleted first, then the item is removed from the list, and only then
                // is Removed raised, so handlers see the item already gone.
                DeleteFileSafe(thePath);
                mCurrCollection.RemoveAt(inIdx);
                OnRemoved(thePath);
            }
        }

        private void OnRemoved(string inPath)
        {
            if (Removed != null)
            {
                try
                {
                    Removed(inPath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the first item of the question, optionally of one iteration; the loop ends on
        /// the first hit because it tests theCol, and outIdx stays -1 when nothing matches.
        /// </summary>
        private CollectionItem FindInCollection(int inQuestionID,  int? inIterationIdx, out int outIdx)
        {
            CollectionItem theCol = null;
            outIdx = -1;
            for (int i = 0; (mCurrCollection != null) && (theCol == null) && 
                    (i < mCurrCollection.Count); i++)
            {
                if (mCurrCollection[i].QuestionID == inQuestionID)
                {
                    if ((inIterationIdx == null) || (!inIterationIdx.HasValue) || 
                        (inIterationIdx.Value == mCurrCollection[i].IterationIdx))
                    {
                        outIdx = i;
                        theCol = mCurrCollection[i];
                    }
                }
            }

            return theCol;
        }

        /// <summary>
        /// Returns trimmed paths, skipping null or blank ones; the list must not be null.
        /// </summary>
        public string[] GetCollectionPaths()
        {
            List<string> theList = new List<string>();

            foreach (CollectionItem item in mCurrCollection)
            {
                if ((item.ItemPath != null) && (item.ItemPath.Trim() != string.Empty))
                {
                    theList.Add(item.ItemPath.Trim());
                }
            }

            return theList.ToArray();
        }

        /// <summary>
        /// Same as GetCollectionPaths but over Name, so unnamed items are left out.
        /// </summary>
        public string[] GetCollectionNames()
        {
            List<string> theList = new List<string>();

            foreach (CollectionItem item in mCurrCollection)
            {
                if ((item.Name != null) && (item.Name.Trim() != string.Empty))
                {
                    theList.Add(item.Name.Trim());
                }
            }

            return theList.ToArray();
        }

        /// <summary>
        /// The case-insensitive path match is what AddToCollection, RemoveByPath and the rename
        /// handler use, so paths differing only in case map to the same item.
        /// </summary>
        private CollectionItem FindInCollection(string inFilePath, out int outIdx)
        {
            CollectionItem theCol = null;
            outIdx = -1;
            for (int i = 0; (mCurrCollection != null) && (theCol == null) && (i < mCurrCollection.Count); i++)
            {
                if (String.Compare(mCurrCollection[i].ItemPath, inFilePath, true) == 0)
                {
                    outIdx = i;
                    theCol = mCurrCollection[i];
                }
            }

            return theCol;
        }

        /// <summary>
        /// First item whose Name equals inName ignoring case; outIdx stays -1 when none does.
        /// </summary>
        private CollectionItem FindInCollectionByName(string inName, out int outIdx)
        {
            CollectionItem theCol = null;
            outIdx = -1;
            for (int i = 0; (mCurrCollection != null) && (theCol == null) && (i < mCurrCollection.Count); i++)
            {
                if (String.Compare(mCurrCollection[i].Name, inName, true) == 0)
                {
                    outIdx = i;
                    theCol = mCurrCollection[i];
                }
            }

            return theCol;
        }

        /// <summary>
        /// Overload used by the watcher handlers: it binds the file to the question, iteration and
        /// default flags UILogic reports as current, with an empty name and description and the
        /// type left to the extension lookup.
        /// </summary>
        public bool AddToCollection(string inFilePath, out string outError)
        {
            int theCurrQID = UILogic.Instance.GetCurrentSurveyQuestionID();
            int theCurrIt = UILogic.Instance.GetCurrentSurveyIterationIdx();
            int theCurrFlags = UILogic.Instance.GetCurrentSurveyDefaultAttachmentFlags();

            return AddToCollection(inFilePath, string.Empty, string.Empty, theCurrQID, null, theCurrFlags, theCurrIt, out outError);
        }

        /// <summary>
        /// Returns false with an empty error while not collecting or with no list. A new path is
        /// size-checked, added and announced through Added. A path already present (ignoring case)
        /// just gets its metadata overwritten and returns true, with no size check and no event.
        /// </summary>
        public bool AddToCollection(string inFilePath, string inName, string inDescription, int inQuestionID,
            eAttachmentType? inType, int inFlags, int inIterationIDx, out string outError)
        {
            bool retVal = false;
            outError = string.Empty;
            if (mCollecting && (mCurrCollection != null))
            {
                int theIdx = -1;
                CollectionItem theExistingItem = FindInCollection(inFilePath, out theIdx);
                if (theExistingItem == null)
                {
                    CollectionItem theItem = new CollectionItem(inFilePath, inQuestionID, inName,
                        inDescription, inType, inFlags, inIterationIDx);

                    // The size is read from disk here; a link or missing file reports 0 and always
                    // passes.
                    if (FileSizeIsOK(theItem.GetFileSize()))
                    {
                        mCurrCollection.Add(theItem);

                        OnAdded(inFilePath);
                        retVal = true;
                    }
                    else
                    {
                        // GenInfo.MaxFileSize is shown as megabytes, matching how FileSizeIsOK
                        // scales it.
                        outError = string.Format("File is too big. Max File Size: {0} MB Current file size: {1}", GenInfo.MaxFileSize, UIHelper.GetFileSizeString(theItem.GetFileSize()));
                    }
                }
                else
                {
                    theExistingItem.Description = inDescription;
                    theExistingItem.Name = inName;
                    theExistingItem.QuestionID = inQuestionID;
                    // A null inType here clears any earlier type, and FixType then derives it
                    // again from the extension.
                    theExistingItem.Type = inType;
                    theExistingItem.Flags = inFlags;
                    theExistingItem.IterationIdx = inIterationIDx;
                    theExistingItem.FixType();
                    retVal = true;
                }
            }
            return retVal;
        }

        private void OnAdded(string inFilePath)
        {
            if (Added != null)
            {
                try
                {
                    Added(inFilePath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Trims the name and returns the first case-insensitive match's path; a null, blank or
        /// unknown name gives an empty string.
        /// </summary>
        public string FindPathByName(string inName)
        {
            CollectionItem theItem = null; 
            if ((inName != null) && (inName.Trim() != string.Empty))
            {
                inName = inName.Trim();

                int theIdx = -1;
                theItem = FindInCollectionByName(inName, out theIdx);
            }            
            
            if (theItem == null)
            {
                return string.Empty;
            }
            
            return theItem.ItemPath;
        }

        /// <summary>
        /// Looks the path up ignoring case; a match is removed through RemoveFromCollection, which
        /// also deletes the file and raises Removed.
        /// </summary>
        public bool RemoveByPath(string inPath) 
        {
            int theIdx = -1;
            bool retVal = false;

            CollectionItem theItem = FindInCollection(inPath, out theIdx);
            if (theItem != null)
            {
                RemoveFromCollection(theIdx);
                retVal = true;
            }           

            return retVal;
        }

        /// <summary>
        /// Reports 0 whenever collecting is off, even if the list still holds items, for example
        /// after StopCollecting.
        /// </summary>
        public int GetCollectionCount()
        {
            int count = 0;
            if (mCollecting)
            {
                count = mCurrCollection.Count;
            }
            return count;
        }

        /// <summary>
        /// Detaches and disposes the watcher, then deletes the file of every item from disk. The
        /// list itself is kept and no Removed events fire. Failures are logged, and the flag is
        /// cleared in all cases.
        /// </summary>
        public void CancelCollecting()
        {
            try
            {
                try
                {
                    if (mWatcher != null)
                    {
                        // Removing a newly created delegate works because delegates compare equal
                        // by target and method.
                        mWatcher.Created -= new FileSystemEventHandler(mWatcher_Created);
                        mWatcher.Dispose();
                        mWatcher = null;
                    }
                }
                catch
                {
                }

                // With a null list this throws, is logged, and the flag is still cleared below.
                foreach (CollectionItem theItem in mCurrCollection)
                {
                    DeleteFileSafe(theItem.ItemPath);
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("Pictures::CancelCollecting::Exception", ex);
            }
            catch
            {
                Logger.AddTrace("Pictures::CancelCollecting::Exception - General");
            }

            mCollecting = false;
        }

        /// <summary>
        /// Same watcher shutdown as CancelCollecting, but files and list are kept, so
        /// SaveCollection, which does not check the flag, can still write them.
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
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("Pictures::CancelCollecting::Exception", ex);
            }
            catch
            {
                Logger.AddTrace("Pictures::CancelCollecting::Exception - General");
            }
            mCollecting = false;
        }

        /// <summary>
        /// Clears the read-only attribute first so the delete is not refused for that reason; a
        /// missing file is skipped and any error is swallowed.
        /// </summary>
        public static bool DeleteFileSafe(string inPath)
        {
            bool retVal = false;
            try
            {
                if (File.Exists(inPath))
                {
                    FileInfo theInfo = new FileInfo(inPath);
                    theInfo.Attributes = theInfo.Attributes & ~FileAttributes.ReadOnly;
                    theInfo.Delete();
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// MaxFileSize is in megabytes and a negative value means no limit; sizes of 0 or less
        /// always pass. Example: MaxFileSize 5 gives 5242880 bytes, and a file of exactly 5242880
        /// bytes fails because the test is strict.
        /// </summary>
        public bool FileSizeIsOK(long inFileSize)
        {
            bool theRetVal = true;
            if (GenInfo.MaxFileSize >= 0)
            {
                if (inFileSize > 0)
                {
                    long theMaxSize = GenInfo.MaxFileSize * 1024 * 1024;
                    theRetVal = (inFileSize < theMaxSize);
                }
            }
            return theRetVal;
        }

        /// <summary>
        /// Optionally stops the watcher, rebuilds mPicTable from items whose file exists (or that
        /// are links) and that pass the size limit, passes it to DeleteAndAddAttachements for the
        /// subject, and reloads the list when inKeepRunning is true. Errors are logged, and the
        /// flag follows inKeepRunning even after a failure.
        /// </summary>
        public void SaveCollection(int inSubjectID, Guid inSurveyID, bool inKeepRunning)
        {
            try
            {
                try
                {
                    if (inKeepRunning == false)
                    {
                        if (mWatcher != null)
                        {
                            mWatcher.Created -= new FileSystemEventHandler(mWatcher_Created);
                            mWatcher.Dispose();
                            mWatcher = null;
                        }
                    }
                }
                catch
                {
                }


                // Incremented only for rows actually written, so skipped items leave no gaps: with
                // A missing and then B and C, B gets 0 and C gets 1.
                int theIdx = 0;
                Logger.AddTrace("Pictures::SaveCollection::Start subject = {0} Survey = {1}", inSubjectID.ToString(), inSurveyID.ToString());
                if (mPicTable != null)
                {
                    // Clearing keeps the schema from Init but drops rows from any earlier save.
                    mPicTable.Clear();
                }
                DataRow theRow = null;
                
                if (mCurrCollection != null)
                {
                    foreach (CollectionItem item in mCurrCollection)
                    {
                        if (item.Exists)
                        {
                            if (FileSizeIsOK(item.GetFileSize())) 
                            {
                                theRow = mPicTable.NewRow();
                                Logger.AddTrace("Pictures::SaveCollection::Add to subject path = {0}", item.ItemPath);

                                // Passes -1 as the first argument for every new row; the remaining
                                // values copy the item's question, name, type, flags and
                                // iteration.
                                MultimediaItem theNewTablePic = new MultimediaItem(-1, item.ItemPath,
                                    inSubjectID, inSurveyID, theIdx++, item.QuestionID, item.Name,
                                    item.Description, item.Type, item.Flags, item.IterationIdx);
                                theNewTablePic.ToRow(theRow, false);
                                mPicTable.Rows.Add(theRow);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::SaveCollection::Not Adding path = {0} - file size too big. Max File Size {1} MB Current File Size: {2}", item.ItemPath, GenInfo.MaxFileSize, UIHelper.GetFileSizeString(item.GetFileSize()));
                            }
                        }
                        else
                        {
                            Logger.AddTrace("Pictures::SaveCollection::Not Adding path = {0} - no file", item.ItemPath);
                        }
                    }
                }
                
                // Runs even when the list is null or every item was skipped, in which case the
                // table passed is empty.
                ResultsDAL.DAL.DeleteAndAddAttachements(inSubjectID, mPicTable);
                if (inKeepRunning == true)
                {
                    // Reloading rebuilds every item from the stored rows and clears the temp
                    // paths, so the list reflects what was saved.
                    LoadColletion(inSubjectID);
                }                
                Logger.AddTrace("Pictures::SaveCollection::End subject = {0} Survey = {1}", inSubjectID.ToString(), inSurveyID.ToString());
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("Pictures::SaveCollection::Exception", ex);
            }
            catch
            {
                Logger.AddTrace("Pictures::SaveCollection::Exception - General");
            }

            mCollecting = inKeepRunning;
        }

        /// <summary>
        /// Replaces the list with the subject's stored attachments; if GetPictures fails it returns
        /// null, and an empty list is still created. Null stored types are filled by the
        /// constructor's FixType.
        /// </summary>
        private bool LoadColletion(int inSubjectID)
        {
            bool retVal = false;
            try
            {
                MultimediaItem[] theLoadedPics = GetPictures(inSubjectID);
                mCurrCollection = new List<CollectionItem>();
                mTempCollection.Clear();

                if (theLoadedPics != null)
                {
                    foreach (MultimediaItem item in theLoadedPics)
                    {
                        mCurrCollection.Add(new CollectionItem(item.FullPath, item.QuestionID, 
                            item.Name, item.Description, item.Type, item.Flags, item.IterationIdx));
                    }
                }
                retVal = true;
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// The arrays are paired by position, so unequal lengths return false without touching the
        /// store; any exception also returns false.
        /// </summary>
        public bool ChangeSubjectIDsAndMark(int[] inOldSubjectIDs, int[] inSubjectIDs)
        {
            bool retVal = false;
            try
            {
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - Start");
                if (inOldSubjectIDs.Length == inSubjectIDs.Length)
                {
                    ResultsDAL.DAL.ChangeSubjectIDAndMark(inOldSubjectIDs, inSubjectIDs);
                    retVal = true;
                }
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::ChangeSubjectIDsAndMark - FAIL!!!!");
                retVal = false;
            }
            return retVal;
        }


        /// <summary>
        /// Deletes the files of each subject's stored attachments before deleting their rows. If
        /// the row deletion throws, the result is false but the files are already gone.
        /// </summary>
        public bool RemoveSubjectIDs(int[] inSubjectIDs)
        {
            bool retVal = false;
            try
            {
                Logger.AddTrace("Pictures::RemoveSubjectIDs - Start");
                foreach (int theID in inSubjectIDs)
                {
                    MultimediaItem[] thePicts = GetPictures(theID);
                    if (thePicts != null)
                    {
                        foreach (MultimediaItem pict in thePicts)
                        {
                            DeleteFileSafe(pict.FullPath);
                        }
                    }
                }
                ResultsDAL.DAL.DeleteAttachmentsBySubjectIDs(inSubjectIDs, null);
                retVal = true;
                Logger.AddTrace("Pictures::RemoveSubjectIDs - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::RemoveSubjectIDs - FAIL!!!!");
                retVal = false;
            }
            return retVal;
        }


        /// <summary>
        /// Returns one item per stored row in table order, or null when the query throws; it holds
        /// the same instance lock as the other store queries.
        /// </summary>
        public MultimediaItem[] GetPictures(int inSubjectID)
        {
            MultimediaItem[] thePictures = null;
            lock (this)
            {
                try
                {
                    DataTable theTable = ResultsDAL.DAL.GetSubjectAttachments(inSubjectID);

                    thePictures = new MultimediaItem[theTable.Rows.Count];
                    for (int i = 0; i < theTable.Rows.Count; i++)
                    {
                        thePictures[i] = new MultimediaItem(this, theTable.Rows[i]);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return thePictures;            
        }


        /// <summary>
        /// Small batch: only items below kMaxPicsSize, collected until the running total reaches
        /// it. Sizes 100000 then 60000 both go in (total 160000), and the loop stops before any
        /// further row.
        /// </summary>
        public MultimediaItem[] GetSmallMarkedPictures()
        {
            return GetMarkedPictures(kMaxPicsSize, true, false, false);
        }

        /// <summary>
        /// Big batch: only items at or above kMaxPicsSize, with no cap on the running total.
        /// </summary>
        public MultimediaItem[] GetBigMarkedPictures()
        {
            // the boolean for only big - no "aditional break"
            return GetMarkedPictures(kMaxPicsSize, false, true, true);
        }

        /// <summary>
        /// Builds items from the surveyor's marked rows, filtering by size and deleting the store
        /// row of any item whose file no longer exists. Items skipped for size do not add to the
        /// total; returns null if anything throws.
        /// </summary>
        private MultimediaItem[] GetMarkedPictures(int inMaxSize, bool inOnlySmall, bool inOnlyBig, bool inNoMax)
        {
            MultimediaItem[] thePictures = null;
            lock (this)
            {
                // we have a maximum THIS SIZE
                try
                {
                    Logger.AddTrace("Pictures::GetMarkedPictures - START");

                    DataTable theTable = ResultsDAL.DAL.GetMarkedAttachments(UILogic.Instance.Surveyor.ID);

                    List<MultimediaItem> theTempList = new List<MultimediaItem>();
                    int theSize = 0;
                    // The cap is tested before each row, so the last item added can push the total
                    // past inMaxSize.
                    for (int i = 0; (inNoMax || (theSize < inMaxSize)) && (i < theTable.Rows.Count); i++)
                    {
                        MultimediaItem theItem = new MultimediaItem(this, theTable.Rows[i]);

                        if (theItem.Exists)
                        {
                            if ((inOnlySmall && (theItem.Size >= inMaxSize)) || 
                                (inOnlyBig && (theItem.Size < inMaxSize)))
                            {
                                Logger.AddTrace("Pictures::GetMarkedPictures - Not taking (size issues) path = {0} subjectid = {1}", theItem.FullPath, theItem.SubjectID);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::GetMarkedPictures - Adding path = {0} subjectid = {1}", theItem.FullPath, theItem.SubjectID);

                                theSize += theItem.Size;
                                theTempList.Add(theItem);
                            }
                        }
                        else
                        {
                            // Column 0 of the row is cast to int and used as the attachment ID to
                            // delete; the loop keeps reading the table it already fetched, so the
                            // deletion does not shift the rows.
                            ResultsDAL.DAL.DeleteAttachments(new int[] { (int)theTable.Rows[i][0] });
                            Logger.AddTrace("Pictures::GetMarkedPictures - NOT Adding path = {0} subjectid = {1}", theItem.FullPath, theItem.SubjectID);
                        }
                    }

                    thePictures = theTempList.ToArray();
                    Logger.AddTrace("Pictures::GetMarkedPictures - END count = {0}", thePictures.Length);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    Logger.AddTrace("Pictures::GetMarkedPictures - FAIL!!! {0}", ex.ToString());
                }
            }
            return thePictures;
        }

        /// <summary>
        /// Same scan as GetMarkedPictures over the surveyor's server rows, with no size filter;
        /// rows with missing files are deleted from the store.
        /// </summary>
        public MultimediaItem[] GetServerPictures()
        {
            MultimediaItem[] thePictures = null;
            lock (this)
            {
                try
                {
                    Logger.AddTrace("Pictures::GetServerPictures - START");
                    DataTable theTable = ResultsDAL.DAL.GetServerAttachments(UILogic.Instance.Surveyor.ID);

                    List<MultimediaItem> theTempList = new List<MultimediaItem>();
                    for (int i = 0; i < theTable.Rows.Count; i++)
                    {
                        MultimediaItem theItem = new MultimediaItem(this, theTable.Rows[i]);

                        if (theItem.Exists)
                        {
                            Logger.AddTrace("Pictures::GetServerPictures - Adding path = {0} subjectid = {1}", theItem.FullPath, theItem.SubjectID);
                            
                            theTempList.Add(theItem);
                        }
                        else
                        {
                            ResultsDAL.DAL.DeleteAttachments(new int[] { (int)theTable.Rows[i][0] });
                            Logger.AddTrace("Pictures::GetServerPictures - NOT Adding path = {0} subjectid = {1}", theItem.FullPath, theItem.SubjectID);
                        }
                    }

                    thePictures = theTempList.ToArray();
                    Logger.AddTrace("Pictures::GetServerPictures - END count = {0}", thePictures.Length);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    Logger.AddTrace("Pictures::GetServerPictures - FAIL!!! {0}", ex.ToString());
                }
            }
            return thePictures;
        }

        /// <summary>
        /// Every stored attachment in table order, or null if the query throws.
        /// </summary>
        public MultimediaItem[] GetPictures()
        {
            MultimediaItem[] thePictures = null;
            lock (this)
            {
                try
                {
                    int theCount = 0;
                    DataTable theTable = ResultsDAL.DAL.GetAttachments();
                    thePictures = new MultimediaItem[theTable.Rows.Count];
                    foreach (DataRow theRow in theTable.Rows)
                    {
                        thePictures[theCount] = new MultimediaItem(this, theRow);
                        theCount++;
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return thePictures;
        }


        /// <summary>
        /// Wraps the single item in an array so it goes through the same locked path as
        /// RemovePictures.
        /// </summary>
        public bool RemovePicture(MultimediaItem inPic)
        {
            return RemovePictures(new MultimediaItem[] { inPic });
        }

        /// <summary>
        /// Deletes each file, then removes all the rows in one call whose result is returned. Files
        /// are already gone if that call fails or throws, and an exception returns false.
        /// </summary>
        public bool RemovePictures(MultimediaItem[] inPics)
        {
            bool retVal = false;
            lock (this)
            {
                try
                {
                    Logger.AddTrace("Pictures::RemovePictures - START");

                    List<int> theIDs = new List<int>();
                    foreach (MultimediaItem pic in inPics)
                    {
                        Logger.AddTrace("Pictures::RemovePictures - Deleteing path = {0}", pic.FullPath);
                        DeleteFileSafe(pic.FullPath);
                        theIDs.Add(pic.ID);
                    }

                    retVal = ResultsDAL.DAL.DeleteAttachments(theIDs.ToArray());
                    Logger.AddTrace("Pictures::RemovePictures - END");
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    Logger.AddTrace("Pictures::RemovePictures - FAIL");
                }
            }
            return retVal;
        }

        /// <summary>
        /// While collecting, a created file with a collectable extension is added against the
        /// current question; any other created file is remembered in mTempCollection so a later
        /// rename can promote it. Exceptions are only logged.
        /// </summary>
        private void mWatcher_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                Logger.AddTrace("Pictures::mWatcher_Created - {0}", e.Name);
                if (mCollecting)
                {
                    if (AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)) == true)
                    {
                        string theError;
                        if (AddToCollection(e.FullPath, out theError) == true)
                        {
                            Logger.AddTrace("Pictures::mWatcher_Created::Added to collection - {0}", e.Name);
                        }
                        else
                        {
                            Logger.AddTrace("Pictures::mWatcher_Created::NOT Added to collection - {0}. Error: {1}", e.Name, theError);
                        }
                    }
                    else
                    {
                        Logger.AddTrace("Pictures::mWatcher_Created::Save To Temp - {0}", e.Name);
                        mTempCollection.Add(e.FullPath);
                    }
                }
                else
                {
                    Logger.AddTrace("Pictures::mWatcher_Created - !mCollecting - ignoring...{0}", e.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - {0}", ex.ToString());
            }
            catch
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - General");
            }
        }

        /// <summary>
        /// Acts only while collecting and only when the new name has a collectable extension. A
        /// known old path gets its item repointed and Changed raised; an old path waiting in
        /// mTempCollection is added under its new path instead.
        /// </summary>
        private void mWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                Logger.AddTrace("Pictures::mWatcher_Renamed - new {0} old {1}", e.Name, e.OldName);
                if (mCollecting && 
                    (AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)) == true))
                {
                    string theOldPath = e.OldFullPath;
                    int theIdx;
                    CollectionItem theItem = FindInCollection(theOldPath, out theIdx);
                    if (theItem != null)
                    {
                        // Only the path changes; question, iteration and type keep the values they
                        // had when the item was first added.
                        theItem.ItemPath = e.FullPath;
                        OnChanged(theOldPath, e.FullPath);
                        Logger.AddTrace("Pictures::mWatcher_Renamed::Change collection - new {0} old {1}", e.Name, e.OldName);
                    }
                    else if (mTempCollection.Contains(e.OldFullPath) == true)
                    {
                        if (AttachmentTypeHandler.ShouldCollect(Path.GetExtension(e.Name)) == true)
                        {
                            string theError;
                            if (AddToCollection(e.FullPath, out theError) == true)
                            {
                                Logger.AddTrace("Pictures::mWatcher_Renamed - Add From Temp Collection - new {0} old {1}", e.Name, e.OldName);
                            }
                            else
                            {
                                Logger.AddTrace("Pictures::mWatcher_Renamed - NOT Add From Temp Collection - new {0} old {1}. Error: {2}", e.Name, e.OldName, theError);
                            }
                        }
                        else
                        {
                            Logger.AddTrace("Pictures::mWatcher_Created::Save To Temp - {0}", e.Name);
                            mTempCollection.Add(e.FullPath);
                        }

                        // Drops the old temp path after it has been handled, so each pending path
                        // is promoted at most once.
                        mTempCollection.Remove(e.OldFullPath);
                    }
                        
                }
            }
            catch (Exception ex)
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - {0}", ex.ToString());
            }
            catch
            {
                Logger.AddTrace("Pictures::mWatcher_Created::Exception - General");
            }
        }

        private void OnChanged(string inOldName, string inPath)
        {
            if (Changed != null)
            {
                try
                {
                    // Arguments are passed new path first, matching the order of
                    // CollectionModifiedChangedHandler.
                    Changed(inPath, inOldName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the bytes-transferred values of the given items through the store; true unless
        /// the call throws.
        /// </summary>
        public bool UpdateTranseferBytes(MultimediaItem[] inPics)
        {
            bool retVal = false;
            try
            {
                Logger.AddTrace("Pictures::UpdateTranseferBytes - Start");
                ResultsDAL.DAL.UpdateAttachmentBytesTransfered(inPics);
                retVal = true;
                Logger.AddTrace("Pictures::UpdateTranseferBytes - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::UpdateTranseferBytes - FAIL!!!!");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the server IDs of the given items through the store; true unless the call throws.
        /// </summary>
        public bool UpdateServerIDs(List<MultimediaItem> inPics)
        {
            bool theRetVal = false;
            try
            {
                Logger.AddTrace("Pictures::UpdateServerIDs - Start");
                ResultsDAL.DAL.UpdateAttachmentServerID(inPics);
                theRetVal = true;
                Logger.AddTrace("Pictures::UpdateServerIDs - End");
            }
            catch
            {
                Logger.AddTrace("Pictures::UpdateServerIDs - FAIL!!!!");
                theRetVal = false;
            }

            return theRetVal;
        }
    }
}
