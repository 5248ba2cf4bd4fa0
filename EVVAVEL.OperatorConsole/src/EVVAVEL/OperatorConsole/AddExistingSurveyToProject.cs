using System;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Adding an existing survey to a project: listeners (ProjectSurveyCache) may veto the addition.
	/// </summary>
	public class AddExistingSurveyToProject
	{
		public delegate bool CanAddSurveyToProject(Guid inSurveyID, Guid inProjectID);
		public static event CanAddSurveyToProject AddingSurvey;
	}
}
