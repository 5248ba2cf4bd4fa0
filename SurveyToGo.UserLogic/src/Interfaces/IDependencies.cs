/*
 * A handler's dependencies as two int arrays; HandlerInfo.GetDependencies returns one.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	[Impl.HideMe]
	public interface IDependencies
	{
		int[] QuestionIndices { get;}
		int[] ChapterIDs { get;}
	}
}
