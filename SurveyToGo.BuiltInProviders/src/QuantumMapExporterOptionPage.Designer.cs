namespace SurveyToGo.BuiltInProviders
{
    partial class QuantumMapExporterOptionPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.CheckBox chkCodeSeparately;
        private System.Windows.Forms.CheckBox chkSingleOtherSpecify;
        private System.Windows.Forms.CheckBox chkValForMissing;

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
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkCodeSeparately = new System.Windows.Forms.CheckBox();
            this.chkSingleOtherSpecify = new System.Windows.Forms.CheckBox();
            this.chkValForMissing = new System.Windows.Forms.CheckBox();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCodeSeparately
            // 
            this.chkCodeSeparately.AutoSize = true;
            this.chkCodeSeparately.Location = new System.Drawing.Point(6, 19);
            this.chkCodeSeparately.Name = "chkCodeSeparately";
            this.chkCodeSeparately.TabIndex = 0;
            this.chkCodeSeparately.Text = "Export all multichoice answers as seperate variables";
            // 
            // chkSingleOtherSpecify
            // 
            this.chkSingleOtherSpecify.AutoSize = true;
            this.chkSingleOtherSpecify.Location = new System.Drawing.Point(6, 42);
            this.chkSingleOtherSpecify.Name = "chkSingleOtherSpecify";
            this.chkSingleOtherSpecify.TabIndex = 1;
            this.chkSingleOtherSpecify.Text = "Leave other-specify variables out of the map";
            // 
            // chkValForMissing
            // 
            this.chkValForMissing.AutoSize = true;
            this.chkValForMissing.Location = new System.Drawing.Point(6, 65);
            this.chkValForMissing.Name = "chkValForMissing";
            this.chkValForMissing.TabIndex = 2;
            this.chkValForMissing.Text = "Leave drop-down variables out of the map";
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkCodeSeparately);
            this.grpOptions.Controls.Add(this.chkSingleOtherSpecify);
            this.grpOptions.Controls.Add(this.chkValForMissing);
            this.grpOptions.Location = new System.Drawing.Point(8, 3);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(375, 92);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // QuantumMapExporterOptionPage
            // 
            this.Controls.Add(this.grpOptions);
            this.Header = "Quantum Map Exporter Options";
            this.Name = "QuantumMapExporterOptionPage";
            this.Size = new System.Drawing.Size(391, 322);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
