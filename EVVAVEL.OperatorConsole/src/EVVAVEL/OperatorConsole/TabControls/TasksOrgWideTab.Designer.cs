namespace EVVAVEL.OperatorConsole.TabControls
{
    partial class TasksOrgWideTab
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pTop = new System.Windows.Forms.Panel();
            this.btnChangeStartDate = new System.Windows.Forms.Button();
            this.btnChangeDueDate = new System.Windows.Forms.Button();
            this.btnChangeStatus = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkShowInGroups = new System.Windows.Forms.CheckBox();
            this.chkFullRowSelection = new System.Windows.Forms.CheckBox();
            this.btnGet = new System.Windows.Forms.Button();
            this.taskGrid = new EVVAVEL.OperatorConsole.Tasks.TaskProjectList();
            this.ucOrgTaskFilter = new EVVAVEL.OperatorConsole.Tasks.OrgTaskFilter();
            this.btnAssign = new System.Windows.Forms.Button();
            this.pTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.btnAssign);
            this.pTop.Controls.Add(this.btnChangeStartDate);
            this.pTop.Controls.Add(this.btnChangeDueDate);
            this.pTop.Controls.Add(this.btnChangeStatus);
            this.pTop.Controls.Add(this.btnReset);
            this.pTop.Controls.Add(this.btnExport);
            this.pTop.Controls.Add(this.chkShowInGroups);
            this.pTop.Controls.Add(this.chkFullRowSelection);
            this.pTop.Controls.Add(this.btnGet);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 182);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(858, 61);
            this.pTop.TabIndex = 5;
            // 
            // btnChangeStartDate
            // 
            this.btnChangeStartDate.Location = new System.Drawing.Point(316, 32);
            this.btnChangeStartDate.Name = "btnChangeStartDate";
            this.btnChangeStartDate.Size = new System.Drawing.Size(110, 23);
            this.btnChangeStartDate.TabIndex = 10;
            this.btnChangeStartDate.Text = "Change start date";
            this.btnChangeStartDate.UseVisualStyleBackColor = true;
            this.btnChangeStartDate.Click += new System.EventHandler(this.btnChangeStartDate_Click);
            // 
            // btnChangeDueDate
            // 
            this.btnChangeDueDate.Location = new System.Drawing.Point(206, 32);
            this.btnChangeDueDate.Name = "btnChangeDueDate";
            this.btnChangeDueDate.Size = new System.Drawing.Size(108, 23);
            this.btnChangeDueDate.TabIndex = 9;
            this.btnChangeDueDate.Text = "Change due date";
            this.btnChangeDueDate.UseVisualStyleBackColor = true;
            this.btnChangeDueDate.Click += new System.EventHandler(this.btnChangeDueDate_Click);
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Location = new System.Drawing.Point(102, 32);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(98, 23);
            this.btnChangeStatus.TabIndex = 5;
            this.btnChangeStatus.Text = "Change Status";
            this.btnChangeStatus.UseVisualStyleBackColor = true;
            this.btnChangeStatus.Click += new System.EventHandler(this.btnChangeStatus_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(206, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(108, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(102, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(98, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkShowInGroups
            // 
            this.chkShowInGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowInGroups.AutoSize = true;
            this.chkShowInGroups.Location = new System.Drawing.Point(433, 26);
            this.chkShowInGroups.Name = "chkShowInGroups";
            this.chkShowInGroups.Size = new System.Drawing.Size(102, 17);
            this.chkShowInGroups.TabIndex = 8;
            this.chkShowInGroups.Text = "Show In Groups";
            this.chkShowInGroups.UseVisualStyleBackColor = true;
            this.chkShowInGroups.CheckedChanged += new System.EventHandler(this.chkShowInGroups_CheckedChanged);
            // 
            // chkFullRowSelection
            // 
            this.chkFullRowSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFullRowSelection.AutoSize = true;
            this.chkFullRowSelection.Checked = true;
            this.chkFullRowSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFullRowSelection.Location = new System.Drawing.Point(433, 3);
            this.chkFullRowSelection.Name = "chkFullRowSelection";
            this.chkFullRowSelection.Size = new System.Drawing.Size(114, 17);
            this.chkFullRowSelection.TabIndex = 7;
            this.chkFullRowSelection.Text = "Full Row Selection";
            this.chkFullRowSelection.UseVisualStyleBackColor = true;
            this.chkFullRowSelection.CheckedChanged += new System.EventHandler(this.chkFullRowSelection_CheckedChanged);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(3, 3);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(93, 23);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // taskGrid
            // 
            this.taskGrid.BackColor = System.Drawing.SystemColors.Control;
            this.taskGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskGrid.Location = new System.Drawing.Point(0, 243);
            this.taskGrid.Name = "taskGrid";
            this.taskGrid.ShowContextMenu = true;
            this.taskGrid.Size = new System.Drawing.Size(858, 207);
            this.taskGrid.TabIndex = 6;
            this.taskGrid.SelectionChanged += new System.EventHandler(this.taskGrid_SelectionChanged);
            this.taskGrid.SelectionChanged += new System.EventHandler(this.taskGrid_SelectionChanged);
            this.taskGrid.DataHasChange += new System.EventHandler(this.taskGrid_DataHasChange);
            // 
            // ucOrgTaskFilter
            // 
            this.ucOrgTaskFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucOrgTaskFilter.Location = new System.Drawing.Point(0, 0);
            this.ucOrgTaskFilter.Name = "ucOrgTaskFilter";
            this.ucOrgTaskFilter.Size = new System.Drawing.Size(858, 182);
            this.ucOrgTaskFilter.TabIndex = 4;
            // 
            // btnAssign
            // 
            this.btnAssign.Location = new System.Drawing.Point(3, 32);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(93, 23);
            this.btnAssign.TabIndex = 11;
            this.btnAssign.Text = "Assign";
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // TasksOrgWideTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.taskGrid);
            this.Controls.Add(this.pTop);
            this.Controls.Add(this.ucOrgTaskFilter);
            this.MinimumSize = new System.Drawing.Size(660, 450);
            this.Name = "TasksOrgWideTab";
            this.Size = new System.Drawing.Size(858, 450);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVVAVEL.OperatorConsole.Tasks.OrgTaskFilter ucOrgTaskFilter;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Button btnChangeStatus;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.CheckBox chkShowInGroups;
        private System.Windows.Forms.CheckBox chkFullRowSelection;
        private System.Windows.Forms.Button btnGet;
        private EVVAVEL.OperatorConsole.Tasks.TaskProjectList taskGrid;
        private System.Windows.Forms.Button btnChangeDueDate;
        private System.Windows.Forms.Button btnChangeStartDate;
        private System.Windows.Forms.Button btnAssign;
    }
}
