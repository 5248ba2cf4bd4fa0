namespace EVVAVEL.OperatorConsole
{
    partial class OrgOperationControlPanel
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
            this.dpckFilter1StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dpckFilter1EndDate = new System.Windows.Forms.DateTimePicker();
            this.btnGet = new System.Windows.Forms.Button();
            this.ddlSubjectStatus = new System.Windows.Forms.CheckedListBox();
            this.btnUpdateStatus = new System.Windows.Forms.Button();
            this.lblSubjectIDs = new System.Windows.Forms.Label();
            this.txtSubjectIDs = new System.Windows.Forms.TextBox();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.grpDates = new System.Windows.Forms.GroupBox();
            this.chkFilterDate2 = new System.Windows.Forms.CheckBox();
            this.dpckFilter2EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter2StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblUploadS = new System.Windows.Forms.Label();
            this.lblUploadE = new System.Windows.Forms.Label();
            this.chkFilterDate1 = new System.Windows.Forms.CheckBox();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.lblObservationCount = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtExternalID = new System.Windows.Forms.TextBox();
            this.lblExternalID = new System.Windows.Forms.Label();
            this.chkFullRowSelection = new System.Windows.Forms.CheckBox();
            this.grpMiscProps = new System.Windows.Forms.GroupBox();
            this.lblMiscMode = new System.Windows.Forms.Label();
            this.ddlObservationCompleted = new System.Windows.Forms.ComboBox();
            this.ddlObservationMode = new System.Windows.Forms.ComboBox();
            this.lblMiscCompleted = new System.Windows.Forms.Label();
            this.lblMiscFiltered = new System.Windows.Forms.Label();
            this.ddlObservationFiltered = new System.Windows.Forms.ComboBox();
            this.txtSubjectData = new System.Windows.Forms.TextBox();
            this.lblSubjectData = new System.Windows.Forms.Label();
            this.chkShowInGroups = new System.Windows.Forms.CheckBox();
            this.chkQAResponsible = new System.Windows.Forms.CheckBox();
            this.grpStatus.SuspendLayout();
            this.grpDates.SuspendLayout();
            this.grpMiscProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // dpckFilter1StartDate
            // 
            this.dpckFilter1StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1StartDate.Location = new System.Drawing.Point(66, 38);
            this.dpckFilter1StartDate.Name = "dpckFilter1StartDate";
            this.dpckFilter1StartDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter1StartDate.TabIndex = 0;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoEllipsis = true;
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblStartDate.Location = new System.Drawing.Point(9, 40);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(35, 15);
            this.lblStartDate.TabIndex = 2;
            this.lblStartDate.Text = "Start:";
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoEllipsis = true;
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblEndDate.Location = new System.Drawing.Point(9, 66);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(32, 15);
            this.lblEndDate.TabIndex = 3;
            this.lblEndDate.Text = "End:";
            // 
            // dpckFilter1EndDate
            // 
            this.dpckFilter1EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1EndDate.Location = new System.Drawing.Point(66, 64);
            this.dpckFilter1EndDate.Name = "dpckFilter1EndDate";
            this.dpckFilter1EndDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter1EndDate.TabIndex = 1;
            // 
            // btnGet
            // 
            this.btnGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGet.Location = new System.Drawing.Point(12, 174);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(91, 23);
            this.btnGet.TabIndex = 6;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // ddlSubjectStatus
            // 
            this.ddlSubjectStatus.CheckOnClick = true;
            this.ddlSubjectStatus.FormattingEnabled = true;
            this.ddlSubjectStatus.Location = new System.Drawing.Point(6, 34);
            this.ddlSubjectStatus.Name = "ddlSubjectStatus";
            this.ddlSubjectStatus.Size = new System.Drawing.Size(145, 124);
            this.ddlSubjectStatus.TabIndex = 0;
            this.ddlSubjectStatus.ThreeDCheckBoxes = true;
            this.ddlSubjectStatus.SelectedIndexChanged += new System.EventHandler(this.ddlSubjectStatus_SelectedIndexChanged);
            // 
            // btnUpdateStatus
            // 
            this.btnUpdateStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateStatus.Location = new System.Drawing.Point(109, 174);
            this.btnUpdateStatus.Name = "btnUpdateStatus";
            this.btnUpdateStatus.Size = new System.Drawing.Size(91, 23);
            this.btnUpdateStatus.TabIndex = 7;
            this.btnUpdateStatus.Text = "Update Status";
            this.btnUpdateStatus.UseVisualStyleBackColor = true;
            this.btnUpdateStatus.Click += new System.EventHandler(this.btnUpdateStatus_Click);
            // 
            // lblSubjectIDs
            // 
            this.lblSubjectIDs.AutoEllipsis = true;
            this.lblSubjectIDs.AutoSize = true;
            this.lblSubjectIDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubjectIDs.Location = new System.Drawing.Point(362, 37);
            this.lblSubjectIDs.Name = "lblSubjectIDs";
            this.lblSubjectIDs.Size = new System.Drawing.Size(72, 15);
            this.lblSubjectIDs.TabIndex = 8;
            this.lblSubjectIDs.Text = "Subject IDs:";
            // 
            // txtSubjectIDs
            // 
            this.txtSubjectIDs.Location = new System.Drawing.Point(440, 36);
            this.txtSubjectIDs.Name = "txtSubjectIDs";
            this.txtSubjectIDs.Size = new System.Drawing.Size(111, 20);
            this.txtSubjectIDs.Multiline = true;
            this.txtSubjectIDs.TabIndex = 3;
            // 
            // grpStatus
            // 
            this.grpStatus.Controls.Add(this.chkSelectAll);
            this.grpStatus.Controls.Add(this.ddlSubjectStatus);
            this.grpStatus.Location = new System.Drawing.Point(6, 3);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(158, 165);
            this.grpStatus.TabIndex = 0;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "Observation Status:";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // grpDates
            // 
            this.grpDates.Controls.Add(this.chkFilterDate2);
            this.grpDates.Controls.Add(this.dpckFilter2EndDate);
            this.grpDates.Controls.Add(this.dpckFilter2StartDate);
            this.grpDates.Controls.Add(this.lblUploadS);
            this.grpDates.Controls.Add(this.lblUploadE);
            this.grpDates.Controls.Add(this.chkFilterDate1);
            this.grpDates.Controls.Add(this.dpckFilter1EndDate);
            this.grpDates.Controls.Add(this.dpckFilter1StartDate);
            this.grpDates.Controls.Add(this.lblStartDate);
            this.grpDates.Controls.Add(this.lblEndDate);
            this.grpDates.Location = new System.Drawing.Point(170, 3);
            this.grpDates.Name = "grpDates";
            this.grpDates.Size = new System.Drawing.Size(186, 165);
            this.grpDates.TabIndex = 1;
            this.grpDates.TabStop = false;
            this.grpDates.Text = "Dates:";
            // 
            // chkFilterDate2
            // 
            this.chkFilterDate2.AutoSize = true;
            this.chkFilterDate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkFilterDate2.Location = new System.Drawing.Point(9, 95);
            this.chkFilterDate2.Name = "chkFilterDate2";
            this.chkFilterDate2.Size = new System.Drawing.Size(98, 19);
            this.chkFilterDate2.TabIndex = 5;
            this.chkFilterDate2.Text = "Upload Date:";
            this.chkFilterDate2.UseVisualStyleBackColor = true;
            this.chkFilterDate2.CheckedChanged += new System.EventHandler(this.chkUploadDate_CheckedChanged);
            // 
            // dpckFilter2EndDate
            // 
            this.dpckFilter2EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2EndDate.Location = new System.Drawing.Point(66, 142);
            this.dpckFilter2EndDate.Name = "dpckFilter2EndDate";
            this.dpckFilter2EndDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter2EndDate.TabIndex = 6;
            // 
            // dpckFilter2StartDate
            // 
            this.dpckFilter2StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2StartDate.Location = new System.Drawing.Point(66, 116);
            this.dpckFilter2StartDate.Name = "dpckFilter2StartDate";
            this.dpckFilter2StartDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter2StartDate.TabIndex = 4;
            // 
            // lblUploadS
            // 
            this.lblUploadS.AutoEllipsis = true;
            this.lblUploadS.AutoSize = true;
            this.lblUploadS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadS.Location = new System.Drawing.Point(9, 118);
            this.lblUploadS.Name = "lblUploadS";
            this.lblUploadS.Size = new System.Drawing.Size(35, 15);
            this.lblUploadS.TabIndex = 7;
            this.lblUploadS.Text = "Start:";
            // 
            // lblUploadE
            // 
            this.lblUploadE.AutoEllipsis = true;
            this.lblUploadE.AutoSize = true;
            this.lblUploadE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadE.Location = new System.Drawing.Point(9, 144);
            this.lblUploadE.Name = "lblUploadE";
            this.lblUploadE.Size = new System.Drawing.Size(32, 15);
            this.lblUploadE.TabIndex = 8;
            this.lblUploadE.Text = "End:";
            // 
            // chkFilterDate1
            // 
            this.chkFilterDate1.AutoSize = true;
            this.chkFilterDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkFilterDate1.Location = new System.Drawing.Point(9, 16);
            this.chkFilterDate1.Name = "chkFilterDate1";
            this.chkFilterDate1.Size = new System.Drawing.Size(97, 19);
            this.chkFilterDate1.TabIndex = 1;
            this.chkFilterDate1.Text = "Submit Date:";
            this.chkFilterDate1.UseVisualStyleBackColor = true;
            this.chkFilterDate1.CheckedChanged += new System.EventHandler(this.chkVisitDate_CheckedChanged);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearAll.Location = new System.Drawing.Point(206, 174);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(91, 23);
            this.btnClearAll.TabIndex = 8;
            this.btnClearAll.Text = "Reset";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // lblObservationCount
            // 
            this.lblObservationCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblObservationCount.AutoEllipsis = true;
            this.lblObservationCount.AutoSize = true;
            this.lblObservationCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblObservationCount.Location = new System.Drawing.Point(400, 177);
            this.lblObservationCount.Name = "lblObservationCount";
            this.lblObservationCount.Size = new System.Drawing.Size(114, 15);
            this.lblObservationCount.TabIndex = 11;
            this.lblObservationCount.Text = "Observations count:";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(303, 174);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(91, 23);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtExternalID
            // 
            this.txtExternalID.Location = new System.Drawing.Point(440, 10);
            this.txtExternalID.Name = "txtExternalID";
            this.txtExternalID.Size = new System.Drawing.Size(111, 20);
            this.txtExternalID.TabIndex = 2;
            // 
            // lblExternalID
            // 
            this.lblExternalID.AutoEllipsis = true;
            this.lblExternalID.AutoSize = true;
            this.lblExternalID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblExternalID.Location = new System.Drawing.Point(362, 11);
            this.lblExternalID.Name = "lblExternalID";
            this.lblExternalID.Size = new System.Drawing.Size(70, 15);
            this.lblExternalID.TabIndex = 16;
            this.lblExternalID.Text = "External ID:";
            // 
            // chkFullRowSelection
            // 
            this.chkFullRowSelection.AutoSize = true;
            this.chkFullRowSelection.Location = new System.Drawing.Point(580, 129);
            this.chkFullRowSelection.Name = "chkFullRowSelection";
            this.chkFullRowSelection.Size = new System.Drawing.Size(114, 17);
            this.chkFullRowSelection.TabIndex = 11;
            this.chkFullRowSelection.Text = "Full Row Selection";
            this.chkFullRowSelection.UseVisualStyleBackColor = true;
            this.chkFullRowSelection.CheckedChanged += new System.EventHandler(this.chkFullRowSelection_CheckedChanged);
            // 
            // grpMiscProps
            // 
            this.grpMiscProps.Controls.Add(this.lblMiscMode);
            this.grpMiscProps.Controls.Add(this.ddlObservationCompleted);
            this.grpMiscProps.Controls.Add(this.ddlObservationMode);
            this.grpMiscProps.Controls.Add(this.lblMiscCompleted);
            this.grpMiscProps.Controls.Add(this.lblMiscFiltered);
            this.grpMiscProps.Controls.Add(this.ddlObservationFiltered);
            this.grpMiscProps.Location = new System.Drawing.Point(365, 59);
            this.grpMiscProps.Name = "grpMiscProps";
            this.grpMiscProps.Size = new System.Drawing.Size(209, 109);
            this.grpMiscProps.TabIndex = 5;
            this.grpMiscProps.TabStop = false;
            this.grpMiscProps.Text = "Misc";
            // 
            // lblMiscMode
            // 
            this.lblMiscMode.AutoEllipsis = true;
            this.lblMiscMode.AutoSize = true;
            this.lblMiscMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscMode.Location = new System.Drawing.Point(6, 16);
            this.lblMiscMode.Name = "lblMiscMode";
            this.lblMiscMode.Size = new System.Drawing.Size(39, 15);
            this.lblMiscMode.TabIndex = 17;
            this.lblMiscMode.Text = "Mode";
            // 
            // ddlObservationCompleted
            // 
            this.ddlObservationCompleted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationCompleted.FormattingEnabled = true;
            this.ddlObservationCompleted.Items.AddRange(new object[] {
            "All",
            "Completed Only",
            "Not Completed Only"});
            this.ddlObservationCompleted.Location = new System.Drawing.Point(93, 69);
            this.ddlObservationCompleted.MaxDropDownItems = 3;
            this.ddlObservationCompleted.Name = "ddlObservationCompleted";
            this.ddlObservationCompleted.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationCompleted.TabIndex = 2;
            // 
            // ddlObservationMode
            // 
            this.ddlObservationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationMode.FormattingEnabled = true;
            this.ddlObservationMode.Items.AddRange(new object[] {
            "All",
            "Production Only",
            "Test Only"});
            this.ddlObservationMode.Location = new System.Drawing.Point(93, 15);
            this.ddlObservationMode.MaxDropDownItems = 3;
            this.ddlObservationMode.Name = "ddlObservationMode";
            this.ddlObservationMode.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationMode.TabIndex = 0;
            // 
            // lblMiscCompleted
            // 
            this.lblMiscCompleted.AutoEllipsis = true;
            this.lblMiscCompleted.AutoSize = true;
            this.lblMiscCompleted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscCompleted.Location = new System.Drawing.Point(6, 70);
            this.lblMiscCompleted.Name = "lblMiscCompleted";
            this.lblMiscCompleted.Size = new System.Drawing.Size(81, 15);
            this.lblMiscCompleted.TabIndex = 21;
            this.lblMiscCompleted.Text = "Uncompleted";
            // 
            // lblMiscFiltered
            // 
            this.lblMiscFiltered.AutoEllipsis = true;
            this.lblMiscFiltered.AutoSize = true;
            this.lblMiscFiltered.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscFiltered.Location = new System.Drawing.Point(6, 43);
            this.lblMiscFiltered.Name = "lblMiscFiltered";
            this.lblMiscFiltered.Size = new System.Drawing.Size(48, 15);
            this.lblMiscFiltered.TabIndex = 19;
            this.lblMiscFiltered.Text = "Filtered";
            // 
            // ddlObservationFiltered
            // 
            this.ddlObservationFiltered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationFiltered.FormattingEnabled = true;
            this.ddlObservationFiltered.Items.AddRange(new object[] {
            "All",
            "Filtered Only",
            "Not Filtered Only"});
            this.ddlObservationFiltered.Location = new System.Drawing.Point(93, 42);
            this.ddlObservationFiltered.MaxDropDownItems = 3;
            this.ddlObservationFiltered.Name = "ddlObservationFiltered";
            this.ddlObservationFiltered.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationFiltered.TabIndex = 1;
            // 
            // txtSubjectData
            // 
            this.txtSubjectData.Location = new System.Drawing.Point(635, 11);
            this.txtSubjectData.Name = "txtSubjectData";
            this.txtSubjectData.Size = new System.Drawing.Size(111, 20);
            this.txtSubjectData.TabIndex = 4;
            // 
            // lblSubjectData
            // 
            this.lblSubjectData.AutoEllipsis = true;
            this.lblSubjectData.AutoSize = true;
            this.lblSubjectData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubjectData.Location = new System.Drawing.Point(557, 12);
            this.lblSubjectData.Name = "lblSubjectData";
            this.lblSubjectData.Size = new System.Drawing.Size(67, 15);
            this.lblSubjectData.TabIndex = 19;
            this.lblSubjectData.Text = "Subj. Data:";
            // 
            // chkShowInGroups
            // 
            this.chkShowInGroups.AutoSize = true;
            this.chkShowInGroups.Location = new System.Drawing.Point(580, 151);
            this.chkShowInGroups.Name = "chkShowInGroups";
            this.chkShowInGroups.Size = new System.Drawing.Size(102, 17);
            this.chkShowInGroups.TabIndex = 12;
            this.chkShowInGroups.Text = "Show In Groups";
            this.chkShowInGroups.UseVisualStyleBackColor = true;
            this.chkShowInGroups.CheckedChanged += new System.EventHandler(this.chkShowInGroups_CheckedChanged);
            // 
            // chkQAResponsible
            // 
            this.chkQAResponsible.AutoSize = true;
            this.chkQAResponsible.Location = new System.Drawing.Point(580, 106);
            this.chkQAResponsible.Name = "chkQAResponsible";
            this.chkQAResponsible.Size = new System.Drawing.Size(107, 17);
            this.chkQAResponsible.TabIndex = 10;
            this.chkQAResponsible.Text = "QA Responsibles";
            this.chkQAResponsible.UseVisualStyleBackColor = true;
            // 
            // OrgOperationControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkQAResponsible);
            this.Controls.Add(this.chkShowInGroups);
            this.Controls.Add(this.txtSubjectData);
            this.Controls.Add(this.lblSubjectData);
            this.Controls.Add(this.grpMiscProps);
            this.Controls.Add(this.chkFullRowSelection);
            this.Controls.Add(this.txtExternalID);
            this.Controls.Add(this.lblExternalID);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblObservationCount);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.grpDates);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.txtSubjectIDs);
            this.Controls.Add(this.lblSubjectIDs);
            this.Controls.Add(this.btnUpdateStatus);
            this.Controls.Add(this.btnGet);
            this.Name = "OrgOperationControlPanel";
            this.Size = new System.Drawing.Size(785, 205);
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.grpDates.ResumeLayout(false);
            this.grpDates.PerformLayout();
            this.grpMiscProps.ResumeLayout(false);
            this.grpMiscProps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dpckFilter1StartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter1EndDate;
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.CheckedListBox ddlSubjectStatus;
        private System.Windows.Forms.Button btnUpdateStatus;
        private System.Windows.Forms.Label lblSubjectIDs;
        private System.Windows.Forms.TextBox txtSubjectIDs;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.GroupBox grpDates;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label lblObservationCount;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.TextBox txtExternalID;
        private System.Windows.Forms.Label lblExternalID;
        private System.Windows.Forms.CheckBox chkFullRowSelection;
        private System.Windows.Forms.CheckBox chkFilterDate1;
        private System.Windows.Forms.CheckBox chkFilterDate2;
        private System.Windows.Forms.DateTimePicker dpckFilter2EndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter2StartDate;
        private System.Windows.Forms.Label lblUploadS;
        private System.Windows.Forms.Label lblUploadE;
        private System.Windows.Forms.GroupBox grpMiscProps;
        private System.Windows.Forms.Label lblMiscMode;
        private System.Windows.Forms.ComboBox ddlObservationCompleted;
        private System.Windows.Forms.ComboBox ddlObservationMode;
        private System.Windows.Forms.Label lblMiscCompleted;
        private System.Windows.Forms.Label lblMiscFiltered;
        private System.Windows.Forms.ComboBox ddlObservationFiltered;
        private System.Windows.Forms.TextBox txtSubjectData;
        private System.Windows.Forms.Label lblSubjectData;
        private System.Windows.Forms.CheckBox chkShowInGroups;
        private System.Windows.Forms.CheckBox chkQAResponsible;
    }
}
