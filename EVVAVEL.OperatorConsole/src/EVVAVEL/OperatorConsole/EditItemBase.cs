/*
 * Generic master-detail control: a list of items of type T beside an editor that a derived class
 * supplies through GetMainControl. A derived class overrides the virtual hooks. Populate fills the
 * editor from an item and Save writes it back. CanLeaveItem and CanRemoveItem can veto leaving or
 * removing, and CreateNewItem makes a new item. Every change of item goes through LeaveCurrent and
 * then Select, so the old item is saved before the next is shown. The mChanging flag mutes the
 * list's selection event while code moves the selection itself. Structural edits (new, remove,
 * move) set IsDirty. Callers load items with SetItems and read them back with GetItems, which
 * returns null when the current item refuses to be left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// A list of items beside the editor of the selected one (the derived class's main control). Leaving an
    /// item asks the derived class (CanLeaveItem / CanLeaveCurrentItem), then saves it into the item
    /// (ShouldSaveCurrentItem / Save) and fills the editor from the next one (Populate). New and Remove
    /// buttons add an item (CreateNewItem) and remove the selected one (CanRemoveItem); Up and Down move it.
    /// </summary>
    public class EditItemBase<T> : UserControl where T : class
    {
        #region Members
        private SplitContainer mSplit;
        private ListBox mList;
        private Panel mButtons;
        private Button mBtnNew;
        private Button mBtnRemove;
        private Button mBtnUp;
        private Button mBtnDown;
        private Panel mContent;
        private UserControl mMainControl;
        /// <summary>
        /// The item the editor shows; it may briefly differ from the list's selection while a
        /// change is being vetoed.
        /// </summary>
        private T mCurrentItem;
        private bool mIsDirty;
        /// <summary>
        /// Set while code changes the list itself; mList_SelectedIndexChanged then returns at once,
        /// so those changes don't trigger leaving, saving or populating.
        /// </summary>
        private bool mChanging;
        #endregion

        public event EventHandler Dirty_Changed;

        public EditItemBase()
        {
            mSplit = new SplitContainer();
            mList = new ListBox();
            mButtons = new Panel();
            mBtnNew = new Button();
            mBtnRemove = new Button();
            mBtnUp = new Button();
            mBtnDown = new Button();
            mContent = new Panel();
            mSplit.Dock = DockStyle.Fill;
            // The list keeps its width when the editor is sized; the item's editor takes the rest.
            mSplit.FixedPanel = FixedPanel.Panel1;
            mSplit.SplitterDistance = 180;
            mList.Dock = DockStyle.Fill;
            mList.IntegralHeight = false;
            mList.SelectedIndexChanged += new EventHandler(mList_SelectedIndexChanged);
            mButtons.Dock = DockStyle.Bottom;
            mButtons.Height = 30;
            mBtnNew.Text = "New";
            mBtnNew.Location = new Point(2, 3);
            mBtnNew.Size = new Size(55, 23);
            mBtnNew.Click += new EventHandler(mBtnNew_Click);
            mBtnRemove.Text = "Remove";
            mBtnRemove.Location = new Point(60, 3);
            mBtnRemove.Size = new Size(60, 23);
            mBtnRemove.Click += new EventHandler(mBtnRemove_Click);
            mBtnUp.Text = "Up";
            mBtnUp.Location = new Point(123, 3);
            mBtnUp.Size = new Size(40, 23);
            mBtnUp.Click += delegate { MoveCurrent(-1); };
            mBtnDown.Text = "Down";
            mBtnDown.Location = new Point(166, 3);
            mBtnDown.Size = new Size(45, 23);
            mBtnDown.Click += delegate { MoveCurrent(1); };
            mButtons.Controls.AddRange(new Control[] { mBtnNew, mBtnRemove, mBtnUp, mBtnDown });
            mSplit.Panel1.Controls.Add(mList);
            // Added after the filling list, the button strip is docked first, and the list takes
            // the space above it.
            mSplit.Panel1.Controls.Add(mButtons);
            mContent.Dock = DockStyle.Fill;
            mContent.AutoScroll = true;
            mSplit.Panel2.Controls.Add(mContent);
            this.Controls.Add(mSplit);
        }

        #region Properties
        /// <summary>The item whose values the editor shows; null when none is selected.</summary>
        public T CurrentItem
        {
            get { return mCurrentItem; }
        }

        /// <summary>Whether the editor holds changes not yet saved; each change raises Dirty_Changed.</summary>
        public bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                // Dirty_Changed fires only on a real change, not on every assignment.
                if (mIsDirty != value)
                {
                    mIsDirty = value;
                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool ShowUpDown
        {
            get { return mBtnUp.Visible; }
            // One value drives both buttons; the getter reads only Up.
            set { mBtnUp.Visible = mBtnDown.Visible = value; }
        }

        /// <summary>List beside (Vertical) or above (Horizontal) the editor.</summary>
        public Orientation Orientation
        {
            get { return mSplit.Orientation; }
            set { mSplit.Orientation = value; }
        }

        public AnchorStyles ContentAnchor
        {
            // These Content properties go through MainControl, so reading or setting one creates
            // the editor if it doesn't exist yet.
            get { return MainControl.Anchor; }
            set { MainControl.Anchor = value; }
        }

        public DockStyle ContentDock
        {
            get { return MainControl.Dock; }
            set { MainControl.Dock = value; }
        }

        public Size ContentSize
        {
            get { return MainControl.Size; }
            set { MainControl.Size = value; }
        }

        private UserControl MainControl
        {
            get
            {
                // GetMainControl runs once, on first use. A null result gives an empty
                // UserControl, so the editor is never null. It starts disabled until an item is
                // selected.
                if (mMainControl == null)
                {
                    mMainControl = GetMainControl() ?? new UserControl();
                    mMainControl.Dock = DockStyle.Fill;
                    mMainControl.Enabled = false;
                    mContent.Controls.Add(mMainControl);
                }
                return mMainControl;
            }
        }
        #endregion

        #region Virtual functions
        /// <summary>
        /// The defaults do nothing; with the default CreateNewItem returning null, New adds
        /// nothing.
        /// </summary>
        protected virtual UserControl GetMainControl() { return null; }
        protected virtual void Populate(T inItem) { }
        protected virtual void Save(T inItem) { }
        protected virtual T CreateNewItem() { return null; }
        protected virtual void ClearControl() { }
        protected virtual bool CanRemoveItem(T inItem) { return true; }
        protected virtual bool CanLeaveItem(T inItem) { return true; }
        protected virtual bool ShouldSaveCurrentItem() { return true; }

        protected virtual bool CanLeaveCurrentItem()
        {
            // With no current item there is nothing to refuse, so leaving is always allowed.
            return mCurrentItem == null || CanLeaveItem(mCurrentItem);
        }

        /// <summary>Shows the item's changed text in the list and, when it is the current one, in the editor.</summary>
        protected virtual void RefreshItem(T inItem)
        {
            int idx = mList.Items.IndexOf(inItem);
            if (idx >= 0)
            {
                mChanging = true;
                // Assigning the same object back makes the list redraw its ToString text;
                // mChanging keeps the selection handler out of it.
                mList.Items[idx] = inItem;
                // The selection goes back to the item when it is the current one; otherwise the
                // index is kept as it was.
                mList.SelectedIndex = (inItem == mCurrentItem) ? idx : mList.SelectedIndex;
                mChanging = false;
            }
            if (inItem == mCurrentItem)
            {
                Populate(inItem);
            }
        }
        #endregion

        #region Items
        /// <summary>Shows these items and selects the first.</summary>
        public void SetItems(T[] inItems)
        {
            // Replacing the items under mChanging drops the old current item without asking the
            // derived class or saving it.
            mChanging = true;
            mList.Items.Clear();
            mCurrentItem = null;
            if (inItems != null)
            {
                foreach (T item in inItems)
                {
                    mList.Items.Add(item);
                }
            }
            mChanging = false;
            ClearControl();
            MainControl.Enabled = false;
            if (mList.Items.Count > 0)
            {
                // Selecting index 0 after mChanging is cleared runs the normal path. No current
                // item remains to leave, so Select fills the editor from the first item.
                mList.SelectedIndex = 0;
            }
            // A freshly loaded list counts as unchanged.
            IsDirty = false;
        }

        /// <summary>The items in list order, the current one saved first; null when the current item may not be left.</summary>
        public T[] GetItems()
        {
            if (mCurrentItem != null)
            {
                // Callers must check for null: it means the derived class refused to leave the
                // current item, and nothing was saved.
                if (!CanLeaveItem(mCurrentItem))
                {
                    return null;
                }
                if (ShouldSaveCurrentItem())
                {
                    Save(mCurrentItem);
                }
            }
            List<T> items = new List<T>();
            foreach (object item in mList.Items)
            {
                items.Add((T)item);
            }
            return items.ToArray();
        }

        /// <summary>Drops the current item from the list (without asking) and clears the editor.</summary>
        public void RemoveCurrentItem()
        {
            if (mCurrentItem == null)
            {
                return;
            }
            // The flag is saved and restored rather than cleared, because this may run inside
            // another guarded section such as LeaveCurrent.
            bool changing = mChanging;
            mChanging = true;
            mList.Items.Remove(mCurrentItem);
            mCurrentItem = null;
            mList.SelectedIndex = -1;
            mChanging = changing;
            // The removed item is not saved; the editor is cleared and disabled.
            ClearControl();
            MainControl.Enabled = false;
        }

        private void Select(T inItem)
        {
            mCurrentItem = inItem;
            if (inItem == null)
            {
                ClearControl();
                MainControl.Enabled = false;
            }
            else
            {
                MainControl.Enabled = true;
                Populate(inItem);
            }
        }

        /// <summary>Leaves the current item: false when the derived class refuses.</summary>
        private bool LeaveCurrent()
        {
            if (mCurrentItem == null)
            {
                return true;
            }
            // leaving is captured because the CanLeaveCurrentItem override may change the current
            // item, for example by calling RemoveCurrentItem.
            T leaving = mCurrentItem;
            if (!CanLeaveCurrentItem())
            {
                return false;
            }
            // Save runs only if the same item is still current and still listed; an item removed
            // by the override is not saved.
            if (mCurrentItem == leaving && mList.Items.Contains(leaving) && ShouldSaveCurrentItem())
            {
                Save(leaving);
                // After Save the item's ToString may differ, so its list text is refreshed.
                RefreshText(leaving);
            }
            return true;
        }

        private void RefreshText(T inItem)
        {
            int idx = mList.Items.IndexOf(inItem);
            if (idx >= 0)
            {
                bool changing = mChanging;
                mChanging = true;
                mList.Items[idx] = inItem;
                mChanging = changing;
            }
        }

        private void mList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mChanging)
            {
                return;
            }
            // as T yields null when the selection was cleared, which leads to Select(null) and a
            // disabled editor.
            T next = mList.SelectedItem as T;
            if (next == mCurrentItem)
            {
                return;
            }
            // The guard covers the re-selection below, so putting the old item back doesn't
            // re-enter this handler.
            mChanging = true;
            bool left = LeaveCurrent();
            // On refusal the list snaps back. With A current, clicking B while CanLeaveItem(A) is
            // false reselects A and leaves the editor untouched.
            if (!left && mCurrentItem != null)
            {
                mList.SelectedItem = mCurrentItem;
            }
            else if (next != null && !mList.Items.Contains(next))
            {
                next = null;
            }
            mChanging = false;
            // Select runs after the guard is cleared, and only when leaving succeeded.
            if (left)
            {
                Select(next);
            }
        }

        private void mBtnNew_Click(object sender, EventArgs e)
        {
            mChanging = true;
            // The current item is saved first; if it refuses to be left, no new item is made.
            bool left = LeaveCurrent();
            mChanging = false;
            if (!left)
            {
                return;
            }
            T item = CreateNewItem();
            if (item != null)
            {
                mChanging = true;
                mList.Items.Add(item);
                // This selection change is muted, so Select is called directly to fill the editor.
                mList.SelectedItem = item;
                mChanging = false;
                Select(item);
                IsDirty = true;
            }
        }

        private void mBtnRemove_Click(object sender, EventArgs e)
        {
            // The Remove button asks CanRemoveItem; RemoveCurrentItem itself never asks.
            if (mCurrentItem != null && CanRemoveItem(mCurrentItem))
            {
                RemoveCurrentItem();
                IsDirty = true;
            }
        }

        private void MoveCurrent(int inBy)
        {
            int idx = mList.SelectedIndex;
            int to = idx + inBy;
            // Moves that leave the list do nothing: with 3 items, Down on index 2 gives 3, which
            // is not below the count.
            if (mCurrentItem == null || idx < 0 || to < 0 || to >= mList.Items.Count)
            {
                return;
            }
            // The item stays current during the move, so the muted remove and reinsert cause no
            // save or repopulate.
            mChanging = true;
            mList.Items.RemoveAt(idx);
            mList.Items.Insert(to, mCurrentItem);
            mList.SelectedIndex = to;
            mChanging = false;
            IsDirty = true;
        }
        #endregion
    }
}
