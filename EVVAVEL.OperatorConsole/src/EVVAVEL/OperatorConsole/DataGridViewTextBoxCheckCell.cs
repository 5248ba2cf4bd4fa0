/*
 * Shows a check box at the left of a DataGridView text cell and draws the cell's text to its
 * right. The checked state comes from the cell value when that value is a HeaderItemWarp. A click
 * flips that object's IsChecked and invalidates the cell, so the next Paint draws the new state.
 * Content bounds and preferred size are widened by 50 pixels to make room.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVVAVEL.OperatorConsole
{
    public class DataGridViewTextBoxCheckCell : DataGridViewTextBoxCell
    {

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // First paint the borders and background of the cell.
            Point p = cellBounds.Location;
            // The check box sits 2 pixels right of and below the cell's top-left corner, so a cell
            // at (100,40) gets its box at (102,42).
            p.Offset(2, 2);

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // Selected cells use the selection back colour so the check box strip matches the
                // highlighted text area.
                SolidBrush cellBackground = new SolidBrush((cellState & DataGridViewElementStates.Selected) != 0 ? cellStyle.SelectionBackColor : cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // This reserves a 20-pixel strip for the check box, so base.Paint cannot cover it. A
            // cell at X=100 with Width=120 has its text painted from X=120 with Width=100.
            cellBounds.Width -= 20;
            cellBounds.X += 20;

            HeaderItemWarp aHeaderItemWarp = value as HeaderItemWarp;


            // A null value, or any value that is not a HeaderItemWarp, draws as unchecked.
            bool btChk = aHeaderItemWarp == null ? false : aHeaderItemWarp.IsChecked;

            CheckBoxRenderer.DrawCheckBox(graphics, 
                                            p, 
                                            btChk ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal :
                                                    System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal );

           base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            Rectangle aRectangle = base.GetContentBounds(graphics, cellStyle, rowIndex);
            aRectangle.Width += 50;
            return aRectangle;
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            Size aSize = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            aSize.Width += 50;
            return aSize;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            DataGridViewCell aCell = this.DataGridView[e.ColumnIndex, e.RowIndex];
            HeaderItemWarp aHeaderItemWarp = aCell.Value as HeaderItemWarp;
            if (aHeaderItemWarp != null)
            {
                // Only the wrapper object changes, not the cell's Value reference, so the grid is
                // not repainted by this alone.
                aHeaderItemWarp.IsChecked = !aHeaderItemWarp.IsChecked;
            }
            // This repaints the cell even when its value is not a HeaderItemWarp.
            DataGridView.InvalidateCell(aCell);

            base.OnClick(e);
        }
    }
}
