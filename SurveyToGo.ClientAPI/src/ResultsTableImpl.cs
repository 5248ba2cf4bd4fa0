/*
 * Wraps a DataTable of results with lookups from question, chapter and topic identifiers to column
 * indexes in that table. The public Get methods only read the four lookup Hashtables and return -1
 * when a key is absent. The internal fields hold the table, the lookups and temporary build data,
 * and ClearTemp drops the temporary data while keeping the table and lookups.
 */
using System;
using System.Data;

using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;

namespace SurveyToGo.ClientAPI
{
	internal class ResultsTableImpl : IResultsTable
    {
        #region public

        public DataTable Table
        {
            get
            {
                return mResultsTableData;
            }
        }


        /// <summary>
        /// -1 means the question has no answer column. A stored value that is not a boxed int would
        /// throw InvalidCastException on the cast.
        /// </summary>
        public int GetQuestionAnswerColumnIdx(int inQuestionID)
        {
            int idx = -1;

            if (mQIDToResultAnswer.ContainsKey(inQuestionID))
            {
                idx = (int)mQIDToResultAnswer[inQuestionID];
            }

            return idx;
        }

        public int GetQuestionScoreColumnIdx(int inQuestionID)
        {
            int idx = -1;

            if (mQIDToScore.ContainsKey(inQuestionID))
            {
                idx = (int)mQIDToScore[inQuestionID];
            }

            return idx;
        }

        public int GetChapterScoreColumnIdx(int inChapterID)
        {
            int idx = -1;

            if (mCIDToScore.ContainsKey(inChapterID))
            {
                idx = (int)mCIDToScore[inChapterID];
            }

            return idx;
        }

        /// <summary>
        /// Topics are looked up by a composite string key rather than a nested table, so the key
        /// has to be built exactly as CreateTopicKey builds it.
        /// </summary>
        public int GetTopicAnswerColumnIdx(int inQuestionID, int inTopicIdx)
        {
            int idx = -1;

            string topicKey = CreateTopicKey(inQuestionID, inTopicIdx);

            if (mQIDTopicIdxToResultAnswer.ContainsKey(topicKey))
            {
                idx = (int)mQIDTopicIdxToResultAnswer[topicKey];
            }

            return idx;
        }

        #endregion


        #region internal

        internal DataTable mResultsTableData;
        internal object[] mTempValues;
        internal string[] mStaticColumns;
        internal System.Collections.Hashtable mQIDToCompressColumns;
        internal System.Collections.Hashtable mQIDScoreToCompressColumns;
        internal System.Collections.Hashtable mCIDScoreToCompressColumns;

        /// <summary>
        /// These column-index lookups are created empty along with the object, and unlike the
        /// fields above, ClearTemp leaves them in place.
        /// </summary>
        internal System.Collections.Hashtable mQIDToResultAnswer = new System.Collections.Hashtable();
        internal System.Collections.Hashtable mQIDTopicIdxToResultAnswer = new System.Collections.Hashtable();
        internal System.Collections.Hashtable mQIDToScore = new System.Collections.Hashtable();
        internal System.Collections.Hashtable mCIDToScore = new System.Collections.Hashtable();

        internal static string CreateTopicKey(Topic inTopic)
        {
            return CreateTopicKey(inTopic.QuestionID, inTopic.Index);
        }

        /// <summary>
        /// Joins the two numbers with an underscore; for example, question 12 with topic index 3
        /// gives "12_3".
        /// </summary>
        internal static string CreateTopicKey(int inQuestionID, int inTopicIdx)
        {
            return String.Format("{0}_{1}", inQuestionID, inTopicIdx);
        }

        /// <summary>
        /// Nulls only the temporary build fields, so Table and the four lookup Hashtables stay
        /// usable afterwards.
        /// </summary>
        internal void ClearTemp()
        {
            mTempValues = null;
            mStaticColumns = null;
            mQIDToCompressColumns = null;
            mQIDScoreToCompressColumns = null;
            mCIDScoreToCompressColumns = null;
        }

        #endregion
	}
}
