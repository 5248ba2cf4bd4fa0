namespace EVVAVEL.OperatorConsole.TabControls
{
    partial class EditQuotasTab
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
            this.btnSaveChanges = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnShowGlobal = new System.Windows.Forms.Button();
            this.chkUseQAResp = new System.Windows.Forms.CheckBox();
            this.ucSelectSurvey = new EVVAVEL.OperatorConsole.SelectSurveyControl();
            this.ucQuotaControl = new CommonControls.Quotas.EditQuotaControl();
			this.btnShowAnySurveyorQuota = new System.Windows.Forms.Button();
			this.helpLink1 = new EVVAVEL.OperatorConsole.HelpLink();
			this.SuspendLayout();
			// 
			// btnSaveChanges
			// 
			this.btnSaveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveChanges.Location = new System.Drawing.Point(596, 630);
			this.btnSaveChanges.Name = "btnSaveChanges";
			this.btnSaveChanges.Size = new System.Drawing.Size(105, 23);
			this.btnSaveChanges.TabIndex = 2;
			this.btnSaveChanges.Text = "Save Changes";
			this.btnSaveChanges.UseVisualStyleBackColor = true;
			this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(478, 629);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(105, 23);
			this.btnRefresh.TabIndex = 3;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnShowGlobal
			// 
			this.btnShowGlobal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowGlobal.Location = new System.Drawing.Point(317, 629);
			this.btnShowGlobal.Name = "btnShowGlobal";
			this.btnShowGlobal.Size = new System.Drawing.Size(144, 23);
			this.btnShowGlobal.TabIndex = 4;
			this.btnShowGlobal.Text = "Show Quota Summary";
			this.btnShowGlobal.UseVisualStyleBackColor = true;
			this.btnShowGlobal.Click += new System.EventHandler(this.btnShowGlobal_Click);
			// 
			// chkUseQAResp
			// 
			this.chkUseQAResp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkUseQAResp.AutoSize = true;
			this.chkUseQAResp.Location = new System.Drawing.Point(3, 629);
			this.chkUseQAResp.Name = "chkUseQAResp";
			this.chkUseQAResp.Size = new System.Drawing.Size(107, 17);
			this.chkUseQAResp.TabIndex = 5;
			this.chkUseQAResp.Text = "QA Responsibles";
			this.chkUseQAResp.UseVisualStyleBackColor = true;
			this.chkUseQAResp.CheckedChanged += new System.EventHandler(this.chkUseQAResp_CheckedChanged);
			// 
			// ucSelectSurvey
			// 
			this.ucSelectSurvey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucSelectSurvey.Location = new System.Drawing.Point(3, 29);
			this.ucSelectSurvey.Name = "ucSelectSurvey";
			this.ucSelectSurvey.Size = new System.Drawing.Size(704, 149);
			this.ucSelectSurvey.TabIndex = 0;
			this.ucSelectSurvey.SelectedSurveyChanged += new System.EventHandler(this.ucSelectSurvey_SelectedSurveyChanged);
			// 
			// ucQuotaControl
			// 
			this.ucQuotaControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucQuotaControl.Enabled = false;
			this.ucQuotaControl.IsDirty = false;
			this.ucQuotaControl.Location = new System.Drawing.Point(3, 184);
			this.ucQuotaControl.Name = "ucQuotaControl";
			this.ucQuotaControl.Size = new System.Drawing.Size(704, 439);
			this.ucQuotaControl.TabIndex = 1;
			this.ucQuotaControl.DirtyChage += new System.EventHandler(this.ucQuotaControl_DirtyChage);
			// 
			// btnShowAnySurveyorQuota
			// 
			this.btnShowAnySurveyorQuota.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowAnySurveyorQuota.Location = new System.Drawing.Point(116, 629);
			this.btnShowAnySurveyorQuota.Name = "btnShowAnySurveyorQuota";
			this.btnShowAnySurveyorQuota.Size = new System.Drawing.Size(188, 23);
			this.btnShowAnySurveyorQuota.TabIndex = 6;
			this.btnShowAnySurveyorQuota.Text = "Show surveyors\' quota progress ";
			this.btnShowAnySurveyorQuota.UseVisualStyleBackColor = true;
			this.btnShowAnySurveyorQuota.Click += new System.EventHandler(this.btnShowAnySurveyorQuota_Click);
			// 
			// helpLink1
			// 
			this.helpLink1.AutoSize = true;
			this.helpLink1.HelpParam = CommonControls.eHelpCommands.HowToAddNewQuotasToASurvey;
			this.helpLink1.Location = new System.Drawing.Point(3, 9);
			this.helpLink1.Name = "helpLink1";
			this.helpLink1.Size = new System.Drawing.Size(263, 17);
			this.helpLink1.TabIndex = 7;
			this.helpLink1.TabStop = true;
			this.helpLink1.Text = "How to add new quotas to a survey?";
			// 
			// EditQuotasTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.helpLink1);
			this.Controls.Add(this.btnShowAnySurveyorQuota);
			this.Controls.Add(this.chkUseQAResp);
			this.Controls.Add(this.btnShowGlobal);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnSaveChanges);
			this.Controls.Add(this.ucSelectSurvey);
			this.Controls.Add(this.ucQuotaControl);
			this.Name = "EditQuotasTab";
			this.Size = new System.Drawing.Size(710, 659);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private CommonControls.Quotas.EditQuotaControl ucQuotaControl;
        private EVVAVEL.OperatorConsole.SelectSurveyControl ucSelectSurvey;
        private System.Windows.Forms.Button btnSaveChanges;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnShowGlobal;
        private System.Windows.Forms.CheckBox chkUseQAResp;
        private System.Windows.Forms.Button btnShowAnySurveyorQuota;
        private EVVAVEL.OperatorConsole.HelpLink helpLink1;


    }
}
