namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// Interface for a group(s) of notifications: mails, phones.
    /// </summary>
    public interface INotifyGroups
    {
        /// <summary>
        /// Add the emails/phones of the groups to this interface implementation.
        /// </summary>
        /// <param name="inGroups"></param>
        /// <returns>The merged groups, could be "this" if no inGroups are null</returns>
        INotifyGroups Merge(params INotifyGroups[] inGroups);
    }
}
