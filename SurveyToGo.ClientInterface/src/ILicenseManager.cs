using System.Data;

namespace SurveyToGo.ClientInterface
{
    /// <summary>
    /// Exposes the license mangment between the user and the server
    /// </summary>
    public interface ILicenseManager
    {
        /// <summary>
        /// adds unique id to decrement ignore coaccess list
        /// </summary>
        bool AddExcluded(string inUnique, eLicenseClientType inType);
        /// <summary>
        /// Empties the whole excluded list at once, not one entry at a time.
        /// </summary>
        bool ClearExcluded();
        /// <summary>
        /// remove uniqur id to decrement ignore coaccess list
        /// </summary>
        bool RemoveExcluded(string inUnique, eLicenseClientType inType);
        IClientCAL[] GetClientCALs();
        DataTable GetCALUsage();
        DataTable GetCALUsageFilter(eLicenseClientType inType);
    }
}
