namespace EVVAVEL.OperatorConsole.TabControls
{
    partial class ViewSurveyTabulationDataTab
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
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblFilterMessage = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.sfdTabulationProperties = new System.Windows.Forms.SaveFileDialog();
            this.ofdTabulationProperties = new System.Windows.Forms.OpenFileDialog();
            this.hgbFilter = new EVVAVEL.OperatorConsole.Tabulation.UI.HideableGroupBox();
            this.afFilterTable = new EVVAVEL.OperatorConsole.Tabulation.UI.AnswersFiltering();
            this.selectExportFilter1 = new EVVAVEL.OperatorConsole.DataExport.SelectExportFilter();
            this.hgbTabulation = new EVVAVEL.OperatorConsole.Tabulation.UI.HideableGroupBox();
            this.cbAverage = new System.Windows.Forms.CheckBox();
            this.lblQuestionSelectionError = new System.Windows.Forms.Label();
            this.lblTabulationType = new System.Windows.Forms.Label();
            this.btnRestore = new System.Windows.Forms.Button();
            this.cbOperationMode = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.cbTranspose = new System.Windows.Forms.CheckBox();
            this.cbPercent = new System.Windows.Forms.CheckBox();
            this.btnCreateTabulation = new System.Windows.Forms.Button();
            this.toTabulation = new EVVAVEL.OperatorConsole.Tabulation.UI.TabulationOptions();
            this.cbPSTDDEV = new System.Windows.Forms.CheckBox();
            this.btnExportToHtml = new System.Windows.Forms.Button();
            this.htmlTabulation1 = new EVVAVEL.OperatorConsole.Tabulation.UI.HTMLTabulation();
            this.hgbFilter.SuspendLayout();
            this.hgbTabulation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(357, 503);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(882, 23);
            this.pbProgress.TabIndex = 6;
            this.pbProgress.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(36, 503);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(259, 23);
            this.lblProgress.TabIndex = 7;
            this.lblProgress.Text = "label1";
            this.lblProgress.Visible = false;
            // 
            // lblFilterMessage
            // 
            this.lblFilterMessage.AutoSize = true;
            this.lblFilterMessage.ForeColor = System.Drawing.Color.Green;
            this.lblFilterMessage.Location = new System.Drawing.Point(3, 330);
            this.lblFilterMessage.Name = "lblFilterMessage";
            this.lblFilterMessage.Size = new System.Drawing.Size(35, 13);
            this.lblFilterMessage.TabIndex = 16;
            this.lblFilterMessage.Text = "label1";
            this.lblFilterMessage.Visible = false;
            // 
            // ofdTabulationProperties
            // 
            this.ofdTabulationProperties.FileName = "openFileDialog1";
            this.ofdTabulationProperties.Filter = "(*.xml)|*.xml";
            // 
            // hgbFilter
            // 
            this.hgbFilter.Controls.Add(this.afFilterTable);
            this.hgbFilter.Controls.Add(this.selectExportFilter1);
            this.hgbFilter.Location = new System.Drawing.Point(3, 346);
            this.hgbFilter.Name = "hgbFilter";
            this.hgbFilter.Size = new System.Drawing.Size(1256, 151);
            this.hgbFilter.StartMode = EVVAVEL.OperatorConsole.Tabulation.UI.HideableGroupBox.eAction.Hide;
            this.hgbFilter.TabIndex = 15;
            this.hgbFilter.TabStop = false;
            this.hgbFilter.Text = "Filter";
            // 
            // afFilterTable
            // 
            this.afFilterTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.afFilterTable.Location = new System.Drawing.Point(6, 36);
            this.afFilterTable.Name = "afFilterTable";
            this.afFilterTable.Size = new System.Drawing.Size(677, 107);
            this.afFilterTable.TabIndex = 0;
            // 
            // selectExportFilter1
            // 
            this.selectExportFilter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectExportFilter1.Location = new System.Drawing.Point(689, 36);
            this.selectExportFilter1.Name = "selectExportFilter1";
            this.selectExportFilter1.Size = new System.Drawing.Size(473, 107);
            this.selectExportFilter1.TabIndex = 8;
            // 
            // hgbTabulation
            // 
            this.hgbTabulation.Controls.Add(this.cbAverage);
            this.hgbTabulation.Controls.Add(this.lblQuestionSelectionError);
            this.hgbTabulation.Controls.Add(this.lblTabulationType);
            this.hgbTabulation.Controls.Add(this.btnRestore);
            this.hgbTabulation.Controls.Add(this.cbOperationMode);
            this.hgbTabulation.Controls.Add(this.btnSave);
            this.hgbTabulation.Controls.Add(this.cbTranspose);
            this.hgbTabulation.Controls.Add(this.cbPercent);
            this.hgbTabulation.Controls.Add(this.btnCreateTabulation);
            this.hgbTabulation.Controls.Add(this.toTabulation);
            this.hgbTabulation.Controls.Add(this.cbPSTDDEV);
            this.hgbTabulation.Controls.Add(this.btnExportToHtml);
            this.hgbTabulation.Location = new System.Drawing.Point(3, 5);
            this.hgbTabulation.Name = "hgbTabulation";
            this.hgbTabulation.Size = new System.Drawing.Size(1255, 322);
            this.hgbTabulation.StartMode = EVVAVEL.OperatorConsole.Tabulation.UI.HideableGroupBox.eAction.Show;
            this.hgbTabulation.TabIndex = 14;
            this.hgbTabulation.TabStop = false;
            this.hgbTabulation.Text = "Tabulation";
            // 
            // cbAverage
            // 
            this.cbAverage.AutoSize = true;
            this.cbAverage.Location = new System.Drawing.Point(8, 252);
            this.cbAverage.Name = "cbAverage";
            this.cbAverage.Size = new System.Drawing.Size(66, 17);
            this.cbAverage.TabIndex = 12;
            this.cbAverage.Text = "Average";
            this.cbAverage.UseVisualStyleBackColor = true;
            // 
            // lblQuestionSelectionError
            // 
            this.lblQuestionSelectionError.AutoSize = true;
            this.lblQuestionSelectionError.ForeColor = System.Drawing.Color.Red;
            this.lblQuestionSelectionError.Location = new System.Drawing.Point(6, 272);
            this.lblQuestionSelectionError.Name = "lblQuestionSelectionError";
            this.lblQuestionSelectionError.Size = new System.Drawing.Size(138, 13);
            this.lblQuestionSelectionError.TabIndex = 18;
            this.lblQuestionSelectionError.Text = "* Question selection missing";
            this.lblQuestionSelectionError.Visible = false;
            // 
            // lblTabulationType
            // 
            this.lblTabulationType.AutoSize = true;
            this.lblTabulationType.Location = new System.Drawing.Point(6, 38);
            this.lblTabulationType.Name = "lblTabulationType";
            this.lblTabulationType.Size = new System.Drawing.Size(87, 13);
            this.lblTabulationType.TabIndex = 17;
            this.lblTabulationType.Text = "Tabulation Type:";
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(307, 35);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(88, 23);
            this.btnRestore.TabIndex = 20;
            this.btnRestore.Text = "Load From File";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // cbOperationMode
            // 
            this.cbOperationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperationMode.FormattingEnabled = true;
            this.cbOperationMode.Location = new System.Drawing.Point(99, 35);
            this.cbOperationMode.Name = "cbOperationMode";
            this.cbOperationMode.Size = new System.Drawing.Size(121, 21);
            this.cbOperationMode.TabIndex = 16;
            this.cbOperationMode.SelectedIndexChanged += new System.EventHandler(this.cbOperationMode_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(226, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "Save To File";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cbTranspose
            // 
            this.cbTranspose.AutoSize = true;
            this.cbTranspose.Location = new System.Drawing.Point(232, 252);
            this.cbTranspose.Name = "cbTranspose";
            this.cbTranspose.Size = new System.Drawing.Size(76, 17);
            this.cbTranspose.TabIndex = 15;
            this.cbTranspose.Text = "Transpose";
            this.cbTranspose.UseVisualStyleBackColor = true;
            // 
            // cbPercent
            // 
            this.cbPercent.AutoSize = true;
            this.cbPercent.Location = new System.Drawing.Point(163, 252);
            this.cbPercent.Name = "cbPercent";
            this.cbPercent.Size = new System.Drawing.Size(63, 17);
            this.cbPercent.TabIndex = 14;
            this.cbPercent.Text = "Percent";
            this.cbPercent.UseVisualStyleBackColor = true;
            // 
            // btnCreateTabulation
            // 
            this.btnCreateTabulation.Location = new System.Drawing.Point(6, 293);
            this.btnCreateTabulation.Name = "btnCreateTabulation";
            this.btnCreateTabulation.Size = new System.Drawing.Size(123, 23);
            this.btnCreateTabulation.TabIndex = 10;
            this.btnCreateTabulation.Text = "Create Tabulation";
            this.btnCreateTabulation.UseVisualStyleBackColor = true;
            this.btnCreateTabulation.Click += new System.EventHandler(this.btnCreateTabulation_Click);
            // 
            // toTabulation
            // 
            this.toTabulation.Location = new System.Drawing.Point(7, 62);
            this.toTabulation.Name = "toTabulation";
            this.toTabulation.ShowQuestions = EVVAVEL.OperatorConsole.Tabulation.UI.TabulationOptions.eShowQuestions.All;
            this.toTabulation.Size = new System.Drawing.Size(1229, 184);
            this.toTabulation.TabIndex = 0;
            // 
            // cbPSTDDEV
            // 
            this.cbPSTDDEV.AutoSize = true;
            this.cbPSTDDEV.Location = new System.Drawing.Point(80, 252);
            this.cbPSTDDEV.Name = "cbPSTDDEV";
            this.cbPSTDDEV.Size = new System.Drawing.Size(77, 17);
            this.cbPSTDDEV.TabIndex = 13;
            this.cbPSTDDEV.Text = "PSTDDEV";
            this.cbPSTDDEV.UseVisualStyleBackColor = true;
            // 
            // btnExportToHtml
            // 
            this.btnExportToHtml.Location = new System.Drawing.Point(135, 293);
            this.btnExportToHtml.Name = "btnExportToHtml";
            this.btnExportToHtml.Size = new System.Drawing.Size(87, 23);
            this.btnExportToHtml.TabIndex = 11;
            this.btnExportToHtml.Text = "Export To Html";
            this.btnExportToHtml.UseVisualStyleBackColor = true;
            this.btnExportToHtml.Visible = false;
            this.btnExportToHtml.Click += new System.EventHandler(this.btnExportToHtml_Click);
            // 
            // htmlTabulation1
            // 
            this.htmlTabulation1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlTabulation1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.htmlTabulation1.HtmlTablulation = null;
            this.htmlTabulation1.Location = new System.Drawing.Point(3, 532);
            this.htmlTabulation1.Name = "htmlTabulation1";
            this.htmlTabulation1.Size = new System.Drawing.Size(1255, 235);
            this.htmlTabulation1.TabIndex = 11;
            this.htmlTabulation1.Visible = false;
            // 
            // ViewSurveyTabulationDataTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFilterMessage);
            this.Controls.Add(this.hgbFilter);
            this.Controls.Add(this.hgbTabulation);
            this.Controls.Add(this.htmlTabulation1);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbProgress);
            this.Name = "ViewSurveyTabulationDataTab";
            this.Size = new System.Drawing.Size(1261, 770);
            this.hgbFilter.ResumeLayout(false);
            this.hgbTabulation.ResumeLayout(false);
            this.hgbTabulation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblProgress;
        private Tabulation.UI.TabulationOptions toTabulation;
        private System.Windows.Forms.Button btnCreateTabulation;
        private DataExport.SelectExportFilter selectExportFilter1;
        private Tabulation.UI.HTMLTabulation htmlTabulation1;
        private Tabulation.UI.AnswersFiltering afFilterTable;
        private Tabulation.UI.HideableGroupBox hgbTabulation;
        private Tabulation.UI.HideableGroupBox hgbFilter;
        private System.Windows.Forms.Label lblFilterMessage;
        private System.Windows.Forms.Button btnExportToHtml;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox cbTranspose;
        private System.Windows.Forms.CheckBox cbPercent;
        private System.Windows.Forms.CheckBox cbPSTDDEV;
        private System.Windows.Forms.CheckBox cbAverage;
        private System.Windows.Forms.ComboBox cbOperationMode;
        private System.Windows.Forms.Label lblTabulationType;
        private System.Windows.Forms.Label lblQuestionSelectionError;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.SaveFileDialog sfdTabulationProperties;
        private System.Windows.Forms.OpenFileDialog ofdTabulationProperties;
    }
}
