namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The columns of the SMS use summary (IAccountManager.GetSMSUseSummaryByMonth...): CreationMonth
	/// holds the month as yyyyMM.
	/// </summary>
	public enum eSMSUsageSummaryColumns
	{
		CreationMonth
	}
}
