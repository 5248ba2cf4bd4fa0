namespace SurveyToGo.SMC.Execution
{
    partial class ShowExecutionHistory
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowExecutionHistory));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvExecuteInfo = new System.Windows.Forms.DataGridView();
            this.ctmRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewSubjectInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewResultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSubjectType = new System.Windows.Forms.ComboBox();
            this.chkOnlyActive = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fclbInstances = new FilterCheckedListBox();
            this.dtpHistory = new System.Windows.Forms.DateTimePicker();
            this.chkHistory = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fclstStatus = new FilterCheckedListBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbNotify = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.tsbClearSelection = new System.Windows.Forms.ToolStripButton();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.stsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrReload = new System.Windows.Forms.Timer(this.components);
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecuteInfo)).BeginInit();
            this.ctmRow.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.stsStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(404, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvExecuteInfo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.cmbSubjectType);
            this.splitContainer1.Panel2.Controls.Add(this.chkOnlyActive);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.fclbInstances);
            this.splitContainer1.Panel2.Controls.Add(this.dtpHistory);
            this.splitContainer1.Panel2.Controls.Add(this.chkHistory);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.fclstStatus);
            this.splitContainer1.Size = new System.Drawing.Size(792, 418);
            this.splitContainer1.SplitterDistance = 335;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgvExecuteInfo
            // 
            this.dgvExecuteInfo.AllowUserToAddRows = false;
            this.dgvExecuteInfo.AllowUserToDeleteRows = false;
            this.dgvExecuteInfo.AllowUserToOrderColumns = true;
            alternatingStyle.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvExecuteInfo.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvExecuteInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvExecuteInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExecuteInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExecuteInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvExecuteInfo.Name = "dgvExecuteInfo";
            this.dgvExecuteInfo.ReadOnly = true;
            this.dgvExecuteInfo.RowTemplate.ContextMenuStrip = this.ctmRow;
            this.dgvExecuteInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExecuteInfo.Size = new System.Drawing.Size(792, 335);
            this.dgvExecuteInfo.TabIndex = 0;
            // 
            // ctmRow
            // 
            this.ctmRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewSubjectInfoToolStripMenuItem,
            this.viewResultToolStripMenuItem});
            this.ctmRow.Name = "ctmRow";
            this.ctmRow.Size = new System.Drawing.Size(164, 48);
            this.ctmRow.Opening += new System.ComponentModel.CancelEventHandler(this.ctmRow_Opening);
            // 
            // viewSubjectInfoToolStripMenuItem
            // 
            this.viewSubjectInfoToolStripMenuItem.Name = "viewSubjectInfoToolStripMenuItem";
            this.viewSubjectInfoToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.viewSubjectInfoToolStripMenuItem.Text = "View subject info...";
            this.viewSubjectInfoToolStripMenuItem.Click += new System.EventHandler(this.btnViewSubject_Click);
            // 
            // viewResultToolStripMenuItem
            // 
            this.viewResultToolStripMenuItem.Name = "viewResultToolStripMenuItem";
            this.viewResultToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.viewResultToolStripMenuItem.Text = "View result...";
            this.viewResultToolStripMenuItem.Click += new System.EventHandler(this.btnViewResult_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(407, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Subject Type:";
            // 
            // cmbSubjectType
            // 
            this.cmbSubjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubjectType.FormattingEnabled = true;
            this.cmbSubjectType.Location = new System.Drawing.Point(512, 36);
            this.cmbSubjectType.Name = "cmbSubjectType";
            this.cmbSubjectType.Size = new System.Drawing.Size(121, 21);
            this.cmbSubjectType.TabIndex = 18;
            this.cmbSubjectType.SelectedIndexChanged += new System.EventHandler(this.cmbSubjectType_SelectedIndexChanged);
            // 
            // chkOnlyActive
            // 
            this.chkOnlyActive.AutoSize = true;
            this.chkOnlyActive.Checked = true;
            this.chkOnlyActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyActive.Location = new System.Drawing.Point(410, 57);
            this.chkOnlyActive.Name = "chkOnlyActive";
            this.chkOnlyActive.Size = new System.Drawing.Size(151, 17);
            this.chkOnlyActive.TabIndex = 17;
            this.chkOnlyActive.Text = "Show Only Active Surveys";
            this.chkOnlyActive.UseVisualStyleBackColor = true;
            this.chkOnlyActive.CheckedChanged += new System.EventHandler(this.chkOnlySealed_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(168, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Surveys:";
            // 
            // fclbInstances
            // 
            this.fclbInstances.CheckOnClick = true;
            this.fclbInstances.FormattingEnabled = true;
            this.fclbInstances.Location = new System.Drawing.Point(222, 10);
            this.fclbInstances.Name = "fclbInstances";
            this.fclbInstances.Size = new System.Drawing.Size(182, 64);
            this.fclbInstances.StartChecked = true;
            this.fclbInstances.TabIndex = 15;
            this.fclbInstances.FilterChanged += new System.EventHandler<FilterCheckedListBox.FilterEventArgs>(this.OnFilterChanged);
            // 
            // dtpHistory
            // 
            this.dtpHistory.Location = new System.Drawing.Point(512, 10);
            this.dtpHistory.Name = "dtpHistory";
            this.dtpHistory.Size = new System.Drawing.Size(176, 20);
            this.dtpHistory.TabIndex = 14;
            this.dtpHistory.ValueChanged += new System.EventHandler(this.dtpHistory_ValueChanged);
            // 
            // chkHistory
            // 
            this.chkHistory.AutoSize = true;
            this.chkHistory.Location = new System.Drawing.Point(410, 10);
            this.chkHistory.Name = "chkHistory";
            this.chkHistory.Size = new System.Drawing.Size(96, 17);
            this.chkHistory.TabIndex = 13;
            this.chkHistory.Text = "Include History";
            this.chkHistory.UseVisualStyleBackColor = true;
            this.chkHistory.CheckedChanged += new System.EventHandler(this.chkHistory_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Status:";
            // 
            // fclstStatus
            // 
            this.fclstStatus.CheckOnClick = true;
            this.fclstStatus.FormattingEnabled = true;
            this.fclstStatus.Location = new System.Drawing.Point(59, 10);
            this.fclstStatus.Name = "fclstStatus";
            this.fclstStatus.Size = new System.Drawing.Size(100, 64);
            this.fclstStatus.StartChecked = true;
            this.fclstStatus.TabIndex = 2;
            this.fclstStatus.FilterChanged += new System.EventHandler<FilterCheckedListBox.FilterEventArgs>(this.OnFilterChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Comma Seperated (*.csv)| *.CSV|HTML (*.html)| *.html|All Files (*.*)|*.*";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh,
            this.tsbNotify,
            this.tsbExport,
            this.tsbReset,
            this.tsbClearSelection});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(792, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefresh.Image = global::CommonControls.Properties.Resources.refresh;
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(23, 22);
            this.tsbRefresh.Text = "toolStripButton1";
            this.tsbRefresh.ToolTipText = "Refresh";
            this.tsbRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tsbNotify
            // 
            this.tsbNotify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNotify.Image = global::CommonControls.Properties.Resources.Envelope_161;
            this.tsbNotify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNotify.Name = "tsbNotify";
            this.tsbNotify.Size = new System.Drawing.Size(23, 22);
            this.tsbNotify.Text = "toolStripButton1";
            this.tsbNotify.ToolTipText = "Notify selected subjects";
            this.tsbNotify.Click += new System.EventHandler(this.btnNotify_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbExport.Image")));
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(41, 22);
            this.tsbExport.Text = "Export";
            this.tsbExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tsbReset
            // 
            this.tsbReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbReset.Image")));
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(42, 22);
            this.tsbReset.Text = "Reset ";
            this.tsbReset.Click += new System.EventHandler(this.btnResetSubjects_Click);
            // 
            // tsbClearSelection
            // 
            this.tsbClearSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbClearSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearSelection.Image")));
            this.tsbClearSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearSelection.Name = "tsbClearSelection";
            this.tsbClearSelection.Size = new System.Drawing.Size(80, 22);
            this.tsbClearSelection.Text = "Clear selection";
            this.tsbClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // stsStrip
            // 
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsStatusLabel});
            this.stsStrip.Location = new System.Drawing.Point(0, 451);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(792, 22);
            this.stsStrip.TabIndex = 2;
            this.stsStrip.Text = "statusStrip1";
            // 
            // stsStatusLabel
            // 
            this.stsStatusLabel.Name = "stsStatusLabel";
            this.stsStatusLabel.Size = new System.Drawing.Size(0, 17);
            this.stsStatusLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tmrReload
            // 
            this.tmrReload.Tick += new System.EventHandler(this.tmrReload_Tick);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // ShowExecutionHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 473);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 1200);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "ShowExecutionHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShowExecutionHistory";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExecuteInfo)).EndInit();
            this.ctmRow.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvExecuteInfo;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private FilterCheckedListBox fclstStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpHistory;
        private System.Windows.Forms.CheckBox chkHistory;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private FilterCheckedListBox fclbInstances;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStripStatusLabel stsStatusLabel;
        private System.Windows.Forms.ToolStripButton tsbNotify;
        private System.Windows.Forms.ContextMenuStrip ctmRow;
        private System.Windows.Forms.ToolStripMenuItem viewSubjectInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewResultToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripButton tsbClearSelection;
        private System.Windows.Forms.CheckBox chkOnlyActive;
        private System.Windows.Forms.Timer tmrReload;
        private System.Windows.Forms.Timer tmrRefresh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSubjectType;
    }
}
