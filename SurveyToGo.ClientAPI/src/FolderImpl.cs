/*
 * Wraps a store folder as a public folder object and builds the API objects for its child folders,
 * surveys and external items. Each wrapper keeps its store folder and the wrapper of its parent; a
 * wrapper with no parent acts as the root, and that choice drives both Name and FullPath. The
 * listing methods for surveys and folders reload the store folder before wrapping its contents.
 * Creating a survey also builds and saves its default instance and then tries to assign the local
 * user to that instance.
 */
using System;

using SurveyToGo.Storing;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.Storing.WebService;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;
using System.Data;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Impl of folder object
    /// </summary>
    internal class FolderImpl : BaseObject, SurveyToGo.ClientInterface.FileSystem.IFolder 
    {
        /// <summary>
        /// Store folder behind this wrapper; Delete sets it to null, after which members that read
        /// it can no longer be used.
        /// </summary>
        private ISurveyStoreFolder mFolderSInt;
        /// <summary>
        /// Wrapper of the parent folder; null marks this wrapper as the root.
        /// </summary>
        private FolderImpl mParentImpl;

        #region Construction and Init

        /// <summary>
        /// Builds the root wrapper from the provider's store, with no parent; any failure reading
        /// the store is rethrown as STGAPIServerError with the original as inner exception.
        /// </summary>
        public FolderImpl(BaseObject inObj)
            : base(inObj)
        {
            try
            {
                mFolderSInt = Provider.Store; // folder root
            }
            catch (Exception locE)
            {
                throw new STGAPIServerError("While creting storing store (folder root)", locE);
            }
        }

        /// <summary>
        /// Wraps a child folder whose parent wrapper is already known, so no walk up the store tree
        /// is needed.
        /// </summary>
        public FolderImpl(ISurveyStoreFolder inFolder, FolderImpl inParent)
            : base (inParent)
        {
            mFolderSInt = inFolder;
            mParentImpl = inParent;  
        }

        /// <summary>
        /// Wraps a folder when only the store object is known and rebuilds the whole parent chain:
        /// the nested call binds to this same constructor, so each level wraps its store parent
        /// until ParentFolder is null, and that top wrapper has no parent.
        /// </summary>
        public FolderImpl(BaseObject inObj, ISurveyStoreFolder inFolder)
            : base(inObj)
        {
            ISurveyStoreFolder locTempParent;

            mFolderSInt = inFolder;

            if ((locTempParent = inFolder.ParentFolder) != null)
            {
                mParentImpl = new FolderImpl (this, locTempParent);
            }
        }

        #endregion

        #region Internal (for Impl use)
        
        internal ISurveyStoreFolder GetFolder()
        {
            return mFolderSInt;
        }

        #endregion

        #region IFolder Members

        public int ID
        {
            get { return mFolderSInt.ID; }
        }

        public string Name
        {
            get
            {
                // A wrapper with no parent always reports "Root", whatever name the store folder
                // has.
                if (mParentImpl == null)
                {
                    return "Root";
                }
                return mFolderSInt.Name; 
            }
        }

        public string FullPath
        {
            get 
            {
                string locRetval = string.Empty;
                
                // Recursive: joins each ancestor's name with a backslash, so Root containing A
                // containing B gives "Root\A\B".
                if (mParentImpl != null)
                {
                    locRetval = mParentImpl.FullPath + "\\";
                }
                return locRetval + Name; 
            }
        }
        
        public ISurveys GetSurveys(ClientInterface.Surveys.ISurveyFilter inFilter)
        {
            // Reload first so the list reflects the store's current contents rather than what was
            // read when this wrapper was made.
            mFolderSInt.Reload();
            return new SurveysImpl(mFolderSInt.Surveys, this, inFilter);
        }

        public ISurveys GetSurveys()
        {
            // A null filter is passed straight through to SurveysImpl.
            return GetSurveys(null);
        }
        
        public IFolders GetFolders()
        {
            mFolderSInt.Reload();
            return new FoldersImpl(mFolderSInt.Folders, this);
        }
        
        public void MoveTo(IFolder inFolder)
        {
            // Any other IFolder implementation throws InvalidCastException here, before the store
            // is touched.
            FolderImpl locFImpl = (FolderImpl)inFolder; // to avoid reflections allowe only this impl
            mFolderSInt.Move(locFImpl.GetFolder());
            // Updated only after the store move returns, so a move that throws leaves the parent
            // wrapper unchanged.
            mParentImpl = locFImpl;
        }
        
        public void Delete()
        {
            mFolderSInt.Delete();
            mFolderSInt = null;
        }

        public void GetAllSurveysFolder (out Guid[] outSurveyIDs)
        {
            mFolderSInt.GetAllSurveysFolder (out outSurveyIDs);
        }

        public IFolder CreateFolder(string inFolderName)
        {
            IFolder locNewFolder = null;
            // The store returning no folder gives a null result; otherwise the new wrapper takes
            // this folder as its parent.
            ISurveyStoreFolder locNewFolderB = mFolderSInt.CreateNewFolder(inFolderName);
            if (locNewFolderB != null)
            {
                locNewFolder = new FolderImpl(locNewFolderB, this);
            }
            return locNewFolder;
        }

        public IFolder Parent
	    {
		    get { return mParentImpl; }
	    }

        public IExternalItems GetExternalItems ()
        {
            // Unlike the survey and folder listings, no Reload is done before wrapping.
            return new ExternalItemsImpl(mFolderSInt.ExternalItems, this);
        }

        public IExternalItems GetExternalItems(SurveyToGo.ClientInterface.FileSystem.IExternalItemFilter inFilter)
        {
            IExternalItems retval = null;
            try
            {
                // A filter of any other type gives null here and the next line throws, which the
                // catch turns into a null result.
                ExternalItemFilterImpl tempFilterImpl = inFilter as ExternalItemFilterImpl;
                // Sets FolderID on the caller's own filter object, which scopes the whole-store
                // search below to this folder.
                tempFilterImpl.FolderID = this.ID;

                ISurveyStoreItem[] tmp = Provider.Store.FindItems(tempFilterImpl.GetFilter(Provider.Store));
                retval = new ExternalItemsImpl(tmp, this);
            }
            catch (Exception ex)
            {
                // Any exception in the block ends with a null return.
                ex.ToString();
            }

            return retval;
        }

        public IExternalItem CreateNewExternalItem(Guid inID, SurveyToGo.ClientInterface.eExternalSystem inSystem,
                                            int inExternalType)
        {
            ExternalItemImpl locNewItem = null;
            // The public system enum is cast to the storing enum by numeric value; a null item
            // from the store gives a null result.
            ISurveyStoreItem locNewItemStrore = mFolderSInt.AddItem (inID, eFolderItemType.External,
                (eExternalSystems)inSystem, inExternalType);

            if (locNewItemStrore != null)
            {
                locNewItem = new ExternalItemImpl(locNewItemStrore, this);
            }

            return locNewItem;
        }

        public ISurvey CreateSurvey(string inSurveyName)
        {
            // Order matters: the store survey comes first because its ID and name feed the logic
            // survey, which must be attached as SurveyData before the default instance is
            // generated from it.
            ISurveyStoreSurvey newSurveyStore = mFolderSInt.CreateNewSurvey(inSurveyName);

            Provider.ReportState(eUsageState.New, newSurveyStore.ID.ToString());

            Logic.Survey locSurveyLog = new Logic.Survey();
            locSurveyLog.ID = newSurveyStore.ID;
            locSurveyLog.mName = newSurveyStore.Name;
            newSurveyStore.SurveyData = locSurveyLog;
            GenerateNewInstance(newSurveyStore, locSurveyLog);

            SurveyImpl newSurveyImpl = new SurveyImpl(newSurveyStore, this);

            IUserList locUserList;
            try
            {
                // Assigns the local user to the default instance; any failure here is swallowed,
                // so the survey is still returned without that assignment.
                locUserList = ((IUserListFactory)Provider.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                locUserList.Add(Provider.LocalUser);
                newSurveyImpl.GetDefaultInstance().GetInstanceAssignments().AssignSurveyorsAndGroups(locUserList, null, ClientInterface.eAssignmentMode.All);
            }
            catch { }

            return newSurveyImpl;
        }

        // Default instance generator
        protected void GenerateNewInstance(ISurveyStoreSurvey inSurveySInt, Logic.Survey inSurveyLog)
        {
            Instance newInstanceLog = new Instance(inSurveyLog);
            // The new logic instance's name names the store instance; a store result of another
            // type throws InvalidCastException, while a null one reaches SaveInstance, which then
            // saves nothing.
            WSStoreInstance instanceStore = (WSStoreInstance)inSurveySInt.CreateNewInstance(newInstanceLog.InstanceName);

            newInstanceLog.SurveyID = inSurveyLog.ID;
            newInstanceLog.TimeCreated = System.DateTime.Now;
            newInstanceLog.Active = true;
            newInstanceLog.SetActiveOn(Logic.eClientTypes.All, true);

            SaveInstance(instanceStore, newInstanceLog);
        }
        
        protected bool SaveInstance(WSStoreInstance inInstanceStore, Instance inInstanceLog)
        {
            bool retVal = false;
            if (inInstanceStore != null)
            {              
                // Serializes a one-element Instances collection into a DataSet and hands it to the
                // store instance as its data.
                DataSet ds = new DataSet();
                Instances tmpArr = new Instances();
                tmpArr.Add(inInstanceLog);
                tmpArr.SaveToDataSet(ref ds);

                inInstanceStore.Data = ds;

                // Copies the store-assigned ID back into the logic instance once the data is set;
                // with a null store instance nothing is saved, InstanceID is left as it was and
                // false is returned.
                inInstanceLog.InstanceID = inInstanceStore.ID;
                retVal = true;
            }
            return retVal;
        }

        #endregion
    }
}
