using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Text box that lists, in a list box given by the caller, the items whose text starts with
	/// what was typed. Picking a list entry, or typing an item's full text, selects that item and
	/// raises IndexChanged; typing text that matches no item raises it with Idx -1.
	/// </summary>
	public class AutoCompleteTextBox : TextBox
	{
		public class AutoCompleteEventArgs : EventArgs
		{
			private int mIdx;
			private AutoCompleListItem mItem;

			public AutoCompleteEventArgs(int inIdx, AutoCompleListItem inItem)
			{
				mIdx = inIdx;
				mItem = inItem;
			}

			/// <summary>
			/// Index of the selected item in the item array, or -1.
			/// </summary>
			public int Idx
			{
				get { return mIdx; }
			}

			public AutoCompleListItem Item
			{
				get { return mItem; }
			}
		}

		public delegate void IndexChangedHandler(object sender, AutoCompleteEventArgs inArgs);

		public event IndexChangedHandler IndexChanged;

		/// <summary>
		/// With PartialList on, a match list longer than this shows only PartialListText.
		/// </summary>
		private const int kPartialListMax = 50;

		private AutoCompleListItem[] mItems = new AutoCompleListItem[0];
		private ListBox mList;
		private bool mCaseSensitive;
		private bool mPartialList;
		private string mPartialListText = string.Empty;
		private int mSelectedIdx = -1;
		private bool mUpdating;

		public bool PartialList
		{
			get { return mPartialList; }
			set
			{
				mPartialList = value;
				FillList();
			}
		}

		/// <summary>
		/// The hint shown instead of a too long match list, such as "type more letters".
		/// </summary>
		public string PartialListText
		{
			get { return mPartialListText; }
			set
			{
				mPartialListText = (value == null) ? string.Empty : value;
				FillList();
			}
		}

		/// <summary>
		/// Sets the items to choose from and the list box that shows the matches.
		/// </summary>
		public void SetItemsAndListBox(AutoCompleListItem[] inItems, ListBox inList, bool inCaseSensitive)
		{
			if (mList != null)
				mList.SelectedIndexChanged -= new EventHandler(List_SelectedIndexChanged);

			mItems = (inItems == null) ? new AutoCompleListItem[0] : inItems;
			mList = inList;
			mCaseSensitive = inCaseSensitive;

			if (mList != null)
				mList.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
			FillList();
		}

		/// <summary>
		/// Selects the item with this IntID, without raising IndexChanged.
		/// </summary>
		public void SetSelected(int inID)
		{
			int idx = -1;
			for (int i = 0; idx == -1 && i < mItems.Length; i++)
			{
				if (mItems[i].IntID == inID)
					idx = i;
			}
			Select(idx);
		}

		/// <summary>
		/// Selects the item with this TextID, without raising IndexChanged.
		/// </summary>
		public void SetSelected(string inID)
		{
			int idx = -1;
			for (int i = 0; idx == -1 && inID != null && i < mItems.Length; i++)
			{
				if (mItems[i].TextID == inID)
					idx = i;
			}
			Select(idx);
		}

		private void Select(int inIdx)
		{
			mUpdating = true;
			try
			{
				mSelectedIdx = inIdx;
				Text = (inIdx == -1) ? string.Empty : mItems[inIdx].Text;
			}
			finally
			{
				mUpdating = false;
			}
			FillList();
		}

		private bool Matches(string inItemText, string inTyped, bool inWhole)
		{
			StringComparison comparison = mCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			if (inItemText == null)
				return false;
			return inWhole ? string.Equals(inItemText, inTyped, comparison) : inItemText.StartsWith(inTyped, comparison);
		}

		/// <summary>
		/// Refills the list with the items matching the text, and marks the selected one.
		/// </summary>
		private void FillList()
		{
			if (mList == null)
				return;

			List<AutoCompleListItem> matches = new List<AutoCompleListItem>();
			foreach (AutoCompleListItem item in mItems)
			{
				if (Matches(item.Text, Text, false))
					matches.Add(item);
			}

			bool wasUpdating = mUpdating;
			mUpdating = true;
			try
			{
				mList.BeginUpdate();
				mList.Items.Clear();
				if (mPartialList && matches.Count > kPartialListMax)
				{
					mList.Items.Add(mPartialListText);
				}
				else
				{
					mList.Items.AddRange(matches.ToArray());
					if (mSelectedIdx != -1)
						mList.SelectedIndex = matches.IndexOf(mItems[mSelectedIdx]);
				}
				mList.EndUpdate();
			}
			finally
			{
				mUpdating = wasUpdating;
			}
		}

		private void ChangeSelection(int inIdx)
		{
			if (inIdx == mSelectedIdx)
				return;
			mSelectedIdx = inIdx;
			if (IndexChanged != null)
				IndexChanged(this, new AutoCompleteEventArgs(inIdx, inIdx == -1 ? null : mItems[inIdx]));
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mUpdating)
				return;
			AutoCompleListItem item = mList.SelectedItem as AutoCompleListItem;
			if (item == null)
				return;

			int idx = Array.IndexOf(mItems, item);
			mUpdating = true;
			try
			{
				Text = item.Text;
				SelectionStart = Text.Length;
			}
			finally
			{
				mUpdating = false;
			}
			ChangeSelection(idx);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (mUpdating)
				return;

			int idx = -1;
			for (int i = 0; idx == -1 && i < mItems.Length; i++)
			{
				if (Matches(mItems[i].Text, Text, true))
					idx = i;
			}
			ChangeSelection(idx);
			FillList();
		}
	}
}
