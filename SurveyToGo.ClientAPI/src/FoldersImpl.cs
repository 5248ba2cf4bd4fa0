/*
 * Lists the child folders of one parent and wraps each store folder in a FolderImpl only when it
 * is first reached by index, by name or by enumeration. The store array and a cache array of the
 * same length are kept side by side, and InitImpl creates the cache before any access to it. Every
 * wrapper made here, whether by GetAt or by FolderCreator, takes the collection's parent as its
 * own parent.
 */
using System;
using System.Collections.Generic;

using SurveyToGo.Storing;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using System.Collections;

namespace SurveyToGo.ClientAPI
{
    internal class FoldersImpl : BaseObject, SurveyToGo.ClientInterface.FileSystem.IFolders
    {
        private ISurveyStoreFolder [] mFoldersSInt;
        /// <summary>
        /// Cache parallel to mFoldersSInt; each entry stays null until GetAt wraps that index.
        /// </summary>
        private FolderImpl[] mFoldersImpl;
        private FolderCreator mCreator;
        private FolderImpl mParent;

        public FoldersImpl (ISurveyStoreFolder [] inFolders, FolderImpl inParent):
            base (inParent)
        {
            mFoldersSInt = inFolders;
            mParent = inParent;
            mCreator = new FolderCreator(mParent);
            mCreator.SetBase(this);
        }

        #region IFolders Members

        public SurveyToGo.ClientInterface.FileSystem.IFolder this[string name]
        {
            get 
            {
                FolderImpl locTmp;
                IFolder locRetval = null;
                int locFoldCount;

                InitImpl();
                locFoldCount = mFoldersImpl.Length;

                // Stops at the first case-insensitive name match and returns null if none matches;
                // every folder scanned on the way gets wrapped and cached.
                for (int idx = 0; locRetval == null && idx < locFoldCount; idx++)
                {
                    locTmp = GetAt(idx);
                    if (string.Compare (locTmp.Name, name, true) == 0)
                    {
                        locRetval = locTmp;
                    }
                }
                
                return locRetval; 
            }
        }
      
        IFolder IFolders.this[int idx]
        {
 	        get 
            {
                InitImpl();

                // An index outside the store array throws IndexOutOfRangeException from the array
                // access.
                return GetAt (idx); // lazy initilization - create on first access
            }
        }

        public SurveyToGo.ClientInterface.FileSystem.IFolder GetByFolderID(int inFolderID)
        {
            throw new STGAPINotImplException();
        }

        #endregion

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            // Read from the store array, so it works before the cache exists.
            get { return mFoldersSInt.Length; }
        }

        public void CopyTo(Array array, int index)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public object SyncRoot
        {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Creates the cache first so the enumerator is not handed a null array.
            InitImpl();
            return new ArrayEnum(mFoldersSInt, mCreator, mFoldersImpl);
        }

        #endregion

        #region Private Helpers

        protected void InitImpl()
        {
            if (mFoldersImpl == null)
            {
                mFoldersImpl = new FolderImpl[mFoldersSInt.Length];
            }
        }

        protected FolderImpl GetAt(int inIdx)
        {
            FolderImpl locTempImpl;
            // Wraps each store folder once and keeps it, so later access to the same index returns
            // the same wrapper.
            if ((locTempImpl = mFoldersImpl[inIdx]) == null)
            {
                locTempImpl = mFoldersImpl[inIdx] = new FolderImpl(mFoldersSInt[inIdx], mParent);
            }
            return locTempImpl;
        }

        #endregion
    }

    /// <summary>
    /// Builds a FolderImpl from a store folder for callers that go through ObjectCreatorBase, using
    /// the same parent that GetAt uses.
    /// </summary>
    internal class FolderCreator : ObjectCreatorBase
    {
        private FolderImpl mParent;

        public FolderCreator(FolderImpl inParent)
        {
            mParent = inParent;
        }

        public override object Create(object inObject)
        {
            return new FolderImpl ((ISurveyStoreFolder)inObject, mParent);
        }
    }
}
