/*
 * Shows a DataTable in a double-buffered grid, with a row count label, a clear-filter link and two
 * export links. SetData stores the table or a copy of it, replaces the BindingSource and calls
 * SetDataGrid. SetDataGrid clears the grid, runs the PrepData and PrepGrid hooks, binds the
 * working table through the BindingSource and builds one grid column per data column. Subclasses
 * shape the result through virtual hooks: AddColumns adds leading columns, the Create and
 * SetHeaderAndCaption methods build each column, and AfterBind runs once the columns exist. The
 * BindingSource's ListChanged event keeps the count label current and feeds OnListChanged, and the
 * export methods write either the whole working table or only the filtered rows through
 * WorkbookWrap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SPSGWrap;

namespace SurveyToGo.ControlLib
{
	public class FilterableDataGridView : UserControl
	{
		private IContainer    components;

		#region Instance Variables

		/// <summary>
		/// The table last passed to SetData, kept even when the grid works on a copy of it.
		/// </summary>
		protected DataTable    mOrigData; 
		/// <summary>
		/// Either the same instance as mOrigData or a Copy of it, depending on SetData's
		/// inCopyData. Binding, added columns, the row count and the full export all use this
		/// table.
		/// </summary>
		protected DataTable    mWorkingData;
		/// <summary>
		/// Backing delegate for the public UserDeletingRow event, which re-raises the grid's own
		/// event.
		/// </summary>
		private DataGridViewRowCancelEventHandler mUserDeletingRow;

		protected DBDataGridView	dataGridView1;
		private  Label lblFilteredLines;
	
		protected LinkLabel lLblClearFilter;
		/// <summary>
		/// Replaced on every SetData. Binding, the filter and the filtered row count all go through
		/// it.
		/// </summary>
		private BindingSource mBindingSource;
		private bool mUseExtandedCaptionFormat;
		/// <summary>
		/// Columns from the last AddColumns call, which FixDataTable places at ordinals 0 to n-1 of
		/// the working table.
		/// </summary>
		private AddedColumn[] mNewColumns;
		private bool mCopyData;
		protected LinkLabel lnkExport;
		protected LinkLabel lnkExportFiltered;

		#endregion

		#region Properites
		/// <summary>
		/// Add and remove take a lock on this control, so subscribing from several threads at once
		/// cannot lose a handler.
		/// </summary>
		public event DataGridViewRowCancelEventHandler UserDeletingRow
		{
			add
			{
				lock (this)
				{
					mUserDeletingRow += value;
				}
			}
			remove
			{
				lock (this)
				{
					mUserDeletingRow -= value;
				}
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public DataGridView View
		{
			get { return dataGridView1; }
		}

		/// <summary>
		/// When true, SetHeaderAndCaption writes headers as "Caption (ColumnName)".
		/// </summary>
		public bool UseExtandedCaptionFormat
		{
			get {return mUseExtandedCaptionFormat;}
			set {mUseExtandedCaptionFormat = value;}
		}


		/// <summary>
		/// Counts grid columns, not rows.
		/// </summary>
		public int DataGridViewCount
		{
			get{return dataGridView1.Columns.Count;}
		}

		public bool ReadOnly
		{
			get{return dataGridView1.ReadOnly;}
			set{dataGridView1.ReadOnly = value;}
		}

		/// <summary>
		/// Set only through SetData.
		/// </summary>
		public bool CopyData
		{
			get{return this.mCopyData;}
		}

		/// <summary>
		/// The original data.
		/// </summary>
		public DataTable Data { get { return this.mOrigData; } }


		/// <summary>
		/// The working data, which may or may not be a clone of the
		/// original data.
		/// </summary>
		public DataTable WorkingData { get { return this.mWorkingData; } }

		/// <summary>
		/// The BindingSource's list cast to DataView, so it is null when the list is not a
		/// DataView.
		/// </summary>
		public DataView FilteredData { get { return this.mBindingSource.List as DataView; } }

		public bool AllowUserToAddRows
		{
			get{return dataGridView1.AllowUserToAddRows;}
			set{dataGridView1.AllowUserToAddRows = value;}
		}
		public bool AllowUserToDeleteRows
		{
			get{return dataGridView1.AllowUserToDeleteRows;}
			set{dataGridView1.AllowUserToDeleteRows = value;}
		}
		public bool AllowUserToOrderColumns
		{
			get{return this.dataGridView1.AllowUserToOrderColumns;}
			set{this.dataGridView1.AllowUserToOrderColumns = value;}
		}

		public DataGridViewColumnCollection GridColumns
		{
			get
			{
				return this.dataGridView1.Columns;
			}
		}
		protected string Filter { get { return this.mBindingSource.Filter; } }
		
		#endregion

		/// <summary>
		/// The BindingSource created here only covers the time before the first SetData, which
		/// disposes it and replaces it.
		/// </summary>
		public FilterableDataGridView()
		{
			mBindingSource = new BindingSource();

			InitializeComponent();
            mBindingSource.ListChanged += UpdateFilteredRowCount;
            mBindingSource.BindingComplete += mBindingSource_BindingComplete;

            mUseExtandedCaptionFormat = false;

            dataGridView1.UserDeletingRow += dataGridView1_UserDeletingRow;
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.ButtonHighlight;
		}

		/// <summary>
		/// Subscribers get this control as sender but the grid's own event args, so setting
		/// e.Cancel in a handler cancels the deletion in the grid.
		/// </summary>
		private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if(mUserDeletingRow != null)
			{
				mUserDeletingRow(this, e);
			}
		}

		/// <summary>
		/// Default adds no columns.
		/// </summary>
		protected virtual void AddColumns(List<AddedColumn> ioColumns)
		{
			
		}
		/// <summary>
		/// Each added column is appended and then moved by SetOrdinal(i), so the added columns come
		/// first, in list order. For example, adding X and Y to a table with columns A and B gives
		/// X, Y, A, B, and every row then gets X's and Y's InitValue in cells 0 and 1. The names
		/// must not already exist in the table, or Columns.Add throws. Without a copy, these
		/// columns also land in the caller's table.
		/// </summary>
		protected void FixDataTable()
		{
			List<AddedColumn> list = new List<AddedColumn>();
			AddColumns(list);

			this.mNewColumns = list.ToArray();

			for (int i = 0; mNewColumns != null && i < mNewColumns.Length; i++)
			{							
				DataColumn theColumn = mWorkingData.Columns.Add(mNewColumns[i].ColumnName, mNewColumns[i].ColumnType);
				theColumn.Caption = mNewColumns[i].Caption;
				theColumn.SetOrdinal(i);
			}

			if (this.mNewColumns != null && mNewColumns.Length > 0)
			{
				foreach (DataRow row in this.mWorkingData.Rows)
				{
					// The positional index relies on the SetOrdinal calls above.
					for (int i = 0; i < mNewColumns.Length; i++)															
						row[i] = mNewColumns[i].InitValue;
				}
			}
		}

		void mBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
		{

		}

		/// <summary>
		/// No copy is made, so edits and added columns change the caller's table.
		/// </summary>
		public void SetData(DataTable inData)
		{
			SetData(inData, false);
		}
		
		/// <summary>
		/// Sets the internal data table, optionally working on a copy of it,
		/// and loads it into the grid.
		/// </summary>
		public void SetData(DataTable inData, bool inCopyData)
		{
			// The old source's handlers are removed and it is disposed before the new one exists,
			// so events from the previous table no longer reach this control.
			if (mBindingSource != null)
			{
				mBindingSource.ListChanged -= UpdateFilteredRowCount;
				mBindingSource.BindingComplete -= mBindingSource_BindingComplete;
				
				mBindingSource.Filter = null;
				mBindingSource.Dispose();

				mBindingSource = null;
			}

			this.mOrigData = inData;
			this.mCopyData = inCopyData;
			// Copy duplicates both schema and rows, so added columns and grid edits leave the
			// original table untouched.
			if (this.mCopyData)
				this.mWorkingData = mOrigData.Copy();
			else
				this.mWorkingData = mOrigData;
			


			// The new source is hooked up before SetDataGrid binds it, so the first list change
			// already updates the count label.
			mBindingSource  = new BindingSource();
			mBindingSource.ListChanged += UpdateFilteredRowCount;
			mBindingSource.BindingComplete += mBindingSource_BindingComplete;
			SetDataGrid();
		}

		/// <summary>
		/// Appends a column to the working table and a matching auto-filter grid column. The
		/// initial value is written only when its runtime type exactly equals inType. For example,
		/// passing the int 0 for typeof(long) leaves every cell DBNull. The caption goes only to
		/// the grid header, not to the DataColumn. Returns the new column's ordinal, which is the
		/// last index.
		/// </summary>
		public int AddColumn(string inColumnName, string inCaption, System.Type inType, object inInitValue)
		{
			int retIndex = -1;

			DataColumn aColumn = this.mWorkingData.Columns.Add(inColumnName, inType);

			if (inInitValue != null && inInitValue.GetType() == inType)
				foreach (DataRow row in this.mWorkingData.Rows)
					row[this.mWorkingData.Columns.Count-1] = inInitValue;

			DataGridViewColumn grdCol = CreateDataGridViewColumn(aColumn);
			grdCol.DataPropertyName = aColumn.ColumnName;
			grdCol.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell(grdCol.InheritedStyle.Font);

			grdCol.HeaderText = inCaption;
			this.dataGridView1.Columns.Add(grdCol);

			retIndex = aColumn.Ordinal;
			return retIndex;
		}
		/// <summary>
		/// Overrides must call this base method, or the AddColumns columns are never created.
		/// </summary>
		protected virtual void PrepData()
		{
			this.FixDataTable();
		}
		protected virtual void AfterBind()
		{

		}
		protected virtual void PrepGrid()
		{}

		/// <summary>
		/// Pair this with ContinueBindingEvents around bulk row loading. Together they suspend both
		/// the list notifications and the table's load-time upkeep.
		/// </summary>
		protected void StopBindingEvents()
		{
			this.mBindingSource.RaiseListChangedEvents = false;
			this.mWorkingData.BeginLoadData();
		}

		/// <summary>
		/// ResetBindings(false) makes the grid reread the data, because the changes made while
		/// events were off were never announced.
		/// </summary>
		protected void ContinueBindingEvents()
		{
			this.mWorkingData.EndLoadData();
			this.mBindingSource.RaiseListChangedEvents = true;
			mBindingSource.ResetBindings(false);
		}

		/// <summary>
		/// Resets the DGV control and loads the data.
		/// </summary>
		protected virtual void SetDataGrid()
		{ 		
			// The steps run in a fixed order: first the old columns and bindings are cleared, then
			// the hooks may change the table, and only then is it bound.
			dataGridView1.SuspendLayout();
			RestartDataGridView();

			PrepData();
			PrepGrid();

			// This is set before DataSource is assigned, so the grid does not generate its own
			// columns on top of the ones the loop below adds.
			this.dataGridView1.AutoGenerateColumns = false;
		
			this.mBindingSource.DataSource = this.mWorkingData;
		
			dataGridView1.DataSource = this.mBindingSource;
			
			DataGridViewColumn grdCol;
			foreach (DataColumn aColumn in this.mWorkingData.Columns)
			{
				grdCol = CreateDataGridViewColumn(aColumn);
				// DataPropertyName is filled only when the column factory left it empty, so an
				// override can bind a column to another property.
				if (grdCol.DataPropertyName == null || grdCol.DataPropertyName == string.Empty)
					grdCol.DataPropertyName = aColumn.ColumnName;
            
				grdCol.FillWeight = 1;
				dataGridView1.Columns.Add(grdCol);
				grdCol.HeaderCell = CreateDataGridViewHeader(aColumn, grdCol.InheritedStyle.Font);
				SetHeaderAndCaption(grdCol, aColumn);
			}

			this.AfterBind();
			dataGridView1.ResumeLayout();
		}

		/// <summary>
		/// Afterwards WorkingData and Data are null until the next SetData.
		/// </summary>
		public void ClearAll()
		{
			RestartDataGridView();
			this.mWorkingData = null;
			this.mOrigData = null;			
		}

		/// <summary>
		/// The filter is cleared before the source is detached, so an old filter expression is not
		/// carried over to the next table.
		/// </summary>
		private void RestartDataGridView()
		{
			dataGridView1.Columns.Clear();
			dataGridView1.DataSource = null;

			mBindingSource.Filter = null;
			mBindingSource.DataSource = null;
		}

		/// <summary>
		/// In extended mode, a caption "Age" with column name "q1" gives the header "Age (q1)",
		/// while a caption equal to the name is shown alone. Only the non-extended branch sets the
		/// grid column's Name.
		/// </summary>
		protected virtual void SetHeaderAndCaption(DataGridViewColumn inGridViewCol, DataColumn inCol)
		{
			if (this.mUseExtandedCaptionFormat)
			{
				if (!inCol.Caption.Equals(inCol.ColumnName))
					inGridViewCol.HeaderText = string.Format("{0} ({1})", inCol.Caption, inCol.ColumnName);
				else
					inGridViewCol.HeaderText = inCol.Caption;
			}
			else
			{
				inGridViewCol.HeaderText = inCol.Caption;
				inGridViewCol.Name = inCol.ColumnName;
			}
		}

		/// <summary>
		/// The default ignores col. It is there for overrides.
		/// </summary>
		protected virtual DataGridViewColumnHeaderCell CreateDataGridViewHeader(DataColumn col, Font inFont)
		{
			return new DataGridViewAutoFilterColumnHeaderCell(inFont);
		}

		protected virtual DataGridViewColumn CreateDataGridViewColumn(DataColumn inCol)
		{
			return DGVUtils.CreateGridViewColumn(inCol);
		}

		protected virtual void DoCellValueChanged()
		{}

		public void ClearFilter()
		{
			this.mBindingSource.Filter = null;
		}

		/// <summary>
		/// The count label is refreshed first, then the subclass hook runs.
		/// </summary>
		private void UpdateFilteredRowCount(object sender, ListChangedEventArgs e)
		{
			UpdateFilteredRowCount();
			OnListChanged(e);
		}
		public virtual void OnListChanged(ListChangedEventArgs e)
		{}
		/// <summary>
		/// BindingSource.Count is the number of rows that pass the filter. For example, 40 passing
		/// rows out of 120 gives "Found 40 of 120", and 120 of 120 gives "Total lines: 120".
		/// </summary>
		private void UpdateFilteredRowCount()
		{
            if (this.mBindingSource.Count != this.mWorkingData.Rows.Count)
                this.lblFilteredLines.Text = "Found " + this.mBindingSource.Count + " of " + this.mWorkingData.Rows.Count;
            else
                this.lblFilteredLines.Text = "Total lines: " + this.mWorkingData.Rows.Count;
		}

		private void lLblClearFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ClearFilter();
		}

		/// <summary>
		/// The index addresses the grid's Columns collection, not the DataTable.
		/// </summary>
		public void MakeColumnInvisable(int inColumnIndex)
		{
			this.dataGridView1.Columns[inColumnIndex].Visible = false;
		}
		public void MakeColumnInvisable(DataColumn inDataColumn)
		{
		}

		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			this.DoCellValueChanged();
		}

		/// <summary>
		/// Lets subclasses reshape the table before it is written. The default passes it through
		/// unchanged.
		/// </summary>
		protected virtual DataTable GetTableToExport(DataTable inTable)
		{
			return inTable;
		}
		private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DoExport();
		}

		/// <summary>
		/// Opens a file save dialog and exports the contents of the table.
		/// </summary>
		public void DoExport()
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
				sfd.Title = "Choose file";

				// The data check comes after the dialog, so with no data the user can pick a file
				// and nothing is written.
				if (sfd.ShowDialog() == DialogResult.OK && this.mWorkingData != null)
				{

					if (WorkbookWrap.WriteFromTable(sfd.FileName, GetTableToExport(this.mWorkingData), false))
					{
						if (MessageBox.Show("File was successfully saved.\r\nDo you want to open the file?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							try
							{
								// Opens the saved file with the shell's association for its
								// extension. A failure here is reported on its own and does not
								// mark the export as failed.
								Process.Start(sfd.FileName);
							}
							catch (Exception ex)
							{
								MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message, "Error");
							}
						}
					}
					else
					{
						// The workbook writer reports a failed write by returning false.
						MessageBox.Show(this, "Could not export to file.", "Error");
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Could not export to file.\n\n" + ex.Message, "Error");
			}

        }

        private void lnkExportFiltered_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoExportFiltered();
        }

        /// <summary>
        /// Opens a file save dialog and exports the filtered rows of the table.
        /// </summary>
        public void DoExportFiltered()
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
                sfd.Title = "Choose file";

                if (sfd.ShowDialog() == DialogResult.OK && this.FilteredData != null)
                {

                    // ToTable copies only the rows visible through the filter, in view order.
                    if (WorkbookWrap.WriteFromTable(sfd.FileName, GetTableToExport(this.FilteredData.ToTable()), false))
                    {
						if (MessageBox.Show("File was successfully saved.\r\nDo you want to open the file?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                Process.Start(sfd.FileName);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message, "Error");
                            }
                        }
                    }
                    else
                    {
                        // The workbook writer reports a failed write by returning false.
                        MessageBox.Show(this, "Could not export to file.", "Error");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not export to file.\n\n" + ex.Message, "Error");
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// The links sit along the top and the count label is anchored bottom-left. The grid is
		/// anchored on all sides, so it resizes with the control, and it starts with adding and
		/// deleting rows turned off.
		/// </summary>
		private void InitializeComponent()
		{
			this.lLblClearFilter = new System.Windows.Forms.LinkLabel();
			this.lblFilteredLines = new System.Windows.Forms.Label();
			this.lnkExport = new System.Windows.Forms.LinkLabel();
			this.lnkExportFiltered = new System.Windows.Forms.LinkLabel();
			dataGridView1 = new DBDataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// lLblClearFilter
			// 
			this.lLblClearFilter.AutoSize = true;
			this.lLblClearFilter.Location = new System.Drawing.Point(14, 2);
			this.lLblClearFilter.Name = "lLblClearFilter";
			this.lLblClearFilter.Size = new System.Drawing.Size(53, 13);
			this.lLblClearFilter.TabIndex = 4;
			this.lLblClearFilter.TabStop = true;
			this.lLblClearFilter.Text = "Clear filter";
			this.lLblClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblClearFilter_LinkClicked);
			// 
			// lblFilteredLines
			// 
			this.lblFilteredLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblFilteredLines.AutoSize = true;
			this.lblFilteredLines.Location = new System.Drawing.Point(14, 212);
			this.lblFilteredLines.Name = "lblFilteredLines";
			this.lblFilteredLines.Size = new System.Drawing.Size(58, 13);
			this.lblFilteredLines.TabIndex = 5;
			this.lblFilteredLines.Text = "Total lines:";
			// 
			// lnkExport
			// 
			this.lnkExport.AutoSize = true;
			this.lnkExport.Location = new System.Drawing.Point(73, 2);
			this.lnkExport.Name = "lnkExport";
			this.lnkExport.Size = new System.Drawing.Size(46, 13);
			this.lnkExport.TabIndex = 6;
			this.lnkExport.TabStop = true;
			this.lnkExport.Text = "Export...";
			this.lnkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
			// 
			// lnkExportFiltered
			// 
			this.lnkExportFiltered.AutoSize = true;
			this.lnkExportFiltered.Location = new System.Drawing.Point(128, 2);
			this.lnkExportFiltered.Name = "lnkExportFiltered";
			this.lnkExportFiltered.Size = new System.Drawing.Size(83, 13);
			this.lnkExportFiltered.TabIndex = 7;
			this.lnkExportFiltered.TabStop = true;
			this.lnkExportFiltered.Text = "Export Filtered...";
			this.lnkExportFiltered.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExportFiltered_LinkClicked);
			// 
			// dataGridView1
			// 
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Location = new System.Drawing.Point(17, 29);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.Size = new System.Drawing.Size(399, 179);
			dataGridView1.TabIndex = 0;
			dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			// 
			// FilterableDataGridView
			// 
			this.Controls.Add(this.lnkExportFiltered);
			this.Controls.Add(this.lnkExport);
			this.Controls.Add(this.lblFilteredLines);
			this.Controls.Add(this.lLblClearFilter);
			this.Controls.Add(dataGridView1);
			this.Name = "FilterableDataGridView";
			this.Size = new System.Drawing.Size(430, 229);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}

	/// <summary>
	/// A subclass is needed because DoubleBuffered is a protected property.
	/// </summary>
	public class DBDataGridView : DataGridView
	{
		public DBDataGridView()
		{
			//This prevents flickering
			this.DoubleBuffered = true;
		}
	}
}
