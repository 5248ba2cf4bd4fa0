namespace SurveyToGo.Builder
{
    partial class PCQuestionForm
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
            this.pMain = new System.Windows.Forms.Panel();
            this.pMainContainer = new System.Windows.Forms.Panel();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.navBarPlaceHolder = new System.Windows.Forms.Label();
            this.pQuestionText = new System.Windows.Forms.Panel();
            this.lblRTF = new System.Windows.Forms.RichTextBox();
            this.lblQText = new System.Windows.Forms.Label();
            this.checkNoAnswer = new System.Windows.Forms.CheckBox();
            this.checkEndOfList = new System.Windows.Forms.CheckBox();
            this.pAnswers = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.pMain.SuspendLayout();
            this.pMainContainer.SuspendLayout();
            this.pQuestionText.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.White;
            this.pMain.Controls.Add(this.pMainContainer);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(471, 400);
            this.pMain.TabIndex = 0;
            this.pMain.Text = "pMain";
            this.pMain.Resize += new System.EventHandler(this.pMain_Resize);
            // 
            // pMainContainer
            // 
            this.pMainContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pMainContainer.AutoScroll = true;
            this.pMainContainer.BackColor = System.Drawing.Color.White;
            this.pMainContainer.Controls.Add(this.navBarPlaceHolder);
            this.pMainContainer.Controls.Add(this.pQuestionText);
            this.pMainContainer.Controls.Add(this.checkNoAnswer);
            this.pMainContainer.Controls.Add(this.checkEndOfList);
            this.pMainContainer.Controls.Add(this.pAnswers);
            this.pMainContainer.Controls.Add(this.lblError);
            this.pMainContainer.Location = new System.Drawing.Point(0, 0);
            this.pMainContainer.MaximumSize = new System.Drawing.Size(0, 400);
            this.pMainContainer.MinimumSize = new System.Drawing.Size(437, 350);
            this.pMainContainer.Name = "pMainContainer";
            this.pMainContainer.Size = new System.Drawing.Size(437, 350);
            this.pMainContainer.TabIndex = 5;
            this.pMainContainer.Text = "pMainContainer";
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(3, 30);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(71, 13);
            this.lblInstructions.TabIndex = 5;
            this.lblInstructions.Text = "lblInstructions";
            this.lblInstructions.Visible = false;
            // 
            // navBarPlaceHolder
            // 
            this.navBarPlaceHolder.Location = new System.Drawing.Point(15, 328);
            this.navBarPlaceHolder.Name = "navBarPlaceHolder";
            this.navBarPlaceHolder.Size = new System.Drawing.Size(419, 20);
            this.navBarPlaceHolder.TabIndex = 4;
            this.navBarPlaceHolder.Text = "navBarPlaceHolder";
            this.navBarPlaceHolder.Visible = false;
            // 
            // pQuestionText
            // 
            this.pQuestionText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pQuestionText.Controls.Add(this.lblInstructions);
            this.pQuestionText.Controls.Add(this.lblRTF);
            this.pQuestionText.Controls.Add(this.lblQText);
            this.pQuestionText.Location = new System.Drawing.Point(18, 0);
            this.pQuestionText.Name = "pQuestionText";
            this.pQuestionText.Size = new System.Drawing.Size(419, 50);
            this.pQuestionText.TabIndex = 0;
            this.pQuestionText.Text = "pQuestionText";
            // 
            // lblRTF
            // 
            this.lblRTF.BackColor = System.Drawing.Color.White;
            this.lblRTF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblRTF.Location = new System.Drawing.Point(3, 3);
            this.lblRTF.Name = "lblRTF";
            this.lblRTF.ReadOnly = true;
            this.lblRTF.Size = new System.Drawing.Size(276, 24);
            this.lblRTF.TabIndex = 1;
            this.lblRTF.Text = "";
            // 
            // lblQText
            // 
            this.lblQText.AutoSize = true;
            this.lblQText.Location = new System.Drawing.Point(5, 4);
            this.lblQText.MaximumSize = new System.Drawing.Size(405, 0);
            this.lblQText.MinimumSize = new System.Drawing.Size(405, 0);
            this.lblQText.Name = "lblQText";
            this.lblQText.Size = new System.Drawing.Size(405, 13);
            this.lblQText.TabIndex = 0;
            this.lblQText.Text = "QText";
            this.lblQText.UseMnemonic = false;
            // 
            // checkEndOfList
            // 
            this.checkEndOfList.AutoSize = true;
            this.checkEndOfList.MinimumSize = this.checkEndOfList.MaximumSize = new System.Drawing.Size(414, 0);
            this.checkEndOfList.Location = new System.Drawing.Point(23, 308);
            this.checkEndOfList.Name = "checkEndOfList";
            this.checkEndOfList.Size = new System.Drawing.Size(414, 17);
            this.checkEndOfList.TabIndex = 3;
            this.checkEndOfList.ForeColor = System.Drawing.Color.Blue;
            this.checkEndOfList.Text = "End of list";
            this.checkEndOfList.UseVisualStyleBackColor = true;
            this.checkEndOfList.Visible = false;
            this.checkEndOfList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // checkNoAnswer
            // 
            this.checkNoAnswer.AutoSize = true;
            this.checkNoAnswer.Location = new System.Drawing.Point(18, 308);
            this.checkNoAnswer.Name = "checkNoAnswer";
            this.checkNoAnswer.Size = new System.Drawing.Size(78, 17);
            this.checkNoAnswer.TabIndex = 3;
            this.checkNoAnswer.Text = "No Answer";
            this.checkNoAnswer.UseVisualStyleBackColor = true;
            this.checkNoAnswer.Visible = false;
            // 
            // pAnswers
            // 
            this.pAnswers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pAnswers.BackColor = System.Drawing.Color.White;
            this.pAnswers.Location = new System.Drawing.Point(18, 82);
            this.pAnswers.Name = "pAnswers";
            this.pAnswers.Size = new System.Drawing.Size(419, 220);
            this.pAnswers.TabIndex = 2;
            this.pAnswers.Text = "pAnswers";
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(15, 66);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(416, 13);
            this.lblError.TabIndex = 1;
            this.lblError.Visible = false;
            // 
            // PCQuestionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pMain);
            this.Name = "PCQuestionForm";
            this.Size = new System.Drawing.Size(471, 400);
            this.pMain.ResumeLayout(false);
            this.pMainContainer.ResumeLayout(false);
            this.pMainContainer.PerformLayout();
            this.pQuestionText.ResumeLayout(false);
            this.pQuestionText.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Panel pQuestionText;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Panel pAnswers;
        private System.Windows.Forms.Label lblQText;
        private System.Windows.Forms.CheckBox checkNoAnswer;
        private System.Windows.Forms.CheckBox checkEndOfList;
        private System.Windows.Forms.Label navBarPlaceHolder;
        private System.Windows.Forms.RichTextBox lblRTF;
        private System.Windows.Forms.Panel pMainContainer;
        private System.Windows.Forms.Label lblInstructions;
    }
}
