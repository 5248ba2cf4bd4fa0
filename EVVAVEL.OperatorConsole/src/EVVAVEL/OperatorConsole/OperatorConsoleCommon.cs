using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// This class holds generic type and simple type column
    /// </summary>
    public abstract class BaseGridColumn<T> where T: IComparable
    {
        #region Private members

        /// <summary>
        /// The column type
        /// </summary>
        private T mColumnType;

        /// <summary>
        /// The column localized name
        /// </summary>
        private string mColumnName;

        /// <summary>
        /// The column order
        /// </summary>
        private int mOrder;

        /// <summary>
        /// Whether it is visible
        /// </summary>
        private bool mVisible;

        /// <summary>
        /// For more advanced usages, a column can be string
        /// </summary>
        private bool mNonTyped;

        /// <summary>
        /// In the case of mNonTyped, this holds the value at serialization time
        /// </summary>
        private string mCustomType;

        #endregion


        #region Abstract methods

        /// <summary>
        /// Copies the object, using the concrete implementation type
        /// </summary>
        protected abstract BaseGridColumn<T> Copy();

        #endregion
        #region Ctors

        /// <summary>
        /// Defalt ctor
        /// </summary>
        public BaseGridColumn()
        {

        }
        
        /// <summary>
        /// Clones/Copies from an existing object
        /// </summary>
        /// <param name="inSource">The source to copy from</param>
        public BaseGridColumn(BaseGridColumn<T> inSource)
        {
            // Every field is copied, including the private non-typed data, so Copy() gives an
            // independent column.
            mColumnName = inSource.mColumnName;
            mCustomType = inSource.CustomType;
            mColumnType = inSource.ColumnType;
            mVisible = inSource.Visible;
            mOrder = inSource.Order;
            mNonTyped = inSource.mNonTyped;
        }

        /// <summary>
        /// Overloaded ctor that do not nclude a name
        /// </summary>
        public BaseGridColumn(T inType, int inOrder)
            : this(inType, null, inOrder)
        {

        }

        /// <summary>
        /// Overloaded ctor with a custom column names
        /// </summary>
        public BaseGridColumn(T inType, string inName, int inOrder)
        {
            mColumnType = inType;
            // A null or empty name falls back to the type's ToString, so ColumnName is never null
            // for columns made this way.
            mColumnName = string.IsNullOrEmpty(inName) ? inType.ToString() : inName;
            mOrder = inOrder;
            // Columns built from a type start visible; the copy constructor keeps the source's
            // visibility instead.
            mVisible = true;
        }

        #endregion

        /// <summary>
        /// Returns the column value to use, this function returns a string value (such as the class name or the type string).
        /// It enables the column manager to work with non typed columns as well
        /// </summary>
        public string ColumnValueToUse
        {
            get
            {
                // Non-typed columns are identified by CustomType rather than by the enum value.
                if (!mNonTyped)
                    return mColumnType.ToString();
                else
                    return CustomType;
            }
        }

        /// <summary>
        /// Determines by the column type 
        /// </summary>
        /// <param name="obj">A column type to compare with</param>
        /// <returns>Whether the have the same column type</returns>
        public override bool Equals(object obj)
        {
            // Comparing a column with a bare T value matches on column type. Any other object
            // falls back to reference equality, and GetHashCode is not overridden to match.
            if (obj is T)
                return mColumnType.CompareTo(obj) == 0;

            return base.Equals(obj);
        }

        /// <summary>
        /// Where in mode mode this object is non typed, it contains the type
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string CustomType
        {
            get { return mCustomType; }
            set { mCustomType = value; }
        }

        /// <summary>
        /// Indicates whether it a custom object row
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool NonTyped
        {
            get { return mNonTyped; }
            set { mNonTyped = value; }
        }

        /// <summary>
        /// Returns whether this column is visible to the user
        /// </summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }
        
        /// <summary>
        /// Returns the column as a string
        /// </summary>
        public override string ToString()
        {
            // Order is shown counting from 1, while the stored value counts from 0.
            return string.Format("Type: {0} Name: {1} Order: {2} Visible:{3}",
                mColumnType, mColumnName, mOrder + 1, mVisible);
        }

        /// <summary>
        /// The name of the column as it will display to the user
        /// </summary>
        public string ColumnName
        {
            get { return mColumnName; }
            set { mColumnName = value; }
        }

        /// <summary>
        /// The column enum type
        /// </summary>
        public T ColumnType
        {
            get { return mColumnType; }
            set { mColumnType = value; }
        }
        
        /// <summary>
        /// The column order
        /// </summary>
        public int Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }

        /// <summary>
        /// Filters a list of columns by visibility attribute
        /// </summary>
        /// <param name="inList">The original array</param>
        /// <returns>An object array</returns>
        public static BaseGridColumn<T>[] FilterVisible(BaseGridColumn<T>[] inList)
        {
            List<BaseGridColumn<T>> res = new List<BaseGridColumn<T>>();

            foreach (BaseGridColumn<T> col in inList)
            {
                if (col.Visible)
                {
                    res.Add(col);
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Expands a given array by a different one, removing duplications
        /// </summary>
        /// <param name="inColumns">The list of columns to aspand</param>
        /// <param name="inColumnsToAdd">The list of columns to expand it to</param>
        public static BaseGridColumn<T>[] ExpandTo(BaseGridColumn<T>[] inColumns, BaseGridColumn<T>[] inColumnsToAdd)
        {
            List<BaseGridColumn<T>> res = new List<BaseGridColumn<T>>(inColumns);
            BaseGridColumn<T> tempCol;

            foreach (BaseGridColumn<T> col in inColumnsToAdd)
            {
                // A match on typed-ness and on column type (or custom type for non-typed columns)
                // means that column is already present; only columns not yet in inColumns are
                // added.
                if (!ContainsColumn(inColumns, col)) //a new column
                {
                    // Copy keeps the column's visibility, so added columns come through visible or
                    // hidden as they were in inColumnsToAdd.
                    tempCol = col.Copy();
                    // Each appended copy gets the next position after the current list, so the
                    // order stays continuous after the saved columns, e.g. a saved list of 5 gives
                    // the first new column order 5.
                    tempCol.Order = res.Count;
                    res.Add(tempCol);
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Whether the list already holds a column of the same kind as the given one
        /// </summary>
        private static bool ContainsColumn(BaseGridColumn<T>[] inColumns, BaseGridColumn<T> inCol)
        {
            foreach (BaseGridColumn<T> existing in inColumns)
            {
                if (existing == null || existing.NonTyped != inCol.NonTyped)
                    continue;
                if (inCol.NonTyped ? existing.CustomType == inCol.CustomType : existing.ColumnType.CompareTo(inCol.ColumnType) == 0)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// The typed object implementation
    /// </summary>
    public class OpGridColumn : BaseGridColumn<eOpGridColumnType>
    {
        #region Ctor

        /// <summary>
        /// Default ctor
        /// </summary>
        public OpGridColumn()
        {

        }

        /// <summary>
        /// Copies
        /// </summary>
        public OpGridColumn(OpGridColumn inSource) : base(inSource)
        {

        }

        /// <summary>
        /// Overloaded ctor, that does not need a sepcial name
        /// </summary>
        public OpGridColumn(eOpGridColumnType inType, int inOrder) : this(inType, null, inOrder)
        {
        }

        /// <summary>
        /// Overoladed ctor with a special name
        /// </summary>
        public OpGridColumn(eOpGridColumnType inType, string inName, int inOrder)
            : base(inType, inName, inOrder)
        {
        }


        #endregion

        /// <summary>
        /// Filter visible columns, strongly typed
        /// </summary>
        public static OpGridColumn[] FilterVisible(OpGridColumn[] inList)
        {
            BaseGridColumn<eOpGridColumnType>[] res = BaseGridColumn<eOpGridColumnType>.FilterVisible(inList);
            // The base method returns base-typed arrays, so they are converted back to
            // OpGridColumn; every element is an OpGridColumn because inputs and Copy() produce
            // only that type.
            return StaticUtils.ConvertArray<BaseGridColumn<eOpGridColumnType>, OpGridColumn>(res);
        }

        /// <summary>
        /// Expands columns list, strongly typed
        /// </summary>
        public static OpGridColumn[] ExpandTo(OpGridColumn[] inColumns, OpGridColumn[] inColumnsToAdd)
        {
            BaseGridColumn<eOpGridColumnType>[] res = BaseGridColumn<eOpGridColumnType>.ExpandTo(inColumns, inColumnsToAdd);
            return StaticUtils.ConvertArray<BaseGridColumn<eOpGridColumnType>, OpGridColumn>(res);
        }

        /// <summary>
        /// Copies the object (implements BaseGridColumn[T])
        /// </summary>
        protected override BaseGridColumn<eOpGridColumnType> Copy()
        {
            // Overriding Copy ensures ExpandTo produces OpGridColumn instances, which the array
            // conversion above relies on.
            return new OpGridColumn(this);
        }
    }  
}
