using System;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A row of an EditableListView. Values holds one value per part (column); the cells show
	/// each value as its part formats it, or the part's DefaultText when the value is null.
	/// </summary>
	public class EditableListViewItem : ListViewItem
	{
		private object[] mValues;
		private bool mDeletable = true;
		private bool mMasked;

		/// <summary>
		/// A row with every cell at its part's default value and text.
		/// </summary>
		public EditableListViewItem(EditableListViewPart[] inParts)
		{
			mValues = new object[inParts.Length];
			for (int i = 0; i < inParts.Length; i++)
			{
				if (i > 0)
					SubItems.Add(string.Empty);
				mValues[i] = inParts[i].DefaultValue;
				SetText(inParts[i].DefaultText, i);
			}
		}

		public object[] Values
		{
			get { return mValues; }
		}

		/// <summary>
		/// Whether the user may delete this row.
		/// </summary>
		public bool Deletable
		{
			get { return mDeletable; }
			set { mDeletable = value; }
		}

		/// <summary>
		/// A masked row can be edited only in the columns whose part is MaskedEditable.
		/// </summary>
		public bool Masked
		{
			get { return mMasked; }
			set { mMasked = value; }
		}

		/// <summary>
		/// Sets the text shown in column inSubItem; the value is left as it is.
		/// </summary>
		public void SetText(string inText, int inSubItem)
		{
			SubItems[inSubItem].Text = inText;
		}

		/// <summary>
		/// Sets all values at once and shows them as the parts format them.
		/// </summary>
		public void SetValues(EditableListViewPart[] inParts, object[] inValues)
		{
			for (int i = 0; i < mValues.Length && i < inValues.Length; i++)
			{
				mValues[i] = inValues[i];
				SetText((inValues[i] == null) ? inParts[i].DefaultText : inParts[i].GetTextFromValue(inValues[i]), i);
			}
		}
	}
}
