using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.Tasks
{
    partial class TaskBatchFilter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.grpBatchStatus = new System.Windows.Forms.GroupBox();
            this.ddlBatchStatus = new System.Windows.Forms.CheckedListBox();
            this.grpDates = new System.Windows.Forms.GroupBox();
            this.chkFilterDate2 = new System.Windows.Forms.CheckBox();
            this.chkFilterDate1 = new System.Windows.Forms.CheckBox();
            this.dpckFilter2EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter2StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblUploadStart = new System.Windows.Forms.Label();
            this.lblUploadEnd = new System.Windows.Forms.Label();
            this.dpckFilter1EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter1StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblSubmitStartDate = new System.Windows.Forms.Label();
            this.lblSubmitEndDate = new System.Windows.Forms.Label();
            this.txtBatchIDs = new System.Windows.Forms.TextBox();
            this.lblBatchIDs = new System.Windows.Forms.Label();
            this.grpBatchStatus.SuspendLayout();
            this.grpDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBatchStatus
            // 
            this.grpBatchStatus.Controls.Add(this.ddlBatchStatus);
            this.grpBatchStatus.Location = new System.Drawing.Point(3, 3);
            this.grpBatchStatus.Name = "grpBatchStatus";
            this.grpBatchStatus.Size = new System.Drawing.Size(167, 158);
            this.grpBatchStatus.TabIndex = 0;
            this.grpBatchStatus.TabStop = false;
            this.grpBatchStatus.Text = "Batch Status";
            // 
            // ddlBatchStatus
            // 
            this.ddlBatchStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlBatchStatus.CheckOnClick = true;
            this.ddlBatchStatus.FormattingEnabled = true;
            this.ddlBatchStatus.Location = new System.Drawing.Point(10, 19);
            this.ddlBatchStatus.Name = "ddlBatchStatus";
            this.ddlBatchStatus.Size = new System.Drawing.Size(147, 124);
            this.ddlBatchStatus.TabIndex = 0;
            this.ddlBatchStatus.ThreeDCheckBoxes = true;
            // 
            // grpDates
            // 
            this.grpDates.Controls.Add(this.chkFilterDate2);
            this.grpDates.Controls.Add(this.chkFilterDate1);
            this.grpDates.Controls.Add(this.dpckFilter2EndDate);
            this.grpDates.Controls.Add(this.dpckFilter2StartDate);
            this.grpDates.Controls.Add(this.lblUploadStart);
            this.grpDates.Controls.Add(this.lblUploadEnd);
            this.grpDates.Controls.Add(this.dpckFilter1EndDate);
            this.grpDates.Controls.Add(this.dpckFilter1StartDate);
            this.grpDates.Controls.Add(this.lblSubmitStartDate);
            this.grpDates.Controls.Add(this.lblSubmitEndDate);
            this.grpDates.Location = new System.Drawing.Point(176, 55);
            this.grpDates.Name = "grpDates";
            this.grpDates.Size = new System.Drawing.Size(347, 106);
            this.grpDates.TabIndex = 1;
            this.grpDates.TabStop = false;
            this.grpDates.Text = "Dates:";
            // 
            // chkFilterDate2
            // 
            this.chkFilterDate2.AutoSize = true;
            this.chkFilterDate2.Location = new System.Drawing.Point(188, 15);
            this.chkFilterDate2.Name = "chkFilterDate2";
            this.chkFilterDate2.Size = new System.Drawing.Size(89, 17);
            this.chkFilterDate2.TabIndex = 3;
            this.chkFilterDate2.Text = "Created Date";
            this.chkFilterDate2.UseVisualStyleBackColor = true;
            this.chkFilterDate2.CheckedChanged += new System.EventHandler(this.chkFilterDate2_CheckedChanged);
            // 
            // chkFilterDate1
            // 
            this.chkFilterDate1.AutoSize = true;
            this.chkFilterDate1.Location = new System.Drawing.Point(9, 15);
            this.chkFilterDate1.Name = "chkFilterDate1";
            this.chkFilterDate1.Size = new System.Drawing.Size(102, 17);
            this.chkFilterDate1.TabIndex = 0;
            this.chkFilterDate1.Text = "Completed Date";
            this.chkFilterDate1.UseVisualStyleBackColor = true;
            this.chkFilterDate1.CheckedChanged += new System.EventHandler(this.chkFilterDate1_CheckedChanged);
            // 
            // dpckFilter2EndDate
            // 
            this.dpckFilter2EndDate.Enabled = false;
            this.dpckFilter2EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2EndDate.Location = new System.Drawing.Point(226, 64);
            this.dpckFilter2EndDate.Name = "dpckFilter2EndDate";
            this.dpckFilter2EndDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter2EndDate.TabIndex = 5;
            // 
            // dpckFilter2StartDate
            // 
            this.dpckFilter2StartDate.Enabled = false;
            this.dpckFilter2StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2StartDate.Location = new System.Drawing.Point(226, 38);
            this.dpckFilter2StartDate.Name = "dpckFilter2StartDate";
            this.dpckFilter2StartDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter2StartDate.TabIndex = 4;
            // 
            // lblUploadStart
            // 
            this.lblUploadStart.AutoEllipsis = true;
            this.lblUploadStart.AutoSize = true;
            this.lblUploadStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadStart.Location = new System.Drawing.Point(185, 40);
            this.lblUploadStart.Name = "lblUploadStart";
            this.lblUploadStart.Size = new System.Drawing.Size(35, 15);
            this.lblUploadStart.TabIndex = 9;
            this.lblUploadStart.Text = "Start:";
            // 
            // lblUploadEnd
            // 
            this.lblUploadEnd.AutoEllipsis = true;
            this.lblUploadEnd.AutoSize = true;
            this.lblUploadEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadEnd.Location = new System.Drawing.Point(185, 66);
            this.lblUploadEnd.Name = "lblUploadEnd";
            this.lblUploadEnd.Size = new System.Drawing.Size(32, 15);
            this.lblUploadEnd.TabIndex = 10;
            this.lblUploadEnd.Text = "End:";
            // 
            // dpckFilter1EndDate
            // 
            this.dpckFilter1EndDate.Enabled = false;
            this.dpckFilter1EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1EndDate.Location = new System.Drawing.Point(47, 64);
            this.dpckFilter1EndDate.Name = "dpckFilter1EndDate";
            this.dpckFilter1EndDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter1EndDate.TabIndex = 2;
            // 
            // dpckFilter1StartDate
            // 
            this.dpckFilter1StartDate.Enabled = false;
            this.dpckFilter1StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1StartDate.Location = new System.Drawing.Point(47, 38);
            this.dpckFilter1StartDate.Name = "dpckFilter1StartDate";
            this.dpckFilter1StartDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter1StartDate.TabIndex = 1;
            // 
            // lblSubmitStartDate
            // 
            this.lblSubmitStartDate.AutoEllipsis = true;
            this.lblSubmitStartDate.AutoSize = true;
            this.lblSubmitStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubmitStartDate.Location = new System.Drawing.Point(6, 40);
            this.lblSubmitStartDate.Name = "lblSubmitStartDate";
            this.lblSubmitStartDate.Size = new System.Drawing.Size(35, 15);
            this.lblSubmitStartDate.TabIndex = 2;
            this.lblSubmitStartDate.Text = "Start:";
            // 
            // lblSubmitEndDate
            // 
            this.lblSubmitEndDate.AutoEllipsis = true;
            this.lblSubmitEndDate.AutoSize = true;
            this.lblSubmitEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubmitEndDate.Location = new System.Drawing.Point(6, 66);
            this.lblSubmitEndDate.Name = "lblSubmitEndDate";
            this.lblSubmitEndDate.Size = new System.Drawing.Size(32, 15);
            this.lblSubmitEndDate.TabIndex = 3;
            this.lblSubmitEndDate.Text = "End:";
            // 
            // txtBatchIDs
            // 
            this.txtBatchIDs.Location = new System.Drawing.Point(250, 21);
            this.txtBatchIDs.Name = "txtBatchIDs";
            this.txtBatchIDs.Size = new System.Drawing.Size(134, 20);
            this.txtBatchIDs.TabIndex = 2;
            // 
            // lblBatchIDs
            // 
            this.lblBatchIDs.AutoEllipsis = true;
            this.lblBatchIDs.AutoSize = true;
            this.lblBatchIDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblBatchIDs.Location = new System.Drawing.Point(182, 22);
            this.lblBatchIDs.Name = "lblBatchIDs";
            this.lblBatchIDs.Size = new System.Drawing.Size(62, 15);
            this.lblBatchIDs.TabIndex = 10;
            this.lblBatchIDs.Text = "Batch IDs:";
            // 
            // TaskBatchFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtBatchIDs);
            this.Controls.Add(this.lblBatchIDs);
            this.Controls.Add(this.grpDates);
            this.Controls.Add(this.grpBatchStatus);
            this.Name = "TaskBatchFilter";
            this.Size = new System.Drawing.Size(533, 169);
            this.grpBatchStatus.ResumeLayout(false);
            this.grpDates.ResumeLayout(false);
            this.grpDates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBatchStatus;
        private System.Windows.Forms.CheckedListBox ddlBatchStatus;
        private System.Windows.Forms.GroupBox grpDates;
        private System.Windows.Forms.CheckBox chkFilterDate2;
        private System.Windows.Forms.CheckBox chkFilterDate1;
        private System.Windows.Forms.DateTimePicker dpckFilter2EndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter2StartDate;
        private System.Windows.Forms.Label lblUploadStart;
        private System.Windows.Forms.Label lblUploadEnd;
        private System.Windows.Forms.DateTimePicker dpckFilter1EndDate;
        private System.Windows.Forms.DateTimePicker dpckFilter1StartDate;
        private System.Windows.Forms.Label lblSubmitStartDate;
        private System.Windows.Forms.Label lblSubmitEndDate;
        private System.Windows.Forms.TextBox txtBatchIDs;
        private System.Windows.Forms.Label lblBatchIDs;
    }
}
