namespace EVVAVEL.OperatorConsole.DataExport
{
    partial class SelectExportFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDates = new System.Windows.Forms.GroupBox();
            this.chkFilterDate2 = new System.Windows.Forms.CheckBox();
            this.dpckFilter2EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter2StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblUploadS = new System.Windows.Forms.Label();
            this.lblUploadE = new System.Windows.Forms.Label();
            this.chkFilterDate1 = new System.Windows.Forms.CheckBox();
            this.dpckFilter1EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter1StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.grpDates.SuspendLayout();
            this.SuspendLayout();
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
            this.grpDates.Location = new System.Drawing.Point(3, 3);
            this.grpDates.Name = "grpDates";
            this.grpDates.Size = new System.Drawing.Size(386, 97);
            this.grpDates.TabIndex = 4;
            this.grpDates.TabStop = false;
            this.grpDates.Text = "Dates:";
            // 
            // chkFilterDate2
            // 
            this.chkFilterDate2.AutoSize = true;
            this.chkFilterDate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkFilterDate2.Location = new System.Drawing.Point(184, 16);
            this.chkFilterDate2.Name = "chkFilterDate2";
            this.chkFilterDate2.Size = new System.Drawing.Size(98, 19);
            this.chkFilterDate2.TabIndex = 5;
            this.chkFilterDate2.Text = "Upload Date:";
            this.chkFilterDate2.UseVisualStyleBackColor = true;
            this.chkFilterDate2.CheckedChanged += new System.EventHandler(this.chkFilterDate2_CheckedChanged);
            // 
            // dpckFilter2EndDate
            // 
            this.dpckFilter2EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2EndDate.Location = new System.Drawing.Point(241, 63);
            this.dpckFilter2EndDate.Name = "dpckFilter2EndDate";
            this.dpckFilter2EndDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter2EndDate.TabIndex = 6;
            this.dpckFilter2EndDate.ValueChanged += new System.EventHandler(this.dpckFilter2EndDate_ValueChanged);
            // 
            // dpckFilter2StartDate
            // 
            this.dpckFilter2StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2StartDate.Location = new System.Drawing.Point(241, 37);
            this.dpckFilter2StartDate.Name = "dpckFilter2StartDate";
            this.dpckFilter2StartDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter2StartDate.TabIndex = 4;
            this.dpckFilter2StartDate.ValueChanged += new System.EventHandler(this.dpckFilter2StartDate_ValueChanged);
            // 
            // lblUploadS
            // 
            this.lblUploadS.AutoEllipsis = true;
            this.lblUploadS.AutoSize = true;
            this.lblUploadS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadS.Location = new System.Drawing.Point(184, 39);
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
            this.lblUploadE.Location = new System.Drawing.Point(184, 65);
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
            this.chkFilterDate1.CheckedChanged += new System.EventHandler(this.chkFilterDate1_CheckedChanged);
            // 
            // dpckFilter1EndDate
            // 
            this.dpckFilter1EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1EndDate.Location = new System.Drawing.Point(66, 64);
            this.dpckFilter1EndDate.Name = "dpckFilter1EndDate";
            this.dpckFilter1EndDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter1EndDate.TabIndex = 1;
            this.dpckFilter1EndDate.ValueChanged += new System.EventHandler(this.dpckFilter1EndDate_ValueChanged);
            // 
            // dpckFilter1StartDate
            // 
            this.dpckFilter1StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1StartDate.Location = new System.Drawing.Point(66, 38);
            this.dpckFilter1StartDate.Name = "dpckFilter1StartDate";
            this.dpckFilter1StartDate.Size = new System.Drawing.Size(114, 20);
            this.dpckFilter1StartDate.TabIndex = 0;
            this.dpckFilter1StartDate.ValueChanged += new System.EventHandler(this.dpckFilter1StartDate_ValueChanged);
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
            // SelectExportFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDates);
            this.Name = "SelectExportFilter";
            this.Size = new System.Drawing.Size(652, 104);
            this.grpDates.ResumeLayout(false);
            this.grpDates.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDates;
        private System.Windows.Forms.CheckBox chkFilterDate2;
        private System.Windows.Forms.DateTimePicker dpckFilter2EndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter2StartDate;
        private System.Windows.Forms.Label lblUploadS;
        private System.Windows.Forms.Label lblUploadE;
        private System.Windows.Forms.CheckBox chkFilterDate1;
        private System.Windows.Forms.DateTimePicker dpckFilter1EndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter1StartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblEndDate;

    }
}
