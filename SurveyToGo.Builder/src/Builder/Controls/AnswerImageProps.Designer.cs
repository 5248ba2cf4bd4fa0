namespace SurveyToGo.Builder.Controls
{
    partial class AnswerImageProps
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnswerImageProps));
            this.grpPreview = new System.Windows.Forms.GroupBox();
            this.rbSampleRadioButton = new System.Windows.Forms.RadioButton();
            this.propertyGridAnswerImage = new System.Windows.Forms.PropertyGrid();
            this.chkInheritProperties = new System.Windows.Forms.CheckBox();
            this.btnAddAttach = new System.Windows.Forms.Button();
            this.grpPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPreview
            // 
            this.grpPreview.Controls.Add(this.rbSampleRadioButton);
            this.grpPreview.Location = new System.Drawing.Point(239, 3);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(291, 214);
            this.grpPreview.TabIndex = 2;
            this.grpPreview.TabStop = false;
            this.grpPreview.Text = "Preview";
            // 
            // rbSampleRadioButton
            // 
            this.rbSampleRadioButton.AutoSize = true;
            this.rbSampleRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbSampleRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("rbSampleRadioButton.Image")));
            this.rbSampleRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbSampleRadioButton.Location = new System.Drawing.Point(16, 18);
            this.rbSampleRadioButton.MinimumSize = new System.Drawing.Size(225, 164);
            this.rbSampleRadioButton.Name = "rbSampleRadioButton";
            this.rbSampleRadioButton.Size = new System.Drawing.Size(225, 164);
            this.rbSampleRadioButton.TabIndex = 0;
            this.rbSampleRadioButton.TabStop = true;
            this.rbSampleRadioButton.Text = "Sample Text";
            this.rbSampleRadioButton.UseVisualStyleBackColor = true;
            // 
            // propertyGridAnswerImage
            // 
            this.propertyGridAnswerImage.Location = new System.Drawing.Point(6, 9);
            this.propertyGridAnswerImage.Name = "propertyGridAnswerImage";
            this.propertyGridAnswerImage.Size = new System.Drawing.Size(227, 206);
            this.propertyGridAnswerImage.TabIndex = 0;
            this.propertyGridAnswerImage.ToolbarVisible = false;
            this.propertyGridAnswerImage.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridAnswerImage_PropertyValueChanged);
            // 
            // chkInheritProperties
            // 
            this.chkInheritProperties.AutoSize = true;
            this.chkInheritProperties.Location = new System.Drawing.Point(6, 226);
            this.chkInheritProperties.Name = "chkInheritProperties";
            this.chkInheritProperties.Size = new System.Drawing.Size(172, 17);
            this.chkInheritProperties.TabIndex = 1;
            this.chkInheritProperties.Text = "Inherit properties from Question";
            this.chkInheritProperties.UseVisualStyleBackColor = true;
            this.chkInheritProperties.CheckedChanged += new System.EventHandler(this.chkInheritProperties_CheckedChanged);
            // 
            // btnAddAttach
            // 
            this.btnAddAttach.Location = new System.Drawing.Point(239, 223);
            this.btnAddAttach.Name = "btnAddAttach";
            this.btnAddAttach.Size = new System.Drawing.Size(75, 23);
            this.btnAddAttach.TabIndex = 3;
            this.btnAddAttach.Text = "Add Image...";
            this.btnAddAttach.UseVisualStyleBackColor = true;
            this.btnAddAttach.Click += new System.EventHandler(this.btnAddAttach_Click);
            // 
            // AnswerImageProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAddAttach);
            this.Controls.Add(this.chkInheritProperties);
            this.Controls.Add(this.propertyGridAnswerImage);
            this.Controls.Add(this.grpPreview);
            this.Name = "AnswerImageProps";
            this.Size = new System.Drawing.Size(533, 255);
            this.grpPreview.ResumeLayout(false);
            this.grpPreview.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpPreview;
        private System.Windows.Forms.PropertyGrid propertyGridAnswerImage;
        private System.Windows.Forms.RadioButton rbSampleRadioButton;
        private System.Windows.Forms.CheckBox chkInheritProperties;
        private System.Windows.Forms.Button btnAddAttach;
    }
}
