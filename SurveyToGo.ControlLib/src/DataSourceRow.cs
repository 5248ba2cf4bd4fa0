using System;
using System.Collections;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// One item of a grid's data source: its column values, in column order, and the item itself.
	/// Enumerating it gives the values.
	/// </summary>
	public class DataSourceRow : IEnumerable
	{
		private object mBoundItem;
		private object[] mValues;

		public DataSourceRow(object inBoundItem, object[] inValues)
		{
			mBoundItem = inBoundItem;
			mValues = inValues;
		}

		public object this[int inColumnIdx]
		{
			get { return mValues[inColumnIdx]; }
		}

		/// <summary>
		/// The data item the row came from: a DataRow for table data, a grid row for a grid.
		/// </summary>
		public object BoundItem
		{
			get { return mBoundItem; }
		}

		public IEnumerator GetEnumerator()
		{
			return mValues.GetEnumerator();
		}
	}
}
