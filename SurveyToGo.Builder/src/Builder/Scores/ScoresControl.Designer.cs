namespace SurveyToGo.Builder.Scores
{
    partial class ScoresControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splcMain = new System.Windows.Forms.SplitContainer();
            this.btnRemoveScore = new System.Windows.Forms.Button();
            this.btnAddScore = new System.Windows.Forms.Button();
            this.lstScores = new SurveyToGo.ControlLib.UpDownListBox();
            this.splcScore = new System.Windows.Forms.SplitContainer();
            this.lblHiddenQuestions = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnRemovePart = new System.Windows.Forms.Button();
            this.btnAddScoreToParts = new System.Windows.Forms.Button();
            this.btnUndoParts = new System.Windows.Forms.Button();
            this.btnAddQuestion = new System.Windows.Forms.Button();
            this.txtReportName = new System.Windows.Forms.TextBox();
            this.txtScoreName = new System.Windows.Forms.TextBox();
            this.lblScoreName = new System.Windows.Forms.Label();
            this.lblReportName = new System.Windows.Forms.Label();
            this.dgScoreItems = new SurveyToGo.Builder.Scores.MyGrid();
            this.splcMain.Panel1.SuspendLayout();
            this.splcMain.Panel2.SuspendLayout();
            this.splcMain.SuspendLayout();
            this.splcScore.Panel1.SuspendLayout();
            this.splcScore.Panel2.SuspendLayout();
            this.splcScore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgScoreItems)).BeginInit();
            this.SuspendLayout();
            // 
            // splcMain
            // 
            this.splcMain.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.splcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splcMain.Location = new System.Drawing.Point(0, 0);
            this.splcMain.Name = "splcMain";
            // 
            // splcMain.Panel1
            // 
            this.splcMain.Panel1.Controls.Add(this.btnRemoveScore);
            this.splcMain.Panel1.Controls.Add(this.btnAddScore);
            this.splcMain.Panel1.Controls.Add(this.lstScores);
            // 
            // splcMain.Panel2
            // 
            this.splcMain.Panel2.Controls.Add(this.splcScore);
            this.splcMain.Size = new System.Drawing.Size(734, 477);
            this.splcMain.SplitterDistance = 185;
            this.splcMain.TabIndex = 0;
            // 
            // btnRemoveScore
            // 
            this.btnRemoveScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnRemoveScore.Location = new System.Drawing.Point(22, 439);
            this.btnRemoveScore.Name = "btnRemoveScore";
            this.btnRemoveScore.Size = new System.Drawing.Size(50, 35);
            this.btnRemoveScore.TabIndex = 6;
            this.btnRemoveScore.Text = "-";
            this.btnRemoveScore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRemoveScore.UseVisualStyleBackColor = true;
            this.btnRemoveScore.Click += new System.EventHandler(this.btnRemoveScore_Click);
            // 
            // btnAddScore
            // 
            this.btnAddScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnAddScore.Location = new System.Drawing.Point(93, 438);
            this.btnAddScore.Name = "btnAddScore";
            this.btnAddScore.Size = new System.Drawing.Size(50, 35);
            this.btnAddScore.TabIndex = 5;
            this.btnAddScore.Text = "+";
            this.btnAddScore.UseVisualStyleBackColor = true;
            this.btnAddScore.Click += new System.EventHandler(this.btnAddScore_Click);
            // 
            // lstScores
            // 
            this.lstScores.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstScores.FreezeTop = 1;
            this.lstScores.Location = new System.Drawing.Point(0, 0);
            this.lstScores.Name = "lstScores";
            this.lstScores.SelectedIndex = -1;
            this.lstScores.SelectedItem = null;
            this.lstScores.ShowUpDown = true;
            this.lstScores.Size = new System.Drawing.Size(185, 433);
            this.lstScores.TabIndex = 0;
            this.lstScores.SelectedIndexChanged += new System.EventHandler(this.lstScores_SelectedIndexChanged);
            // 
            // splcScore
            // 
            this.splcScore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splcScore.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splcScore.IsSplitterFixed = true;
            this.splcScore.Location = new System.Drawing.Point(0, 0);
            this.splcScore.Name = "splcScore";
            this.splcScore.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splcScore.Panel1
            // 
            this.splcScore.Panel1.Controls.Add(this.lblHiddenQuestions);
            this.splcScore.Panel1.Controls.Add(this.btnExport);
            this.splcScore.Panel1.Controls.Add(this.btnRemovePart);
            this.splcScore.Panel1.Controls.Add(this.btnAddScoreToParts);
            this.splcScore.Panel1.Controls.Add(this.btnUndoParts);
            this.splcScore.Panel1.Controls.Add(this.btnAddQuestion);
            this.splcScore.Panel1.Controls.Add(this.dgScoreItems);
            // 
            // splcScore.Panel2
            // 
            this.splcScore.Panel2.Controls.Add(this.txtReportName);
            this.splcScore.Panel2.Controls.Add(this.txtScoreName);
            this.splcScore.Panel2.Controls.Add(this.lblScoreName);
            this.splcScore.Panel2.Controls.Add(this.lblReportName);
            this.splcScore.Size = new System.Drawing.Size(545, 477);
            this.splcScore.SplitterDistance = 398;
            this.splcScore.TabIndex = 0;
            // 
            // lblHiddenQuestions
            // 
            this.lblHiddenQuestions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHiddenQuestions.AutoSize = true;
            this.lblHiddenQuestions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblHiddenQuestions.ForeColor = System.Drawing.Color.Red;
            this.lblHiddenQuestions.Location = new System.Drawing.Point(3, 378);
            this.lblHiddenQuestions.Name = "lblHiddenQuestions";
            this.lblHiddenQuestions.Size = new System.Drawing.Size(515, 16);
            this.lblHiddenQuestions.TabIndex = 13;
            this.lblHiddenQuestions.Text = "Some of the questions effecting this score are not visible in the visit report";
            this.lblHiddenQuestions.Visible = false;
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnExport.Location = new System.Drawing.Point(267, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(81, 23);
            this.btnExport.TabIndex = 12;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnRemovePart
            // 
            this.btnRemovePart.AutoSize = true;
            this.btnRemovePart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnRemovePart.Location = new System.Drawing.Point(180, 3);
            this.btnRemovePart.Name = "btnRemovePart";
            this.btnRemovePart.Size = new System.Drawing.Size(81, 23);
            this.btnRemovePart.TabIndex = 11;
            this.btnRemovePart.Text = "Remove Part";
            this.btnRemovePart.UseVisualStyleBackColor = true;
            this.btnRemovePart.Click += new System.EventHandler(this.btnRemovePart_Click);
            // 
            // btnAddScoreToParts
            // 
            this.btnAddScoreToParts.AutoSize = true;
            this.btnAddScoreToParts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnAddScoreToParts.Location = new System.Drawing.Point(93, 3);
            this.btnAddScoreToParts.Name = "btnAddScoreToParts";
            this.btnAddScoreToParts.Size = new System.Drawing.Size(81, 23);
            this.btnAddScoreToParts.TabIndex = 10;
            this.btnAddScoreToParts.Text = "Add Score";
            this.btnAddScoreToParts.UseVisualStyleBackColor = true;
            this.btnAddScoreToParts.Click += new System.EventHandler(this.btnAddScoreToParts_Click);
            // 
            // btnUndoParts
            // 
            this.btnUndoParts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUndoParts.AutoSize = true;
            this.btnUndoParts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnUndoParts.Location = new System.Drawing.Point(461, 3);
            this.btnUndoParts.Name = "btnUndoParts";
            this.btnUndoParts.Size = new System.Drawing.Size(81, 23);
            this.btnUndoParts.TabIndex = 9;
            this.btnUndoParts.Text = "Undo";
            this.btnUndoParts.UseVisualStyleBackColor = true;
            this.btnUndoParts.Click += new System.EventHandler(this.btnUndoParts_Click);
            // 
            // btnAddQuestion
            // 
            this.btnAddQuestion.AutoSize = true;
            this.btnAddQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnAddQuestion.Location = new System.Drawing.Point(6, 3);
            this.btnAddQuestion.Name = "btnAddQuestion";
            this.btnAddQuestion.Size = new System.Drawing.Size(81, 23);
            this.btnAddQuestion.TabIndex = 7;
            this.btnAddQuestion.Text = "Add Question";
            this.btnAddQuestion.UseVisualStyleBackColor = true;
            this.btnAddQuestion.Click += new System.EventHandler(this.btnAddQuestion_Click);
            // 
            // txtReportName
            // 
            this.txtReportName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportName.Location = new System.Drawing.Point(82, 34);
            this.txtReportName.MaxLength = 256;
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.Size = new System.Drawing.Size(447, 20);
            this.txtReportName.TabIndex = 3;
            this.txtReportName.Leave += new System.EventHandler(this.ScorePropertyChanged_Event);
            // 
            // txtScoreName
            // 
            this.txtScoreName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScoreName.Location = new System.Drawing.Point(82, 9);
            this.txtScoreName.MaxLength = 256;
            this.txtScoreName.Name = "txtScoreName";
            this.txtScoreName.Size = new System.Drawing.Size(447, 20);
            this.txtScoreName.TabIndex = 2;
            this.txtScoreName.Leave += new System.EventHandler(this.ScorePropertyChanged_Event);
            // 
            // lblScoreName
            // 
            this.lblScoreName.AutoSize = true;
            this.lblScoreName.Location = new System.Drawing.Point(3, 12);
            this.lblScoreName.Name = "lblScoreName";
            this.lblScoreName.Size = new System.Drawing.Size(69, 13);
            this.lblScoreName.TabIndex = 0;
            this.lblScoreName.Text = "Score Name:";
            // 
            // lblReportName
            // 
            this.lblReportName.AutoSize = true;
            this.lblReportName.Location = new System.Drawing.Point(3, 37);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(73, 13);
            this.lblReportName.TabIndex = 1;
            this.lblReportName.Text = "Report Name:";
            // 
            // dgScoreItems
            // 
            this.dgScoreItems.AllowUserToAddRows = false;
            this.dgScoreItems.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dgScoreItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgScoreItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgScoreItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgScoreItems.Location = new System.Drawing.Point(0, 29);
            this.dgScoreItems.MultiSelect = false;
            this.dgScoreItems.Name = "dgScoreItems";
            this.dgScoreItems.Size = new System.Drawing.Size(545, 346);
            this.dgScoreItems.TabIndex = 0;
            this.dgScoreItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgScoreItems_CellValueChanged);
            this.dgScoreItems.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgScoreItems_DataError);
            // 
            // ScoresControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splcMain);
            this.Name = "ScoresControl";
            this.Size = new System.Drawing.Size(734, 477);
            this.splcMain.Panel1.ResumeLayout(false);
            this.splcMain.Panel2.ResumeLayout(false);
            this.splcMain.ResumeLayout(false);
            this.splcScore.Panel1.ResumeLayout(false);
            this.splcScore.Panel1.PerformLayout();
            this.splcScore.Panel2.ResumeLayout(false);
            this.splcScore.Panel2.PerformLayout();
            this.splcScore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgScoreItems)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splcMain;
        private SurveyToGo.ControlLib.UpDownListBox lstScores;
        private System.Windows.Forms.Button btnRemoveScore;
        private System.Windows.Forms.Button btnAddScore;
        private System.Windows.Forms.SplitContainer splcScore;
        private System.Windows.Forms.TextBox txtScoreName;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.Label lblScoreName;
        private System.Windows.Forms.TextBox txtReportName;
        private MyGrid dgScoreItems;
        private System.Windows.Forms.Button btnAddQuestion;
        private System.Windows.Forms.Button btnUndoParts;
        private System.Windows.Forms.Button btnAddScoreToParts;
        private System.Windows.Forms.Button btnRemovePart;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblHiddenQuestions;
    }
}
