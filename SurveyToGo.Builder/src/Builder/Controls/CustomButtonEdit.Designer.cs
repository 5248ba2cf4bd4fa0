namespace SurveyToGo.Builder.Controls
{
    partial class CustomButtonEdit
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
            this.chkFG = new System.Windows.Forms.CheckBox();
            this.chkBG = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.chkCaption = new System.Windows.Forms.CheckBox();
            this.cpFg = new SurveyToGo.ControlLib.ColorPicker();
            this.cpBg = new SurveyToGo.ControlLib.ColorPicker();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkFG
            // 
            this.chkFG.AutoSize = true;
            this.chkFG.Location = new System.Drawing.Point(5, 15);
            this.chkFG.Name = "chkFG";
            this.chkFG.Size = new System.Drawing.Size(77, 17);
            this.chkFG.TabIndex = 210;
            this.chkFG.Text = "Fore Color:";
            this.chkFG.UseVisualStyleBackColor = true;
            this.chkFG.CheckedChanged += new System.EventHandler(this.chkFG_CheckedChanged);
            // 
            // chkBG
            // 
            this.chkBG.AutoSize = true;
            this.chkBG.Location = new System.Drawing.Point(190, 15);
            this.chkBG.Name = "chkBG";
            this.chkBG.Size = new System.Drawing.Size(81, 17);
            this.chkBG.TabIndex = 211;
            this.chkBG.Text = "Back Color:";
            this.chkBG.UseVisualStyleBackColor = true;
            this.chkBG.CheckedChanged += new System.EventHandler(this.chkBG_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCaption);
            this.groupBox1.Controls.Add(this.chkCaption);
            this.groupBox1.Controls.Add(this.chkFG);
            this.groupBox1.Controls.Add(this.chkBG);
            this.groupBox1.Controls.Add(this.cpFg);
            this.groupBox1.Controls.Add(this.cpBg);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(470, 62);
            this.groupBox1.TabIndex = 212;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // txtCaption
            // 
            this.txtCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCaption.Location = new System.Drawing.Point(357, 35);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(100, 20);
            this.txtCaption.TabIndex = 213;
            // 
            // chkCaption
            // 
            this.chkCaption.AutoSize = true;
            this.chkCaption.Location = new System.Drawing.Point(357, 15);
            this.chkCaption.Name = "chkCaption";
            this.chkCaption.Size = new System.Drawing.Size(50, 17);
            this.chkCaption.TabIndex = 212;
            this.chkCaption.Text = "Text:";
            this.chkCaption.UseVisualStyleBackColor = true;
            this.chkCaption.CheckedChanged += new System.EventHandler(this.chkCaption_CheckedChanged);
            // 
            // cpFg
            // 
            this.cpFg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpFg.Location = new System.Drawing.Point(3, 37);
            this.cpFg.Name = "cpFg";
            this.cpFg.Size = new System.Drawing.Size(152, 18);
            this.cpFg.TabIndex = 207;
            // 
            // cpBg
            // 
            this.cpBg.Color = System.Drawing.Color.LightGray;
            this.cpBg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpBg.Location = new System.Drawing.Point(191, 37);
            this.cpBg.Name = "cpBg";
            this.cpBg.Size = new System.Drawing.Size(152, 18);
            this.cpBg.TabIndex = 209;
            // 
            // CustomButtonEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "CustomButtonEdit";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(476, 68);
            this.Load += new System.EventHandler(this.CustomButtonEdit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private SurveyToGo.ControlLib.ColorPicker cpBg;
        private SurveyToGo.ControlLib.ColorPicker cpFg;
        private System.Windows.Forms.CheckBox chkFG;
        private System.Windows.Forms.CheckBox chkBG;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtCaption;
        private System.Windows.Forms.CheckBox chkCaption;
    }
}
