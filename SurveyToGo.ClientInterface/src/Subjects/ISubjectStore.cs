/*
 * Declares a subject store, which belongs to a provider instance and has an ID and a name. It
 * returns its subjects either as IStoreSubjects or as a DataTable. The file also declares the
 * store collection, indexed by string ID or by position, and the store subject collection.
 */
using System.Collections;
using SurveyToGo.ClientInterface.Base;
using System.Data;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface ISubjectStore
	{
		ISubjectStoreProviderInstance	StoreProviderInstance { get; }
		string							ID { get; }
		string							Name { get; }
	
		IStoreSubjects					GetSubjects();
		/// <summary>
		/// The out parameters give the column indexes of the user-unique key and of the user name
		/// in the returned table.
		/// </summary>
		DataTable GetSubjectsTable(out int outUserUniqueColIdx, out int outUserNameColIdx);
	}

	public interface ISubjectStores : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISubjectStore this[string inID] { get; }
		ISubjectStore this[int idx] { get; }
	}
	
	public interface IStoreSubjects : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IStoreSubject this[int idx] { get; } 
		/// <summary>
		/// Second indexer, keyed by the user-unique value and typed as object.
		/// </summary>
		IStoreSubject this[object userUnique] { get;  }

	}
}
