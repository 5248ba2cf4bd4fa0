using System.Data;

namespace SurveyToGo.ClientInterface
{
    public interface ILog
    {
        /// <param name="inFilter">see distructions for details. Null to get all</param>
        DataTable GetLogEntries(ILogFilter inFilter);

        /// <summary>
        /// Deletes the entries that match the filter.
        /// </summary>
        bool ClearLogEntries(ILogFilter inFilter);
    }
}
