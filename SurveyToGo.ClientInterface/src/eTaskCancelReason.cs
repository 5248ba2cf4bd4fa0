namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Why a task was canceled. The values are the stored cancel codes, the same as the logic's
	/// task cancel reason; UserDefinedReason_n is n + 4.
	/// </summary>
	public enum eTaskCancelReason : int
	{
		None = 0,
		LocationNotFound = 1,
		LocationClosed = 2,
		LocationDenied = 3,
		Other = 4,
		UserDefinedReason_1 = 5,
		UserDefinedReason_2 = 6,
		UserDefinedReason_3 = 7,
		UserDefinedReason_4 = 8,
		UserDefinedReason_5 = 9,
		UserDefinedReason_6 = 10,
		UserDefinedReason_7 = 11,
		UserDefinedReason_8 = 12,
		UserDefinedReason_9 = 13
	}
}
