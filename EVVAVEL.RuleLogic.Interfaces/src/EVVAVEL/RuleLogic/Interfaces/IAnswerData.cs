using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for accessing survey question fields, while running rules
    /// </summary>
    public interface IAnswerData
    {
        /// <summary>
        /// Get the value recorded for a question in the survey
        /// </summary>
        /// <param name="inShortID">the short id of the question</param>
        /// <returns>the DVar matching data type refelecting the answer recorded in the survey</returns>
        DVar GetAnswerValue(string inShortID);

        /// <summary>
        /// Get the long value recorded for a question in the survey
        /// </summary>
        /// <param name="inShortID">the short id of the question</param>
        /// <returns>the DVarStr that contains the value of the long answer as type is a string answer.</returns>
        DVar GetLongAnswerValue(string inShortID);

        /// <summary>
        /// Get the numeric answer recorded for a question in the survey
        /// </summary>
        /// <param name="inShortID">the short id of the question</param>
        /// <returns>either numeric DVarInt/DVarDec/DVarBool base on design, or freeform as content-matching type</returns>
        DVar GetAnswerCode(string inShortID);
    }
}
