/*
 * An enumerable, indexable list of text/value items; ListSourceImpl implements it, and its Add
 * returns the new item's zero-based position.
 */
using System.Collections;

namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IListSource : IEnumerable
	{
		int Count { get;}

		int Add(string inText, string inValue);
		int Add(IListSourceItem inItem);
		IListSourceItem CreateItem();
		void Clear();
		void RemoveAt(int inIdx);

		IListSourceItem this[int inIdx] {get;}
	}
}
