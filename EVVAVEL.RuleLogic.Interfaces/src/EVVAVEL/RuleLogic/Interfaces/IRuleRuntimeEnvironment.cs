namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for accessing subject data, while running rules
    /// </summary>
    public interface IRuleRuntimeEnvironment
    {
        /// <summary>
        /// access to the fields of the data, treat as ReadOnly!
        /// </summary>
        ISubjectData CurrentData { get; }

        /// <summary>
        /// Access to the location of the subject, null if a location is not specified.
        /// </summary>
        ILocationData CurrentLocation { get; }

        /// <summary>
        /// the interface for special functions like GetHitCount ...
        /// </summary>
        IRuleFunctions RuleAPI { get; }

        /// <summary>
        /// the interface for notification calls in rules.
        /// </summary>
        INotificationFunctions NotificationAPI { get; }
		
    }
}
