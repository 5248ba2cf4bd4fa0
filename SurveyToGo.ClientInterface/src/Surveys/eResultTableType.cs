/*
 * Chooses scores, results or both; values are implicit, 0 through 2.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public enum eResultTableType
	{
		Scores, 
		Results, 
		Both
	}
}
