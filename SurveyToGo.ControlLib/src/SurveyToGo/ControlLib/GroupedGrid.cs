/*
 * A DataGridView that can show rows grouped by the value of one column, with a header row before
 * each run of equal values that can be collapsed. BindData wraps the source in a
 * DataSourceManager, SetupColumns builds the columns, and FillGrid rebuilds every row as text
 * cells. A header click runs SmartSort. SmartSort chooses a group template, toggles the direction
 * when the same column is clicked again and sorts. In group mode, sorting orders the manager's
 * rows and calls FillGrid again, which clones GroupTemplate for each group. The sort methods and
 * FillGrid share mDataSource, mGroupTemplate and mCompare.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;

namespace SurveyToGo.ControlLib
{
	public class GroupedGrid : DataGridView
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The direction SmartSort last applied; it is flipped when the same column is clicked
		/// again.
		/// </summary>
		private System.ComponentModel.ListSortDirection mPrevSortDirection;
		/// <summary>
		/// A shared comparer reconfigured by Init before each Sort(int, direction); FillGrid
		/// replaces it with a new DataRowComparer whenever it adds rows.
		/// </summary>
		private ComparerBase mCompare;
		/// <summary>
		/// The prototype cloned for each group; FillGrid groups only when its Column is set.
		/// </summary>
		private IGridGroup mGroupTemplate;
		/// <summary>
		/// When true, sorting reorders mDataSource and refills the grid instead of using
		/// DataGridView's own sort.
		/// </summary>
		private bool mGroupColumn;
		private bool mAllowCollapse = true;
		private Image mIconCollapse;
		private Image mIconExpand;
		/// <summary>
		/// Null when nothing is bound. Sorting in group mode with no source makes it wrap this grid
		/// itself.
		/// </summary>
		private DataSourceManager mDataSource;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		public event System.EventHandler DataBoundComplete;
		public event SortTypeNeededDelegate SortTypeNeeded;
		public GroupedGrid()
		{
		#region Construction
			InitializeComponent();
			// The template must be a GroupGridRow, because FillGrid clones it and the event
			// overrides cast every row to GroupGridRow.
			base.RowTemplate = new GroupGridRow();
			mGroupTemplate = new GridDefaultGroup();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupedGrid));
			CollapseIcon = ((System.Drawing.Image)(resources.GetObject("CollapseIcon")));
			ExpandIcon = ((System.Drawing.Image)(resources.GetObject("ExpandIcon")));
		#endregion
		}

		#region Properties

		/// <summary>
		/// Hides the base property with a getter only, so the template cannot be replaced with a
		/// row type that is not a GroupGridRow.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataGridViewRow RowTemplate
		{
			get { return base.RowTemplate; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IGridGroup GroupTemplate
		{
			get { return mGroupTemplate; }
			set { mGroupTemplate = value; }
		}

		public bool GroupByColumn
		{
			get { return mGroupColumn; }
			set
			{
				if (mGroupColumn != value)
				{
					mGroupColumn = value;
					// Only switching grouping off takes effect at once, by refilling flat rows.
					// Switching it on waits for the next sort.
					if (!mGroupColumn)
					{
						ClearGroups();
					}
				}
			}
		}

		public bool AllowCollapse
		{
			get { return mAllowCollapse; }
			set { mAllowCollapse = value; }
		}

		public ListSortDirection PrevSortDirection
		{
			get { return mPrevSortDirection; }
			set { mPrevSortDirection = value; }
		}

		[Category("Appearance")]
		public Image CollapseIcon
		{
			get { return mIconCollapse; }
			set { mIconCollapse = value; }
		}

		[Category("Appearance")]
		public Image ExpandIcon
		{
			get { return mIconExpand; }
			set { mIconExpand = value; }
		}

		public object DataSource
		{
			get 
			{
				if (mDataSource==null)
				{
					return null;
				}
				// When the manager wraps this grid itself, no external source is reported.
				if (mDataSource.DataSource.Equals(this))
				{
					return null;
				}
				return mDataSource.DataSource;
			}
			set { BindData(value, null); }
		}
		#endregion

		#region Public Functions
		public void CollapseAll()
		{
			if (AllowCollapse)
			{
				SetGroupCollapse(true);
				// Remembered so that SmartSort can collapse the groups again after re-sorting the
				// same column.
				mWasAllCollapsed = true;
			}
		}

		public void ExpandAll()
		{
			if (AllowCollapse)
			{
				SetGroupCollapse(false);
				mWasAllCollapsed = false;
			}
		}

		public void ClearGroups()
		{
			mGroupTemplate.Column = null;
			FillGrid(null);
		}

		/// <summary>
		/// A null source drops the manager and all columns. Otherwise the columns are rebuilt and
		/// the rows are filled without groups, whatever GroupTemplate holds.
		/// </summary>
		public void BindData(object dataSource, string dataMember)
		{
			DataMember = DataMember;
			if (dataSource ==null)
			{
				mDataSource = null;
				Columns.Clear();
				return;
			}
			mDataSource = new DataSourceManager(dataSource, dataMember);
			SetupColumns();
			FillGrid(null);
		}
		
		public void Sort(int inColIdx, ListSortDirection inDirection)
		{
			// mCompare is replaced by FillGrid; before any fill a default comparer is used.
			if (mCompare == null)
			{
				mCompare = new DataRowComparer();
			}
			// Init overwrites the column and direction on the shared comparer before it is used.
			mCompare.Init(inColIdx, inDirection);
			this.Sort(mCompare);
		}

		public void Sort(IComparer comparer)
		{
			if (mGroupColumn)
			{
				// Our DataSource is just a generic DataGridView, we lazy create the Rows collection
				if (mDataSource==null)
				{
					mDataSource = new DataSourceManager(this, null);
				}

				mDataSource.Sort(comparer);
				// The rows are refilled in the new order, so the group header rows follow the
				// sorted values.
				FillGrid(mGroupTemplate); // we want to keep the same group properties, not the default group, since we are simply expanding the group and not changing it
			}
			else
			{
				// Without grouping, the wrapper lets the comparer compare each row's bound item
				// rather than grid rows.
				base.Sort(new DataGridViewRowBoundComparer(comparer));
			}
		}

		public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
		{
			if (mGroupColumn)
			{
				// Our DataSource is just a generic DataGridView, we lazy create the Rows collection
				if (mDataSource==null)
				{
					mDataSource = new DataSourceManager(this, null);
				}
				mDataSource.Sort(new GroupGridRowComparer(dataGridViewColumn.Index, direction));
				FillGrid(mGroupTemplate); // we want to keep the same group properties, not the default group, since we are simply expanding the group and not changing it
			}
			else
			{
				base.Sort(dataGridViewColumn, direction);
			}
		}

		#endregion
		
		#region Protected Functions
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			GroupGridRow row = (GroupGridRow)this.Rows[e.RowIndex];
			if (row.IsGroupRow)
			{
				// Group header rows hold only the group value and cannot be edited.
				e.Cancel = true;
			}
			else
			{
				base.OnCellBeginEdit(e);
			}
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			// A negative RowIndex is the column header, which has no GroupGridRow behind it.
			if (e.RowIndex >= 0)
			{
				GroupGridRow row = (GroupGridRow)this.Rows[e.RowIndex];
				if (row.IsGroupRow && AllowCollapse)
				{
					row.Group.Collapsed = !row.Group.Collapsed;
					row.RefreshMe();
					// Supress default behaviour
					return;
				}
			}
			// Other double-clicks get the default behaviour.
			base.OnCellDoubleClick(e);
		}

		protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				base.OnCellMouseDown(e);
				return;
			}

			GroupGridRow row = (GroupGridRow)this.Rows[e.RowIndex];
			// Only a press on the icon of a group header toggles it; other presses keep the
			// default behaviour.
			if (row.IsGroupRow && row.IsIconHit(e) && AllowCollapse)
			{
				row.Group.Collapsed = !row.Group.Collapsed;
				row.RefreshMe();
				// Supress default behaviour
				return;
			}
			base.OnCellMouseDown(e);
		}

		/// <summary>
		/// -1 means no column has been sorted yet, so the first click never counts as a repeat.
		/// </summary>
		private int prevColIndex = -1;
		private bool mWasAllCollapsed;
		/// <summary>
		/// Picks the direction in layers: Ascending or inDir, then Descending for date groups, then
		/// the reverse of the last direction if inIdx repeats. Example: clicking column 2 three
		/// times with default groups gives Ascending, Descending, Ascending. A date column gives
		/// Descending first, then Ascending.
		/// </summary>
		public void SmartSort(int inIdx, ListSortDirection? inDir)
		{
			System.ComponentModel.ListSortDirection newDirection = ListSortDirection.Ascending;
			if (inDir!=null && inDir.HasValue)
			{
				newDirection = (ListSortDirection)inDir;
			}


			// Find the correct groupping by getting the type from the external App
			eSortType wantedSortType = eSortType.Default;
			if (SortTypeNeeded != null)
			{
				wantedSortType = SortTypeNeeded(inIdx);
			}

			switch (wantedSortType)
			{
				case eSortType.Default:
					// The template is replaced here, so a custom GroupTemplate is lost for both
					// sort types.
					GroupTemplate = new GridDefaultGroup();
					break;
				case eSortType.Dates:
					GroupTemplate = new GridDateGroup();
					newDirection = ListSortDirection.Descending;
					break;
				default:
					break;
			}

			// Check if we clicked on the same column as last time
			if (inIdx == prevColIndex)
			{
				
				newDirection = mPrevSortDirection == System.ComponentModel.ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
			}
			else
			{
				// A new column starts expanded even if everything was collapsed before.
				mWasAllCollapsed = false;
			}

			prevColIndex = inIdx;
			mPrevSortDirection = newDirection;

			// Setting Column is what makes the refill in group mode build group rows for this
			// column.
			GroupTemplate.Column = Columns[inIdx];
			Sort(inIdx, newDirection);
			
			// The refill creates new group objects from the replaced template, so an earlier
			// collapse of all groups is applied again.
			if (mWasAllCollapsed)
			{
				CollapseAll();
			}
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			// ColumnIndex >= 0 excludes the top-left corner cell.
			if (e.RowIndex < 0 && e.ColumnIndex >= 0) // It's the header cell
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				SmartSort(e.ColumnIndex, null);
				this.Cursor = System.Windows.Forms.Cursors.Default;

				return;
			}
		}

		#endregion
		
		#region Private Functions
		/// <summary>
		/// The template's Collapsed is set too, so groups cloned later start in the same state.
		/// With no rows or no template, nothing changes.
		/// </summary>
		private void SetGroupCollapse(bool collapsed)
		{
			if (Rows.Count == 0)
			{
				return;
			}
			
			if (mGroupTemplate == null)
			{
				return;
			}
			mGroupTemplate.Collapsed = collapsed;
			foreach (GroupGridRow row in this.Rows)
			{
				if (row.IsGroupRow)
				{
					row.Group.Collapsed = collapsed;
				}
			}
			GroupGridRow lastRow = (GroupGridRow)(Rows[0]);
			// RefreshMe is called on row 0 only.
			lastRow.RefreshMe();
		}

		private void SetupColumns()
		{
			Columns.Clear();
			if (mDataSource == null)
			{
				return;
			}
			List<DataSourceRow> items = mDataSource.Rows;
			if (items.Count ==0)
			{
				return;
			}
			int colIdx;
			DataGridViewColumn prevColumn;
			// Columns was just cleared, so an existing column is found only when a name repeats,
			// and repeated names share one column.
			foreach (String currColumnName in mDataSource.Columns)
			{
				prevColumn = Columns[currColumnName];
				if (prevColumn==null)
				{
					// new column
					colIdx = Columns.Add(currColumnName, currColumnName);
				} 
				else
				{
					colIdx = prevColumn.Index;
				}
				// Programmatic mode stops DataGridView from sorting on header clicks, leaving that
				// to OnCellClick and SmartSort.
				Columns[colIdx].SortMode = DataGridViewColumnSortMode.Programmatic;
			}
		}

		/// <summary>
		/// Rebuilds every row from mDataSource. Grouping assumes the rows are already sorted: a
		/// group starts whenever a value differs from the current group's value. Values A, A, B
		/// give header A, two rows, header B and one row, with ItemCount 2 and 1. An A that appears
		/// again after B would start a second A group.
		/// </summary>
		private void FillGrid(IGridGroup groupingStyle)
		{
			Rows.Clear();
			if (mDataSource == null)
			{
				return;
			}
			List<DataSourceRow> items = mDataSource.Rows;
			if (items.Count == 0)
			{
				return;
			}
			// The early returns come before SuspendLayout, so every suspend is paired with the
			// ResumeLayout below. DataBoundComplete fires before layout resumes.
			SuspendLayout();
			if ((groupingStyle == null) || (groupingStyle.Column == null))
			{
				GroupGridRow row;
				foreach (DataSourceRow dr in items)
				{
					// Create a new Row
					row = (GroupGridRow)RowTemplate.Clone();
					row.DataRow = dr;
					// Create the cells
					foreach (object val in dr)
					{
						DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
						// A null cell value is shown as an empty string.
						textCell.Value = val == null ? string.Empty : val.ToString();
						row.Cells.Add(textCell);
					}
					// Add the row
					Rows.Add(row);
				}

				mCompare = new DataRowComparer();             // Set the comparer to Sort by the column the user choose
			} 
			else
			{ 
				IGridGroup LastGroup=null;
				GroupGridRow row;
				object val =null;
				int itemCount =0;
				foreach (DataSourceRow dr in items)
				{
					// Create a new Row
					row = (GroupGridRow)RowTemplate.Clone();
					row.DataRow = dr;
					val = dr[groupingStyle.Column.Index];
					if ((LastGroup!= null) && (LastGroup.CompareTo(val)==0))
					{
						row.Group = LastGroup;
						itemCount++;
					} 
					else
					{
						if (LastGroup!=null)
						{
							// This closes the previous group's count before a new group starts.
							LastGroup.ItemCount = itemCount;
						} 
						// Create a new Group Row
						LastGroup = (IGridGroup)groupingStyle.Clone();
						LastGroup.Value = val;
						row.Group  = LastGroup;
						row.IsGroupRow = true;
						row.Height = LastGroup.Height;
						// The header row's only cell value is the group value.
						row.CreateCells(this, new object[]{LastGroup.Value});
						Rows.Add(row);

						// Create a new data row
						row = (GroupGridRow)RowTemplate.Clone();
						row.Group = LastGroup;
						row.DataRow = dr;
						itemCount =1;
					}
					// Create the cells
					foreach (object currVal in dr)
					{
						DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
						textCell.Value = currVal == null ? string.Empty : currVal.ToString();
						row.Cells.Add(textCell);
					}
					// Add the data row
					Rows.Add(row);
					// This is updated on every item, so the last group, which has no header after
					// it, still gets its count.
					LastGroup.ItemCount = itemCount;
					mCompare = new DataRowComparer();             // Set the comparer to Sort by the column the user choose
				}
			}
			if (DataBoundComplete!=null)
			{
				DataBoundComplete(this, EventArgs.Empty);
			}
			ResumeLayout(true);
		}
		#endregion

		#region Sorting Helper classes
		/// <summary>
		/// Holds the column and direction set by Init. Subclasses negate the result for descending
		/// order.
		/// </summary>
		public abstract class ComparerBase : IComparer
		{
			protected int columnIndex;
			protected ListSortDirection direction;

			public abstract int Compare(object x, object y);

			public void Init(int columnIndex, ListSortDirection direction)
			{
				this.columnIndex = columnIndex;
				this.direction = direction;
			}
		}

		/// <summary>
		/// DBNull values sort before any value in ascending order and after every value in
		/// descending order. Two nulls compare equal.
		/// </summary>
		public class DataRowComparer : ComparerBase
		{
			public override int Compare(object x, object y)
			{
				int result = 0;
				DataRow dr1 = (DataRow)x;
				DataRow dr2 = (DataRow)y;
				bool dr1IsNull = dr1.IsNull(columnIndex);
				bool dr2IsNull = dr2.IsNull(columnIndex);
				if (dr1IsNull && dr2IsNull)
				{
					result = 0;
				} 
				else if (dr1IsNull)
				{
					result = -1;
				} 
				else if (dr2IsNull)
				{
					result = 1;
				} 
				else
				{
					result = Comparer.Default.Compare(dr1[columnIndex], dr2[columnIndex]);
				}
				return result * (direction == ListSortDirection.Ascending ? 1 : -1);
			}
		}
		
		/// <summary>
		/// Compares the cell values shown in two grid rows.
		/// </summary>
		public class DataGridViewRowComparer : ComparerBase
		{
			public override int Compare(object x, object y)
			{
				DataGridViewRow row1 = (DataGridViewRow)x;
				DataGridViewRow row2 = (DataGridViewRow)y;
				return Comparer.Default.Compare(row1.Cells[columnIndex].Value, row2.Cells[columnIndex].Value) * (direction == ListSortDirection.Ascending ? 1 : -1);
			}
		}

		/// <summary>
		/// Adapts any comparer to grid rows by comparing the BoundItem of each row's DataRow.
		/// </summary>
		public class DataGridViewRowBoundComparer : IComparer
		{
			private IComparer mComparer;
			
			public DataGridViewRowBoundComparer(IComparer inComparer)
			{
				mComparer = inComparer;
			}

			public int Compare(object x, object y)
			{
				DataSourceRow row1 = ((GroupGridRow)x).DataRow;
				DataSourceRow row2 = ((GroupGridRow)y).DataRow;

				return mComparer.Compare(row1.BoundItem, row2.BoundItem);
			}
		}

		public class DataSourceRowComparer : ComparerBase
		{
			public override int Compare(object x, object y)
			{
				DataSourceRow dr1 = (DataSourceRow)x;
				DataSourceRow dr2 = (DataSourceRow)y;
				return Comparer.Default.Compare(dr1[columnIndex], dr2[columnIndex]) * (direction == ListSortDirection.Ascending ? 1 : -1);
			}
		}
		#endregion

		public enum eSortType { Default, Dates };
		/// <summary>
		/// The returned sort type picks the group template and the starting direction in SmartSort.
		/// </summary>
		public delegate eSortType SortTypeNeededDelegate(int ColumnIdx);
	}
}
