namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The field type of a location property; the values are the stored numbers, passed through
	/// unchanged.
	/// </summary>
	public enum eSTGPropFieldType
	{
	}
}
