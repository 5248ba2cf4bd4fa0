using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for accessing survey score data, while running rules
    /// </summary>
    public interface IScoreData
    {      
        /// <summary>
        /// Access specific survey score, regardless of hierarchical location.
        /// </summary>
        /// <param name="scoreName">the requested score</param>
        /// <returns>The score, or DVar.Emopty if score does not exist</returns>
        DVar GetScoreValue(string scoreName);
    }
}
