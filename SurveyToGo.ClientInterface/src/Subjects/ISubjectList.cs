/*
 * Declares the base subject list that the anonymous, email and store lists extend. It supports
 * clear, count, bool Add and Remove taking any ISubject, and export as ISubjects or as an array.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface ISubjectList
	{
		void	Clear();
		int		Count  { get; }

		bool					Add(ISubject inSubject);
		bool					Remove(ISubject inSubject);

		ISubjects				GetSubjects();
		ISubject[]				ToArray();
	}
}
