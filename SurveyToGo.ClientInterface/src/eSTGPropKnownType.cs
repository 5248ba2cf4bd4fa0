namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The known meaning of a location property; the values are the stored numbers (a short),
	/// passed through unchanged.
	/// </summary>
	public enum eSTGPropKnownType
	{
	}
}
