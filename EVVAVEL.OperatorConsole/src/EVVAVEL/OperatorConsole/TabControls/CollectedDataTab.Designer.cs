namespace EVVAVEL.OperatorConsole.TabControls
{
    partial class CollectedDataTab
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
            this.grpSelectAction = new System.Windows.Forms.GroupBox();
            this.radioData = new System.Windows.Forms.RadioButton();
            this.radioResults = new System.Windows.Forms.RadioButton();
            this.radioSurvey = new System.Windows.Forms.RadioButton();
            this.btnExport = new System.Windows.Forms.Button();
            this.ucSelectSurvey = new SelectSurveyControl();
            this.helpLink1 = new EVVAVEL.OperatorConsole.HelpLink();
            this.grpSelectAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSelectAction
            // 
            this.grpSelectAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelectAction.Controls.Add(this.radioData);
            this.grpSelectAction.Controls.Add(this.radioResults);
            this.grpSelectAction.Controls.Add(this.radioSurvey);
            this.grpSelectAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSelectAction.Location = new System.Drawing.Point(5, 6);
            this.grpSelectAction.Name = "grpSelectAction";
            this.grpSelectAction.Size = new System.Drawing.Size(319, 122);
            this.grpSelectAction.TabIndex = 0;
            this.grpSelectAction.TabStop = false;
            this.grpSelectAction.Text = "Select Operation:";
            // 
            // radioData
            // 
            this.radioData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioData.Location = new System.Drawing.Point(24, 19);
            this.radioData.Name = "radioData";
            this.radioData.Size = new System.Drawing.Size(184, 24);
            this.radioData.TabIndex = 2;
            this.radioData.Tag = "";
            this.radioData.Text = "Quick View";
            this.radioData.CheckedChanged += new System.EventHandler(this.radioData_CheckedChanged);
            // 
            // radioResults
            // 
            this.radioResults.Checked = true;
            this.radioResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioResults.Location = new System.Drawing.Point(24, 51);
            this.radioResults.Name = "radioResults";
            this.radioResults.Size = new System.Drawing.Size(184, 24);
            this.radioResults.TabIndex = 0;
            this.radioResults.TabStop = true;
            this.radioResults.Tag = "";
            this.radioResults.Text = "Export Results";
            // 
            // radioSurvey
            // 
            this.radioSurvey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioSurvey.Location = new System.Drawing.Point(24, 83);
            this.radioSurvey.Name = "radioSurvey";
            this.radioSurvey.Size = new System.Drawing.Size(184, 24);
            this.radioSurvey.TabIndex = 1;
            this.radioSurvey.Tag = "";
            this.radioSurvey.Text = "Export Survey";
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnExport.Location = new System.Drawing.Point(3, 420);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ucSelectSurvey
            // 
            this.ucSelectSurvey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucSelectSurvey.Location = new System.Drawing.Point(5, 154);
            this.ucSelectSurvey.Name = "ucSelectSurvey";
            this.ucSelectSurvey.Size = new System.Drawing.Size(319, 252);
            this.ucSelectSurvey.TabIndex = 3;
            this.ucSelectSurvey.SelectedSurveyChanged += new System.EventHandler(this.ucSelectSurvey_SelectedSurveyChanged);
            // 
            // helpLink1
            // 
            this.helpLink1.AutoSize = true;
            this.helpLink1.HelpParam = CommonControls.eHelpCommands.WhyAreMySurveysNotHere;
            this.helpLink1.Location = new System.Drawing.Point(8, 131);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.Size = new System.Drawing.Size(209, 17);
            this.helpLink1.TabIndex = 4;
            this.helpLink1.TabStop = true;
            this.helpLink1.Text = "Why aren't my surveys here?";
            // 
            // CollectedDataTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpLink1);
            this.Controls.Add(this.ucSelectSurvey);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpSelectAction);
            this.Name = "CollectedDataTab";
            this.Size = new System.Drawing.Size(327, 450);
            this.grpSelectAction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSelectAction;
        private System.Windows.Forms.RadioButton radioResults;
        private System.Windows.Forms.RadioButton radioSurvey;
        private System.Windows.Forms.Button btnExport;
        private SelectSurveyControl ucSelectSurvey;
        private EVVAVEL.OperatorConsole.HelpLink helpLink1;
        private System.Windows.Forms.RadioButton radioData;
    }
}
