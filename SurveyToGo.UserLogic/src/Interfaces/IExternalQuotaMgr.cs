using System;

namespace SurveyToGo.UserLogic.Interfaces
{
	/// <summary>
	/// Quota totals and current counts by name, how fresh that data is, and a Reload method.
	/// </summary>
	public interface IExternalQuotaMgr
	{
		bool IsLocal { get;}
		DateTime LastUpdateTime { get;}
		int MinutesAfterLastUpdate { get;}
		IQuotaInfo[] QuotaInfo { get;}
		int GetQuotaTotal(string inQuotaName);
		int GetQuotaCurrent(string inQuotaName);
		bool Reload();
	}
}
