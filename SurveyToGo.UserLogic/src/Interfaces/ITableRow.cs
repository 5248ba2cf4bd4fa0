/*
 * Row fields as DVar by column index or name; TableRowImpl returns an empty DVar on failure.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ITableRow
	{
		DVar this[int inIdx] {get;}
		DVar this[string inName] {get;}
	}
}
