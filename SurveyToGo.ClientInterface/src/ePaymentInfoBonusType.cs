namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// How a payment bonus is given: a fixed amount of money or a percentage. Same numbers as the
	/// payments service's bonus type.
	/// </summary>
	public enum ePaymentInfoBonusType
	{
		Money = 0,
		Percentage = 1
	}
}
