using System;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// interface for rule runners, and interrogators
    /// </summary>
    public interface IRuleRunner
    {
        /// <summary>
        /// set the data that the rule runners operates on, resets any status flags that record rule actions
        /// </summary>
        /// <param name="inNotifyIsInTestMode">flag to notify whether notification functions should sned notifications to needed mails...</param>
        /// <param name="inData">the interface with the subject data for the rules.</param>
        void SetCurrentData(bool inNotifyIsInTestMode, ISubjectData inData);

        /// <summary>
        /// return the number of rules in the assembly being interrogated.
        /// </summary>
        /// <returns>number of rules or 0 if the rules could not be compiled</returns>
        int GetRuleCount();

        /// <summary>
        /// Executes the rule and return relevant data like rule result guid, name, description and severity.
        /// </summary>
        /// <param name="inRuleIdx">index of the rule to run 0..Getcount()-1</param>
        /// <param name="outRuleID">the rule ID</param>
        /// <param name="outName">the rule name</param>
        /// <param name="outDesc">the rule descriptinon</param>
        /// <param name="outSeverity">the rule severity</param>
        /// <returns>enum specifies whether the rule saus stop, sucess, alert etc...</returns>
        eRuleResult RunRule(int inRuleIdx, out Guid outRuleID, out string outName, out string outDesc, out int outSeverity);
    }
}
