/*
 * Numbered properties that describe one column of a result table, with explicit values running
 * from 0 to 10.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public enum eResultTableColProps
	{
		QID = 0,
		ChapterID = 1,
		QType = 2, 
		AnswerIdx = 3,
		TopicIdx = 4,
		IsOtherSpecify = 5, 
		IsComment = 6,
		ChapterName = 7,
		QuestionText = 8,
		TopicText = 9,
		ColType = 10
	}	
}
