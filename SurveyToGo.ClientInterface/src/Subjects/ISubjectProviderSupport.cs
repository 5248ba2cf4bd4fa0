/*
 * Declares subject store providers, their configured instances, and a collection type for each. A
 * provider lists its parameter names along with its name, company and version. An instance of a
 * provider carries its own parameter values, a name, a description and an int ID. The instance
 * hands out the sub-stores that hold subjects.
 */
using System;
using System.Collections;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Subjects
{
	public interface ISubjectStoreProviderInstances : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISubjectStoreProviderInstance this[int idx] { get; }
	}
	
	public interface ISubjectStoreProviders : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ISubjectStoreProvider this[int idx] { get; }
	}
	
	public interface ISubjectStoreProvider
	{
		String Name { get; }
		String Company { get; }
		String Version { get; }
		String[] Parameters { get; }
	}

	public interface ISubjectStoreProviderInstance
	{
		ISubjectStoreProvider StoreProvider { get; }
		String Name { get; }
		String Description { get; }
		int ID { get; }
		
		ISubjectStores GetSubStores();
		
		String[] ParameterValues { get; }
	}
}
