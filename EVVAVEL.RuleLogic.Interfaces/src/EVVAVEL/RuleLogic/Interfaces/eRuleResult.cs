namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// Notes what the rule wants to do when done (alert, stop, send mesage..)
    /// </summary>
    public enum eRuleResult
    {
        /// <summary>
        /// Order sets the numeric values 0-4, so keep it if these values are stored or compared.
        /// </summary>
        NoAction,
        Error,
        Alert,
        AlertAndStop,
        Stop,
    }
}
