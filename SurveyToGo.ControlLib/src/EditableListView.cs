using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// List whose rows are edited in place, one column per part. Double-clicking a cell opens that
	/// column's editor; Add appends a row at the parts' defaults and starts editing its first
	/// column; Delete removes the selected rows that are deletable. Derived lists check a finished
	/// edit in OnEditDone and tag user-added rows in HandleNewItem.
	/// </summary>
	public class EditableListView : ManagableListView
	{
		private EditableListViewPart[] mParts = new EditableListViewPart[0];

		public EditableListView()
		{
			lvwItems.MouseDoubleClick += new MouseEventHandler(lvwItems_MouseDoubleClick);
		}

		/// <summary>
		/// The parts, one per column and one per value of every row.
		/// </summary>
		public EditableListViewPart[] Parts
		{
			get { return mParts; }
		}

		/// <summary>
		/// Sets the columns; rows already in the list are removed.
		/// </summary>
		public void SetParts(params EditableListViewPart[] inParts)
		{
			foreach (EditableListViewPart part in mParts)
				part.EditDoneCallback = null;

			mParts = (inParts == null) ? new EditableListViewPart[0] : inParts;

			ClearItems();
			lvwItems.Columns.Clear();
			foreach (EditableListViewPart part in mParts)
			{
				lvwItems.Columns.Add(part.Name, part.Width);
				part.EditDoneCallback = new EditableListViewPart.EditDoneHandler(Part_EditDone);
			}
		}

		/// <summary>
		/// Appends a row at the parts' default values and returns it.
		/// </summary>
		public EditableListViewItem AddNew()
		{
			EditableListViewItem item = new EditableListViewItem(mParts);
			lvwItems.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Called after a finished (not canceled) edit, when the value and text are already set.
		/// </summary>
		protected virtual void OnEditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem)
		{
			OnContentsChanged();
		}

		/// <summary>
		/// Called for a row the user added, before its first edit.
		/// </summary>
		protected virtual void HandleNewItem(EditableListViewItem ioItem)
		{
		}

		public override void OnNew()
		{
			EditableListViewItem item = AddNew();
			HandleNewItem(item);

			lvwItems.SelectedItems.Clear();
			item.Selected = true;
			item.Focused = true;
			item.EnsureVisible();
			if (mParts.Length > 0)
				BeginEdit(item, 0);

			base.OnNew();
		}

		public override void OnDelete()
		{
			List<ListViewItem> toRemove = new List<ListViewItem>();
			foreach (ListViewItem item in lvwItems.SelectedItems)
			{
				EditableListViewItem editItem = item as EditableListViewItem;
				if (editItem == null || editItem.Deletable)
					toRemove.Add(item);
			}
			foreach (ListViewItem item in toRemove)
				lvwItems.Items.Remove(item);

			base.OnDelete();
		}

		/// <summary>
		/// Opens the editor of column inSubItem on inItem, unless the row is masked and the
		/// column is not editable on masked rows.
		/// </summary>
		private void BeginEdit(EditableListViewItem inItem, int inSubItem)
		{
			EditableListViewPart part = mParts[inSubItem];
			if (inItem.Masked && !part.MaskedEditable)
				return;

			part.BeginEdit(lvwItems, inItem, inSubItem, GetCellBounds(inItem, inSubItem));
		}

		/// <summary>
		/// The cell's bounds in the list, following the columns in their display order.
		/// </summary>
		private Rectangle GetCellBounds(ListViewItem inItem, int inSubItem)
		{
			Rectangle itemBounds = inItem.Bounds;
			int left = itemBounds.Left;
			foreach (ColumnHeader column in DisplayOrderColumns())
			{
				if (column.Index == inSubItem)
					break;
				left += column.Width;
			}
			return new Rectangle(left, itemBounds.Top, lvwItems.Columns[inSubItem].Width, itemBounds.Height);
		}

		/// <summary>
		/// The column under the point x of the list, or -1.
		/// </summary>
		private int GetSubItemAt(ListViewItem inItem, int inX)
		{
			int left = inItem.Bounds.Left;
			foreach (ColumnHeader column in DisplayOrderColumns())
			{
				if (inX >= left && inX < left + column.Width)
					return column.Index;
				left += column.Width;
			}
			return -1;
		}

		private ColumnHeader[] DisplayOrderColumns()
		{
			ColumnHeader[] columns = new ColumnHeader[lvwItems.Columns.Count];
			foreach (ColumnHeader column in lvwItems.Columns)
				columns[column.DisplayIndex] = column;
			return columns;
		}

		private void lvwItems_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			EditableListViewItem item = lvwItems.GetItemAt(e.X, e.Y) as EditableListViewItem;
			if (item == null)
				return;

			int subItem = GetSubItemAt(item, e.X);
			if (subItem >= 0 && subItem < mParts.Length)
			{
				item.Selected = true;
				BeginEdit(item, subItem);
			}
		}

		private void Part_EditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem, bool inCanceled)
		{
			if (!inCanceled && inItem.ListView == lvwItems)
				OnEditDone(inPart, inItem, inSubItem);
		}
	}
}
