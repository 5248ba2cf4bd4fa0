/*
 * Presents a survey's logic question list as the question collection of one instance, creating
 * each InstanceQuestionImpl wrapper only when its position is first reached. GetIdxByID, the int
 * indexer and GetEnumerator each allocate the wrapper cache on first use, sized to the question
 * count at that moment. The string indexer finds a position by scanning the logic questions
 * directly, then hands off to the int indexer. ResultData exposes the data set of the survey's
 * stored result. InstanceQuestionCreator gives the enumerator the same constructor arguments the
 * indexers use.
 */
using System;
using System.Collections.Generic;


using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using System.Collections;
using System.Data;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Question wrappers are created lazily and cached in one array that the indexer, ID lookup and
    /// enumerator share.
    /// </summary>
    internal class InstanceQuestionsImpl : IInstanceQuestions
    {
        private Questions mQuestionsLog;
        /// <summary>
        /// Null until first use; slot i holds the wrapper for mQuestionsLog[i] once it has been
        /// built.
        /// </summary>
        private InstanceQuestionImpl[] mInstanceQuestionsImpl;
        private SurveyImpl mSurveyImpl;
        private InstanceQuestionCreator mInstanceQuestionCreator;
        private InstanceImpl mInstanceImpl;
        /// <summary>
        /// Taken once from the survey in the constructor; ResultData reads its Data on each call.
        /// </summary>
        private ISurveyStoreResult mResultSInt;

        public InstanceQuestionsImpl (Questions inQuestions, SurveyImpl inSurvey, InstanceImpl inInstance)
        {
            mInstanceImpl = inInstance;
            mSurveyImpl = inSurvey;
            // The creator gets this collection, so wrappers built during enumeration point back
            // here, just like wrappers built by the indexers.
            mInstanceQuestionCreator = new InstanceQuestionCreator(mSurveyImpl, mInstanceImpl, this);
            mQuestionsLog = inQuestions;
            mResultSInt = mSurveyImpl.StoringSurvey.Result;
        }

        public System.Data.DataSet ResultData
        {
            get { return mResultSInt.Data; }
        }

        /// <summary>
        /// Scans in order and builds missing wrappers along the way; returns the wrapper's own
        /// Index, or -1 when no ID matches.
        /// </summary>
        public int GetIdxByID(int inID)
        {
            InstanceQuestionImpl locTemp;
            int locRetval = -1;
            // The loop ends at the first match, so later slots stay unbuilt. Example: for IDs 10,
            // 20, 30, a search for 20 builds slots 0 and 1 and returns slot 1's Index.
            int locCount = mQuestionsLog.Count;

            if (mInstanceQuestionsImpl == null)
            {
                mInstanceQuestionsImpl = new InstanceQuestionImpl[mQuestionsLog.Count];
            }
            
            for (int i = 0; locRetval == -1 && i < locCount; i++)
            {
                locTemp = mInstanceQuestionsImpl[i];
                if (locTemp == null)
                {
                    locTemp = mInstanceQuestionsImpl[i] = new InstanceQuestionImpl(mQuestionsLog[i], mSurveyImpl, mInstanceImpl, this);
                }

                if (locTemp.ID == inID)
                {
                    // The result is the value the wrapper reports, not the loop counter i.
                    locRetval = locTemp.Index;
                }
            }

            return locRetval;
        }

        /// <summary>
        /// The position of the first question whose code name (its variable name) is inCodeName,
        /// for use with the int indexer; -1 when none has it.
        /// </summary>
        public int GetIdxByCodeName(string inCodeName)
        {
            for (int i = 0; i < mQuestionsLog.Count; i++)
            {
                // The == comparison is ordinal and case-sensitive, unlike the folder name lookup.
                // It reads the logic questions directly, so no wrappers are built.
                if (mQuestionsLog[i].VariableName == inCodeName)
                {
                    return i;
                }
            }
            return -1;
        }

        #region IInstanceQuestions Members

        /// <summary>
        /// The question whose code name (its variable name) is codeName; null when none has it.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.IInstanceQuestion this[string codeName]
        {
            get
            {
                int idx = GetIdxByCodeName(codeName);
                // The -1 check keeps the int indexer from ever receiving a miss.
                return (idx == -1) ? null : this[idx];
            }
        }

        /// <summary>
        /// No bounds check: an out-of-range index throws from the array access.
        /// </summary>
        public SurveyToGo.ClientInterface.Instances.IInstanceQuestion this[int idx]
        {
            get 
            {
                InstanceQuestionImpl locRetval = null;

                if (mInstanceQuestionsImpl == null)
                {
                    mInstanceQuestionsImpl = new InstanceQuestionImpl[mQuestionsLog.Count];
                }

                // The assignment inside the condition reads the slot and keeps the fresh wrapper
                // in one step.
                if ((locRetval = mInstanceQuestionsImpl[idx]) == null)
                {
                    locRetval = mInstanceQuestionsImpl[idx] = 
                        new InstanceQuestionImpl(mQuestionsLog[idx], mSurveyImpl, mInstanceImpl, this);
                }

                return locRetval; 
            }
        }

        #endregion

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// Read from the logic list, so it is correct before any wrapper exists.
        /// </summary>
        public int Count
        {
            get { return mQuestionsLog.Count; }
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
            if (mInstanceQuestionsImpl == null)
            {
                mInstanceQuestionsImpl = new InstanceQuestionImpl[mQuestionsLog.Count];
            }

            // The explicit count bounds the enumeration. The shared array lets the enumerator fill
            // and reuse the same slots the indexers use.
            return new ArrayEnum(mQuestionsLog, mQuestionsLog.Count, mInstanceQuestionCreator, mInstanceQuestionsImpl);
        }

        #endregion
    }

    internal class InstanceQuestionCreator : ObjectCreatorBase
    {
        private SurveyImpl mSurveyImpl;
        private InstanceImpl mInstanceImpl;
        private InstanceQuestionsImpl mCollection;

        public InstanceQuestionCreator(SurveyImpl inSurvey, InstanceImpl inInstance, InstanceQuestionsImpl inCollection)
        {
            mSurveyImpl = inSurvey;
            mInstanceImpl = inInstance;
            mCollection = inCollection;
        }

        /// <summary>
        /// The item is cast to Question, so anything else throws InvalidCastException.
        /// </summary>
        public override object Create(object inObject)
        {
            return new InstanceQuestionImpl((Question)inObject, mSurveyImpl, mInstanceImpl, mCollection);
        }
    }
}
