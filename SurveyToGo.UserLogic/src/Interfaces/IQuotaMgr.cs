namespace SurveyToGo.UserLogic.Interfaces
{
	/// <summary>
	/// Quota queries by name (filled, current set, total, current count, message), plus the quota
	/// list and Reload.
	/// </summary>
	public interface IQuotaMgr
	{
		bool HasFilledQuota(string inQuotaName);
		bool HasCurrentSetQuota(string inQuotaName);
		IQuotaInfo[] QuotaInfo { get; }
		int GetQuotaTotal(string inQuotaName);
		int GetQuotaCurrent(string inQuotaName);
		bool Reload();
		string GetQuotaMessage(string inQuotaName);
	}
}
