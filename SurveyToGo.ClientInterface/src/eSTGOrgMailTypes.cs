namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of organization mail sent; the values are the server's numbers, passed through
	/// unchanged.
	/// </summary>
	public enum eSTGOrgMailTypes
	{
	}
}
