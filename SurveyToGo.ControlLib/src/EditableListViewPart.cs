using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// One column of an EditableListView: its header, what an empty cell shows and holds, how a
	/// value is shown, and the in-place editor used on a cell of that column. A derived part
	/// shows its editor in DoEdit, writes the item's value and text itself, and calls EditDone
	/// when the edit ends.
	/// </summary>
	public abstract class EditableListViewPart
	{
		private string mName = string.Empty;
		private string mDefaultText = string.Empty;
		private object mDefaultValue;
		private int mWidth = 100;
		private bool mMaskedEditable = true;
		private object mTag;
		private EditableListViewItem mEditItem;
		private int mEditSubItemIdx = -1;
		private bool mEditing;

		/// <summary>
		/// Called by the owning list when an edit ends: the part, the item, the column and whether
		/// the edit was canceled.
		/// </summary>
		internal delegate void EditDoneHandler(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem, bool inCanceled);
		internal EditDoneHandler EditDoneCallback;

		protected EditableListViewPart()
		{
		}

		protected EditableListViewPart(string inName, string inDefaultText, object inDefaultValue)
			: this(inName, inDefaultText, inDefaultValue, true)
		{
		}

		protected EditableListViewPart(string inName, string inDefaultText, object inDefaultValue, bool inMaskedEditable)
		{
			mName = inName;
			mDefaultText = inDefaultText;
			mDefaultValue = inDefaultValue;
			mMaskedEditable = inMaskedEditable;
		}

		/// <summary>
		/// Column header text.
		/// </summary>
		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		/// <summary>
		/// Text shown in a cell that holds no value.
		/// </summary>
		public string DefaultText
		{
			get { return mDefaultText; }
			set { mDefaultText = value; }
		}

		/// <summary>
		/// Value a new or emptied cell holds.
		/// </summary>
		public object DefaultValue
		{
			get { return mDefaultValue; }
			set { mDefaultValue = value; }
		}

		/// <summary>
		/// Column width in pixels.
		/// </summary>
		public int Width
		{
			get { return mWidth; }
			set { mWidth = value; }
		}

		/// <summary>
		/// Whether cells of this column can be edited on a masked item.
		/// </summary>
		public bool MaskedEditable
		{
			get { return mMaskedEditable; }
			set { mMaskedEditable = value; }
		}

		public object Tag
		{
			get { return mTag; }
			set { mTag = value; }
		}

		public abstract eEditableListViewPartType Type
		{
			get;
		}

		/// <summary>
		/// The text a cell of this column shows for a value.
		/// </summary>
		public abstract string GetTextFromValue(object inValue);

		/// <summary>
		/// Shows the editor over inRect, the cell's bounds in the list.
		/// </summary>
		protected abstract void DoEdit(ListView inList, Rectangle inRect);

		/// <summary>
		/// The item being edited.
		/// </summary>
		protected EditableListViewItem EditItem
		{
			get { return mEditItem; }
		}

		/// <summary>
		/// The column being edited, which is also the index into the item's Values.
		/// </summary>
		protected int EditSubItemIdx
		{
			get { return mEditSubItemIdx; }
		}

		/// <summary>
		/// Starts editing cell inSubItem of inItem.
		/// </summary>
		internal void BeginEdit(ListView inList, EditableListViewItem inItem, int inSubItem, Rectangle inRect)
		{
			mEditItem = inItem;
			mEditSubItemIdx = inSubItem;
			mEditing = true;
			DoEdit(inList, inRect);
		}

		/// <summary>
		/// Ends the edit and tells the owning list, once per edit. EditItem stays set, so an
		/// editor event that comes after the end still finds the item.
		/// </summary>
		protected void EditDone(bool inCanceled)
		{
			if (!mEditing)
				return;
			mEditing = false;
			if (EditDoneCallback != null)
				EditDoneCallback(this, mEditItem, mEditSubItemIdx, inCanceled);
		}
	}
}
