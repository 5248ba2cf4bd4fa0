namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// Interface implemented by both ExecuteChapters and ExecuteQuestions to
    /// allow the users of maintaining scores to have a generic data type.
    /// </summary>
    public interface IScorable
    {
        /// <summary>
        /// IScorable is shared by chapters and questions, so score consumers can handle both the
        /// same way.
        /// </summary>
        bool HasScore { get;}
        decimal Score { get;}
        string ScoreName { get;}
        int QuestionID { get;}
        int ChapterID { get;}

    }
}
