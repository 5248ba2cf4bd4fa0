namespace EVVAVEL.OperatorConsole
{
    partial class SelectNewSurveyor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lnkAddSurveyor = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgTasks = new System.Windows.Forms.DataGridView();
            this.lblSurveyor = new System.Windows.Forms.Label();
            this.ddlSurveyors = new System.Windows.Forms.ComboBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(465, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "The following tasks were selected. \r\nSelect the surveyor from list. To add a new or existing surveyor to the project click the \"Add Surveyor\" link button. When done press OK";
            // 
            // lnkAddSurveyor
            // 
            this.lnkAddSurveyor.AutoSize = true;
            this.lnkAddSurveyor.Location = new System.Drawing.Point(347, 286);
            this.lnkAddSurveyor.Name = "lnkAddSurveyor";
            this.lnkAddSurveyor.Size = new System.Drawing.Size(80, 13);
            this.lnkAddSurveyor.TabIndex = 1;
            this.lnkAddSurveyor.TabStop = true;
            this.lnkAddSurveyor.Text = "Add Surveyor...";
            this.lnkAddSurveyor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddSurveyor_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(321, 333);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(402, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dgTasks
            // 
            this.dgTasks.AllowUserToAddRows = false;
            this.dgTasks.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgTasks.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgTasks.BackgroundColor = System.Drawing.Color.White;
            this.dgTasks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTasks.Location = new System.Drawing.Point(12, 56);
            this.dgTasks.MultiSelect = false;
            this.dgTasks.Name = "dgTasks";
            this.dgTasks.ReadOnly = true;
            this.dgTasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTasks.ShowEditingIcon = false;
            this.dgTasks.Size = new System.Drawing.Size(470, 216);
            this.dgTasks.TabIndex = 4;
            // 
            // lblSurveyor
            // 
            this.lblSurveyor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSurveyor.AutoEllipsis = true;
            this.lblSurveyor.AutoSize = true;
            this.lblSurveyor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSurveyor.Location = new System.Drawing.Point(15, 281);
            this.lblSurveyor.Name = "lblSurveyor";
            this.lblSurveyor.Size = new System.Drawing.Size(54, 15);
            this.lblSurveyor.TabIndex = 7;
            this.lblSurveyor.Text = "Surveyor";
            // 
            // ddlSurveyors
            // 
            this.ddlSurveyors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ddlSurveyors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSurveyors.FormattingEnabled = true;
            this.ddlSurveyors.Location = new System.Drawing.Point(85, 278);
            this.ddlSurveyors.Name = "ddlSurveyors";
            this.ddlSurveyors.Size = new System.Drawing.Size(256, 21);
            this.ddlSurveyors.TabIndex = 6;
            this.ddlSurveyors.SelectedIndexChanged += new System.EventHandler(this.ddlSurveyors_SelectedIndexChanged);
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(85, 305);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(356, 20);
            this.txtComment.TabIndex = 10;
            // 
            // lblComment
            // 
            this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComment.AutoEllipsis = true;
            this.lblComment.AutoSize = true;
            this.lblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblComment.Location = new System.Drawing.Point(15, 306);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(64, 15);
            this.lblComment.TabIndex = 11;
            this.lblComment.Text = "Comment:";
            // 
            // SelectNewSurveyor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(494, 368);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.lblSurveyor);
            this.Controls.Add(this.ddlSurveyors);
            this.Controls.Add(this.dgTasks);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lnkAddSurveyor);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectNewSurveyor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Surveyor";
            ((System.ComponentModel.ISupportInitialize)(this.dgTasks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel lnkAddSurveyor;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgTasks;
        private System.Windows.Forms.Label lblSurveyor;
        private System.Windows.Forms.ComboBox ddlSurveyors;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
    }
}
