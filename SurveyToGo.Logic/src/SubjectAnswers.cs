/*
 * Holds the answers of one subject, or of one question across subjects, as an ordered list of
 * SubjectAnswer objects. The constructor chosen sets one of the two ID fields and leaves the other
 * at -1. The protected overrides give the base collection its table name, a row filter built from
 * that choice, an ascending AnswerIdx sort and a factory for new items. Lookups scan the list in
 * order by question ID and iteration index, where iteration -1 marks the default answer.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    public class SubjectAnswers : SurveyObjectCollection
    {
        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new SubjectAnswer();
        }

        protected override string GetSelectStatment()
        {
            string select;

            // The subject filter is used whenever a subject was given. For example,
            // SubjectAnswers(42) yields "SubjectID = '42'", while SubjectAnswers(7, true) yields
            // "QuestionID = '7'".
            if (mSubjectID != -1)
            {
                select = "SubjectID = '" + mSubjectID.ToString() + "'";
            }
            else
            {
                select = "QuestionID = '" + mQuestionID.ToString() + "'";
            }

            return select;
        }

        protected override string GetSortStatement(DataTable inTable)
        {
            return "AnswerIdx ASC";
        }

        #region Constructors

        public SubjectAnswers(int inSubjectID)
        {
            mSubjectID = inSubjectID;
            mQuestionID = -1;
        }

        /// <summary>
        /// The bool only tells this overload apart from the subject constructor and is never read.
        /// </summary>
        public SubjectAnswers(int inQuestionID, bool sigDif)
        {
            mSubjectID = -1;
            mQuestionID = inQuestionID;
        }

        #endregion

        #region Methods

        public void Add(SubjectAnswer inSubjectAnswer)
        {
            this.List.Add(inSubjectAnswer);
        }

        public SubjectAnswer AddNew()
        {
            SubjectAnswer answer = new SubjectAnswer();

            this.Add(answer);

            return answer;
        }

        public void Remove(int inIndex)
        {
            // Valid indices run from 0 to Count - 1, so an empty list rejects every index.
            if (inIndex > Count - 1 || inIndex < 0)
            {
                throw new IndexOutOfRangeException("SubjectAnswer does not exist");
            }

            this.List.RemoveAt(inIndex);
        }

        #endregion


        #region Properties

        public SubjectAnswer this[int index]
        {
            get{ return (SubjectAnswer)this.List[index]; }
        }

        #endregion

        public int GetAnswerIdxByQuestionID(int inQuesID)
        {
            // Iteration -1 selects the default answer, the one not tied to any iteration.
            return GetAnswerIdxByQuestionIDAndIteration(inQuesID, -1);
        }

        public int GetAnswerIdxByQuestionIDAndIteration(int inQuesID, int inIterID)
        {
            int index = -1;

            int i = 0;
            // Stops at the first match and returns -1 when there is none, so a repeated question
            // and iteration pair after the first is never found by this search.
            foreach (SubjectAnswer ans in List)
            {
                if (ans.QuestionID == inQuesID && ans.IterationIdx == inIterID)
                {
                    index = i;
                    break;
                }

                i++;
            }

            return index;
        }

        /// <summary>
        /// Returns every answer for the question in list order, and an empty array, not null, when
        /// nothing matches.
        /// </summary>
        public SubjectAnswer[] GetAnswersByQuestionID(int inQuesID, bool inIgnoreDefault)
        {
            List<SubjectAnswer> answers = new List<SubjectAnswer>();

            foreach (SubjectAnswer ans in List)
            {
                if (ans.QuestionID == inQuesID)
                {
                    //if we are ignoring the default and the answer is a default answer 
                    //then just continue.
                    if (inIgnoreDefault && ans.IterationIdx == -1)
                    {
                        continue;
                    }
                    else
                    {
                        answers.Add(ans);
                    }
                }
            }

            return answers.ToArray();
        }

        public SubjectAnswer GetAnswerByQuestionID(int inQuesID)
        {
            return GetAnswerByQuestionIDAndIteration(inQuesID, -1);
        }

        public SubjectAnswer GetAnswerByQuestionIDAndIteration(int inQuesID, int inIterID)
        {
            SubjectAnswer answer = null;

            int index = GetAnswerIdxByQuestionIDAndIteration(inQuesID, inIterID);

            // Without a match the result stays null, so callers must check it before use.
            if (index != -1)
            {
                answer = this[index];
            }

            return answer;
        }

        /// <summary>
        /// Counts answers whose IsNullAnswer is false, across all questions and iterations.
        /// </summary>
        public int GetAnswered()
        {
            int count = 0;

            foreach (SubjectAnswer ans in List)
            {
                if (!ans.IsNullAnswer)
                {
                    count += 1;
                }
            }

            return count;
        }

        #region Data

        private int mSubjectID;
        private int mQuestionID;

        private static string sTableName = "SubjectAnswers";

        #endregion

    }
}
