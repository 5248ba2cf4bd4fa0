namespace EVVAVEL.OperatorConsole
{
    partial class AddPaymentData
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
            this.lblAmount = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnAddPaymentData = new System.Windows.Forms.Button();
            this.tbAmount = new System.Windows.Forms.TextBox();
            this.cbUsers = new System.Windows.Forms.ComboBox();
            this.tbSubjectID = new System.Windows.Forms.TextBox();
            this.lblSurveyor = new System.Windows.Forms.Label();
            this.lblSubjectID = new System.Windows.Forms.Label();
            this.lbShowSubject = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAmountCurrency = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(22, 111);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(49, 13);
            this.lblAmount.TabIndex = 48;
            this.lblAmount.Text = "Amount :";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(83, 143);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbComment.Size = new System.Drawing.Size(328, 72);
            this.tbComment.TabIndex = 4;
            this.tbComment.TextChanged += new System.EventHandler(this.ContentChanged);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(22, 143);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(57, 13);
            this.lblComment.TabIndex = 47;
            this.lblComment.Text = "Comment :";
            // 
            // btnAddPaymentData
            // 
            this.btnAddPaymentData.Location = new System.Drawing.Point(407, 239);
            this.btnAddPaymentData.Name = "btnAddPaymentData";
            this.btnAddPaymentData.Size = new System.Drawing.Size(95, 23);
            this.btnAddPaymentData.TabIndex = 5;
            this.btnAddPaymentData.Text = "Add Payment";
            this.btnAddPaymentData.UseVisualStyleBackColor = true;
            this.btnAddPaymentData.Click += new System.EventHandler(this.btnAddPaymentData_Click);
            // 
            // tbAmount
            // 
            this.tbAmount.Location = new System.Drawing.Point(104, 108);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.Size = new System.Drawing.Size(86, 20);
            this.tbAmount.TabIndex = 3;
            this.tbAmount.Text = "0.00";
            this.tbAmount.TextChanged += new System.EventHandler(this.ContentChanged);
            // 
            // cbUsers
            // 
            this.cbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsers.FormattingEnabled = true;
            this.cbUsers.Location = new System.Drawing.Point(83, 74);
            this.cbUsers.Name = "cbUsers";
            this.cbUsers.Size = new System.Drawing.Size(121, 21);
            this.cbUsers.TabIndex = 0;
            // 
            // tbSubjectID
            // 
            this.tbSubjectID.Location = new System.Drawing.Point(311, 74);
            this.tbSubjectID.Name = "tbSubjectID";
            this.tbSubjectID.Size = new System.Drawing.Size(100, 20);
            this.tbSubjectID.TabIndex = 1;
            this.tbSubjectID.TextChanged += new System.EventHandler(this.ContentChanged);
            // 
            // lblSurveyor
            // 
            this.lblSurveyor.AutoSize = true;
            this.lblSurveyor.Location = new System.Drawing.Point(22, 77);
            this.lblSurveyor.Name = "lblSurveyor";
            this.lblSurveyor.Size = new System.Drawing.Size(55, 13);
            this.lblSurveyor.TabIndex = 78;
            this.lblSurveyor.Text = "Surveyor :";
            // 
            // lblSubjectID
            // 
            this.lblSubjectID.AutoSize = true;
            this.lblSubjectID.Location = new System.Drawing.Point(248, 77);
            this.lblSubjectID.Name = "lblSubjectID";
            this.lblSubjectID.Size = new System.Drawing.Size(57, 13);
            this.lblSubjectID.TabIndex = 79;
            this.lblSubjectID.Text = "SubjectID:";
            // 
            // lbShowSubject
            // 
            this.lbShowSubject.AutoSize = true;
            this.lbShowSubject.Enabled = false;
            this.lbShowSubject.Location = new System.Drawing.Point(417, 77);
            this.lbShowSubject.Name = "lbShowSubject";
            this.lbShowSubject.Size = new System.Drawing.Size(73, 13);
            this.lbShowSubject.TabIndex = 2;
            this.lbShowSubject.TabStop = true;
            this.lbShowSubject.Text = "Show Subject";
            this.lbShowSubject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbShowSubject_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(210, 13);
            this.label1.TabIndex = 81;
            this.label1.Text = "Please fill in the new custom payment data.";
            // 
            // lblAmountCurrency
            // 
            this.lblAmountCurrency.AutoSize = true;
            this.lblAmountCurrency.Location = new System.Drawing.Point(83, 111);
            this.lblAmountCurrency.Name = "lblAmountCurrency";
            this.lblAmountCurrency.Size = new System.Drawing.Size(28, 13);
            this.lblAmountCurrency.TabIndex = 82;
            this.lblAmountCurrency.Text = "ש\"ח";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbComment);
            this.groupBox1.Controls.Add(this.lbShowSubject);
            this.groupBox1.Controls.Add(this.lblComment);
            this.groupBox1.Controls.Add(this.lblSubjectID);
            this.groupBox1.Controls.Add(this.lblAmount);
            this.groupBox1.Controls.Add(this.lblSurveyor);
            this.groupBox1.Controls.Add(this.tbAmount);
            this.groupBox1.Controls.Add(this.tbSubjectID);
            this.groupBox1.Controls.Add(this.cbUsers);
            this.groupBox1.Controls.Add(this.lblAmountCurrency);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(499, 230);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Custom Payment Detailes";
            // 
            // AddPaymentData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAddPaymentData);
            this.Name = "AddPaymentData";
            this.Size = new System.Drawing.Size(521, 269);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Button btnAddPaymentData;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox tbAmount;
        private System.Windows.Forms.ComboBox cbUsers;
        private System.Windows.Forms.TextBox tbSubjectID;
        private System.Windows.Forms.Label lblSurveyor;
        private System.Windows.Forms.Label lblSubjectID;
        private System.Windows.Forms.LinkLabel lbShowSubject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAmountCurrency;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
