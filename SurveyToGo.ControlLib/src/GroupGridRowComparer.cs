using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Compares rows of a grouped grid by one column: grid rows by their data (or their cells),
	/// data rows by their field. Empty values come first when ascending and last when
	/// descending.
	/// </summary>
	public class GroupGridRowComparer : IComparer
	{
		private int mColumnIdx;
		private ListSortDirection mDirection;

		public GroupGridRowComparer(int inColumnIdx, ListSortDirection inDirection)
		{
			mColumnIdx = inColumnIdx;
			mDirection = inDirection;
		}

		private object GetValue(object inRow)
		{
			object value = inRow;
			GroupGridRow groupRow = inRow as GroupGridRow;
			if (groupRow != null && groupRow.DataRow != null)
				value = groupRow.DataRow[mColumnIdx];
			else if (inRow is DataGridViewRow)
				value = ((DataGridViewRow)inRow).Cells[mColumnIdx].Value;
			else if (inRow is DataSourceRow)
				value = ((DataSourceRow)inRow)[mColumnIdx];
			else if (inRow is DataRow)
				value = ((DataRow)inRow)[mColumnIdx];
			return value;
		}

		public int Compare(object x, object y)
		{
			object valueX = GetValue(x);
			object valueY = GetValue(y);
			bool nullX = (valueX == null || valueX == DBNull.Value);
			bool nullY = (valueY == null || valueY == DBNull.Value);

			int result;
			if (nullX || nullY)
				result = nullX.CompareTo(nullY) * -1;
			else if (valueX.GetType() == valueY.GetType() && valueX is IComparable)
				result = ((IComparable)valueX).CompareTo(valueY);
			else
				result = string.Compare(valueX.ToString(), valueY.ToString(), StringComparison.CurrentCulture);

			return (mDirection == ListSortDirection.Ascending) ? result : -result;
		}
	}
}
