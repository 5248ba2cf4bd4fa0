namespace EVVAVEL.OperatorConsole.Tasks
{
    partial class TaskViewer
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
            this.lblSurveyorCommentTitle = new System.Windows.Forms.Label();
            this.pnlComments = new System.Windows.Forms.Panel();
            this.lblSurveyorComment = new System.Windows.Forms.Label();
            this.lblCancelResonTitle = new System.Windows.Forms.Label();
            this.pCancelReson = new System.Windows.Forms.Panel();
            this.lblCancelReason = new System.Windows.Forms.Label();
            this.txtTaskID = new System.Windows.Forms.TextBox();
            this.txtBatchID = new System.Windows.Forms.TextBox();
            this.lblTaskID = new System.Windows.Forms.Label();
            this.lblBatchID = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtLocationText = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtCompleteDate = new System.Windows.Forms.TextBox();
            this.txtUpdateText = new System.Windows.Forms.TextBox();
            this.lblCompleteText = new System.Windows.Forms.Label();
            this.lblUpdateDate = new System.Windows.Forms.Label();
            this.txtSubjectID = new System.Windows.Forms.TextBox();
            this.lblSubjectID = new System.Windows.Forms.Label();
            this.txtNewComment = new System.Windows.Forms.TextBox();
            this.btnAddTaskComment = new System.Windows.Forms.Button();
            this.lnkReviewSurbject = new System.Windows.Forms.LinkLabel();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtFreeScenario = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtExtRefID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlComments.SuspendLayout();
            this.pCancelReson.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSurveyorCommentTitle
            // 
            this.lblSurveyorCommentTitle.AutoSize = true;
            this.lblSurveyorCommentTitle.Location = new System.Drawing.Point(11, 144);
            this.lblSurveyorCommentTitle.Name = "lblSurveyorCommentTitle";
            this.lblSurveyorCommentTitle.Size = new System.Drawing.Size(81, 13);
            this.lblSurveyorCommentTitle.TabIndex = 16;
            this.lblSurveyorCommentTitle.Text = "Task Comment:";
            // 
            // pnlComments
            // 
            this.pnlComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlComments.AutoScroll = true;
            this.pnlComments.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComments.Controls.Add(this.lblSurveyorComment);
            this.pnlComments.Location = new System.Drawing.Point(14, 195);
            this.pnlComments.Name = "pnlComments";
            this.pnlComments.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pnlComments.Size = new System.Drawing.Size(514, 159);
            this.pnlComments.TabIndex = 19;
            // 
            // lblSurveyorComment
            // 
            this.lblSurveyorComment.AutoSize = true;
            this.lblSurveyorComment.Location = new System.Drawing.Point(3, 3);
            this.lblSurveyorComment.MaximumSize = new System.Drawing.Size(430, 0);
            this.lblSurveyorComment.MinimumSize = new System.Drawing.Size(430, 0);
            this.lblSurveyorComment.Name = "lblSurveyorComment";
            this.lblSurveyorComment.Size = new System.Drawing.Size(430, 13);
            this.lblSurveyorComment.TabIndex = 0;
            this.lblSurveyorComment.Text = "Comment\r\n";
            // 
            // lblCancelResonTitle
            // 
            this.lblCancelResonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCancelResonTitle.AutoSize = true;
            this.lblCancelResonTitle.Location = new System.Drawing.Point(11, 359);
            this.lblCancelResonTitle.Name = "lblCancelResonTitle";
            this.lblCancelResonTitle.Size = new System.Drawing.Size(83, 13);
            this.lblCancelResonTitle.TabIndex = 20;
            this.lblCancelResonTitle.Text = "Cancel Reason:";
            // 
            // pCancelReson
            // 
            this.pCancelReson.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCancelReson.AutoScroll = true;
            this.pCancelReson.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pCancelReson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pCancelReson.Controls.Add(this.lblCancelReason);
            this.pCancelReson.Location = new System.Drawing.Point(14, 379);
            this.pCancelReson.Name = "pCancelReson";
            this.pCancelReson.Size = new System.Drawing.Size(514, 39);
            this.pCancelReson.TabIndex = 21;
            // 
            // lblCancelReason
            // 
            this.lblCancelReason.AutoSize = true;
            this.lblCancelReason.Location = new System.Drawing.Point(3, 3);
            this.lblCancelReason.MaximumSize = new System.Drawing.Size(430, 0);
            this.lblCancelReason.Name = "lblCancelReason";
            this.lblCancelReason.Size = new System.Drawing.Size(51, 13);
            this.lblCancelReason.TabIndex = 0;
            this.lblCancelReason.Text = "Comment";
            // 
            // txtTaskID
            // 
            this.txtTaskID.Location = new System.Drawing.Point(82, 33);
            this.txtTaskID.Name = "txtTaskID";
            this.txtTaskID.ReadOnly = true;
            this.txtTaskID.Size = new System.Drawing.Size(123, 20);
            this.txtTaskID.TabIndex = 1;
            // 
            // txtBatchID
            // 
            this.txtBatchID.Location = new System.Drawing.Point(82, 59);
            this.txtBatchID.Name = "txtBatchID";
            this.txtBatchID.ReadOnly = true;
            this.txtBatchID.Size = new System.Drawing.Size(123, 20);
            this.txtBatchID.TabIndex = 3;
            // 
            // lblTaskID
            // 
            this.lblTaskID.AutoSize = true;
            this.lblTaskID.Location = new System.Drawing.Point(11, 36);
            this.lblTaskID.Name = "lblTaskID";
            this.lblTaskID.Size = new System.Drawing.Size(48, 13);
            this.lblTaskID.TabIndex = 0;
            this.lblTaskID.Text = "Task ID:";
            // 
            // lblBatchID
            // 
            this.lblBatchID.AutoSize = true;
            this.lblBatchID.Location = new System.Drawing.Point(11, 62);
            this.lblBatchID.Name = "lblBatchID";
            this.lblBatchID.Size = new System.Drawing.Size(52, 13);
            this.lblBatchID.TabIndex = 2;
            this.lblBatchID.Text = "Batch ID:";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(82, 85);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(123, 20);
            this.txtStatus.TabIndex = 5;
            // 
            // txtLocationText
            // 
            this.txtLocationText.Location = new System.Drawing.Point(82, 111);
            this.txtLocationText.Name = "txtLocationText";
            this.txtLocationText.ReadOnly = true;
            this.txtLocationText.Size = new System.Drawing.Size(123, 20);
            this.txtLocationText.TabIndex = 7;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(11, 88);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(11, 114);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(51, 13);
            this.lblLocation.TabIndex = 6;
            this.lblLocation.Text = "Location:";
            // 
            // txtCompleteDate
            // 
            this.txtCompleteDate.Location = new System.Drawing.Point(308, 7);
            this.txtCompleteDate.Name = "txtCompleteDate";
            this.txtCompleteDate.ReadOnly = true;
            this.txtCompleteDate.Size = new System.Drawing.Size(136, 20);
            this.txtCompleteDate.TabIndex = 9;
            // 
            // txtUpdateText
            // 
            this.txtUpdateText.Location = new System.Drawing.Point(308, 33);
            this.txtUpdateText.Name = "txtUpdateText";
            this.txtUpdateText.ReadOnly = true;
            this.txtUpdateText.Size = new System.Drawing.Size(136, 20);
            this.txtUpdateText.TabIndex = 11;
            // 
            // lblCompleteText
            // 
            this.lblCompleteText.AutoSize = true;
            this.lblCompleteText.Location = new System.Drawing.Point(216, 10);
            this.lblCompleteText.Name = "lblCompleteText";
            this.lblCompleteText.Size = new System.Drawing.Size(86, 13);
            this.lblCompleteText.TabIndex = 8;
            this.lblCompleteText.Text = "Completed Date:";
            // 
            // lblUpdateDate
            // 
            this.lblUpdateDate.AutoSize = true;
            this.lblUpdateDate.Location = new System.Drawing.Point(216, 36);
            this.lblUpdateDate.Name = "lblUpdateDate";
            this.lblUpdateDate.Size = new System.Drawing.Size(71, 13);
            this.lblUpdateDate.TabIndex = 10;
            this.lblUpdateDate.Text = "Update Date:";
            // 
            // txtSubjectID
            // 
            this.txtSubjectID.Location = new System.Drawing.Point(308, 59);
            this.txtSubjectID.Name = "txtSubjectID";
            this.txtSubjectID.ReadOnly = true;
            this.txtSubjectID.Size = new System.Drawing.Size(136, 20);
            this.txtSubjectID.TabIndex = 13;
            // 
            // lblSubjectID
            // 
            this.lblSubjectID.AutoSize = true;
            this.lblSubjectID.Location = new System.Drawing.Point(216, 62);
            this.lblSubjectID.Name = "lblSubjectID";
            this.lblSubjectID.Size = new System.Drawing.Size(60, 13);
            this.lblSubjectID.TabIndex = 12;
            this.lblSubjectID.Text = "Subject ID:";
            // 
            // txtNewComment
            // 
            this.txtNewComment.Location = new System.Drawing.Point(14, 163);
            this.txtNewComment.Name = "txtNewComment";
            this.txtNewComment.Size = new System.Drawing.Size(349, 20);
            this.txtNewComment.TabIndex = 17;
            // 
            // btnAddTaskComment
            // 
            this.btnAddTaskComment.Location = new System.Drawing.Point(369, 160);
            this.btnAddTaskComment.Name = "btnAddTaskComment";
            this.btnAddTaskComment.Size = new System.Drawing.Size(75, 23);
            this.btnAddTaskComment.TabIndex = 18;
            this.btnAddTaskComment.Text = "Add";
            this.btnAddTaskComment.UseVisualStyleBackColor = true;
            this.btnAddTaskComment.Click += new System.EventHandler(this.btnAddTaskComment_Click);
            // 
            // lnkReviewSurbject
            // 
            this.lnkReviewSurbject.AutoSize = true;
            this.lnkReviewSurbject.Location = new System.Drawing.Point(445, 64);
            this.lnkReviewSurbject.Name = "lnkReviewSurbject";
            this.lnkReviewSurbject.Size = new System.Drawing.Size(110, 13);
            this.lnkReviewSurbject.TabIndex = 22;
            this.lnkReviewSurbject.TabStop = true;
            this.lnkReviewSurbject.Text = "Review observation...";
            this.lnkReviewSurbject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReviewSurbject_LinkClicked);
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new System.Drawing.Point(82, 7);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(123, 20);
            this.txtTaskName.TabIndex = 24;
            this.txtTaskName.TextChanged += new System.EventHandler(this.txtTaskName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(11, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(65, 13);
            this.lblName.TabIndex = 23;
            this.lblName.Text = "Task Name:";
            // 
            // txtFreeScenario
            // 
            this.txtFreeScenario.Location = new System.Drawing.Point(308, 114);
            this.txtFreeScenario.Name = "txtFreeScenario";
            this.txtFreeScenario.Size = new System.Drawing.Size(137, 20);
            this.txtFreeScenario.TabIndex = 26;
            this.txtFreeScenario.TextChanged += new System.EventHandler(this.txtFreeScenario_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Free Scenario :";
            // 
            // txtExtRefID
            // 
            this.txtExtRefID.Location = new System.Drawing.Point(308, 85);
            this.txtExtRefID.Name = "txtExtRefID";
            this.txtExtRefID.Size = new System.Drawing.Size(137, 20);
            this.txtExtRefID.TabIndex = 28;
            this.txtExtRefID.TextChanged += new System.EventHandler(this.txtExtRefID_TextChanged);
            this.txtExtRefID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExtRefID_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Ext ref ID:";
            // 
            // TaskViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtExtRefID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFreeScenario);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTaskName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lnkReviewSurbject);
            this.Controls.Add(this.btnAddTaskComment);
            this.Controls.Add(this.txtNewComment);
            this.Controls.Add(this.txtSubjectID);
            this.Controls.Add(this.lblSubjectID);
            this.Controls.Add(this.txtCompleteDate);
            this.Controls.Add(this.txtUpdateText);
            this.Controls.Add(this.lblCompleteText);
            this.Controls.Add(this.lblUpdateDate);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.txtLocationText);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtTaskID);
            this.Controls.Add(this.txtBatchID);
            this.Controls.Add(this.lblTaskID);
            this.Controls.Add(this.lblBatchID);
            this.Controls.Add(this.lblCancelResonTitle);
            this.Controls.Add(this.pCancelReson);
            this.Controls.Add(this.lblSurveyorCommentTitle);
            this.Controls.Add(this.pnlComments);
            this.Name = "TaskViewer";
            this.Size = new System.Drawing.Size(551, 426);
            this.SizeChanged += new System.EventHandler(this.TaskViewer_SizeChanged);
            this.pnlComments.ResumeLayout(false);
            this.pnlComments.PerformLayout();
            this.pCancelReson.ResumeLayout(false);
            this.pCancelReson.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSurveyorCommentTitle;
        private System.Windows.Forms.Panel pnlComments;
        private System.Windows.Forms.Label lblCancelResonTitle;
        private System.Windows.Forms.Panel pCancelReson;
        private System.Windows.Forms.Label lblCancelReason;
        private System.Windows.Forms.TextBox txtTaskID;
        private System.Windows.Forms.TextBox txtBatchID;
        private System.Windows.Forms.Label lblTaskID;
        private System.Windows.Forms.Label lblBatchID;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtLocationText;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtCompleteDate;
        private System.Windows.Forms.TextBox txtUpdateText;
        private System.Windows.Forms.Label lblCompleteText;
        private System.Windows.Forms.TextBox txtSubjectID;
        private System.Windows.Forms.Label lblSubjectID;
        private System.Windows.Forms.Label lblSurveyorComment;
        private System.Windows.Forms.Label lblUpdateDate;
        private System.Windows.Forms.TextBox txtNewComment;
        private System.Windows.Forms.Button btnAddTaskComment;
        private System.Windows.Forms.LinkLabel lnkReviewSurbject;
        private System.Windows.Forms.TextBox txtTaskName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtFreeScenario;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExtRefID;
        private System.Windows.Forms.Label label2;
    }
}
