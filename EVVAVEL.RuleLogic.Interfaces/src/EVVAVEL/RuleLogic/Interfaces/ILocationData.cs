using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for accessing location data, while running rules
    /// </summary>
    public interface ILocationData
    {
        /// <summary>
        /// Access specific location field regardless of hierarchy.
        /// </summary>
        /// <param name="fieldName">the requested location field</param>
        /// <returns>The field, or DVar.Emopty if field does not exist</returns>
        DVar this[string fieldName] { get; }
        
        /// <summary>
        /// The location ID
        /// </summary>
        int LocationID { get; }

        /// <summary>
        /// the name of the location
        /// </summary>
        string LocationName { get; }

        /// <summary>
        /// The location phone number
        /// </summary>
        string LocationPhone { get; }

        /// <summary>
        /// the location mail
        /// </summary>
        string LocationMail { get; }
    }
}
