namespace SurveyToGo.BuiltInProviders
{
    partial class QuantumExporterOptionPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtImportMapFile;
        private System.Windows.Forms.Label lblMapFile;
        private System.Windows.Forms.Button btnOpenFileDialog;
        private System.Windows.Forms.GroupBox grpMapFile;
        private System.Windows.Forms.OpenFileDialog openXslt;
        private System.Windows.Forms.CheckBox chkBreakMultiChoice;
        private System.Windows.Forms.GroupBox groupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtImportMapFile = new System.Windows.Forms.TextBox();
            this.lblMapFile = new System.Windows.Forms.Label();
            this.btnOpenFileDialog = new System.Windows.Forms.Button();
            this.grpMapFile = new System.Windows.Forms.GroupBox();
            this.openXslt = new System.Windows.Forms.OpenFileDialog();
            this.chkBreakMultiChoice = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpMapFile.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtImportMapFile
            // 
            this.txtImportMapFile.Location = new System.Drawing.Point(60, 20);
            this.txtImportMapFile.Name = "txtImportMapFile";
            this.txtImportMapFile.Size = new System.Drawing.Size(225, 20);
            this.txtImportMapFile.TabIndex = 1;
            // 
            // lblMapFile
            // 
            this.lblMapFile.AutoSize = true;
            this.lblMapFile.Location = new System.Drawing.Point(6, 23);
            this.lblMapFile.Name = "lblMapFile";
            this.lblMapFile.Size = new System.Drawing.Size(50, 13);
            this.lblMapFile.TabIndex = 3;
            this.lblMapFile.Text = "Map File:";
            // 
            // btnOpenFileDialog
            // 
            this.btnOpenFileDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnOpenFileDialog.Location = new System.Drawing.Point(291, 20);
            this.btnOpenFileDialog.Name = "btnOpenFileDialog";
            this.btnOpenFileDialog.Size = new System.Drawing.Size(48, 20);
            this.btnOpenFileDialog.TabIndex = 2;
            this.btnOpenFileDialog.Text = ". . .";
            this.btnOpenFileDialog.UseVisualStyleBackColor = true;
            this.btnOpenFileDialog.Click += new System.EventHandler(this.btnOpenFileDialog_Click);
            // 
            // grpMapFile
            // 
            this.grpMapFile.Controls.Add(this.btnOpenFileDialog);
            this.grpMapFile.Controls.Add(this.lblMapFile);
            this.grpMapFile.Controls.Add(this.txtImportMapFile);
            this.grpMapFile.Location = new System.Drawing.Point(8, 3);
            this.grpMapFile.Name = "grpMapFile";
            this.grpMapFile.Size = new System.Drawing.Size(375, 54);
            this.grpMapFile.TabIndex = 0;
            this.grpMapFile.TabStop = false;
            this.grpMapFile.Text = "Import Map File";
            // 
            // openXslt
            // 
            this.openXslt.Filter = "Excel files (*.xls ; *.xlsx) | *.xls;*.xlsx";
            // 
            // chkBreakMultiChoice
            // 
            this.chkBreakMultiChoice.AutoSize = true;
            this.chkBreakMultiChoice.Location = new System.Drawing.Point(6, 19);
            this.chkBreakMultiChoice.Name = "chkBreakMultiChoice";
            this.chkBreakMultiChoice.Size = new System.Drawing.Size(270, 17);
            this.chkBreakMultiChoice.TabIndex = 3;
            this.chkBreakMultiChoice.Text = "Export all multichoice answers as seperate variables";
            this.chkBreakMultiChoice.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkBreakMultiChoice);
            this.groupBox1.Location = new System.Drawing.Point(8, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 50);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // QuantumExporterOptionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpMapFile);
            this.Header = "Word Exporter Special Options";
            this.Name = "QuantumExporterOptionPage";
            this.Size = new System.Drawing.Size(391, 322);
            this.grpMapFile.ResumeLayout(false);
            this.grpMapFile.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
