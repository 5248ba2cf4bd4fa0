using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Column header with a drop-down button that filters the grid's bound data by a value of the
	/// column: the list offers (All), (Blanks) when some cells are empty, and every distinct
	/// value. The filters of all such headers of the grid are joined with AND into the Filter of
	/// the grid's data source (a BindingSource, DataView or DataTable). A click on the rest of the
	/// header sorts by the column, unless AutomaticSortingEnabled is off.
	/// </summary>
	public class DataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
	{
		private const int kButtonSize = 16;
		private const string kAll = "(All)";
		private const string kBlanks = "(Blanks)";

		private Font mFont;
		private bool mAutomaticSortingEnabled = true;
		/// <summary>
		/// This column's part of the filter, and the drop-down entry it came from; null when the
		/// column is not filtered.
		/// </summary>
		private string mFilter;
		private string mFilterEntry;

		/// <summary>
		/// inFont is the font of the drop-down list.
		/// </summary>
		public DataGridViewAutoFilterColumnHeaderCell(Font inFont)
		{
			mFont = inFont;
		}

		public bool AutomaticSortingEnabled
		{
			get { return mAutomaticSortingEnabled; }
			set
			{
				mAutomaticSortingEnabled = value;
				EnsureSortMode();
			}
		}

		public override object Clone()
		{
			DataGridViewAutoFilterColumnHeaderCell cell = new DataGridViewAutoFilterColumnHeaderCell(mFont);
			cell.mAutomaticSortingEnabled = mAutomaticSortingEnabled;
			if (HasStyle)
				cell.Style = new DataGridViewCellStyle(Style);
			cell.ContextMenuStrip = ContextMenuStrip;
			cell.ErrorText = ErrorText;
			cell.ToolTipText = ToolTipText;
			cell.Tag = Tag;
			cell.Value = Value;
			return cell;
		}

		/// <summary>
		/// Sorting is done here (Programmatic), so a click on the drop-down button does not sort.
		/// </summary>
		private void EnsureSortMode()
		{
			if (OwningColumn == null)
				return;
			DataGridViewColumnSortMode mode = mAutomaticSortingEnabled ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
			if (OwningColumn.SortMode != mode)
				OwningColumn.SortMode = mode;
		}

		/// <summary>
		/// A header set on a column that is already in a grid gets its grid before its column, so
		/// the sort mode is also checked when painting.
		/// </summary>
		protected override void OnDataGridViewChanged()
		{
			base.OnDataGridViewChanged();
			EnsureSortMode();
		}

		/// <summary>
		/// The button's bounds within a header cell of the given bounds.
		/// </summary>
		private static Rectangle GetButtonBounds(Rectangle inCellBounds)
		{
			return new Rectangle(inCellBounds.Right - kButtonSize - 2, inCellBounds.Top + (inCellBounds.Height - kButtonSize) / 2, kButtonSize, kButtonSize);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			EnsureSortMode();
			// The text keeps clear of the button.
			DataGridViewCellStyle style = new DataGridViewCellStyle(cellStyle);
			style.Padding = new Padding(cellStyle.Padding.Left, cellStyle.Padding.Top, cellStyle.Padding.Right + kButtonSize + 2, cellStyle.Padding.Bottom);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, style, advancedBorderStyle, paintParts);

			if ((paintParts & DataGridViewPaintParts.ContentBackground) != 0 && cellBounds.Width > kButtonSize + 4)
			{
				Rectangle button = GetButtonBounds(cellBounds);
				ControlPaint.DrawComboButton(graphics, button, ButtonState.Normal);
				if (IsFiltered())
				{
					using (Pen pen = new Pen(SystemColors.Highlight, 2))
						graphics.DrawRectangle(pen, button);
				}
			}
		}

		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			EnsureSortMode();
			base.OnMouseDown(e);
		}

		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left || DataGridView == null || OwningColumn == null)
				return;

			Rectangle cell = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
			Rectangle button = GetButtonBounds(new Rectangle(Point.Empty, cell.Size));
			if (button.Contains(e.X, e.Y))
			{
				ShowDropDown(cell);
			}
			else if (mAutomaticSortingEnabled)
			{
				ListSortDirection direction = (SortGlyphDirection == SortOrder.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
				DataGridView.Sort(OwningColumn, direction);
			}
		}

		/// <summary>
		/// The filterable list behind the grid, or null.
		/// </summary>
		private IBindingListView GetListView()
		{
			object source = DataGridView.DataSource;
			IBindingListView view = source as IBindingListView;
			if (view == null && source is IListSource)
				view = ((IListSource)source).GetList() as IBindingListView;
			return view;
		}

		/// <summary>
		/// The table behind the grid, whose rows give the drop-down values whatever the filter.
		/// </summary>
		private DataTable GetTable(IBindingListView inView)
		{
			BindingSource bindingSource = inView as BindingSource;
			DataView dataView = ((bindingSource != null) ? bindingSource.List : inView) as DataView;
			return (dataView != null) ? dataView.Table : null;
		}

		private bool IsFiltered()
		{
			if (mFilter == null || DataGridView == null)
				return false;
			IBindingListView view = GetListView();
			return view != null && !string.IsNullOrEmpty(view.Filter);
		}

		private void ShowDropDown(Rectangle inCellBounds)
		{
			IBindingListView view = GetListView();
			string columnName = OwningColumn.DataPropertyName;
			if (view == null || !view.SupportsFiltering || string.IsNullOrEmpty(columnName))
				return;
			DataTable table = GetTable(view);
			if (table == null || !table.Columns.Contains(columnName))
				return;

			// Distinct values, in the column's own order.
			List<object> values = new List<object>();
			bool hasBlanks = false;
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				object cellValue = row[columnName];
				if (cellValue == DBNull.Value || cellValue.ToString().Length == 0)
					hasBlanks = true;
				else if (!values.Contains(cellValue))
					values.Add(cellValue);
			}
			values.Sort(CompareValues);

			ContextMenuStrip menu = new ContextMenuStrip();
			if (mFont != null)
				menu.Font = mFont;
			AddEntry(menu, kAll, null);
			if (hasBlanks)
				AddEntry(menu, kBlanks, string.Format("{0} IS NULL OR Convert({0}, 'System.String') = ''", ColumnReference(columnName)));
			foreach (object entry in values)
				AddEntry(menu, entry.ToString(), ValueFilter(columnName, entry));
			DataGridView grid = DataGridView;
			// Disposed once closed, after any item click has been handled.
			menu.Closed += delegate { grid.BeginInvoke(new MethodInvoker(menu.Dispose)); };
			menu.Show(grid, new Point(inCellBounds.Left, inCellBounds.Bottom));
		}

		private void AddEntry(ContextMenuStrip inMenu, string inText, string inFilter)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(inText);
			item.Checked = (mFilter == null) ? (inFilter == null) : (inText == mFilterEntry && IsFiltered());
			item.Click += delegate { ApplyFilter(inText, inFilter); };
			inMenu.Items.Add(item);
		}

		/// <summary>
		/// Sets this column's filter and puts the filters of all the grid's headers on the data.
		/// A data source whose filter was cleared elsewhere clears the other headers too.
		/// </summary>
		private void ApplyFilter(string inEntry, string inFilter)
		{
			if (DataGridView == null)
				return;
			IBindingListView view = GetListView();
			if (view == null)
				return;

			List<string> parts = new List<string>();
			foreach (DataGridViewColumn column in DataGridView.Columns)
			{
				DataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
				if (cell == null)
					continue;
				if (cell == this)
				{
					cell.mFilter = inFilter;
					cell.mFilterEntry = inEntry;
				}
				else if (string.IsNullOrEmpty(view.Filter))
				{
					cell.mFilter = null;
				}
				if (cell.mFilter != null)
					parts.Add("(" + cell.mFilter + ")");
			}

			view.Filter = (parts.Count == 0) ? null : string.Join(" AND ", parts.ToArray());
			DataGridView.Invalidate();
		}

		private static string ColumnReference(string inColumnName)
		{
			return "[" + inColumnName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
		}

		/// <summary>
		/// The filter that keeps the rows whose column holds inValue. Dates match to the second.
		/// </summary>
		private static string ValueFilter(string inColumnName, object inValue)
		{
			string column = ColumnReference(inColumnName);
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (inValue is string)
				return column + " = " + Quote((string)inValue);
			if (inValue is DateTime)
			{
				DateTime from = (DateTime)inValue;
				from = from.AddTicks(-(from.Ticks % TimeSpan.TicksPerSecond));
				return string.Format("{0} >= #{1}# AND {0} < #{2}#", column, from.ToString("MM/dd/yyyy HH:mm:ss", inv), from.AddSeconds(1).ToString("MM/dd/yyyy HH:mm:ss", inv));
			}
			if (inValue is bool)
				return column + " = " + (((bool)inValue) ? "true" : "false");
			if (inValue is double || inValue is float)
				return column + " = " + ((IFormattable)inValue).ToString("R", inv);
			if (inValue is decimal || inValue is int || inValue is long || inValue is short || inValue is byte
				|| inValue is uint || inValue is ulong || inValue is ushort || inValue is sbyte)
				return column + " = " + Convert.ToString(inValue, inv);
			return "Convert(" + column + ", 'System.String') = " + Quote(inValue.ToString());
		}

		private static string Quote(string inText)
		{
			return "'" + inText.Replace("'", "''") + "'";
		}

		private static int CompareValues(object inX, object inY)
		{
			if (inX.GetType() == inY.GetType() && inX is IComparable)
				return ((IComparable)inX).CompareTo(inY);
			return string.Compare(inX.ToString(), inY.ToString(), StringComparison.CurrentCulture);
		}
	}
}
