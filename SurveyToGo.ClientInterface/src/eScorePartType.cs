namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// What a score part adds up: another score or a question. Same numbers as the stored score
	/// part type.
	/// </summary>
	public enum eScorePartType : byte
	{
		Score = 0,
		Question = 1
	}
}
