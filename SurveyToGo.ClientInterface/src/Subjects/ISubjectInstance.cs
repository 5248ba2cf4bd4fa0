/*
 * Declares the link between a subject and an instance. It carries the subject's progress flags,
 * notification count, user-unique key and store keys. The file also declares a property bag for
 * subjects and the anonymous and email subject lists. The property bag can be read by position or
 * by name, and GetPropName turns a position into its name.
 */
using System.Collections;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface ISubjectInstance
	{
		IInstance Instance { get; }
		void LoadSubject();
		ISubject Subject { get; }
		string Ticket { get; }
		bool Compeleted { get; }
		bool Started { get; }
		bool Notified { get; }
		/// <summary>
		/// NotifiedCount is an int kept beside the Notified bool.
		/// </summary>
		int NotifiedCount { get; }
        string UserUnique { get; }
        string Name { get; }
		string SubjStoreID { get; }
		string SubSubjStoreID { get; }
		bool MailOpen { get; }
	}

	public interface ISubjectInstances : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISubjectInstance this[int idx] { get; }
	}

	public interface ISubjectProps
	{
		/// <summary>
		/// Values come back as object, so callers must cast them to the type they expect.
		/// </summary>
		object this[int idx] { get; }
		object this[string propName] { get; }
		int Count { get; }
		string GetPropName(int inIdx);
	}

	public interface IAnonymousSubjectList : ISubjectList
	{
		bool Add(IAnonymousSubject inSubject);
		/// <summary>
		/// Add either takes an existing subject or builds one from a name and a mailing list.
		/// </summary>
		bool Add(string inName, string inMailingList);
		bool	Remove(IAnonymousSubject inSubject);

		IAnonymousSubjects		GetAnonymousSubjects();
	}
	
	public interface IEMailSubjectList : ISubjectList
	{
		bool					Add(IEMailSubject inSubject);
		/// <summary>
		/// Add either takes an existing subject or builds one from a name and an email address.
		/// </summary>
		bool					Add(string inName, string inEMail);
		bool					Remove(IEMailSubject inSubject);

		IEMailSubjects		GetEMailSubjects();
	}

}
