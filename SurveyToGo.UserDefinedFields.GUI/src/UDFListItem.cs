/*
 * Shows one field descriptor and its value as a list view row, rebuilding every column through
 * BuildItem when the descriptor or value changes. SetValue marks the row dirty so its value shows
 * red until Commit clears the mark, and Compare lets a sorter order rows by the text of one
 * column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.UserDefinedFields.GUI
{
	#region UDFListItem Class

	/// <summary>
	/// A list view row that shows a field descriptor and its value.
	/// </summary>
	public class UDFListItem: ListViewItem
	{
		#region Private Members
		private UDFDescriptor mDescriptor;
		private UDFValue mValue;
		/// <summary>
		/// True between SetValue and Commit; BuildItem reads it only to color the value column.
		/// </summary>
		private bool mDirty;

		#endregion

		#region Constructors

		/// <summary>
		/// Using this one doesn't set the value for this object.
		/// </summary>
		public UDFListItem(UDFDescriptor inDescriptor): this(inDescriptor, null)
		{
		}

		/// <summary>
		/// This constructor will build the item's columns.
		/// </summary>
		public UDFListItem(UDFDescriptor inDescriptor, UDFValue inUDFValue)
		{
			mDescriptor	= inDescriptor;
			mValue			= inUDFValue;

			BuildItem();
		}

		#endregion

		#region Properties

		public UDFDescriptor Descriptor
		{
			get
			{
				return mDescriptor;
			}
			set
			{
				// Rebuilds only when a different reference is assigned.
				if (mDescriptor != value)
				{
					mDescriptor = value;
					BuildItem();
				}
			}
		}

		public UDFValue Value
		{
			get
			{
				return mValue;
			}
			set
			{
				if (mValue != value)
				{
					mValue = value;
					BuildItem();
				}
			}
		}

		#endregion

		#region Public Methods
		public void BuildItem()
		{
			SubItems.Clear();
			// Needed so the value column's own ForeColor takes effect.
			UseItemStyleForSubItems = false;

			this.Text = mDescriptor.Name;

			SubItems.Add(mDescriptor.FieldType.ToString());
			SubItems.Add(mDescriptor.ValueType.ToString());
			SubItems.Add(mDescriptor.Nullable.ToString());
			SubItems.Add(mDescriptor.Scope.ToString());

			SubItems.Add(mValue != null ? mValue.ToString() : "[no value]");
			// Gray when there is no value, red while dirty, black otherwise.
			SubItems[SubItems.Count-1].ForeColor = mValue != null ? (mDirty ? Color.Red : Color.Black) : Color.Gray;
		}

		public void SetValue(UDFValueCollection inValuesCollection, object inValue)
		{
			if (mValue == null)
			{
				// A row built without a value gets one from the collection on its first edit.
				mValue = inValuesCollection.AddNew(mDescriptor);
			}

			mValue.SetValue(inValue);

			mDirty = true;
			BuildItem();
		}

		public void Commit()
		{
			if (mDirty)
			{
				mDirty = false;
				BuildItem();
			}
		}

		/// <summary>
		/// Columns run from 0 (name) to 5 (value). The comparison is by text, so numbers sort as
		/// strings: "10" comes before "9".
		/// </summary>
		public int Compare(UDFListItem inCompareTo, int inColIdx)
		{
			return SubItems[inColIdx].Text.CompareTo(inCompareTo.SubItems[inColIdx].Text);
		} 
		#endregion
	}
	#endregion
}
