/*
 * Kinds of result table column, with explicit values from 0 to 4.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public enum eResultTableColType
	{
		Subject = 0, 
		Question = 1,
		Topic = 2,
		ChapterScore = 3,
		QuestionScore = 4
	}
}
