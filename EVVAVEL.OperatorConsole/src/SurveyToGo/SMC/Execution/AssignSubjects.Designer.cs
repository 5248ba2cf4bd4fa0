namespace SurveyToGo.SMC.Execution
{
	partial class AssignSubjects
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignSubjects));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tvwStores = new System.Windows.Forms.TreeView();
			this.dgvExecuteInfo = new System.Windows.Forms.DataGridView();
			this.ctmRow = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewSubjectExeHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewCurrentStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewOperationConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewOperationConsoleForUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlAssign = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.numQuota = new System.Windows.Forms.NumericUpDown();
			this.cmbAssignMode = new System.Windows.Forms.ComboBox();
			this.chkLimit = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbGroup = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbUser = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbAction = new System.Windows.Forms.ComboBox();
			this.chkOnlySealed = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.fclbInstances = new FilterCheckedListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
			this.tsbNotify = new System.Windows.Forms.ToolStripButton();
			this.stsStrip = new System.Windows.Forms.StatusStrip();
			this.stsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.tmrReload = new System.Windows.Forms.Timer(this.components);
			this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvExecuteInfo)).BeginInit();
			this.ctmRow.SuspendLayout();
			this.pnlAssign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numQuota)).BeginInit();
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
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Controls.Add(this.pnlAssign);
			this.splitContainer1.Panel2.Controls.Add(this.label3);
			this.splitContainer1.Panel2.Controls.Add(this.cmbGroup);
			this.splitContainer1.Panel2.Controls.Add(this.label4);
			this.splitContainer1.Panel2.Controls.Add(this.cmbUser);
			this.splitContainer1.Panel2.Controls.Add(this.label1);
			this.splitContainer1.Panel2.Controls.Add(this.cmbAction);
			this.splitContainer1.Panel2.Controls.Add(this.chkOnlySealed);
			this.splitContainer1.Panel2.Controls.Add(this.label2);
			this.splitContainer1.Panel2.Controls.Add(this.fclbInstances);
			this.splitContainer1.Panel2.Controls.Add(this.btnClose);
			this.splitContainer1.Size = new System.Drawing.Size(893, 434);
			this.splitContainer1.SplitterDistance = 320;
			this.splitContainer1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.tvwStores);
			this.splitContainer2.Panel2.Controls.Add(this.dgvExecuteInfo);
			this.splitContainer2.Size = new System.Drawing.Size(893, 320);
			this.splitContainer2.SplitterDistance = 143;
			this.splitContainer2.TabIndex = 1;
			// 
			// tvwStores
			// 
			this.tvwStores.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwStores.HideSelection = false;
			this.tvwStores.Location = new System.Drawing.Point(0, 0);
			this.tvwStores.Name = "tvwStores";
			this.tvwStores.Size = new System.Drawing.Size(143, 320);
			this.tvwStores.TabIndex = 0;
			this.tvwStores.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwStores_AfterSelect);
			// 
			// dgvExecuteInfo
			// 
			this.dgvExecuteInfo.AllowUserToAddRows = false;
			this.dgvExecuteInfo.AllowUserToDeleteRows = false;
			this.dgvExecuteInfo.AllowUserToOrderColumns = true;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvExecuteInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvExecuteInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.dgvExecuteInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvExecuteInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvExecuteInfo.Location = new System.Drawing.Point(0, 0);
			this.dgvExecuteInfo.Name = "dgvExecuteInfo";
			this.dgvExecuteInfo.ReadOnly = true;
			this.dgvExecuteInfo.RowTemplate.ContextMenuStrip = this.ctmRow;
			this.dgvExecuteInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvExecuteInfo.Size = new System.Drawing.Size(746, 320);
			this.dgvExecuteInfo.TabIndex = 0;
			this.dgvExecuteInfo.VirtualMode = true;
			this.dgvExecuteInfo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExecuteInfo_CellDoubleClick);
			this.dgvExecuteInfo.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvExecuteInfo_CellValueNeeded);
			this.dgvExecuteInfo.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvExecuteInfo_CellToolTipTextNeeded);
			// 
			// ctmRow
			// 
			this.ctmRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.viewSubjectExeHistoryToolStripMenuItem,
			this.viewCurrentStatusToolStripMenuItem,
			this.viewOperationConsoleToolStripMenuItem,
			this.viewOperationConsoleForUsersToolStripMenuItem});
			this.ctmRow.Name = "ctmRow";
			this.ctmRow.Size = new System.Drawing.Size(265, 114);
			this.ctmRow.Opening += new System.ComponentModel.CancelEventHandler(this.ctmRow_Opening);
			// 
			// viewSubjectExeHistoryToolStripMenuItem
			// 
			this.viewSubjectExeHistoryToolStripMenuItem.Name = "viewSubjectExeHistoryToolStripMenuItem";
			this.viewSubjectExeHistoryToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.viewSubjectExeHistoryToolStripMenuItem.Text = "View Subject Execution History...";
			this.viewSubjectExeHistoryToolStripMenuItem.Click += new System.EventHandler(this.btnViewSubject_Click);
			// 
			// viewCurrentStatusToolStripMenuItem
			// 
			this.viewCurrentStatusToolStripMenuItem.Name = "viewCurrentStatusToolStripMenuItem";
			this.viewCurrentStatusToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.viewCurrentStatusToolStripMenuItem.Text = "View Current Status...";
			this.viewCurrentStatusToolStripMenuItem.Click += new System.EventHandler(this.viewCurrentStatusToolStripMenuItem_Click);
			// 
			// viewOperationConsoleToolStripMenuItem
			// 
			this.viewOperationConsoleToolStripMenuItem.Name = "viewOperationConsoleToolStripMenuItem";
			this.viewOperationConsoleToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.viewOperationConsoleToolStripMenuItem.Text = "View Operation Console (For Subjects)...";
			this.viewOperationConsoleToolStripMenuItem.Click += new System.EventHandler(this.viewOperationConsoleToolStripMenuItem_Click);
			// 
			// viewOperationConsoleForUsersToolStripMenuItem
			// 
			this.viewOperationConsoleForUsersToolStripMenuItem.Name = "viewOperationConsoleForUsersToolStripMenuItem";
			this.viewOperationConsoleForUsersToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.viewOperationConsoleForUsersToolStripMenuItem.Text = "View Operation Console (For users)...";
			this.viewOperationConsoleForUsersToolStripMenuItem.Click += new System.EventHandler(this.viewOperationConsoleForUsersToolStripMenuItem_Click);
			// 
			// pnlAssign
			// 
			this.pnlAssign.Controls.Add(this.label5);
			this.pnlAssign.Controls.Add(this.numQuota);
			this.pnlAssign.Controls.Add(this.cmbAssignMode);
			this.pnlAssign.Controls.Add(this.chkLimit);
			this.pnlAssign.Location = new System.Drawing.Point(682, 3);
			this.pnlAssign.Name = "pnlAssign";
			this.pnlAssign.Size = new System.Drawing.Size(199, 65);
			this.pnlAssign.TabIndex = 32;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(71, 13);
			this.label5.TabIndex = 29;
			this.label5.Text = "Assign Mode:";
			// 
			// numQuota
			// 
			this.numQuota.Enabled = false;
			this.numQuota.Location = new System.Drawing.Point(80, 31);
			this.numQuota.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numQuota.Name = "numQuota";
			this.numQuota.Size = new System.Drawing.Size(120, 20);
			this.numQuota.TabIndex = 31;
			this.numQuota.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// cmbAssignMode
			// 
			this.cmbAssignMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAssignMode.FormattingEnabled = true;
			this.cmbAssignMode.Location = new System.Drawing.Point(80, 4);
			this.cmbAssignMode.Name = "cmbAssignMode";
			this.cmbAssignMode.Size = new System.Drawing.Size(121, 21);
			this.cmbAssignMode.TabIndex = 28;
			// 
			// chkLimit
			// 
			this.chkLimit.AutoSize = true;
			this.chkLimit.Location = new System.Drawing.Point(6, 32);
			this.chkLimit.Name = "chkLimit";
			this.chkLimit.Size = new System.Drawing.Size(50, 17);
			this.chkLimit.TabIndex = 30;
			this.chkLimit.Text = "Limit ";
			this.chkLimit.UseVisualStyleBackColor = true;
			this.chkLimit.CheckedChanged += new System.EventHandler(this.chkLimit_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(492, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 13);
			this.label3.TabIndex = 27;
			this.label3.Text = "Group:";
			// 
			// cmbGroup
			// 
			this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGroup.FormattingEnabled = true;
			this.cmbGroup.Location = new System.Drawing.Point(538, 61);
			this.cmbGroup.Name = "cmbGroup";
			this.cmbGroup.Size = new System.Drawing.Size(138, 21);
			this.cmbGroup.TabIndex = 26;
			this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(492, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "User:";
			// 
			// cmbUser
			// 
			this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUser.FormattingEnabled = true;
			this.cmbUser.Location = new System.Drawing.Point(538, 34);
			this.cmbUser.Name = "cmbUser";
			this.cmbUser.Size = new System.Drawing.Size(138, 21);
			this.cmbUser.TabIndex = 24;
			this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(492, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "Action:";
			// 
			// cmbAction
			// 
			this.cmbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAction.FormattingEnabled = true;
			this.cmbAction.Location = new System.Drawing.Point(538, 6);
			this.cmbAction.Name = "cmbAction";
			this.cmbAction.Size = new System.Drawing.Size(138, 21);
			this.cmbAction.TabIndex = 22;
			this.cmbAction.SelectedIndexChanged += new System.EventHandler(this.cmbAction_SelectedIndexChanged);
			// 
			// chkOnlySealed
			// 
			this.chkOnlySealed.AutoSize = true;
			this.chkOnlySealed.Checked = true;
			this.chkOnlySealed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOnlySealed.Location = new System.Drawing.Point(230, 10);
			this.chkOnlySealed.Name = "chkOnlySealed";
			this.chkOnlySealed.Size = new System.Drawing.Size(151, 17);
			this.chkOnlySealed.TabIndex = 17;
			this.chkOnlySealed.Text = "Show Only Active Surveys";
			this.chkOnlySealed.UseVisualStyleBackColor = true;
			this.chkOnlySealed.CheckedChanged += new System.EventHandler(this.chkOnlySealed_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "Surveys:";
			// 
			// fclbInstances
			// 
			this.fclbInstances.CheckOnClick = true;
			this.fclbInstances.FormattingEnabled = true;
			this.fclbInstances.Location = new System.Drawing.Point(58, 5);
			this.fclbInstances.Name = "fclbInstances";
			this.fclbInstances.Size = new System.Drawing.Size(166, 94);
			this.fclbInstances.StartChecked = true;
			this.fclbInstances.TabIndex = 15;
			this.fclbInstances.FilterChanged += new System.EventHandler<FilterCheckedListBox.FilterEventArgs>(this.OnFilterChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(786, 84);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(107, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "Comma Seperated (*.csv)| *.CSV|HTML (*.html)| *.html|All Files (*.*)|*.*";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbRefresh,
			this.tsbNotify});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(893, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbRefresh
			// 
			this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRefresh.Image = CommonControls.Properties.Resources.refresh;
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
			this.tsbNotify.Image = CommonControls.Properties.Resources.Envelope_161;
			this.tsbNotify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNotify.Name = "tsbNotify";
			this.tsbNotify.Size = new System.Drawing.Size(23, 22);
			this.tsbNotify.Text = "toolStripButton1";
			this.tsbNotify.Click += new System.EventHandler(this.btnNotify_Click);
			// 
			// stsStrip
			// 
			this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.stsStatusLabel});
			this.stsStrip.Location = new System.Drawing.Point(0, 467);
			this.stsStrip.Name = "stsStrip";
			this.stsStrip.Size = new System.Drawing.Size(893, 22);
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
			// AssignSubjects
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(893, 489);
			this.Controls.Add(this.stsStrip);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.splitContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(764, 500);
			this.Name = "AssignSubjects";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Assign Subjects";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvExecuteInfo)).EndInit();
			this.ctmRow.ResumeLayout(false);
			this.pnlAssign.ResumeLayout(false);
			this.pnlAssign.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numQuota)).EndInit();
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
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbRefresh;
		private FilterCheckedListBox fclbInstances;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.StatusStrip stsStrip;
		private System.Windows.Forms.ToolStripStatusLabel stsStatusLabel;
		private System.Windows.Forms.ContextMenuStrip ctmRow;
		private System.Windows.Forms.ToolStripMenuItem viewSubjectExeHistoryToolStripMenuItem;
		private System.Windows.Forms.CheckBox chkOnlySealed;
		private System.Windows.Forms.Timer tmrReload;
		private System.Windows.Forms.Timer tmrRefresh;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.TreeView tvwStores;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbUser;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.ToolStripButton tsbNotify;
		private System.Windows.Forms.ComboBox cmbAssignMode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbGroup;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkLimit;
		private System.Windows.Forms.NumericUpDown numQuota;
		private System.Windows.Forms.Panel pnlAssign;
		private System.Windows.Forms.ToolStripMenuItem viewCurrentStatusToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewOperationConsoleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewOperationConsoleForUsersToolStripMenuItem;
	}
}
