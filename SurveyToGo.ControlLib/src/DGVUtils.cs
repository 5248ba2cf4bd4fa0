/*
 * Rebuilds a DataGridView's columns from a DataTable's schema and then binds the table.
 * CreateGridViewColumn chooses a column class from each DataColumn's type. BindAndCreateColumns
 * copies the caption, name and read-only flag onto each column before adding it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorbenix.GenericLib;

namespace SurveyToGo.ControlLib
{
	
	public class DGVUtils
	{
		public static void BindAndCreateColumns(DataGridView ioView, DataTable inTable)
		{
			ioView.Columns.Clear();
			// The grid is unbound while its columns are rebuilt and bound again afterwards. A null
			// table leaves the grid with no columns and no data source.
			ioView.DataSource = null;
			if (inTable != null)
			{
                DataGridViewColumn aColumn;
				foreach (DataColumn aCol in inTable.Columns)
				{
                    aColumn = CreateGridViewColumn(aCol);
					aColumn.HeaderText = aCol.Caption;
					aColumn.Name = aCol.ColumnName;
					aColumn.ReadOnly = aCol.ReadOnly;
					ioView.Columns.Add(aColumn);
				}                
			}
			ioView.DataSource = inTable;

		}

		/// <summary>
		/// Maps column types as follows: Color to ColorPickerColumn, bool to a check box, any enum
		/// to a combo box listing every value, Image to an image column, and anything else to a
		/// text box. DataPropertyName ties each cell to the table column of the same name.
		/// </summary>
		public static DataGridViewColumn CreateGridViewColumn(DataColumn inCol)
		{
            DataGridViewColumn aColumn = null;
			if (inCol.DataType == typeof(Color))
            {
                aColumn = new ColorPickerColumn();
            }
            else if (inCol.DataType == typeof(bool))
            {
                aColumn = new DataGridViewCheckBoxColumn();
            }
            else if (inCol.DataType.BaseType == typeof(Enum))
			{
				aColumn = new DataGridViewComboBoxColumn();
				List<ObjectString<object>> aList = new List<ObjectString<object>>();
				foreach (object aItem in Enum.GetValues(inCol.DataType))
				{
					// Each item keeps the enum value itself, matching the values held in the cells.
					aList.Add(new ObjectString<object>(aItem,aItem.ToString()));
				}
				((DataGridViewComboBoxColumn)aColumn).DataSource = aList.ToArray();
                ((DataGridViewComboBoxColumn)aColumn).DisplayMember = "String";
                ((DataGridViewComboBoxColumn)aColumn).ValueMember = "Value";
			}
            else if (inCol.DataType == typeof(System.Drawing.Image))
            {
                aColumn = new DataGridViewImageColumn();
            }
            else
            {
                aColumn = new DataGridViewTextBoxColumn();
            }
            aColumn.Name = inCol.ColumnName;
            aColumn.DataPropertyName = inCol.ColumnName;
            return aColumn;
		}
	}

}
