/*
 * Extends DataGridView so that chosen data-bound rows are drawn as full-width group header bands
 * instead of cells. Init stores two delegates: one decides which bound items are headers, and the
 * other gives each header's text. Init also installs a custom row template, and that row's
 * painting asks the grid through GetIsRowGroupHeader and GetGroupHeaderText for each row index.
 * Init must run before rows are painted or edited, because both delegates start null and are
 * invoked directly. Rows created before Init keep the old template.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SurveyToGo.ControlLib
{
    /// <summary>
    /// T must be a reference type so each row's DataBoundItem can be cast with as, which yields
    /// null for unbound rows or items of another type.
    /// </summary>
    public class GroupHeaderDataGridView<T> : DataGridView where T : class
    {
        public delegate bool IsGroupHeaderHandler(T inDataBoundObject);
        public delegate String GetGroupTextHandler(T inDataBoundObject);

        IsGroupHeaderHandler mIsGroup = null;
        GetGroupTextHandler mGetGroupText = null;

        public void Init(IsGroupHeaderHandler inIsFunction, GetGroupTextHandler inGetFunction)
        {
            mIsGroup = inIsFunction;
            mGetGroupText = inGetFunction;
            RowTemplate = new GroupRowTemp();
        }

        /// <summary>
        /// Prevent group columns sorting
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;

        }

        /// <summary>
        /// Do not allow editing of header rows
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // For header rows the edit is cancelled and base is skipped, so CellBeginEdit
            // subscribers are never notified.
            if (!GetIsRowGroupHeader(e.RowIndex))
            {
                base.OnCellBeginEdit(e);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Return true if the row is a group header
        /// </summary>
        /// <param name="inIdx">The row index</param>
        /// <returns>True if the row is a group header</returns>
        public bool GetIsRowGroupHeader(int inIdx)
        {
            bool mResult = false;

            // A negative index, or a row whose bound item is missing or not a T, is never a
            // header; only otherwise is the delegate asked.
            if (inIdx >= 0)
            {
                DataGridViewRow mRow = Rows[inIdx];
                T mObj = mRow.DataBoundItem as T;

                if (mObj != null)
                {
                    mResult = mIsGroup(mObj);
                }
            }

            return mResult;
        }

        /// <summary>
        /// Return the header text for a data bound object
        /// </summary>
        /// <param name="inIdx">The index of the row containing the DataBoundItem</param>
        string GetGroupHeaderText(int inIdx)
        {
            // Null is returned in the same cases in which GetIsRowGroupHeader returns false
            // without calling its delegate.
            String mResult = null;

            if (inIdx >= 0)
            {
                DataGridViewRow mRow = Rows[inIdx];
                T mObj = mRow.DataBoundItem as T;

                if (mObj != null)
                {
                    mResult = mGetGroupText(mObj);
                }
            }

            return mResult;
        }

        /// <summary>
        /// Draws the header rows
        /// </summary>
        private class GroupRowTemp : DataGridViewRow
        {
            public GroupRowTemp()
                : base()
            {
            }

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
            {
                int iOffset = 0;

                if (Grid.GetIsRowGroupHeader(rowIndex))
                {
                    // The band starts after the row header column only when that column is shown.
                    if (DataGridView.RowHeadersVisible)
                    {
                        iOffset = DataGridView.RowHeadersWidth;
                    }

                    // The brushes use system caption colours, so the band follows the desktop
                    // theme, and they are created anew on each header paint.
                    Brush mHeaderColour = new SolidBrush(Color.FromKnownColor(KnownColor.ActiveCaption));
                    Brush mTextColour = new SolidBrush(Color.FromKnownColor(KnownColor.ActiveCaptionText));
                    Brush mAccentColour = new SolidBrush(Color.FromKnownColor(KnownColor.GradientActiveCaption));

                    // The band spans the total width of the displayed columns.
                    int iWidth = DataGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed);
                    Rectangle mRect = DataGridView.GetRowDisplayRectangle(rowIndex, true);

                    // The x position moves left by the horizontal scroll. For example, with 41 px
                    // row headers, Left 0 and 100 px scrolled, x = 0 + 41 - 100 = -59. The text is
                    // drawn 23 px right of iOffset minus the scroll and 18 px above the row
                    // bottom, and the accent line fills the last 2 px.
                    graphics.FillRectangle(mHeaderColour, rowBounds.Left + iOffset - DataGridView.HorizontalScrollingOffset, rowBounds.Top, iWidth, rowBounds.Height - 1);

                    // draw text
                    graphics.DrawString(Grid.GetGroupHeaderText(rowIndex), DataGridView.Font, mTextColour, iOffset - DataGridView.HorizontalScrollingOffset + 23, rowBounds.Bottom - 18);

                    // draw accent line
                    graphics.FillRectangle(mAccentColour, rowBounds.Left + iOffset - DataGridView.HorizontalScrollingOffset, rowBounds.Bottom - 2, iWidth - 1, 2);

                    // cleanup
                    mHeaderColour.Dispose();
                    mTextColour.Dispose();
                    mAccentColour.Dispose();
                }

                // Base painting runs for every row; for header rows the PaintCells override below
                // skips the cells, so they do not cover the band.
                base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
            }

            /// <summary>
            /// Return a reference to the datagridview
            /// </summary>
            GroupHeaderDataGridView<T> Grid
            {
                // Paint and PaintCells use this without a null check, so the row must belong to a
                // GroupHeaderDataGridView<T> with the same T.
                get { return DataGridView as GroupHeaderDataGridView<T>; }
            }

            /// <summary>
            /// If the row is a group header do not paint the cells
            /// </summary>
            protected override void PaintCells(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow, DataGridViewPaintParts paintParts)
            {
                if (!Grid.GetIsRowGroupHeader(rowIndex))
                {
                    base.PaintCells(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow, paintParts);
                }
            }

            /// <summary>
            /// Return a copy of this row
            /// </summary>
            /// <returns></returns>
            public override object Clone()
            {
                // This class adds no state beyond the base row, so the base copy is enough.
                return base.Clone();
            }
        }
    }
}
