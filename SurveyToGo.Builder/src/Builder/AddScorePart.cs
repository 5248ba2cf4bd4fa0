/*
 * Shows a modal dialog that lists either scores or survey questions as checkable rows and hands
 * back the checked ones. Each constructor fixes the mode, the source and a list of IDs to leave
 * out. Init must run before the form is shown to fill the list. After an OK result, the property
 * that matches the mode returns the checked objects, and the other property returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
    public class AddScorePart : System.Windows.Forms.Form
    {
        #region Constructors
        /// <summary>
        /// Question-mode source: mScores stays null here, so loading in Score mode would add
        /// nothing.
        /// </summary>
        public AddScorePart(bool inQA, SurveyToGo.Logic.Survey inSurvey, SurveyToGo.Logic.eScorePartType inPartsType, List<int> inIgnoreIDs)
        {
            InitializeComponent();
            mQA = inQA;
            mSurvey = inSurvey;
            mIgnoreIDS = inIgnoreIDs;
            ePartType = inPartsType;
        }

        /// <summary>
        /// Score-mode source: mSurvey and mQA stay unset, so only Score mode fits this constructor.
        /// </summary>
        public AddScorePart(SurveyToGo.Logic.Score[] inScores, SurveyToGo.Logic.eScorePartType inPartsType, List<int> inIgnoreIDs)
        {
            InitializeComponent();
            mScores = inScores;
            mIgnoreIDS = inIgnoreIDs;
            ePartType = inPartsType;
        }
        #endregion

        #region properties
        /// <summary>
        /// Returns null unless in Question mode, and an empty array if nothing is checked. Each row
        /// is cast to ScorePartQuestionItem, so the list must hold only those.
        /// </summary>
        public Logic.Question[] SelectedQuestions
        {
            get
            {
                Logic.Question[] retVal=null;
                if (ePartType == SurveyToGo.Logic.eScorePartType.Question)
                {
                    List<SurveyToGo.Logic.Question> quesList = new List<SurveyToGo.Logic.Question>();
                    foreach(SurveyToGo.Builder.Scores.ScorePartQuestionItem item in this.lstIems.Items)
                    {
                        if (item.Checked)
                            quesList.Add(item.Question);
                    }
                    retVal = quesList.ToArray();
                }

                return retVal;
            }
        }
        /// <summary>
        /// Mirrors SelectedQuestions: null outside Score mode, and each row is cast to
        /// ScorePartScoreItem.
        /// </summary>
        public Logic.Score[] SelectedScores
        {
            get
            {
                Logic.Score[] retVal = null;
                if (ePartType == SurveyToGo.Logic.eScorePartType.Score)
                {
                    List<SurveyToGo.Logic.Score> scoresList = new List<SurveyToGo.Logic.Score>();
                    foreach (SurveyToGo.Builder.Scores.ScorePartScoreItem item in this.lstIems.Items)
                    {
                        if (item.Checked)
                            scoresList.Add(item.Score);
                    }
                    retVal = scoresList.ToArray();
                }

                return retVal;
            }
        }
        #endregion

        #region Methods

        public void Init()
        {
            // Clearing first lets Init run again without duplicating rows; a mode other than Score
            // or Question leaves the list empty.
            this.lstIems.Items.Clear();

            switch (this.ePartType)
            {
                case Logic.eScorePartType.Score:
                    LoadScores();
                    break;
                case Logic.eScorePartType.Question:
                    LoadQuestion();
                    break;
            }
        }

        private void LoadScores()
        {
            if (mScores != null)
            {
                foreach(Logic.Score score in this.mScores)
                {
                    // Filters by ScoreID, so mIgnoreIDS must be non-null before Init.
                    if(!this.mIgnoreIDS.Contains(score.ScoreID))
                        lstIems.Items.Add(new SurveyToGo.Builder.Scores.ScorePartScoreItem(score));            
                }
            }
        }
        private void LoadQuestion()
        {
            if (this.mSurvey.Questions != null)
            {
                // Every question row gets the same colour, white unless the protected mQuesColor
                // is changed first.
                Color ques_color = mQuesColor;
                foreach (SurveyToGo.Logic.Question question in this.mSurvey.Questions)
                {
                    // mQA != !IsQAAll holds only when mQA equals IsQAAll. For example, mQA true
                    // and IsQAAll false gives true != true, so the question is skipped.
                    if (question.IsExportable && !question.RenderAsLinks && !this.mIgnoreIDS.Contains(question.ID) && (mQA != !question.IsQAAll))
                        lstIems.Items.Add(new SurveyToGo.Builder.Scores.ScorePartQuestionItem(question, ques_color));          
                }                
            }
        }
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal form with OK; as AcceptButton, Enter triggers
            // it too.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Fields
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListView lstIems;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        protected SurveyToGo.Logic.eScorePartType ePartType;
        protected SurveyToGo.Logic.Survey mSurvey;
        protected SurveyToGo.Logic.Score[] mScores;
        protected List<int> mIgnoreIDS;
        protected Color mQuesColor = Color.White;
        private bool mQA;
        #endregion

        #region Disposing
        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel returns through its DialogResult and CancelButton, so Esc also closes with
        /// Cancel; the list view shows checkboxes in a single Details column.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddScorePart));
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstIems = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(174, 292);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lstIems
            // 
            this.lstIems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstIems.CheckBoxes = true;
            this.lstIems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstIems.HideSelection = false;
            this.lstIems.Location = new System.Drawing.Point(12, 12);
            this.lstIems.Name = "lstIems";
            this.lstIems.Size = new System.Drawing.Size(318, 274);
            this.lstIems.TabIndex = 7;
            this.lstIems.UseCompatibleStateImageBehavior = false;
            this.lstIems.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 314;
            // 
            // AddScorePart
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(342, 327);
            this.Controls.Add(this.lstIems);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddScorePart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Score Parts";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
