/*
 * Modal dialog that shows one row alone in a top grid and the rows of a second table in a lower
 * grid, and asks the user to pick the lower row that matches it and whether to keep the existing
 * data or override it with the new data. The constructor stores the inputs, and Init binds both
 * grids and picks the title and the default radio button. At load, shadow columns are hidden and
 * both selections are cleared. OK closes the dialog only once a row is selected, and the caller
 * then reads SelectedRowIndex and KeepData.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// This form is shown when we want to compare the selected row from one table with all the rows of a second 
    /// and the user has to select which of all the rows represent the selected row
    /// </summary>
    public class SelectRow : Form
    {
        #region Titles
        /// <summary>
        /// Init puts one of these titles into lblTitle, replacing the designer text, depending on
        /// whether the row came from the new bucket.
        /// </summary>
        private const string kNewRowTitle = "The following row was chosen not to be marked as new";
        private const string kExistingTitle = "The following row was chosen not to be marked as not existing";
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private DataGridView dgvDeleteRows;
        private Button btnCancel;
        private Button btnOK;
        private Label label2;
        private DataGridView dgvSelectedRow;
        private RadioButton rbOverride;
        private RadioButton rbExisting;

        #endregion

        #region Members

        private DataTable mData;
        private DataRow mRow;

        #endregion

        #region Ctor
        /// <summary>
        /// InitializeComponent must run first so the grids and labels exist when Init binds and
        /// retitles them; the three fields are assigned before Init because it reads all of them.
        /// </summary>
        public SelectRow(DataTable inData, DataRow inSelectedRow, bool inIsFromNewBucket)
        {
            InitializeComponent();
            mData = inData;
            mIsFromNewBucket = inIsFromNewBucket;
            mRow = inSelectedRow;
            Init();
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvDeleteRows = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvSelectedRow = new System.Windows.Forms.DataGridView();
            this.rbOverride = new System.Windows.Forms.RadioButton();
            this.rbExisting = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeleteRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedRow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(571, 18);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "The following row was choosen not to be marked as new";
            // 
            // dgvDeleteRows
            // 
            this.dgvDeleteRows.AllowUserToAddRows = false;
            this.dgvDeleteRows.AllowUserToDeleteRows = false;
            this.dgvDeleteRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDeleteRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeleteRows.Location = new System.Drawing.Point(12, 112);
            this.dgvDeleteRows.MultiSelect = false;
            this.dgvDeleteRows.Name = "dgvDeleteRows";
            this.dgvDeleteRows.ReadOnly = true;
            this.dgvDeleteRows.RowHeadersWidth = 15;
            this.dgvDeleteRows.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvDeleteRows.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dgvDeleteRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeleteRows.Size = new System.Drawing.Size(571, 91);
            this.dgvDeleteRows.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(508, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(427, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(571, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Please select which row represent the above row";
            // 
            // dgvSelectedRow
            // 
            this.dgvSelectedRow.AllowUserToAddRows = false;
            this.dgvSelectedRow.AllowUserToDeleteRows = false;
            this.dgvSelectedRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSelectedRow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelectedRow.ColumnHeadersVisible = false;
            this.dgvSelectedRow.Location = new System.Drawing.Point(12, 30);
            this.dgvSelectedRow.MultiSelect = false;
            this.dgvSelectedRow.Name = "dgvSelectedRow";
            this.dgvSelectedRow.ReadOnly = true;
            this.dgvSelectedRow.RowHeadersVisible = false;
            this.dgvSelectedRow.RowHeadersWidth = 15;
            this.dgvSelectedRow.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvSelectedRow.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dgvSelectedRow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelectedRow.Size = new System.Drawing.Size(571, 42);
            this.dgvSelectedRow.TabIndex = 5;
            // 
            // rbOverride
            // 
            this.rbOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbOverride.AutoSize = true;
            this.rbOverride.Location = new System.Drawing.Point(15, 209);
            this.rbOverride.Name = "rbOverride";
            this.rbOverride.Size = new System.Drawing.Size(337, 17);
            this.rbOverride.TabIndex = 6;
            this.rbOverride.TabStop = true;
            this.rbOverride.Text = "Override the existing data with the new provided data ";
            this.rbOverride.UseVisualStyleBackColor = true;
            // 
            // rbExisting
            // 
            this.rbExisting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbExisting.AutoSize = true;
            this.rbExisting.Location = new System.Drawing.Point(15, 232);
            this.rbExisting.Name = "rbExisting";
            this.rbExisting.Size = new System.Drawing.Size(324, 17);
            this.rbExisting.TabIndex = 7;
            this.rbExisting.TabStop = true;
            this.rbExisting.Text = "Keep existing data and disregard new provided data";
            this.rbExisting.UseVisualStyleBackColor = true;
            // 
            // SelectRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(595, 305);
            this.Controls.Add(this.rbExisting);
            this.Controls.Add(this.rbOverride);
            this.Controls.Add(this.dgvSelectedRow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvDeleteRows);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectRow";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resolve Rows";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeleteRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedRow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the first selected row of the lower grid, so it should only be read after the
        /// dialog closed with OK, which btnOK_Click allows only when a row is selected; MultiSelect
        /// is off, so at most one row is selected.
        /// </summary>
        public int SelectedRowIndex
        {
            get { return dgvDeleteRows.SelectedRows[0].Index; }
        }

        bool mIsFromNewBucket = true;
        /// <summary>
        /// True when the user picked keeping the existing data; Init preselects rbExisting only for
        /// rows not from the new bucket and rbOverride otherwise.
        /// </summary>
        public bool KeepData
        {
            get { return rbExisting.Checked; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Init
        /// </summary>
        private void Init()
        {
            dgvDeleteRows.DataSource = mData;
            // Clone copies only the schema and ImportRow copies the selected row into it, so the
            // top grid shows just that one row while the row itself stays in its own table.
            DataTable dsogData = mRow.Table.Clone();
            dsogData.ImportRow(mRow);
            dgvSelectedRow.DataSource = dsogData;
            if (mIsFromNewBucket)
            {
                lblTitle.Text = kNewRowTitle;
                rbOverride.Checked = true;
            }
            else
            {
                lblTitle.Text = kExistingTitle;
                rbExisting.Checked = true;
            }
        }

        /// <summary>
        /// Hides, in both grids, each column of mData whose IsShadow extended property parses as
        /// true; a missing or unparseable value such as "yes" leaves the column shown. Columns are
        /// looked up by name in each grid, and a name a grid lacks gives null, which is skipped.
        /// </summary>
        private void FixDataGrids()
        {
            bool isShadow = false;
            DataGridViewColumn deletingColumn = null;
            DataGridViewColumn selectedColumn = null;

            foreach (DataColumn col in mData.Columns)
            {
                isShadow = false;
                deletingColumn = dgvDeleteRows.Columns[col.ColumnName];
                selectedColumn = dgvSelectedRow.Columns[col.ColumnName];
                if (col.ExtendedProperties.ContainsKey(eLocatioExtendedProps.IsShadow.ToString()))
                {
                    bool.TryParse(col.ExtendedProperties[eLocatioExtendedProps.IsShadow.ToString()].ToString(), out isShadow);
                }
                if (isShadow)
                {
                    if (deletingColumn != null)
                    {
                        deletingColumn.Visible = false;
                    }
                    if (selectedColumn != null)
                    {
                        selectedColumn.Visible = false;
                    }
                }
            }
            // With no row preselected, OK cannot pass on a row the user never picked.
            dgvDeleteRows.ClearSelection();
            dgvSelectedRow.ClearSelection();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// FixDataGrids runs at load, after the base handler, rather than in the constructor,
        /// acting on the grids bound in Init.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FixDataGrids();
        }
        #endregion

        #region Events
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without a selection the dialog stays open with a prompt; setting DialogResult closes
            // the modal form. Cancel needs no handler because btnCancel carries
            // DialogResult.Cancel.
            if (dgvDeleteRows.SelectedRows != null && dgvDeleteRows.SelectedRows.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Please select a row");
            }
        }
        #endregion

     
    } //class
} //namespace
