namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Which text of a question to get. Same numbers as the logic's text type: Designer is the
	/// question text (1), Review the review text (2).
	/// </summary>
	public enum eSTGTextType
	{
		Designer = 1,
		Review = 2
	}
}
