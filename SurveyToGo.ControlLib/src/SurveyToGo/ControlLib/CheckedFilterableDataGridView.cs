/*
 * A grid that adds a boolean selection column to its bound data, lets the user tick or clear every
 * visible row, and shows how many rows are ticked. AddColumns adds the column during binding, and
 * AfterBind turns off automatic sorting on the first grid column. SelectAll writes the flag
 * through column index 0 while binding events are paused. Every list-change notification recounts
 * ticked rows in mWorkingData, both overall and under the current Filter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

//notes:
//in this case column 0 is always the selection flag
//even if it was not defined in datagridview and that means
//the columns will shift down initial the visiable ones

namespace SurveyToGo.ControlLib {
    public class CheckedFilterableDataGridView : FilterableDataGridView {
        protected const string kColumnSelectName = "__dblSelected";
        protected const string kColumnSelectCaption = "Visit";
        private IContainer components;
        private LinkLabel lLblSelectAll;
        private Label lblSelectedLines;
        private LinkLabel lLblClearAll;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lLblSelectAll = new System.Windows.Forms.LinkLabel();
            this.lblSelectedLines = new System.Windows.Forms.Label();
            this.lLblClearAll = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lLblSelectAll
            // 
            this.lLblSelectAll.AutoSize = true;
            this.lLblSelectAll.Location = new System.Drawing.Point(217, 2);
            this.lLblSelectAll.Name = "lLblSelectAll";
            this.lLblSelectAll.Size = new System.Drawing.Size(50, 13);
            this.lLblSelectAll.TabIndex = 4;
            this.lLblSelectAll.TabStop = true;
            this.lLblSelectAll.Text = "Select all";
            this.lLblSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblSelectAll_LinkClicked);
            // 
            // lblSelectedLines
            // 
            this.lblSelectedLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectedLines.AutoSize = true;
            this.lblSelectedLines.Location = new System.Drawing.Point(159, 458);
            this.lblSelectedLines.Name = "lblSelectedLines";
            this.lblSelectedLines.Size = new System.Drawing.Size(13, 13);
            this.lblSelectedLines.TabIndex = 6;
            this.lblSelectedLines.Text = "0";
            // 
            // lLblClearAll
            // 
            this.lLblClearAll.AutoSize = true;
            this.lLblClearAll.Location = new System.Drawing.Point(273, 2);
            this.lLblClearAll.Name = "lLblClearAll";
            this.lLblClearAll.Size = new System.Drawing.Size(44, 13);
            this.lLblClearAll.TabIndex = 7;
            this.lLblClearAll.TabStop = true;
            this.lLblClearAll.Text = "Clear all";
            this.lLblClearAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblClearAll_LinkClicked);
            // 
            // CheckedFilterableDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lLblClearAll);
            this.Controls.Add(this.lblSelectedLines);
            this.Controls.Add(this.lLblSelectAll);
            this.Name = "CheckedFilterableDataGridView";
            this.Controls.SetChildIndex(this.lLblSelectAll, 0);
            this.Controls.SetChildIndex(this.lblSelectedLines, 0);
            this.Controls.SetChildIndex(this.lLblClearAll, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public CheckedFilterableDataGridView() {
            InitializeComponent();
        }

        protected override void AddColumns(List<AddedColumn> ioColumns) {
            base.AddColumns(ioColumns);
            // GetSelectedRows and UpdateCheckedRowCount find this boolean column by name, while
            // SelectAll writes it by index 0.
            AddedColumn add = new AddedColumn(kColumnSelectName, kColumnSelectCaption, typeof(bool), false);
            ioColumns.Add(add);
        }

        protected override void AfterBind() {
            //remove the sort
            DataGridViewAutoFilterColumnHeaderCell autoFilter = dataGridView1.Columns[0].HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
            // Clicking the header of the first column will no longer sort the rows automatically.
            autoFilter.AutomaticSortingEnabled = false;
        }

        protected List<DataRow> GetVisibleRows() {
            List<DataRow> list = new List<DataRow>();
            // Only the rows left in the grid by the current filter are collected, in display
            // order.
            for (int i = 0; i < dataGridView1.RowCount; i++) {
                DataRowView view = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                list.Add(view.Row);
            }
            return list;
        }

        public void SelectAll(bool inSelect) {
            // Binding events are paused so that each row write does not set off list-change
            // handling on its own.
            StopBindingEvents();
            List<DataRow> rows = GetVisibleRows();
            foreach (DataRow row in rows) {
                row[0] = inSelect;
            }
            ContinueBindingEvents();
        }

        private void lLblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            SelectAll(true);
        }

        /// <summary>
        /// Every list change only refreshes the count label, and the base handler is not called.
        /// </summary>
        public override void OnListChanged(ListChangedEventArgs e) {
            UpdateCheckedRowCount();
        }

        public void UpdateCheckedRowCount() {

            Thread thread = Thread.CurrentThread;
            Trace.WriteLine("UpdateCheckedRowCount:" + thread.ManagedThreadId);

            string kFilter = this.Filter;


            // The total counts every ticked row in mWorkingData, filtered or not; when there is no
            // filter, the filtered count equals the total.
            int total = GetSelectedRows().Length;
            int filtered = total;
            if (!string.IsNullOrEmpty(kFilter)) {
                // For example, the filter "[Age] > 30" becomes "([__dblSelected] = 1) and [Age] >
                // 30", which counts the ticked rows that also pass the filter.
                kFilter = string.Format("([{0}] = 1)", kColumnSelectName) + ((string.IsNullOrEmpty(kFilter)) ? string.Empty : " and ") + kFilter;
                try {
                    DataRow[] rows = mWorkingData.Select(kFilter);
                    filtered = rows.Length;
                }
                catch {
                    //this will fail with sub strings
                    DataRow[] rows = mWorkingData.Select(this.Filter);
                    filtered = 0;
                }
            }
            lblSelectedLines.Text = "Filtered selection: " + filtered.ToString() + ", Total selected: " + total.ToString();
        }

        private void lLblClearAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            SelectAll(false);
        }

        public DataRow[] GetSelectedRows() {
            // The query runs on mWorkingData, so ticked rows hidden by the grid filter are
            // included.
            return mWorkingData.Select(string.Format("([{0}] = 1)", kColumnSelectName));
        }

        /// <summary>
        /// Only the two link labels are hidden; the count label stays visible.
        /// </summary>
        public void HideTopLinks() {
            lLblSelectAll.Visible = false;
            lLblClearAll.Visible = false;
        }
    }
}
