/*
 * Declares the three subject kinds and their shapes. Every subject reports its eSubjectType and a
 * ticket, and returns its subject instances. Anonymous subjects add a name and a mailing list, and
 * email subjects add a name and an address. Their collections can be indexed by position, and also
 * by ticket for anonymous subjects or by email for email subjects.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Subjects
{
	/// <summary>
	/// The numbering matches eInstanceType: zero for anonymous, one for email, two for store.
	/// </summary>
	public enum eSubjectType
	{
		Anonymous = 0,
		Email = 1,
		Store = 2
	}
	
	public interface ISubject
	{
		eSubjectType			Type { get; }
		ISubjectInstances		GetSubjectInstances();
		string					Ticket { get; }
	}
	
	public interface ISubjects : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISubject this[int idx] { get; } 
	}

	public interface IAnonymousSubject : ISubject
	{
		string Name { get; }
		string MailingList { get; }
	}

	public interface IEMailSubject : ISubject
	{
		string Name { get; }
		string EMail { get; }
	}

	public interface IAnonymousSubjects : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IAnonymousSubject this[int inIdx] { get; }
		IAnonymousSubject this[string inTicket] { get; }

		bool	Contains(IAnonymousSubject inSubject);
	}
	
	public interface IEMailSubjects : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IEMailSubject this[int inIdx] { get; }
		IEMailSubject this[string inEmail] { get; }

		bool	Contains(IEMailSubject inSubject);
	}
}
