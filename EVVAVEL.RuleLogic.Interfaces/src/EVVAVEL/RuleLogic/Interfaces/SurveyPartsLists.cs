namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// A class to allow eMailAPI's that have sending in email reports fields
    /// to pass in which parts of the survey to show or hide.
    /// </summary>
    [System.Serializable]
    public class SurveyPartsLists
    {
        /// <summary>
        /// names of survey chapters to show or hide
        /// </summary>
        private string[] mChapterNames;

        /// <summary>
        /// ShortIDs of questions to show or hide.
        /// </summary>
        private string[] mQuestionShortIDs;

        /// <summary>
        /// Names of survey scores to show or hide.
        /// </summary>
        private string[] mScoreNames;

        /// <summary>
        /// static method to create a SurveyPartsLists class.
        /// </summary>
        /// <param name="inChapterNames">Survey chapter names seperated by ';'</param>
        /// <param name="inShortID">Question short IDs seperated by ';'</param>
        /// <param name="inScores">Score names seperated by ';'</param>
        /// <returns>a new populated SurveyPartsLists class</returns>
        public static SurveyPartsLists Create(string inChapterNames, string inShortID, string inScores)
        {
            // Null or empty text leaves a list null rather than a zero-length array; IsEmpty
            // treats both the same.
            SurveyPartsLists ret = new SurveyPartsLists();
            // Split keeps empty entries, so "A;;B" gives three names including "", and a trailing
            // ';' adds one more "".
            ret.mChapterNames = (string.IsNullOrEmpty(inChapterNames) ? null : inChapterNames.Split(new char[] { ';' }));
            ret.mQuestionShortIDs = (string.IsNullOrEmpty(inShortID) ? null : inShortID.Split(new char[] { ';' }));
            ret.mScoreNames = (string.IsNullOrEmpty(inScores) ? null : inScores.Split(new char[] { ';' }));
            return ret;
        }

        /// <summary>
        /// A flag that specifies whether there are any fields to show or hide.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // True only when all three lists are null or have no items; a list holding only ""
                // is not empty.
                return ((mChapterNames == null || mChapterNames.Length == 0) && 
                        (mQuestionShortIDs == null || mQuestionShortIDs.Length == 0) && 
                        (mScoreNames == null || mScoreNames.Length == 0));
            }
        }

        /// <summary>
        /// Names of the survey chapters.
        /// </summary>
        public string[] ChapterNames { get { return mChapterNames; } set { mChapterNames = value; } }

        /// <summary>
        /// ShortIDs of the survey questions.
        /// </summary>
        public string[] QuestionShortIDs { get { return mQuestionShortIDs; } set { mQuestionShortIDs = value; } }

        /// <summary>
        /// The names of the scores.
        /// </summary>
        public string[] ScoreNames { get { return mScoreNames; } set { mScoreNames = value; } }

        /// <summary>
        /// ToString, returns an empty string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns an empty string whatever the lists hold.
            return string.Empty;
        }
    }

}
