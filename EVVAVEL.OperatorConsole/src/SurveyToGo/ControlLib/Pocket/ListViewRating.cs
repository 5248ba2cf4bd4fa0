/*
 * A ranking list: checked items form an ordered block at the top, and Tags returns their tags in
 * that displayed order. Checking or unchecking an item is handled by a short timer, which then
 * moves the item to just below the checked block. The up and down buttons move the selected item
 * by one place and mark it checked. mItemCheckAlert stops these moves from starting another
 * reorder. After either kind of move, OrderChange is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace SurveyToGo.ControlLib.Pocket
{
    public sealed class ListViewRating : Control
    {
        #region Members Definitions

        /// <summary>
        /// Horizontal gap in pixels between the list and the column of arrow buttons.
        /// </summary>
        private const int kNavButtonsSpace = 5;
        private Button buttonUp;
        private Button buttonDown;
        private ListView listView;
        private ColumnHeader columnHeader1;
        private Timer timerOnItemCheck;
        private bool mRightAlign = false;
        /// <summary>
        /// Index recorded by listView_ItemCheck and read when the timer ticks, since the handler
        /// and the reorder run at different times.
        /// </summary>
        private int mLastIdxChecked;
		/// <summary>
		/// While false, ItemCheck events do not start the timer. This keeps checks made during a
		/// move from starting another reorder.
		/// </summary>
		private bool mItemCheckAlert = true;
        
        #endregion

        #region Events

        public event EventHandler OrderChange;
        public event EventHandler SelectedIndexChanged;

        #endregion

        public ListViewRating()
        {
            #region Create Controls

            buttonUp = new Button();
            buttonDown = new Button();
            listView = new ListView();
            columnHeader1 = new ColumnHeader();
			timerOnItemCheck = new Timer();

            #endregion

            #region Initial settings

            buttonUp.Enabled = false;
            buttonDown.Enabled = false;

            listView.HideSelection = false;
            listView.MultiSelect = false;
            listView.CheckBoxes = true;
            listView.FullRowSelect = true;
            listView.Columns.Add(this.columnHeader1);
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.Location = new Point(0, 0);
            listView.View = View.Details;
            listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
            listView.ItemCheck += new ItemCheckEventHandler(listView_ItemCheck);

            // The ListView raises ItemCheck before the new check state is applied. The 50 ms delay
            // lets the state settle before OnItemCheck reads it.
            timerOnItemCheck.Interval = 50;
            timerOnItemCheck.Tick += new EventHandler(timerOnItemCheck_Tick);

            #endregion

            #region Add controls

            buttonUp.Image = CommonControls.Properties.Resources.up_arrow;
            buttonDown.Image = CommonControls.Properties.Resources.down_arrow;

            buttonUp.Click += new EventHandler(Buttons_Click);
            buttonDown.Click += new EventHandler(Buttons_Click);

            Controls.Add(buttonUp);
            Controls.Add(buttonDown);
            Controls.Add(listView);

            #endregion
        }

        #region Properties

        /// <summary>
        /// Returns the tags of checked items in their current display order, which is the ranking.
        /// Unchecked items are left out. With nothing checked, the result is an empty array.
        /// </summary>
        public int[] Tags
        {
            get
            {
                List<int> res = new List<int>();
                foreach (RatingItem item in listView.Items)
                {
                    if (item.Checked)
                        res.Add(item.mTag);
                }
                return res.ToArray();
            }
        }
        public bool RightAlign
        {
            get { return mRightAlign; }
            set
            {
                mRightAlign = value;
                // Passing null lays the controls out again without calling base.OnResize, so no
                // Resize event is raised for an alignment change.
                OnResize(null);
            }
        }
        public ListView ListView
        {
            get { return listView; }
        }
        public int SelectedItemTag
        {
            get
            {
                // -1 means no selection, or a selected item that is not a RatingItem.
                int res = -1;
                if (listView.SelectedIndices.Count > 0)
                {
                    RatingItem item = listView.SelectedItems[0] as RatingItem;
                    if (item != null)
                        res = item.mTag;
                }
                return res;
            }
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first. The timer is then stopped and unhooked before disposal,
            // so a pending tick cannot run OnItemCheck.
            base.Dispose(disposing);
            
            if (disposing)
            {
                timerOnItemCheck.Enabled = false;
                timerOnItemCheck.Tick -= new EventHandler(timerOnItemCheck_Tick);
                timerOnItemCheck.Dispose();
                timerOnItemCheck = null;

                buttonUp.Dispose();
                buttonDown.Dispose();
                listView.Dispose();
            }
        }

        #endregion

        #region Methods

        public int AddItem(string inText, int inConstIdx)
        {
            return listView.Items.Add(new RatingItem(inText, inConstIdx, mRightAlign)).Index;
        }

        public int AddItemChecked(string inText, int inConstIdx)
        {
            RatingItem item = (RatingItem)listView.Items.Add(new RatingItem(inText, inConstIdx, mRightAlign));
            item.Checked = true;
            return item.Index;
        }

        /// <summary>
        /// Walks backward because unchecking an item removes it from CheckedItems, which would
        /// shift the indices of a forward loop.
        /// </summary>
        public void UncheckAll()
        {
            for (int i = listView.CheckedItems.Count - 1; i >= 0; i--)
                listView.CheckedItems[i].Checked = false;
        }

        #endregion

        #region Event Handlers

        private void timerOnItemCheck_Tick(object sender, EventArgs e)
        {
            timerOnItemCheck.Enabled = false;
            OnItemCheck();
        }
        /// <summary>
        /// Moves the selected item one place by removing it and inserting it again. For [A,B,C]
        /// with A selected, Down removes A to get [B,C], then inserts it at 1 to get [B,A,C].
        /// Checks are muted so the forced Checked=true does not start a timer reorder. Any
        /// exception is swallowed, and the flag is then left false.
        /// </summary>
        private void Buttons_Click(object sender, EventArgs e)
        {
            try
            {
				mItemCheckAlert = false;
                int selectedIndex = listView.SelectedIndices[0];
                RatingItem currItem = (RatingItem)listView.Items[selectedIndex];
                listView.Items.RemoveAt(selectedIndex);
                if (sender.Equals(buttonDown))
                {
                    listView.Items.Insert(selectedIndex + 1, currItem);
                    currItem.Selected = true;
                    currItem.Checked = true;
                }
                else
                {
                    listView.Items.Insert(selectedIndex - 1, currItem);
                    currItem.Selected = true;
                    currItem.Checked = true;
                }
				mItemCheckAlert = true;
                onOrderChange();
            }
            catch
            {
            }
        }
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count > 0)
            {
                // UpdateButtonsState below recomputes the same values and also disables both
                // buttons when nothing is selected.
                int currSelectedIndex = listView.SelectedIndices[0];
                buttonDown.Enabled = (currSelectedIndex != (listView.Items.Count - 1)) && 
                    currSelectedIndex != -1;
                buttonUp.Enabled = currSelectedIndex > 0;
            }
            UpdateButtonsState();

            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }
        private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Only the index is stored here. The move waits for the timer, because the check state
            // has not changed yet.
            if (mItemCheckAlert)
            {
                mLastIdxChecked = e.Index;
                timerOnItemCheck.Enabled = true;
            }
        }

        #endregion

        #region GUI

        protected override void OnResize(EventArgs e)
        {
            if (e != null)
                base.OnResize(e);

            // Up sits at the top and Down at y=52, leaving one button height between them.
            const int navBtnHeight = 26;
            const int navBtnWidth = 26;
            const int singleButtonHeight = navBtnHeight + navBtnHeight;

            // For a client width of 200: the list is 200-5-26=169 wide, and its only column is 149
            // wide.
            int listViewWidth = ClientSize.Width - kNavButtonsSpace - navBtnWidth;

            columnHeader1.Width = listViewWidth - 20;

            listView.Size = new Size(listViewWidth, ClientSize.Height);
            buttonDown.Size = new Size(navBtnWidth, navBtnHeight);
            buttonUp.Size = new Size(navBtnWidth, navBtnHeight);

            // Right alignment puts the buttons on the left edge and shifts the list right past
            // them. Otherwise the buttons sit just past the list's right edge.
            if (mRightAlign)
            {
                listView.Location = new Point(kNavButtonsSpace + navBtnWidth, 0);
                columnHeader1.TextAlign = HorizontalAlignment.Right;

                buttonDown.Location = new Point(0, singleButtonHeight);
                buttonUp.Location = new Point(0, 0);
            }
            else
            {
                listView.Location = new Point(0, 0);
                columnHeader1.TextAlign = HorizontalAlignment.Left;

                buttonDown.Location = new Point(listViewWidth + kNavButtonsSpace, singleButtonHeight);
                buttonUp.Location = new Point(listViewWidth + kNavButtonsSpace, 0);
            }
        }

        #endregion

        #region Workers

        private void UpdateButtonsState()
        {
            // Down is enabled only when an item is selected and it is not the last one. Up is
            // enabled only when the selected item is not the first.
            int currSelectedIndex = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : -1;
            buttonDown.Enabled = (currSelectedIndex != (listView.Items.Count - 1)) && currSelectedIndex != -1;
            buttonUp.Enabled = currSelectedIndex > 0;
        }
        /// <summary>
        /// Removes the changed item, counts the checked items at the top while clearing their
        /// selection, then inserts the item after them. For [A✓,B✓,C,D] where D is checked, removal
        /// gives [A,B,C], the count is 2, and D goes in at 2. If A is unchecked, it lands just
        /// after the checked block instead.
        /// </summary>
        private void OnItemCheck()
        {
            int uncheckedIdx = 0;
            RatingItem item = (RatingItem)listView.Items[mLastIdxChecked];
            listView.Items.RemoveAt(mLastIdxChecked);

            foreach (ListViewItem lvItem in listView.Items)
            {
                lvItem.Selected = false;
                if (!lvItem.Checked)
                    break;
                uncheckedIdx++;
            }
            mItemCheckAlert = false;
            // When every remaining item is checked the count equals Items.Count, so the item is
            // appended at the end.
            if (uncheckedIdx == listView.Items.Count)
                listView.Items.Add(item);
            else
                listView.Items.Insert(uncheckedIdx, item);
            mItemCheckAlert = true;
            item.Selected = true;
            onOrderChange();
        }
		private void onOrderChange()
		{
			if (OrderChange != null)
				OrderChange(this, EventArgs.Empty);
		}

        #endregion
    }

    public class RatingItem : ListViewItem
    {
        public int mTag;
        public RatingItem(string inText, int inTag, bool inRightAlign)
			: base()
	    {
            Text = inText;
            mTag = inTag;
		}
    }
}
