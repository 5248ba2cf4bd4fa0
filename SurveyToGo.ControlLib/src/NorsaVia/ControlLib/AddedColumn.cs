/*
 * Holds the description of one extra column, made of a name, a display caption, a value type and
 * an initial value, as four plain read-write properties with no checks, so any of them may be
 * null.
 */
using System;
using System.Windows.Forms;

namespace NorsaVia.ControlLib
{
    public class AddedColumn
    {
        #region Private Fields

        private string mColumnName;
        private string mCaption;
        private Type mColumnType;
        private object mInitValue;
        #endregion

        #region Public Properties

        public string ColumnName
        {
            set { mColumnName = value; }
            get { return mColumnName; }
        }

        public string Caption
        {
            set { mCaption = value; }
            get { return mCaption; }
        }

        public Type ColumnType
        {
            set { mColumnType = value; }
            get { return mColumnType; }
        }

        public object InitValue
        {
            set { mInitValue = value; }
            get { return mInitValue; }
        }

        /// <summary>
        /// Copies each argument straight into its field; nothing is validated, and every value can
        /// still be replaced later through its property.
        /// </summary>
        public AddedColumn(string inColumnName, string inColumnCaption, Type inColumnType, object inInitValue)
        {
            mColumnName = inColumnName;
            mCaption = inColumnCaption;
            mColumnType = inColumnType;
            mInitValue = inInitValue;
        }


        #endregion
    }
}
