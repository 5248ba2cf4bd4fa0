namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// A yes/no criterion of a filter. All (0, the cleared value) does not filter; Yes keeps only
	/// items where the property is true, No only those where it is false.
	/// </summary>
	public enum eFilter
	{
		All = 0,
		Yes = 1,
		No = 2
	}
}
