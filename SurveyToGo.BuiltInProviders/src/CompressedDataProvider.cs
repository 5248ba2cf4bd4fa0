/*
 * Serves export data from a flattened DataTable in which each row holds one subject and each
 * question or score has its own named columns. Callers pair HasNextSubject with GetNextSubject to
 * step a row counter. GetNextSubject stores the current row, which GetSubjectAnswer and
 * GetScoreValue then read, so those calls must follow at least one GetNextSubject. Column
 * positions are looked up by name on first use and cached per question id and per score column
 * name. The Subject and SubjectAnswer handed out are single shared instances that each call
 * refills.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using System.Data;

namespace SurveyToGo.BuiltInProviders
{
    public class CompressedDataProvider : IExportDataProvider
    {


        public void Close()
        {
        }
 
        private DataTable mCompressedTable;
        /// <summary>
        /// Row read by GetSubjectAnswer and GetScoreValue; it stays null until the first
        /// GetNextSubject call.
        /// </summary>
        private DataRow mCurRow;
        private Survey mSurvey;
        private int[] mSubjectIDs;
        /// <summary>
        /// Index of the row the next GetNextSubject returns; it starts at zero.
        /// </summary>
        private int mCounter;
        /// <summary>
        /// Column position of SurveyorName, or -1 when the table has no such column, since
        /// DataColumnCollection.IndexOf returns -1 for an unknown name.
        /// </summary>
        private int mSurveyorNameIdx;

        /// <summary>
        /// Cached column positions for one question; an index of -1 means the matching column is
        /// not in the table.
        /// </summary>
        class QuestionInfo
        {
            public Question Question;
            public int DataIdx;
            public int AdditionalIdx;
            public bool Exportable;
            public int AnswerCommentIdx;
            public int ScaleIDIdx;
            public int TopicScaleIDIdx;
        }

        #region Construction / Destruction

        public CompressedDataProvider(Survey inSurvey, DataTable inDataTable, int[] inSubjectIDs)
        {
            mSurvey = inSurvey;
            mCompressedTable = inDataTable;
            mSurveyorNameIdx = mCompressedTable.Columns.IndexOf("SurveyorName");
            mSubjectIDs = inSubjectIDs;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Reused for every answer lookup, so a caller that keeps a returned answer sees it
        /// overwritten by the next GetSubjectAnswer call.
        /// </summary>
        SubjectAnswer tempSubjectAnswer = new SubjectAnswer();
        /// <summary>
        /// Refilled from each row by GetNextSubject; a caller that keeps a returned subject sees it
        /// change when the next row is read.
        /// </summary>
        Subject mTempSubject = new Subject();
        private Dictionary<int, QuestionInfo> mQuestionInfos = new Dictionary<int, QuestionInfo>();

        public Survey GetSurvey()
        {
            return mSurvey;
        }
        public int[] GetSubjectIDs()
        {
            return mSubjectIDs;
        }

        public Surveyors GetSurveyors()
        {
            return null;
        }

        public bool HasNextSubject()
        {
            return mCounter < mCompressedTable.Rows.Count;
        }

        public Subject GetNextSubject()
        {
            // There is no bounds check, so HasNextSubject must return true first. Because of the
            // post-increment, the first call reads row 0 and leaves mCounter at 1.
            mCurRow = mCompressedTable.Rows[mCounter++];
            Subject subj = mTempSubject;            
            subj.LoadFromCompressedRow(mCurRow, mSurveyorNameIdx);
            return subj;
        }

        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls, int iterationId)
        {
            // The iteration id plays no part in choosing columns, so every iteration of a question
            // reads the same cells of the current row.
            return GetSubjectAnswer(inQuestion, inSubject, inIgnoreNulls); 
        }

        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject , bool inIgnoreNulls )
        {
            QuestionInfo aiInfo = GetQuestionInfo(mSurvey, mCompressedTable, inQuestion.ID);
            // A missing column or a DBNull cell gives null; a present value is cast to string, so
            // these columns must hold strings.
            string val = ((aiInfo.DataIdx == -1) || (mCurRow.IsNull(aiInfo.DataIdx))) ? null : (string)mCurRow[aiInfo.DataIdx];
            string add = ((aiInfo.AdditionalIdx == -1) || (mCurRow.IsNull(aiInfo.AdditionalIdx))) ? null : (string)mCurRow[aiInfo.AdditionalIdx];
            string anscomment = ((aiInfo.AnswerCommentIdx == -1) || (mCurRow.IsNull(aiInfo.AnswerCommentIdx))) ? null : (string)mCurRow[aiInfo.AnswerCommentIdx];
            // Scale ids default to -1 when their column is absent or the cell is DBNull, and are
            // cast to int otherwise.
            int scaleId = ((aiInfo.ScaleIDIdx == -1) || (mCurRow.IsNull(aiInfo.ScaleIDIdx))) ? -1 : (int)mCurRow[aiInfo.ScaleIDIdx];
            int topicScaleId = ((aiInfo.TopicScaleIDIdx == -1) || (mCurRow.IsNull(aiInfo.TopicScaleIDIdx))) ? -1 : (int)mCurRow[aiInfo.TopicScaleIDIdx];

            // The answer counts as null exactly when the main data cell gave no value, whatever
            // the other columns hold.
            tempSubjectAnswer.Init(aiInfo.Question.ID, inSubject.ID, val, add, anscomment, (val == null), scaleId, topicScaleId);

            return tempSubjectAnswer;
        }


        QuestionInfo GetQuestionInfo(Survey inSurvey, DataTable inCompressedData, Int32 inQuestionID)
        {
            QuestionInfo ret = null;
            // Each question is resolved and its columns are looked up once per id. Later calls for
            // the same id reuse that entry, including an entry made for an id the survey does not
            // know.
            if (mQuestionInfos.TryGetValue(inQuestionID, out ret) == false)
            {
                Question q = inSurvey.Questions.GetQuestionByID(inQuestionID);
                ret = new QuestionInfo();

                ret.Question = q;
                ret.Exportable = (q != null) ? q.Exportable : false;  
                 
                // Without a table or a known question, the data, additional and comment indexes
                // are set to -1, so GetSubjectAnswer treats those columns as absent.
                if (inCompressedData != null && q != null)
                {
                    ret.DataIdx = inCompressedData.Columns.IndexOf(q.GetCompressedColumnName());
                    ret.AdditionalIdx = inCompressedData.Columns.IndexOf(q.GetCompressedAdditionalColumnName());
                    ret.AnswerCommentIdx = inCompressedData.Columns.IndexOf(q.GetCompressedAnswerCommentColumnName());
                    ret.ScaleIDIdx = inCompressedData.Columns.IndexOf(q.GetCompressedScaleIDColumnName());
                    ret.TopicScaleIDIdx = inCompressedData.Columns.IndexOf(q.GetCompressedTopicScaleIDColumnName());
                }
                else
                {
                    ret.DataIdx = ret.AdditionalIdx = ret.AnswerCommentIdx = -1;
                }
                mQuestionInfos.Add(inQuestionID, ret);
            }
            return ret;
        }

        Dictionary<string, int> mScoreColumns = new Dictionary<string, int>();

        public bool GetScoreValue(Score inScore, Subject inSubject, out decimal outScore)
        {
            // Returns false with outScore 0 when the score column is missing or the current cell
            // is DBNull. Otherwise the cell is cast to decimal, which requires a decimal column.
            int scorePos = GetScorePos(mCompressedTable, inScore);
            bool hasValue = false;
            outScore = 0;
            if (scorePos != -1)
            {
                if (!mCurRow.IsNull(scorePos))
                {
                    hasValue = true;
                    outScore = (decimal)mCurRow[scorePos];
                }
            }

            return hasValue;
        }

        private int GetScorePos(DataTable compressedData, Score inScore)
        {
            int scorePos = -1;
            // A null score yields -1, so no value is found for it.
            if (inScore != null)
            {
                string scoreColumn = inScore.GetCompressedColumnName();

                // The position is cached per column name, including -1 for a missing column, so
                // the column collection is searched only once per name.
                if (mScoreColumns.TryGetValue(scoreColumn, out scorePos) == false)
                {
                    scorePos = compressedData.Columns.IndexOf(scoreColumn);
                    mScoreColumns.Add(scoreColumn, scorePos);
                }
            }
            return scorePos;
        }

        #endregion

    }
}
