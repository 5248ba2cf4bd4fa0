/*
 * Builds DataGridView columns from a DataTable's schema, choosing a column type from each
 * DataColumn's data type, and then binds the table. BindAndCreateColumns makes one column per
 * DataColumn through CreateGridViewColumn and copies its caption and read-only flag. The columns
 * exist before DataSource is assigned, so the binding meets columns already tied to the data by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Lorbenix.GenericLib;

namespace SurveyToGo.ControlLib
{
	public class DGVUtils
	{
		public static void BindAndCreateColumns(DataGridView ioView, DataTable inTable)
		{
			// A null inTable leaves the grid with no columns and no data source.
			ioView.Columns.Clear();
			ioView.DataSource = null;
			if (inTable != null)
			{
				DataGridViewColumn col;
				foreach (DataColumn item in inTable.Columns)
				{
					col = CreateGridViewColumn(item);
					col.HeaderText = item.Caption;
					col.Name = item.ColumnName;
					col.ReadOnly = item.ReadOnly;
					ioView.Columns.Add(col);
				}
			}
			ioView.DataSource = inTable;
		}

		/// <summary>
		/// Maps the data type to a column kind: bool gives a check box, Color gives
		/// ColorPickerColumn, any enum gives a combo box, Image gives an image column, and any
		/// other type gives a text column.
		/// </summary>
		public static DataGridViewColumn CreateGridViewColumn(DataColumn inCol)
		{
			DataGridViewColumn dgvCol = null;
			// Add a CheckBox column to the DataGridView.
			if (inCol.DataType == typeof(bool))
			{
				dgvCol = new DataGridViewCheckBoxColumn();
			}
			else if (inCol.DataType == typeof(System.Drawing.Color))
			{
				dgvCol = new ColorPickerColumn();
			}
			else if (inCol.DataType.BaseType == typeof(System.Enum))
			{
				// For an enum with members A and B, the list holds two items shown as "A" and "B".
				dgvCol = new DataGridViewComboBoxColumn();
				List<ObjectString<object>> items = new List<ObjectString<object>>();

				foreach (object item in Enum.GetValues(inCol.DataType))
				{
					// Each item keeps the enum value itself, matching the values held in the cells.
					items.Add(new ObjectString<object>(item, item.ToString()));
				}
				((DataGridViewComboBoxColumn)dgvCol).DataSource = items.ToArray();
				((DataGridViewComboBoxColumn)dgvCol).DisplayMember = "String";
				((DataGridViewComboBoxColumn)dgvCol).ValueMember = "Value";
			}
			else if (inCol.DataType == typeof(System.Drawing.Image))
			{
				dgvCol = new DataGridViewImageColumn();
			}
			else
			{
				dgvCol = new DataGridViewTextBoxColumn();
			}
			dgvCol.Name = inCol.ColumnName;
			// DataPropertyName equal to the column name is what links each cell to the table
			// column during binding.
			dgvCol.DataPropertyName = inCol.ColumnName;
			return dgvCol;
		}
	}
}
