namespace EVVAVEL.OperatorConsole
{
	partial class AttachmentViewerControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentViewerControl));
			this.pnlAttachmentControl = new System.Windows.Forms.Panel();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnDeleteAttachment = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnAddAttachments = new System.Windows.Forms.Button();
			this.lblAttachmentDetails = new System.Windows.Forms.Label();
			this.pQuestion = new System.Windows.Forms.Panel();
			this.lblQuestion = new System.Windows.Forms.Label();
			this.lblAttachDescription = new System.Windows.Forms.Label();
			this.lnkUrl = new System.Windows.Forms.LinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAttachName = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.sfdAttach = new System.Windows.Forms.SaveFileDialog();
			this.chkHideFromReports = new System.Windows.Forms.CheckBox();
			this.lnkChangeDetails = new System.Windows.Forms.LinkLabel();
			this.lblAttachmentIteration = new System.Windows.Forms.Label();
			this.pnlAttachmentControl.SuspendLayout();
			this.pQuestion.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlAttachmentControl
			// 
			this.pnlAttachmentControl.Controls.Add(this.btnPrev);
			this.pnlAttachmentControl.Controls.Add(this.btnDeleteAttachment);
			this.pnlAttachmentControl.Controls.Add(this.btnNext);
			this.pnlAttachmentControl.Controls.Add(this.btnAddAttachments);
			this.pnlAttachmentControl.Location = new System.Drawing.Point(3, 3);
			this.pnlAttachmentControl.Name = "pnlAttachmentControl";
			this.pnlAttachmentControl.Size = new System.Drawing.Size(336, 23);
			this.pnlAttachmentControl.TabIndex = 15;
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
			this.btnPrev.Location = new System.Drawing.Point(3, 0);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(40, 23);
			this.btnPrev.TabIndex = 0;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnDeleteAttachment
			// 
			this.btnDeleteAttachment.Location = new System.Drawing.Point(167, 0);
			this.btnDeleteAttachment.Name = "btnDeleteAttachment";
			this.btnDeleteAttachment.Size = new System.Drawing.Size(112, 23);
			this.btnDeleteAttachment.TabIndex = 2;
			this.btnDeleteAttachment.Text = "Delete Attachments";
			this.btnDeleteAttachment.Click += new System.EventHandler(this.btnDeleteAttachment_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.Location = new System.Drawing.Point(285, 0);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 23);
			this.btnNext.TabIndex = 3;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnAddAttachments
			// 
			this.btnAddAttachments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddAttachments.Location = new System.Drawing.Point(49, 0);
			this.btnAddAttachments.Name = "btnAddAttachments";
			this.btnAddAttachments.Size = new System.Drawing.Size(112, 23);
			this.btnAddAttachments.TabIndex = 1;
			this.btnAddAttachments.Text = "Add Attachments";
			this.btnAddAttachments.Click += new System.EventHandler(this.btnAddAttachments_Click);
			// 
			// lblAttachmentDetails
			// 
			this.lblAttachmentDetails.AutoSize = true;
			this.lblAttachmentDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblAttachmentDetails.Location = new System.Drawing.Point(365, 6);
			this.lblAttachmentDetails.Name = "lblAttachmentDetails";
			this.lblAttachmentDetails.Size = new System.Drawing.Size(51, 16);
			this.lblAttachmentDetails.TabIndex = 16;
			this.lblAttachmentDetails.Text = "label1";
			this.lblAttachmentDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pQuestion
			// 
			this.pQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pQuestion.AutoScroll = true;
			this.pQuestion.Controls.Add(this.lblQuestion);
			this.pQuestion.Location = new System.Drawing.Point(4, 100);
			this.pQuestion.Margin = new System.Windows.Forms.Padding(0);
			this.pQuestion.Name = "pQuestion";
			this.pQuestion.Size = new System.Drawing.Size(372, 43);
			this.pQuestion.TabIndex = 25;
			// 
			// lblQuestion
			// 
			this.lblQuestion.AutoEllipsis = true;
			this.lblQuestion.AutoSize = true;
			this.lblQuestion.Location = new System.Drawing.Point(3, 4);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(52, 13);
			this.lblQuestion.TabIndex = 20;
			this.lblQuestion.Text = "Question:";
			// 
			// lblAttachDescription
			// 
			this.lblAttachDescription.AutoSize = true;
			this.lblAttachDescription.Location = new System.Drawing.Point(6, 83);
			this.lblAttachDescription.Name = "lblAttachDescription";
			this.lblAttachDescription.Size = new System.Drawing.Size(63, 13);
			this.lblAttachDescription.TabIndex = 24;
			this.lblAttachDescription.Text = "Description:";
			// 
			// lnkUrl
			// 
			this.lnkUrl.AutoSize = true;
			this.lnkUrl.Location = new System.Drawing.Point(4, 28);
			this.lnkUrl.Name = "lnkUrl";
			this.lnkUrl.Size = new System.Drawing.Size(55, 13);
			this.lnkUrl.TabIndex = 23;
			this.lnkUrl.TabStop = true;
			this.lnkUrl.Text = "linkLabel1";
			this.lnkUrl.UseMnemonic = false;
			this.lnkUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUrl_LinkClicked);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Location = new System.Drawing.Point(4, 178);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(489, 85);
			this.panel1.TabIndex = 22;
			// 
			// lblAttachName
			// 
			this.lblAttachName.AutoSize = true;
			this.lblAttachName.Location = new System.Drawing.Point(7, 66);
			this.lblAttachName.Name = "lblAttachName";
			this.lblAttachName.Size = new System.Drawing.Size(38, 13);
			this.lblAttachName.TabIndex = 26;
			this.lblAttachName.Text = "Name:";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(378, 90);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(32, 32);
			this.btnSave.TabIndex = 27;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// sfdAttach
			// 
			this.sfdAttach.Title = "Save Attachment";
			// 
			// chkHideFromReports
			// 
			this.chkHideFromReports.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkHideFromReports.AutoSize = true;
			this.chkHideFromReports.Location = new System.Drawing.Point(381, 126);
			this.chkHideFromReports.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.chkHideFromReports.Name = "chkHideFromReports";
			this.chkHideFromReports.Size = new System.Drawing.Size(114, 17);
			this.chkHideFromReports.TabIndex = 28;
			this.chkHideFromReports.Text = "Hide From Reports";
			this.chkHideFromReports.UseVisualStyleBackColor = true;
			this.chkHideFromReports.CheckedChanged += new System.EventHandler(this.chkHideFromReports_CheckedChanged);
			// 
			// lnkChangeDetails
			// 
			this.lnkChangeDetails.AutoSize = true;
			this.lnkChangeDetails.Location = new System.Drawing.Point(4, 46);
			this.lnkChangeDetails.Name = "lnkChangeDetails";
			this.lnkChangeDetails.Size = new System.Drawing.Size(133, 13);
			this.lnkChangeDetails.TabIndex = 29;
			this.lnkChangeDetails.TabStop = true;
			this.lnkChangeDetails.Text = "Change attachment details";
			this.lnkChangeDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkChangeDetails_LinkClicked);
			// 
			// lblAttachmentIteration
			// 
			this.lblAttachmentIteration.AutoSize = true;
			this.lblAttachmentIteration.Location = new System.Drawing.Point(7, 148);
			this.lblAttachmentIteration.Name = "lblAttachmentIteration";
			this.lblAttachmentIteration.Size = new System.Drawing.Size(48, 13);
			this.lblAttachmentIteration.TabIndex = 30;
			this.lblAttachmentIteration.Text = "Iteration:";
			// 
			// AttachmentViewerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblAttachmentIteration);
			this.Controls.Add(this.lnkChangeDetails);
			this.Controls.Add(this.chkHideFromReports);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblAttachName);
			this.Controls.Add(this.pQuestion);
			this.Controls.Add(this.lblAttachDescription);
			this.Controls.Add(this.lnkUrl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblAttachmentDetails);
			this.Controls.Add(this.pnlAttachmentControl);
			this.Name = "AttachmentViewerControl";
			this.Size = new System.Drawing.Size(497, 261);
			this.pnlAttachmentControl.ResumeLayout(false);
			this.pQuestion.ResumeLayout(false);
			this.pQuestion.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlAttachmentControl;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnDeleteAttachment;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnAddAttachments;
		private System.Windows.Forms.Label lblAttachmentDetails;
		private System.Windows.Forms.Panel pQuestion;
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.Label lblAttachDescription;
		private System.Windows.Forms.LinkLabel lnkUrl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAttachName;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.SaveFileDialog sfdAttach;
		private System.Windows.Forms.CheckBox chkHideFromReports;
		private System.Windows.Forms.LinkLabel lnkChangeDetails;
		private System.Windows.Forms.Label lblAttachmentIteration;
	}
}
