/*
 * Builds a DataGridView's columns from a DataTable's schema and then binds the table. Each
 * column's editor is chosen from the DataColumn's data type: check box for bool, color picker for
 * Color, combo box for enums, image column for Image, and text box otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using Lorbenix.GenericLib;

namespace SurveyToGo.ControlLib
{
    public class DGVUtils
    {
        public static void BindAndCreateColumns(DataGridView ioView, DataTable inTable)
        {
            ioView.Columns.Clear();
            // With the grid unbound, the columns built below are in place before the table is
            // attached. A null table leaves the grid empty and unbound.
            ioView.DataSource = null;
            if (inTable != null)
            {
               foreach (DataColumn item in inTable.Columns)
                {
                    DataGridViewColumn col = CreateGridViewColumn(item);
                    col.HeaderText = item.Caption;
                    col.Name = item.ColumnName;
                    col.ReadOnly = item.ReadOnly;
                    ioView.Columns.Add(col);
                }
            }
            // Each built column's DataPropertyName matches a table column name, so binding fills
            // the prepared columns.
            ioView.DataSource = inTable;
        }

        public static DataGridViewColumn CreateGridViewColumn(DataColumn inCol)
        {
            DataGridViewColumn retVal = null;
            if (inCol.DataType == typeof(bool))
                retVal = new DataGridViewCheckBoxColumn();
            else if (inCol.DataType == typeof(Color))
                retVal = new ColorPickerColumn();
            else if (inCol.DataType.BaseType == typeof(Enum))
            {
                retVal = new DataGridViewComboBoxColumn();
                List<ObjectString<int>> enums = new List<ObjectString<int>>();
                foreach (Enum item in Enum.GetValues(inCol.DataType))
                {
                    // The unboxing cast works only for enums whose underlying type is int. For
                    // example, an enum with A=0 and B=1 yields the items (0,"A") and (1,"B"). The
                    // combo shows each String and stores its Value in the cell.
                    enums.Add(new ObjectString<int>((int)(object)item, item.ToString()));
                }

                ((DataGridViewComboBoxColumn)retVal).DataSource = enums.ToArray();
                ((DataGridViewComboBoxColumn)retVal).DisplayMember = "String";
                ((DataGridViewComboBoxColumn)retVal).ValueMember = "Value";
            }
            else if (inCol.DataType == typeof(Image))
                retVal = new DataGridViewImageColumn();
            else
                retVal = new DataGridViewTextBoxColumn();
            retVal.Name = inCol.ColumnName;
            // Sharing the name ties the grid column to the table column of the same name.
            retVal.DataPropertyName = inCol.ColumnName;
            return retVal;
        }
    }
}
