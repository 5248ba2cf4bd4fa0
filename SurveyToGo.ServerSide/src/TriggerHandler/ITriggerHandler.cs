/*
 * Defines the callbacks a server-side plugin receives as subjects move through a survey: being
 * notified, starting it, opening its mail, completing it and having result attachments added. Each
 * returns a bool, and GetTriggerMask returns a store ID, folder ID and survey ID through out
 * parameters.
 */
using System;
using SurveyToGo.ServerSideLoader;
namespace SurveyToGo.TriggerHandler
{
	public enum SurveyStartFlag
	{
		Normal,
		Review
	}

	public enum SurveyCompletionFlag
	{
		Completed,
		Filtered,
		Reviewed,
		Unknown
	}
	public class AssignedSubject
	{
		public string UserUnique;
		public string UserName;
		public string SubStoreID;
		public string StoreID;
		public int Completed; // 0, not completed, 1 completed
	}

	public interface ITriggerHandler : IServerSideDll
	{
		bool SubjectsNotified(decimal inInsatnceID, AssignedSubject[] inSubjects);
		bool SubjectStartedSurvey(string inStoreID, string inSubStoreID, object inUserTag, decimal inInstanceID, SurveyStartFlag inFlag);
		bool SubjectOpenedSurveyMail(string inStoreID, string inSubStoreID, object inUserTag, decimal inInstanceID);
		bool SubjectCompletedSurvey(string inStoreID, string inSubStoreID, object inUserTag, decimal inInstanceID, int inSTGSubjectID, SurveyCompletionFlag inFlag);
		bool ResultAttachmentsAdded(Guid inSurveyID, int inSTGSubjectID);
		bool GetTriggerMask(out string outStoreID,out int outFolderID, out Guid outSurveyID);
	}
}
