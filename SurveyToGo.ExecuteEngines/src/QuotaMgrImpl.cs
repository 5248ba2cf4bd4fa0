/*
 * Gives scripts access to quotas through a thin adapter: each member forwards to the ExecuteEngine
 * passed to the constructor and returns its answer unchanged. The quota state lives only in the
 * engine, and the adapter holds nothing but that reference.
 */
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// The scripts' view of the survey quotas. Every call goes to the engine that owns the buckets.
    /// </summary>
    class QuotaMgrImpl : IQuotaMgr
    {
        private ExecuteEngine mEngine;

        public QuotaMgrImpl(ExecuteEngine inEngine)
        {
            mEngine = inEngine;
        }

        #region IQuotaMgr Members

        public bool HasFilledQuota(string inQuotaName)
        {
            return mEngine.HasFilledQuota(inQuotaName);
        }

        public bool HasCurrentSetQuota(string inQuotaName)
        {
            return mEngine.HasCurrentSetQuota(inQuotaName);
        }

        public IQuotaInfo[] QuotaInfo
        {
            // Although this is a property, each read calls the engine again rather than keeping an
            // earlier result.
            get
            {
                return mEngine.GetQutoaInfos();
            }
        }

        public int GetQuotaTotal(string inQuotaName)
        {
            return mEngine.GetQuotaTotal(inQuotaName);
        }

        public int GetQuotaCurrent(string inQuotaName)
        {
            return mEngine.GetQuotaCurrent(inQuotaName);
        }

        public bool Reload()
        {
            // The success flag is the engine's own; this adapter adds no retry or caching.
            return mEngine.ReloadQuotas();
        }

        public string GetQuotaMessage(string inQuotaName)
        {
            return mEngine.GetQuotaMessage(inQuotaName);
        }

        #endregion
    }
}
