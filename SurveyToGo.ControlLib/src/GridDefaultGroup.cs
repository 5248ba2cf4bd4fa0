using System;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Groups the rows that hold the same value in the grouping column. The header reads
	/// "column: value", or the Text set on the group.
	/// </summary>
	public class GridDefaultGroup : IGridGroup
	{
		private string mText;
		private object mValue;
		private bool mCollapsed;
		private DataGridViewColumn mColumn;
		private int mItemCount;
		private int mHeight;

		public string Text
		{
			get { return (mText != null) ? mText : DefaultText; }
			set { mText = value; }
		}

		/// <summary>
		/// The header text when no Text was set.
		/// </summary>
		protected virtual string DefaultText
		{
			get
			{
				string value = (mValue == null || mValue == DBNull.Value) ? "(none)" : mValue.ToString();
				return (mColumn != null) ? mColumn.HeaderText + ": " + value : value;
			}
		}

		public object Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		public bool Collapsed
		{
			get { return mCollapsed; }
			set { mCollapsed = value; }
		}

		public DataGridViewColumn Column
		{
			get { return mColumn; }
			set { mColumn = value; }
		}

		public int ItemCount
		{
			get { return mItemCount; }
			set { mItemCount = value; }
		}

		public int Height
		{
			get { return mHeight; }
			set { mHeight = value; }
		}

		/// <summary>
		/// Compares the group's value with a cell value (or with another group's value); 0 means
		/// the value belongs to this group.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			IGridGroup other = obj as IGridGroup;
			return CompareValues(mValue, (other != null) ? other.Value : obj);
		}

		protected static int CompareValues(object inX, object inY)
		{
			bool nullX = (inX == null || inX == DBNull.Value);
			bool nullY = (inY == null || inY == DBNull.Value);
			if (nullX || nullY)
				return nullX.CompareTo(nullY) * -1;
			if (inX.GetType() == inY.GetType() && inX is IComparable)
				return ((IComparable)inX).CompareTo(inY);
			return string.Compare(inX.ToString(), inY.ToString(), StringComparison.CurrentCulture);
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
