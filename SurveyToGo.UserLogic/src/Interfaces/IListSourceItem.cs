/*
 * A list entry with settable Text and Value; ListSourceImpl stores these in STGListItem fields.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IListSourceItem
	{
		string Text { get;set;}
		string Value { get;set;}
	}
}
