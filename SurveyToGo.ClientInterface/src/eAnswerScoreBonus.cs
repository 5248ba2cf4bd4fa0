namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// How an answer's bonus value applies to its score. Same numbers as the survey logic's score
	/// bonus; None means no bonus.
	/// </summary>
	public enum eAnswerScoreBonus
	{
		None = 0,
		SubjectBonus = 1,
		ScoreBonus = 2,
		QuestionWeight = 3,
		ScoreWeight = 4
	}
}
