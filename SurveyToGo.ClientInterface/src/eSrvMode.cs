namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// A survey's mode. Stored and sent as a byte with the same numbers as the stored survey mode.
	/// </summary>
	public enum eSrvMode : byte
	{
		Draft = 0,
		Test = 1,
		Production = 2,
		Closed = 3
	}
}
