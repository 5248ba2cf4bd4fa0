using SurveyToGo.ControlLib;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Gives the targets that a jump action can choose from (questions for Goto index, chapters for Goto Chapter).
	/// </summary>
	public delegate StringIntegerCombo[] GetListOfValuesForActionHandler(eJumpQuestionResult inAction);
}
