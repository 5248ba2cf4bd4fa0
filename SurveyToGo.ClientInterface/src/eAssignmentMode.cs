namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The mode a surveyor is assigned in. Sent to the server as a byte: Test 1, Production 2, and
	/// All 255 for both (not Test | Production).
	/// </summary>
	public enum eAssignmentMode
	{
		Test = 1,
		Production = 2,
		All = 255
	}
}
