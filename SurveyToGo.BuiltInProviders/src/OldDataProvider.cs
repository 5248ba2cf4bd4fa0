/*
 * Serves export data from subjects and surveyors that are loaded fully into memory from a DataSet
 * when the provider is built. HasNextSubject and GetNextSubject walk the loaded subjects by index.
 * Answers and scores are looked up in the collections each Subject carries.
 */
using System;
using SurveyToGo.Logic;
using System.Data;

namespace SurveyToGo.BuiltInProviders
{
    public class OldDataProvider : IExportDataProvider
    {
        #region Fields

        private Subjects mSubjects;
        private Surveyors mSurveyors;
        private int mCounter;
        private Survey mSurvey;
        private int[] mSubjectIDs;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Ctor in oder to provide export definition functionality to older software
        /// </summary>
        /// <param name="inDataSet">Contains Subject and Surveyor objects</param>
        public OldDataProvider(DataSet inDataSet, Survey survey, int[] inSubjectIDs)
        {
            mSubjects = new Subjects();
            mSubjects.LoadFromDataSet(inDataSet, true);
            mSurveyors = new Surveyors();
            mSurveyors.LoadFromDataSet(inDataSet, true);

            // Starts the walk at the first loaded subject.
            mCounter = 0;
            mSurvey = survey;
            mSubjectIDs = inSubjectIDs;
        }

        #endregion

        #region Methods

        public void Close()
        {
        }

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
            return mSurveyors;
        }

        public bool HasNextSubject()
        {
            return mCounter < mSubjects.Count;
        }

        public Subject GetNextSubject()
        {
            // Post-increment returns the current subject and then advances, so call this only
            // after HasNextSubject has returned true.
            return mSubjects[mCounter++];
        }

        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls, int iterationId)
        {
            // The iteration id is not passed on, so the lookup uses the question id alone.
            return GetSubjectAnswer(inQuestion, inSubject, inIgnoreNulls);
        }

        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls )
        {
            SubjectAnswer answer = Utils.FindByQuesID(inSubject.SubjectAnswers, inQuestion.ID);
            // When the subject has no answer for the question, a new answer carrying the
            // question's MissingValue is built and flagged as a null answer, so callers always get
            // an object back.
            if (answer == null)
            {
                answer = new SubjectAnswer(inQuestion.MissingValue, inQuestion.ID);
                answer.IsNullAnswer = true;
            }

            return answer;
        }


        public bool GetScoreValue(Score inScore, Subject inSubject, out decimal outScore)
        {
            bool ret = false;
            outScore = 0;

            // Linear scan that stops at the first entry whose ChapterID is -1 and whose ScoreID
            // matches. Entries with any other ChapterID are passed over, and when nothing matches
            // the result is false with outScore 0.
            for (int i = 0; ret != true && i < inSubject.SubjectScores.Count; ++i)
            {
                if (inSubject.SubjectScores[i].ChapterID == -1 && inSubject.SubjectScores[i].ScoreID == inScore.ScoreID)
                {
                    outScore = (decimal)inSubject.SubjectScores[i].Score;
                    ret = true;
                }
            }

            return ret;
        }

        #endregion

    }
}
