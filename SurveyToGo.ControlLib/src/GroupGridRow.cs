using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Row of a GroupedGrid: either a data row, which keeps the data it shows and the group it
	/// belongs to, or a group header row, drawn across the whole width with an expand/collapse
	/// icon, the group text and its item count. Data rows of a collapsed group are hidden.
	/// </summary>
	public class GroupGridRow : DataGridViewRow
	{
		private const int kIconMargin = 4;
		private const int kIconSize = 9;

		private IGridGroup mGroup;
		private bool mIsGroupRow;
		private DataSourceRow mDataRow;

		public IGridGroup Group
		{
			get { return mGroup; }
			set { mGroup = value; }
		}

		public bool IsGroupRow
		{
			get { return mIsGroupRow; }
			set { mIsGroupRow = value; }
		}

		/// <summary>
		/// The data shown by a data row.
		/// </summary>
		public DataSourceRow DataRow
		{
			get { return mDataRow; }
			set { mDataRow = value; }
		}

		/// <summary>
		/// A height of 0 keeps the default height.
		/// </summary>
		public new int Height
		{
			get { return base.Height; }
			set
			{
				if (value > 0)
					base.Height = value;
			}
		}

		public override object Clone()
		{
			GroupGridRow row = (GroupGridRow)base.Clone();
			row.mGroup = mGroup;
			row.mIsGroupRow = mIsGroupRow;
			row.mDataRow = mDataRow;
			return row;
		}

		/// <summary>
		/// Shows or hides the data rows of every group of the grid by its Collapsed state, and
		/// repaints the grid.
		/// </summary>
		public void RefreshMe()
		{
			DataGridView grid = DataGridView;
			if (grid == null)
				return;

			DataGridViewCell current = grid.CurrentCell;
			if (current != null)
			{
				GroupGridRow currentRow = grid.Rows[current.RowIndex] as GroupGridRow;
				if (currentRow != null && !currentRow.IsGroupRow && currentRow.Group != null && currentRow.Group.Collapsed)
					grid.CurrentCell = null;
			}

			for (int i = 0; i < grid.Rows.Count; i++)
			{
				GroupGridRow row = grid.Rows[i] as GroupGridRow;
				if (row == null || row.IsGroupRow || row.Group == null)
					continue;
				bool visible = !row.Group.Collapsed;
				if (row.Visible != visible)
					row.Visible = visible;
			}
			grid.Invalidate();
		}

		/// <summary>
		/// Whether a mouse press on one of this row's cells hit the expand/collapse icon.
		/// </summary>
		public bool IsIconHit(DataGridViewCellMouseEventArgs e)
		{
			DataGridView grid = DataGridView;
			if (grid == null || e.ColumnIndex < 0)
				return false;

			Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			Rectangle icon = GetIconBounds(grid.GetRowDisplayRectangle(e.RowIndex, false));
			icon.Inflate(2, 2);
			return icon.Contains(cell.X + e.X, cell.Y + e.Y);
		}

		private Image GetIcon()
		{
			GroupedGrid grid = DataGridView as GroupedGrid;
			if (grid == null || mGroup == null)
				return null;
			return mGroup.Collapsed ? grid.ExpandIcon : grid.CollapseIcon;
		}

		private Rectangle GetIconBounds(Rectangle inRowBounds)
		{
			DataGridView grid = DataGridView;
			Image image = GetIcon();
			Size size = (image != null) ? image.Size : new Size(kIconSize, kIconSize);
			int left = inRowBounds.Left + kIconMargin - grid.HorizontalScrollingOffset;
			if (grid.RowHeadersVisible)
				left += grid.RowHeadersWidth;
			return new Rectangle(left, inRowBounds.Top + (inRowBounds.Height - size.Height) / 2, size.Width, size.Height);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
		{
			if (!mIsGroupRow || mGroup == null || DataGridView == null)
			{
				base.Paint(graphics, clipBounds, rowBounds, rowIndex, rowState, isFirstDisplayedRow, isLastVisibleRow);
				return;
			}

			DataGridView grid = DataGridView;
			bool selected = (rowState & DataGridViewElementStates.Selected) != 0;
			using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : SystemColors.ControlLight))
				graphics.FillRectangle(back, rowBounds);
			graphics.DrawLine(SystemPens.ControlDark, rowBounds.Left, rowBounds.Bottom - 1, rowBounds.Right, rowBounds.Bottom - 1);

			Rectangle icon = GetIconBounds(rowBounds);
			Image image = GetIcon();
			if (image != null)
			{
				graphics.DrawImage(image, icon);
			}
			else
			{
				// A plus or minus box when the grid has no icons.
				graphics.FillRectangle(SystemBrushes.Window, icon);
				graphics.DrawRectangle(SystemPens.ControlDarkDark, icon);
				int middleY = icon.Top + icon.Height / 2;
				graphics.DrawLine(SystemPens.ControlText, icon.Left + 2, middleY, icon.Right - 2, middleY);
				if (mGroup.Collapsed)
				{
					int middleX = icon.Left + icon.Width / 2;
					graphics.DrawLine(SystemPens.ControlText, middleX, icon.Top + 2, middleX, icon.Bottom - 2);
				}
			}

			Font font = (grid.DefaultCellStyle.Font != null) ? grid.DefaultCellStyle.Font : grid.Font;
			using (Font bold = new Font(font, FontStyle.Bold))
			{
				Rectangle textBounds = new Rectangle(icon.Right + kIconMargin, rowBounds.Top, Math.Max(0, rowBounds.Right - icon.Right - kIconMargin), rowBounds.Height);
				string text = string.Format("{0} ({1})", mGroup.Text, mGroup.ItemCount);
				TextRenderer.DrawText(graphics, text, bold, textBounds, selected ? SystemColors.HighlightText : SystemColors.ControlText,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
		}
	}
}
