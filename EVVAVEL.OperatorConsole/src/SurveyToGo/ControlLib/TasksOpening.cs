using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// The grid of locations a new task batch opens tasks at: each row of the table handed to SetData,
	/// with a check box to pick the location and the number of visits (tasks) to open there.
	/// </summary>
	public class TasksOpening : DataGridView
	{
		private const string kSelectColumn = "__Select";
		private const string kVisitsColumn = "__Visits";

		private SurveyToGo.ClientAPI.APIProvider mProv;
		private DataTable mTable;
		private bool mUseExtandedCaptionFormat;

		public TasksOpening()
		{
			AutoGenerateColumns = false;
		}

		/// <summary>Headers show the column's caption with its name beside it.</summary>
		public bool UseExtandedCaptionFormat
		{
			get { return mUseExtandedCaptionFormat; }
			set { mUseExtandedCaptionFormat = value; }
		}

		public void Init(SurveyToGo.ClientAPI.APIProvider inProv)
		{
			mProv = inProv;
		}

		/// <summary>Shows the table's rows; inSelectAll checks every row at once.</summary>
		public void SetData(DataTable inTable, bool inSelectAll)
		{
			mTable = inTable;
			Rows.Clear();
			Columns.Clear();
			DataGridViewCheckBoxColumn sel = new DataGridViewCheckBoxColumn();
			sel.Name = kSelectColumn;
			sel.HeaderText = "Select";
			Columns.Add(sel);
			DataGridViewTextBoxColumn visits = new DataGridViewTextBoxColumn();
			visits.Name = kVisitsColumn;
			visits.HeaderText = "Visits";
			visits.ValueType = typeof(int);
			Columns.Add(visits);
			foreach (DataColumn col in inTable.Columns)
			{
				DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
				c.Name = col.ColumnName;
				c.HeaderText = (mUseExtandedCaptionFormat && col.Caption != col.ColumnName)
					? col.Caption + " (" + col.ColumnName + ")" : col.Caption;
				c.ReadOnly = true;
				Columns.Add(c);
			}
			foreach (DataRow row in inTable.Rows)
			{
				object[] values = new object[inTable.Columns.Count + 2];
				values[0] = inSelectAll;
				values[1] = 1;
				Array.Copy(row.ItemArray, 0, values, 2, inTable.Columns.Count);
				int idx = Rows.Add(values);
				Rows[idx].Tag = row;
			}
		}

		/// <summary>The rows of the table whose check box is checked.</summary>
		public DataRow[] GetSelectedRows()
		{
			EndEdit();
			List<DataRow> res = new List<DataRow>();
			foreach (DataGridViewRow r in Rows)
			{
				if (r.Tag is DataRow && Convert.ToBoolean(r.Cells[kSelectColumn].Value ?? false))
				{
					res.Add((DataRow)r.Tag);
				}
			}
			return res.ToArray();
		}

		/// <summary>The number of visits asked for at the row's location (0 when not a number).</summary>
		public int GetNumOfVisits(DataRow inRow)
		{
			foreach (DataGridViewRow r in Rows)
			{
				if (r.Tag == inRow)
				{
					int n;
					object v = r.Cells[kVisitsColumn].Value;
					return (v != null && int.TryParse(v.ToString(), out n) && n > 0) ? n : 0;
				}
			}
			return 0;
		}
	}
}
