using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for accessing subject data, while running rules
    /// </summary>
    public interface ISubjectData
    {
        /// <summary>
        /// The unique format independent ID of the subject
        /// </summary>
        int SubjectID { get; }

        /// <summary>
        /// Access specific subject field, in raw form
        /// </summary>
        /// <param name="fieldName">the requested field</param>
        /// <returns>The field, or DVar.Emopty if field does not exist</returns>
        DVar this[string fieldName] { get; }

        /// <summary>
        /// Access specific subject field, in translated form.
        /// </summary>
        /// <param name="inFieldName">the requested field</param>
        /// <returns>The field, or DVar.Emopty if field does not exist</returns>
        DVar TranslatedField(string inFieldName);

        /// <summary>
        /// Access to score data of the survey.
        /// </summary>
        IScoreData ScoreData { get; }

        /// <summary>
        /// Access to answer data of the survey.
        /// </summary>
        IAnswerData AnswerData { get; }
    }
}
