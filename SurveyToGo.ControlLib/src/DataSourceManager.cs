using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Reads a data source once into rows of values, which can then be sorted and shown in groups.
	/// The source is a list or list source (a DataTable, a DataSet with a table name, ...) or a
	/// DataGridView, whose own rows (group header rows left out) are then the data.
	/// </summary>
	public class DataSourceManager
	{
		private object mDataSource;
		private List<string> mColumns = new List<string>();
		private List<DataSourceRow> mRows = new List<DataSourceRow>();

		public DataSourceManager(object inDataSource, string inDataMember)
		{
			mDataSource = inDataSource;

			DataGridView grid = inDataSource as DataGridView;
			if (grid != null)
				ReadGrid(grid);
			else
				ReadList(inDataSource, inDataMember);
		}

		private void ReadGrid(DataGridView inGrid)
		{
			foreach (DataGridViewColumn column in inGrid.Columns)
				mColumns.Add(column.Name);

			foreach (DataGridViewRow row in inGrid.Rows)
			{
				GroupGridRow groupRow = row as GroupGridRow;
				if (row.IsNewRow || (groupRow != null && groupRow.IsGroupRow))
					continue;
				object[] values = new object[mColumns.Count];
				for (int i = 0; i < values.Length; i++)
				{
					object value = row.Cells[i].Value;
					values[i] = (value == null) ? DBNull.Value : value;
				}
				mRows.Add(new DataSourceRow(row, values));
			}
		}

		private void ReadList(object inDataSource, string inDataMember)
		{
			object list = inDataSource;
			DataSet dataSet = list as DataSet;
			if (dataSet != null)
				list = string.IsNullOrEmpty(inDataMember) ? (dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null) : dataSet.Tables[inDataMember];
			if (list is IListSource)
				list = ((IListSource)list).GetList();

			IEnumerable items = list as IEnumerable;
			if (items == null)
				return;

			PropertyDescriptorCollection properties = null;
			if (list is ITypedList)
			{
				properties = ((ITypedList)list).GetItemProperties(null);
			}
			else
			{
				foreach (object item in items)
				{
					properties = TypeDescriptor.GetProperties(item);
					break;
				}
			}
			if (properties == null)
				return;

			foreach (PropertyDescriptor property in properties)
				mColumns.Add(property.Name);

			foreach (object item in items)
			{
				object[] values = new object[properties.Count];
				for (int i = 0; i < values.Length; i++)
				{
					object value = properties[i].GetValue(item);
					values[i] = (value == null) ? DBNull.Value : value;
				}
				DataRowView rowView = item as DataRowView;
				mRows.Add(new DataSourceRow((rowView != null) ? rowView.Row : item, values));
			}
		}

		public object DataSource
		{
			get { return mDataSource; }
		}

		public List<string> Columns
		{
			get { return mColumns; }
		}

		public List<DataSourceRow> Rows
		{
			get { return mRows; }
		}

		/// <summary>
		/// Sorts the rows; the comparer is given the rows' bound items. Rows that compare equal
		/// keep their order.
		/// </summary>
		public void Sort(IComparer inComparer)
		{
			Dictionary<DataSourceRow, int> position = new Dictionary<DataSourceRow, int>();
			for (int i = 0; i < mRows.Count; i++)
				position[mRows[i]] = i;

			List<DataSourceRow> sorted = new List<DataSourceRow>(mRows);
			Comparison<DataSourceRow> comparison = delegate(DataSourceRow inX, DataSourceRow inY)
			{
				int result = inComparer.Compare(inX.BoundItem, inY.BoundItem);
				return (result != 0) ? result : position[inX].CompareTo(position[inY]);
			};
			sorted.Sort(comparison);
			mRows = sorted;
		}
	}
}
