namespace EVVAVEL.OperatorConsole.Projects
{
    partial class ManageProjectRightsDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageProjectRightsDlg));
            this.grpAdministrator = new System.Windows.Forms.GroupBox();
            this.bucketAdmins = new EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket();
            this.grpManagers = new System.Windows.Forms.GroupBox();
            this.bucketManagers = new EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket();
            this.grpReviewers = new System.Windows.Forms.GroupBox();
            this.bucketReviewers = new EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket();
            this.grpReaders = new System.Windows.Forms.GroupBox();
            this.bucketReaders = new EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAdministrator.SuspendLayout();
            this.grpManagers.SuspendLayout();
            this.grpReviewers.SuspendLayout();
            this.grpReaders.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAdministrator
            // 
            this.grpAdministrator.Controls.Add(this.bucketAdmins);
            this.grpAdministrator.Location = new System.Drawing.Point(5, 12);
            this.grpAdministrator.Name = "grpAdministrator";
            this.grpAdministrator.Size = new System.Drawing.Size(316, 177);
            this.grpAdministrator.TabIndex = 0;
            this.grpAdministrator.TabStop = false;
            this.grpAdministrator.Text = "Administrators";
            // 
            // bucketAdmins
            // 
            this.bucketAdmins.DefClientUsers = false;
            this.bucketAdmins.Location = new System.Drawing.Point(8, 20);
            this.bucketAdmins.Margin = new System.Windows.Forms.Padding(0);
            this.bucketAdmins.Name = "bucketAdmins";
            this.bucketAdmins.Size = new System.Drawing.Size(300, 140);
            this.bucketAdmins.TabIndex = 0;
            // 
            // grpManagers
            // 
            this.grpManagers.Controls.Add(this.bucketManagers);
            this.grpManagers.Location = new System.Drawing.Point(327, 12);
            this.grpManagers.Name = "grpManagers";
            this.grpManagers.Size = new System.Drawing.Size(316, 177);
            this.grpManagers.TabIndex = 1;
            this.grpManagers.TabStop = false;
            this.grpManagers.Text = "Managers";
            // 
            // bucketManagers
            // 
            this.bucketManagers.DefClientUsers = false;
            this.bucketManagers.Location = new System.Drawing.Point(8, 20);
            this.bucketManagers.Margin = new System.Windows.Forms.Padding(0);
            this.bucketManagers.Name = "bucketManagers";
            this.bucketManagers.Size = new System.Drawing.Size(300, 140);
            this.bucketManagers.TabIndex = 0;
            // 
            // grpReviewers
            // 
            this.grpReviewers.Controls.Add(this.bucketReviewers);
            this.grpReviewers.Location = new System.Drawing.Point(5, 195);
            this.grpReviewers.Name = "grpReviewers";
            this.grpReviewers.Size = new System.Drawing.Size(316, 177);
            this.grpReviewers.TabIndex = 2;
            this.grpReviewers.TabStop = false;
            this.grpReviewers.Text = "Reviewers";
            // 
            // bucketReviewers
            // 
            this.bucketReviewers.DefClientUsers = false;
            this.bucketReviewers.Location = new System.Drawing.Point(8, 20);
            this.bucketReviewers.Margin = new System.Windows.Forms.Padding(0);
            this.bucketReviewers.Name = "bucketReviewers";
            this.bucketReviewers.Size = new System.Drawing.Size(300, 140);
            this.bucketReviewers.TabIndex = 0;
            // 
            // grpReaders
            // 
            this.grpReaders.Controls.Add(this.bucketReaders);
            this.grpReaders.Location = new System.Drawing.Point(327, 195);
            this.grpReaders.Name = "grpReaders";
            this.grpReaders.Size = new System.Drawing.Size(316, 177);
            this.grpReaders.TabIndex = 3;
            this.grpReaders.TabStop = false;
            this.grpReaders.Text = "Readers";
            // 
            // bucketReaders
            // 
            this.bucketReaders.DefClientUsers = true;
            this.bucketReaders.Location = new System.Drawing.Point(8, 20);
            this.bucketReaders.Margin = new System.Windows.Forms.Padding(0);
            this.bucketReaders.Name = "bucketReaders";
            this.bucketReaders.Size = new System.Drawing.Size(300, 140);
            this.bucketReaders.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(479, 391);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(560, 391);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ManageProjectRightsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 426);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpReaders);
            this.Controls.Add(this.grpReviewers);
            this.Controls.Add(this.grpManagers);
            this.Controls.Add(this.grpAdministrator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageProjectRightsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mange Project Rights";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageProjectRightsDlg_FormClosing);
            this.grpAdministrator.ResumeLayout(false);
            this.grpManagers.ResumeLayout(false);
            this.grpReviewers.ResumeLayout(false);
            this.grpReaders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpAdministrator;
        private EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket bucketAdmins;
        private System.Windows.Forms.GroupBox grpManagers;
        private EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket bucketManagers;
        private System.Windows.Forms.GroupBox grpReviewers;
        private EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket bucketReviewers;
        private System.Windows.Forms.GroupBox grpReaders;
        private EVVAVEL.OperatorConsole.Rights.UserOrGroupBucket bucketReaders;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
