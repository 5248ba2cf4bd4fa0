namespace CommonControls.Operations
{
    partial class ClearAnswers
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.qvScoreQuestions = new EVVAVEL.OperatorConsole.SurveyViewer();
            this.btnClearAnswer = new System.Windows.Forms.Button();
            this.btnDoNotScore = new System.Windows.Forms.Button();
            this.btnSetAnswerNull = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(562, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // qvScoreQuestions
            // 
            this.qvScoreQuestions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.qvScoreQuestions.HideSelection = false;
            this.qvScoreQuestions.Location = new System.Drawing.Point(0, 0);
            this.qvScoreQuestions.Name = "qvScoreQuestions";
            this.qvScoreQuestions.Size = new System.Drawing.Size(649, 333);
            this.qvScoreQuestions.TabIndex = 0;
            // 
            // btnClearAnswer
            // 
            this.btnClearAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAnswer.BackColor = System.Drawing.Color.Red;
            this.btnClearAnswer.Location = new System.Drawing.Point(445, 339);
            this.btnClearAnswer.Name = "btnClearAnswer";
            this.btnClearAnswer.Size = new System.Drawing.Size(111, 23);
            this.btnClearAnswer.TabIndex = 3;
            this.btnClearAnswer.Text = "Clear Answers";
            this.btnClearAnswer.UseVisualStyleBackColor = false;
            this.btnClearAnswer.Click += new System.EventHandler(this.btnClearAnswer_Click);
            // 
            // btnDoNotScore
            // 
            this.btnDoNotScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoNotScore.Location = new System.Drawing.Point(314, 339);
            this.btnDoNotScore.Name = "btnDoNotScore";
            this.btnDoNotScore.Size = new System.Drawing.Size(125, 23);
            this.btnDoNotScore.TabIndex = 4;
            this.btnDoNotScore.Text = "Do Not Score";
            this.btnDoNotScore.UseVisualStyleBackColor = true;
            this.btnDoNotScore.Click += new System.EventHandler(this.btnDoNotScore_Click);
            // 
            // btnSetAnswerNull
            // 
            this.btnSetAnswerNull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAnswerNull.Location = new System.Drawing.Point(183, 339);
            this.btnSetAnswerNull.Name = "btnSetAnswerNull";
            this.btnSetAnswerNull.Size = new System.Drawing.Size(125, 23);
            this.btnSetAnswerNull.TabIndex = 5;
            this.btnSetAnswerNull.Text = "Set Answer NULL";
            this.btnSetAnswerNull.UseVisualStyleBackColor = true;
            this.btnSetAnswerNull.Click += new System.EventHandler(this.btnSetAnswerNull_Click);
            // 
            // ClearAnswers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(649, 374);
            this.Controls.Add(this.btnSetAnswerNull);
            this.Controls.Add(this.btnDoNotScore);
            this.Controls.Add(this.btnClearAnswer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.qvScoreQuestions);
            this.MinimizeBox = false;
            this.Name = "ClearAnswers";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clear Answer";
            this.ResumeLayout(false);

        }

        #endregion

        private EVVAVEL.OperatorConsole.SurveyViewer qvScoreQuestions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClearAnswer;
        private System.Windows.Forms.Button btnDoNotScore;
        private System.Windows.Forms.Button btnSetAnswerNull;
    }
}
