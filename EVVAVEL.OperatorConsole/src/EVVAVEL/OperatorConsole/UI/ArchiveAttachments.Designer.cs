namespace EVVAVEL.OperatorConsole.UI
{
    partial class ArchiveAttachments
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveAttachments));
            this.dtpMonth = new System.Windows.Forms.DateTimePicker();
            this.chkArchive = new System.Windows.Forms.CheckBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbFile = new System.Windows.Forms.ProgressBar();
            this.pbAll = new System.Windows.Forms.ProgressBar();
            this.folderPath1 = new SurveyToGo.ControlLib.FolderPath();
            this.lblAll = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.btnUpload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCreateLink = new System.Windows.Forms.CheckBox();
            this.txtLinkBase = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkDoNotDownload = new System.Windows.Forms.CheckBox();
            this.rdoByMonth = new System.Windows.Forms.RadioButton();
            this.rdoByDay = new System.Windows.Forms.RadioButton();
            this.dtpDayStart = new System.Windows.Forms.DateTimePicker();
            this.dtpDayEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCreateIndex = new System.Windows.Forms.Button();
            this.chkGetArchivedToo = new System.Windows.Forms.CheckBox();
            this.pnlDates = new System.Windows.Forms.Panel();
            this.pnlProgress.SuspendLayout();
            this.pnlDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpMonth
            // 
            this.dtpMonth.CustomFormat = "MM/yyyy";
            this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMonth.Location = new System.Drawing.Point(87, 4);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.Size = new System.Drawing.Size(93, 21);
            this.dtpMonth.TabIndex = 11;
            // 
            // chkArchive
            // 
            this.chkArchive.AutoSize = true;
            this.chkArchive.Checked = true;
            this.chkArchive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkArchive.Location = new System.Drawing.Point(65, 113);
            this.chkArchive.Name = "chkArchive";
            this.chkArchive.Size = new System.Drawing.Size(100, 17);
            this.chkArchive.TabIndex = 12;
            this.chkArchive.Text = "Archive Data";
            this.chkArchive.UseVisualStyleBackColor = true;
            this.chkArchive.CheckedChanged += new System.EventHandler(this.chkArchive_CheckedChanged);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(61, 191);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 13;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(142, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbFile
            // 
            this.pbFile.Location = new System.Drawing.Point(2, 27);
            this.pbFile.Name = "pbFile";
            this.pbFile.Size = new System.Drawing.Size(360, 23);
            this.pbFile.TabIndex = 15;
            // 
            // pbAll
            // 
            this.pbAll.Location = new System.Drawing.Point(2, 80);
            this.pbAll.Name = "pbAll";
            this.pbAll.Size = new System.Drawing.Size(360, 23);
            this.pbAll.TabIndex = 16;
            // 
            // folderPath1
            // 
            this.folderPath1.AllowDrop = true;
            this.folderPath1.Directory = "";
            this.folderPath1.Location = new System.Drawing.Point(57, 8);
            this.folderPath1.Name = "folderPath1";
            this.folderPath1.NoType = false;
            this.folderPath1.Size = new System.Drawing.Size(312, 32);
            this.folderPath1.TabIndex = 17;
            this.folderPath1.Title = "Select a file:";
            // 
            // lblAll
            // 
            this.lblAll.AutoSize = true;
            this.lblAll.Location = new System.Drawing.Point(2, 60);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new System.Drawing.Size(34, 13);
            this.lblAll.TabIndex = 18;
            this.lblAll.Text = "lblAll";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(3, 5);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(39, 13);
            this.lblFile.TabIndex = 19;
            this.lblFile.Text = "lblFile";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblFile);
            this.pnlProgress.Controls.Add(this.pbFile);
            this.pnlProgress.Controls.Add(this.lblAll);
            this.pnlProgress.Controls.Add(this.pbAll);
            this.pnlProgress.Location = new System.Drawing.Point(7, 230);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(375, 113);
            this.pnlProgress.TabIndex = 20;
            this.pnlProgress.Visible = false;
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(223, 191);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 21;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Visible = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Path:";
            // 
            // chkCreateLink
            // 
            this.chkCreateLink.AutoSize = true;
            this.chkCreateLink.Location = new System.Drawing.Point(65, 136);
            this.chkCreateLink.Name = "chkCreateLink";
            this.chkCreateLink.Size = new System.Drawing.Size(98, 17);
            this.chkCreateLink.TabIndex = 24;
            this.chkCreateLink.Text = "Create Links";
            this.chkCreateLink.UseVisualStyleBackColor = true;
            this.chkCreateLink.CheckedChanged += new System.EventHandler(this.chkCreateLink_CheckedChanged);
            // 
            // txtLinkBase
            // 
            this.txtLinkBase.Enabled = false;
            this.txtLinkBase.Location = new System.Drawing.Point(65, 157);
            this.txtLinkBase.Name = "txtLinkBase";
            this.txtLinkBase.Size = new System.Drawing.Size(304, 21);
            this.txtLinkBase.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Link:";
            // 
            // chkDoNotDownload
            // 
            this.chkDoNotDownload.AutoSize = true;
            this.chkDoNotDownload.Location = new System.Drawing.Point(198, 113);
            this.chkDoNotDownload.Name = "chkDoNotDownload";
            this.chkDoNotDownload.Size = new System.Drawing.Size(125, 17);
            this.chkDoNotDownload.TabIndex = 27;
            this.chkDoNotDownload.Text = "Do Not Download";
            this.chkDoNotDownload.UseVisualStyleBackColor = true;
            this.chkDoNotDownload.Visible = false;
            // 
            // rdoByMonth
            // 
            this.rdoByMonth.AutoSize = true;
            this.rdoByMonth.Checked = true;
            this.rdoByMonth.Location = new System.Drawing.Point(3, 6);
            this.rdoByMonth.Name = "rdoByMonth";
            this.rdoByMonth.Size = new System.Drawing.Size(78, 17);
            this.rdoByMonth.TabIndex = 28;
            this.rdoByMonth.TabStop = true;
            this.rdoByMonth.Text = "By Month";
            this.rdoByMonth.UseVisualStyleBackColor = true;
            this.rdoByMonth.CheckedChanged += new System.EventHandler(this.rdoByMonth_CheckedChanged);
            // 
            // rdoByDay
            // 
            this.rdoByDay.AutoSize = true;
            this.rdoByDay.Location = new System.Drawing.Point(3, 29);
            this.rdoByDay.Name = "rdoByDay";
            this.rdoByDay.Size = new System.Drawing.Size(67, 17);
            this.rdoByDay.TabIndex = 29;
            this.rdoByDay.Text = "By Day";
            this.rdoByDay.UseVisualStyleBackColor = true;
            this.rdoByDay.CheckedChanged += new System.EventHandler(this.rdoByDay_CheckedChanged);
            // 
            // dtpDayStart
            // 
            this.dtpDayStart.CustomFormat = "MM/yyyy";
            this.dtpDayStart.Enabled = false;
            this.dtpDayStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDayStart.Location = new System.Drawing.Point(87, 31);
            this.dtpDayStart.Name = "dtpDayStart";
            this.dtpDayStart.Size = new System.Drawing.Size(93, 21);
            this.dtpDayStart.TabIndex = 30;
            // 
            // dtpDayEnd
            // 
            this.dtpDayEnd.CustomFormat = "MM/yyyy";
            this.dtpDayEnd.Enabled = false;
            this.dtpDayEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDayEnd.Location = new System.Drawing.Point(215, 31);
            this.dtpDayEnd.Name = "dtpDayEnd";
            this.dtpDayEnd.Size = new System.Drawing.Size(93, 21);
            this.dtpDayEnd.TabIndex = 31;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(187, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "To";
            // 
            // btnCreateIndex
            // 
            this.btnCreateIndex.Location = new System.Drawing.Point(304, 191);
            this.btnCreateIndex.Name = "btnCreateIndex";
            this.btnCreateIndex.Size = new System.Drawing.Size(75, 23);
            this.btnCreateIndex.TabIndex = 33;
            this.btnCreateIndex.Text = "Index";
            this.btnCreateIndex.UseVisualStyleBackColor = true;
            this.btnCreateIndex.Visible = false;
            this.btnCreateIndex.Click += new System.EventHandler(this.btnCreateIndex_Click);
            // 
            // chkGetArchivedToo
            // 
            this.chkGetArchivedToo.AutoSize = true;
            this.chkGetArchivedToo.Location = new System.Drawing.Point(198, 134);
            this.chkGetArchivedToo.Name = "chkGetArchivedToo";
            this.chkGetArchivedToo.Size = new System.Drawing.Size(99, 17);
            this.chkGetArchivedToo.TabIndex = 34;
            this.chkGetArchivedToo.Text = "Get archived";
            this.chkGetArchivedToo.UseVisualStyleBackColor = true;
            this.chkGetArchivedToo.Visible = false;
            // 
            // pnlDates
            // 
            this.pnlDates.Controls.Add(this.rdoByMonth);
            this.pnlDates.Controls.Add(this.dtpMonth);
            this.pnlDates.Controls.Add(this.rdoByDay);
            this.pnlDates.Controls.Add(this.label2);
            this.pnlDates.Controls.Add(this.dtpDayStart);
            this.pnlDates.Controls.Add(this.dtpDayEnd);
            this.pnlDates.Location = new System.Drawing.Point(7, 38);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.Size = new System.Drawing.Size(359, 62);
            this.pnlDates.TabIndex = 35;
            // 
            // ArchiveAttachments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 360);
            this.Controls.Add(this.pnlDates);
            this.Controls.Add(this.chkGetArchivedToo);
            this.Controls.Add(this.btnCreateIndex);
            this.Controls.Add(this.chkDoNotDownload);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLinkBase);
            this.Controls.Add(this.chkCreateLink);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.folderPath1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.chkArchive);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ArchiveAttachments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archive Attachments";
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.pnlDates.ResumeLayout(false);
            this.pnlDates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dtpMonth;
        private System.Windows.Forms.CheckBox chkArchive;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar pbFile;
        private System.Windows.Forms.ProgressBar pbAll;
        private SurveyToGo.ControlLib.FolderPath folderPath1;
        private System.Windows.Forms.Label lblAll;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCreateLink;
        private System.Windows.Forms.TextBox txtLinkBase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkDoNotDownload;
        private System.Windows.Forms.RadioButton rdoByMonth;
        private System.Windows.Forms.RadioButton rdoByDay;
        private System.Windows.Forms.DateTimePicker dtpDayStart;
        private System.Windows.Forms.DateTimePicker dtpDayEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCreateIndex;
        private System.Windows.Forms.CheckBox chkGetArchivedToo;
        private System.Windows.Forms.Panel pnlDates;
    }
}
