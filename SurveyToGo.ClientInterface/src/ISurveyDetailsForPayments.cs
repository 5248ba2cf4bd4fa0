namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// A survey that uses a payment info.
	/// </summary>
	public interface ISurveyDetailsForPayments
	{
		string SurveyName { get; }
	}
}
