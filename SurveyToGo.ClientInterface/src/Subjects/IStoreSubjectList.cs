/*
 * Extends the base subject list with store subjects. These can be added as objects or built from a
 * store ID, a sub-store ID and a user-unique key, optionally with a user name. GetStoreSubjects
 * returns the typed collection.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface IStoreSubjectList : ISubjectList
	{
		bool					Add(string inStoreID, string inSubStroreID, string inUserUnique);
		bool					Add(string inStoreID, string inSubStroreID, string inUserUnique, string inUserName);
		bool					Add(IStoreSubject inSubject);
		bool					Remove(IStoreSubject inSubject);

		IStoreSubjects			GetStoreSubjects();	
	}
}
