/*
 * Read-only table access by row and column index or name; TableImpl wraps a DataTable.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ITable
	{
		int RowCount { get;}
		int ColumnCount { get;}

		string GetColumnName(int inColumnIdx);
		int GetColumnIndex(string inColumnName);

		ITableRow this[int idx] {get;}
	}
}
