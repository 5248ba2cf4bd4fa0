/*
 * Declares a respondent taken from a subject store. It is identified by store ID, sub-store ID and
 * a user-unique key, and carries props, a name and an email. A single bool argument assigns it to
 * an instance or removes that assignment. Its execution data comes back as a DataTable, with
 * history rows included on request.
 */
using System;
using System.Data;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface IStoreSubject : ISubject
	{
		ISubjectStore			SubjectStore { get; }
		DataTable				GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd);
        bool IsAssigned(SurveyToGo.ClientInterface.Instances.IInstance inInstance);
        bool Assign(SurveyToGo.ClientInterface.Instances.IInstance inInstance, bool inAssign);

        string UserUnique { get; }
        string StoreID { get; }
        string SubStoreID { get; }
        ISubjectProps Props { get; }
        string Name { get; }
        string EMail { get; }
	}
}
