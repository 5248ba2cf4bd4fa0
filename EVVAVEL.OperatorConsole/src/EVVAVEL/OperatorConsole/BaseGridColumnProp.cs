/*
 * Wraps a grid column of type T so a property-grid style editor can show and edit it. ColumnName,
 * ColumnType and Order read and write straight through to the wrapped column, while Checked lives
 * only in this wrapper. Only ColumnName is browsable and is the default property; the rest are
 * hidden from such editors. Instances sort by the wrapped column's Order and display as the column
 * type's text.
 */
using System;
using System.ComponentModel;

namespace EVVAVEL.OperatorConsole
{
    [DefaultProperty("ColumnName")]
    public class BaseGridColumnProp<T, E> : IComparable where T : BaseGridColumn<E> where E : IComparable
    {
        private T mOpGridColumn;
        private bool mChecked;

        public BaseGridColumnProp(T inOpGridColumn, bool inChecked)
        {
            mOpGridColumn = inOpGridColumn;
            mChecked = inChecked;
        }

        [Description("Indicates the name to display on the grid.")]
        public string ColumnName
        {
            get
            {
                return mOpGridColumn.ColumnName;
            }

            set
            {
                mOpGridColumn.ColumnName = value;
            }
        }


        [Browsable(false)]
        public E ColumnType
        {
            get
            {
                return mOpGridColumn.ColumnType;
            }

            set
            {
                mOpGridColumn.ColumnType = value;
            }
        }

        [Browsable(false)]
        public int Order
        {
            get
            {
                return mOpGridColumn.Order;
            }

            set
            {
                mOpGridColumn.Order = value;
            }
        }

        [Browsable(false)]
        public T Item
        {
            get
            {
                return mOpGridColumn;
            }
        }

        [Browsable(false)]
        public bool Checked
        {
            get
            {
                return mChecked;
            }

            set
            {
                mChecked = value;
            }
        }

        public override string ToString()
        {
            // The display text is the column type, not the column name.
            return ColumnType.ToString();
        }

        /// <summary>
        /// Sorts ascending by Order: for Orders 3 and 5 the result is 3 - 5 = -2, so this one comes
        /// first. Any other object, null included, yields -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            int lRes = -1;

            if (obj is BaseGridColumnProp<T, E>)
            {
                lRes = Order - ((BaseGridColumnProp<T, E>)obj).Order;
            }

            return lRes;
        }
    }
}
