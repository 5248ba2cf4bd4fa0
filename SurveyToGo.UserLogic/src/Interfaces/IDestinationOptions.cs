/*
 * The destinations a jump handler may lead to; QuestionJumpHandlerInfo.GetJumpOptions returns one.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	[Impl.HideMe]
	public interface IDestinationOptions
	{
		int[] QuestionIndices { get;}
		int[] ChapterIDs { get;}
		eJumpQuestionResult[] OtherOptions { get;}
	}
}
