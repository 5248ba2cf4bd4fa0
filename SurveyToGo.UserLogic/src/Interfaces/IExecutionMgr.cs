/*
 * Commands for the running subject: reset, save, stop or cancel it, or move to a question, a
 * chapter, the next item or the previous one.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IExecutionMgr
	{
		void ResetSubject();
		void SaveSubject();
		void StopSubject();
		void CancelSubject();
		void StopSubjectWithMessage();
		void GotoQuestion(int inQuestionIndex);
		void GotoChapter(int inChapterIndex);
		void GotoNext();
		void GotoPrev();
	}
}
