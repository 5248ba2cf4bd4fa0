using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Gives the name shown for the target of a jump action at the given index.
	/// </summary>
	public delegate string GetTargetNameForIdxHandler(eJumpQuestionResult inAction, int inIdx);
}
