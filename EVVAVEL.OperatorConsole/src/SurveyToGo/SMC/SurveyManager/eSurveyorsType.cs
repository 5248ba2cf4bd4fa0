/*
 * Group or User, separate from the same-named enums elsewhere.
 */
namespace SurveyToGo.SMC.SurveyManager
{
	#region public enum eSurveyorsType
	public enum eSurveyorsType
	{
		Group, User
	}
	#endregion
}
