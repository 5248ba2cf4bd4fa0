/*
 * ListView that folds groups of rows: an item with IsCollapsable set heads a group, and every
 * plain item after it up to the next header belongs to that group. The full ordered list is kept
 * in mCollapsableItems while Items holds only the visible rows, so BuildInnerListFromItems must
 * run while every row is shown. Text search walks the full list, hidden rows included, from a
 * cursor that selection also moves.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;

namespace SurveyToGo.ControlLib
{
    public class CollapsableListView : ListView
    {
        /// <summary>
        /// Every row in display order, hidden ones included; search and collapsing index into this
        /// list, not into Items.
        /// </summary>
        private List<CollapsableItem> mCollapsableItems = new List<CollapsableItem>();

        /// <summary>
        /// Search cursor: the full-list index of the last row a search visited, or of the selected
        /// row.
        /// </summary>
        int mCurrSearchIndex = 0;

        public CollapsableListView()
            : base()
        {
        }

        public void AddRange(CollapsableItem[] inItems)
        {
            this.Items.AddRange(inItems);
        }

        public void BuildInnerListFromItems()
        {
            mCollapsableItems.Clear();
            // The loop casts each entry, so every item in Items must be a CollapsableItem.
            foreach (CollapsableItem cItem in this.Items)
            {
                mCollapsableItems.Add(cItem);
            }
        }

        public void CollapseItem(CollapsableItem inItem)
        {
            int currIndex = mCollapsableItems.IndexOf(inItem);
            // Visible slot just below the header; removals all happen at this slot because each
            // removal shifts the next row up, while insertions advance it. E.g. collapsing a
            // header at visible index 2 with three rows removes index 3 three times.
            int insIndex = inItem.Index + 1;

            if (currIndex != -1 && mCollapsableItems[currIndex].IsCollapsable == true)
            {
                this.BeginUpdate();
                try
                {
                    // Each row under the header takes the header's new state, so their visibility
                    // must match the header before the toggle.
                    mCollapsableItems[currIndex].IsCollapsed = !mCollapsableItems[currIndex].IsCollapsed;
                    for (int i = currIndex + 1; i < mCollapsableItems.Count; i++)
                    {
                        CollapsableItem citem = mCollapsableItems[i];
                        if (citem.IsCollapsable == true)
                            break;
                        citem.IsCollapsed = mCollapsableItems[currIndex].IsCollapsed;
                        if (citem.IsCollapsed == true)
                        {
                            this.Items.RemoveAt(insIndex);
                        }
                        else
                        {
                            this.Items.Insert(insIndex++, citem);
                        }
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }

        public void ReBuildListView()
        {
            BuildInnerListFromItems();
            this.Items.Clear();
            bool collapse = false;
            // A header sets the fold state for the rows after it; rows before the first header are
            // always added.
            foreach (CollapsableItem cItem in mCollapsableItems)
            {
                if (cItem.IsCollapsable == true)
                {
                    collapse = cItem.IsCollapsed;
                    this.Items.Add(cItem);
                }
                else if (collapse == false)
                    this.Items.Add(cItem);
            }
        }

        public void ResetCurrentSearchIndex()
        {
            mCurrSearchIndex = 0;
        }

        public CollapsableItem FindNextItemByText(string inText)
        {
            CollapsableItem cItem = null;
            bool bFound = false;
            // Starts just past the cursor and leaves the cursor on the found row; on a miss it
            // parks on the last row.
            for (int i = mCurrSearchIndex + 1; (bFound == false && i < mCollapsableItems.Count); i++)
            {
                if (TextContains(mCollapsableItems[i].Text, inText) == true)
                {
                    cItem = mCollapsableItems[i];
                    bFound = true;
                }
                for (int j = 0; bFound == false && j < mCollapsableItems[i].SubItems.Count; j++)
                {
                    if (this.TextContains(mCollapsableItems[i].SubItems[j].Text, inText) == true)
                    {
                        cItem = mCollapsableItems[i];
                        bFound = true;
                    }
                }
                mCurrSearchIndex = i;
            }
            if (bFound == false)
                mCurrSearchIndex = mCollapsableItems.Count - 1;
            return cItem;
        }

        public CollapsableItem FindPrevItemByText(string inText)
        {
            CollapsableItem cItem = null;
            bool bFound = false;
            for (int i = mCurrSearchIndex - 1; (bFound == false && i >= 0); i--)
            {
                if (TextContains(mCollapsableItems[i].Text, inText) == true)
                {
                    cItem = mCollapsableItems[i];
                    bFound = true;
                }
                // Sub-items are checked backwards down to index 1, since sub-item 0 holds the
                // item's own text, already tested above; on a miss the cursor returns to 0.
                for (int j = mCollapsableItems[i].SubItems.Count-1; bFound == false && j > 0; j--)
                {
                    if (this.TextContains(mCollapsableItems[i].SubItems[j].Text, inText) == true)
                    {
                        cItem = mCollapsableItems[i];
                        bFound = true;
                    }
                }
                mCurrSearchIndex = i;
            }
            if (bFound == false)
                mCurrSearchIndex = 0;
            return cItem;
        }

        private bool TextContains(string inText, string inFind)
        {
            bool bContains = false;
            if (string.IsNullOrEmpty(inText) == false)
                bContains = ((inText.IndexOf(inFind, StringComparison.InvariantCultureIgnoreCase) == -1) ? false : true);
          return bContains;
        }

        #region Protected Functions
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                CollapsableItem cItem = this.SelectedItems[0] as CollapsableItem;
                if (cItem != null)
                {
                    int cIndex = mCollapsableItems.IndexOf(cItem);
                    // Selecting a row moves the search cursor to it, or to 0 if the row is not in
                    // the full list.
                    this.mCurrSearchIndex = (cIndex != -1 ? cIndex : 0);
                }
            }
        }
        #endregion
    }
}
