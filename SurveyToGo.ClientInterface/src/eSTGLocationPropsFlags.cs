namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Flags of a location property; the values are the stored numbers, passed through unchanged.
	/// </summary>
	public enum eSTGLocationPropsFlags
	{
	}
}
