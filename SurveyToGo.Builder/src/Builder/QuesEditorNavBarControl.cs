/*
 * A toolbar for the question editor with back, next, clear, delete and add buttons. Back and Next
 * call the SurveyEngine directly to move the current question index by one step. Clear, Add and
 * Delete only raise parameterless events for the owner to act on. Once Init has subscribed to the
 * engine, each selection change recomputes which buttons are enabled from the current question
 * index, the question count and whether a default language is set. A language change toggles only
 * Clear and Add Question.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
namespace SurveyToGo.Builder
{
    public class QuesEditorNavBarControl : System.Windows.Forms.UserControl
    {
        #region Events
        /// <summary>
        /// Carries no sender or arguments, so a handler cannot tell from the call which button
        /// state or question it came from.
        /// </summary>
        public delegate void EditNavBarEventHandler();
        public event EditNavBarEventHandler NewQuestion;
        public event EditNavBarEventHandler DeleteQuestion;
        public event EditNavBarEventHandler ClearQuestion;

        /// <summary>
        /// These raisers do nothing when no handler is attached. The control never edits the survey
        /// itself; its owner handles clear, add and delete.
        /// </summary>
        protected void OnClearQuestion()
        {
            if (this.ClearQuestion != null) 
            {
                this.ClearQuestion();
            }
        }
        protected void OnNewQuestion()
        {
            if (this.NewQuestion != null) 
            {
                this.NewQuestion();
            }
        }
        protected void OnDeleteQuestion()
        {
            if (this.DeleteQuestion != null) 
            {
                this.DeleteQuestion();
            }
        }

        #endregion

        #region Constructors
        public QuesEditorNavBarControl() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any button is clicked, because the click handlers use mSurveyEngine.
        /// Each call subscribes again, so calling it twice runs each handler twice. Until the first
        /// selection change, the designer states apply: only Add Question is enabled.
        /// </summary>
        public void Init(SurveyEngine inSurveyEngine)
        {
            this.mSurveyEngine = inSurveyEngine;
            this.mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
            this.mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);
        }

        /// <summary>
        /// Only Clear and Add Question depend on the default language. Navigation buttons keep
        /// their state until the next selection change.
        /// </summary>
        private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            if (this.mSurveyEngine.IsDefaultLanguageSet())
            {
                this.btnClearQuestion.Enabled = true;
                this.btnNewQuestion.Enabled = true;
            }
            else
            {
                this.btnClearQuestion.Enabled = false;
                this.btnNewQuestion.Enabled = false;
            }

            
        }
        #endregion

        #region Fields
        /// <summary>
        /// Null until Init assigns it. Every engine call in this control uses it without a null
        /// check.
        /// </summary>
        protected SurveyEngine mSurveyEngine;
        /// <summary>
        /// Backing store for Centered. It is false by default and reassigned on each selection
        /// change.
        /// </summary>
        protected bool mCentered;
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
        private System.Windows.Forms.Panel panelEditorNavBarInside;
        private System.Windows.Forms.Button btnQuesBack;
        private System.Windows.Forms.Button btnQuesNext;
        private System.Windows.Forms.Button btnClearQuestion;
        private System.Windows.Forms.Button btnDeleteQuestion;
        private System.Windows.Forms.Button btnNewQuestion;
        private System.Windows.Forms.ToolTip toolTipNavEditor;
        private System.ComponentModel.IContainer components;
        




        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.panelEditorNavBarInside = new System.Windows.Forms.Panel();
            this.btnQuesBack = new System.Windows.Forms.Button();
            this.btnQuesNext = new System.Windows.Forms.Button();
            this.btnClearQuestion = new System.Windows.Forms.Button();
            this.btnDeleteQuestion = new System.Windows.Forms.Button();
            this.btnNewQuestion = new System.Windows.Forms.Button();
            this.toolTipNavEditor = new System.Windows.Forms.ToolTip(this.components);
            this.panelEditorNavBarInside.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditorNavBarInside
            // 
            this.panelEditorNavBarInside.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEditorNavBarInside.Controls.Add(this.btnQuesBack);
            this.panelEditorNavBarInside.Controls.Add(this.btnQuesNext);
            this.panelEditorNavBarInside.Controls.Add(this.btnClearQuestion);
            this.panelEditorNavBarInside.Controls.Add(this.btnDeleteQuestion);
            this.panelEditorNavBarInside.Controls.Add(this.btnNewQuestion);
            this.panelEditorNavBarInside.Location = new System.Drawing.Point(17, 2);
            this.panelEditorNavBarInside.Name = "panelEditorNavBarInside";
            this.panelEditorNavBarInside.Size = new System.Drawing.Size(291, 37);
            this.panelEditorNavBarInside.TabIndex = 36;
            // 
            // btnQuesBack
            // 
            this.btnQuesBack.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuesBack.Enabled = false;
            this.btnQuesBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQuesBack.Location = new System.Drawing.Point(3, 8);
            this.btnQuesBack.Name = "btnQuesBack";
            this.btnQuesBack.Size = new System.Drawing.Size(28, 23);
            this.btnQuesBack.TabIndex = 10;
            this.btnQuesBack.Text = "<";
            this.toolTipNavEditor.SetToolTip(this.btnQuesBack, "Edit previous question");
            this.btnQuesBack.UseVisualStyleBackColor = false;
            this.btnQuesBack.Click += new System.EventHandler(this.btnQuesBack_Click);
            // 
            // btnQuesNext
            // 
            this.btnQuesNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuesNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuesNext.Enabled = false;
            this.btnQuesNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQuesNext.Location = new System.Drawing.Point(260, 8);
            this.btnQuesNext.Name = "btnQuesNext";
            this.btnQuesNext.Size = new System.Drawing.Size(28, 23);
            this.btnQuesNext.TabIndex = 60;
            this.btnQuesNext.Text = ">";
            this.toolTipNavEditor.SetToolTip(this.btnQuesNext, "Edit next question");
            this.btnQuesNext.UseVisualStyleBackColor = false;
            this.btnQuesNext.Click += new System.EventHandler(this.btnQuesNext_Click);
            // 
            // btnClearQuestion
            // 
            this.btnClearQuestion.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearQuestion.Enabled = false;
            this.btnClearQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClearQuestion.Location = new System.Drawing.Point(37, 8);
            this.btnClearQuestion.Name = "btnClearQuestion";
            this.btnClearQuestion.Size = new System.Drawing.Size(56, 23);
            this.btnClearQuestion.TabIndex = 20;
            this.btnClearQuestion.Text = "Clear";
            this.toolTipNavEditor.SetToolTip(this.btnClearQuestion, "Clear question content");
            this.btnClearQuestion.UseVisualStyleBackColor = false;
            this.btnClearQuestion.Click += new System.EventHandler(this.btnClearQuestion_Click);
            // 
            // btnDeleteQuestion
            // 
            this.btnDeleteQuestion.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteQuestion.Enabled = false;
            this.btnDeleteQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteQuestion.Location = new System.Drawing.Point(103, 8);
            this.btnDeleteQuestion.Name = "btnDeleteQuestion";
            this.btnDeleteQuestion.Size = new System.Drawing.Size(56, 23);
            this.btnDeleteQuestion.TabIndex = 30;
            this.btnDeleteQuestion.Text = "Delete";
            this.toolTipNavEditor.SetToolTip(this.btnDeleteQuestion, "Delete current question");
            this.btnDeleteQuestion.UseVisualStyleBackColor = false;
            this.btnDeleteQuestion.Visible = false;
            this.btnDeleteQuestion.Click += new System.EventHandler(this.btnDeleteQuestion_Click);
            // 
            // btnNewQuestion
            // 
            this.btnNewQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewQuestion.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewQuestion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewQuestion.Location = new System.Drawing.Point(169, 8);
            this.btnNewQuestion.Name = "btnNewQuestion";
            this.btnNewQuestion.Size = new System.Drawing.Size(85, 23);
            this.btnNewQuestion.TabIndex = 40;
            this.btnNewQuestion.Text = "Add Question";
            this.toolTipNavEditor.SetToolTip(this.btnNewQuestion, "Create new question");
            this.btnNewQuestion.UseVisualStyleBackColor = false;
            this.btnNewQuestion.Click += new System.EventHandler(this.btnNewQuestion_Click);
            // 
            // toolTipNavEditor
            // 
            this.toolTipNavEditor.AutoPopDelay = 5000;
            this.toolTipNavEditor.InitialDelay = 100;
            this.toolTipNavEditor.ReshowDelay = 100;
            // 
            // QuesEditorNavBarControl
            // 
            this.Controls.Add(this.panelEditorNavBarInside);
            this.Name = "QuesEditorNavBarControl";
            this.Padding = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.Size = new System.Drawing.Size(324, 40);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.QuesEditorNavBarControl_Layout);
            this.panelEditorNavBarInside.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        
        #region Event Handling

        private void btnNewQuestion_Click(object sender, EventArgs e)
        {
            OnNewQuestion();
        }

        private void btnClearQuestion_Click(object sender, EventArgs e)
        {
            OnClearQuestion();
        }
        private void btnQuesNext_Click(object sender, EventArgs e)
        {
            // Button states are refreshed only through SelectedItemChanged and not here, so Next
            // and Back reflect the new index only once the engine raises that event.
            this.mSurveyEngine.GotoQuestion(this.mSurveyEngine.CurrQuestionIdx + 1);
        }

        private void btnQuesBack_Click(object sender, EventArgs e)
        {
            // From index 0 this would ask for -1. Only Back being disabled at the first question
            // prevents that.
            this.mSurveyEngine.GotoQuestion(this.mSurveyEngine.CurrQuestionIdx - 1);
        }

        private void btnDeleteQuestion_Click(object sender, EventArgs e)
        {
            OnDeleteQuestion();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting it stores the flag and does nothing else. The equality check only skips a
        /// redundant assignment.
        /// </summary>
        public Boolean Centered
        {
            get { return mCentered; }

            set
            {
                if (mCentered != value)
                {
                    mCentered = value;
                }
            }
        }
        #endregion

        #region Layout Management
        private void QuesEditorNavBarControl_Layout(object sender, LayoutEventArgs e)
        {

        }

        protected void UpdateMyLayout()
        {

        }
        #endregion

        #region UpdateEngine events
        /// <summary>
        /// Every control in the panel is cast to Button, so adding a non-button control there would
        /// throw InvalidCastException. All buttons are disabled first and then only the ones
        /// allowed for the current selection are turned back on.
        /// </summary>
        private void UpdateStates()
        {
            foreach (Button b in this.panelEditorNavBarInside.Controls)
            {
                b.Enabled = false;

                // Add Question does not depend on a current question, only on the default language
                // being set.
                if (b.Equals(this.btnNewQuestion) && this.mSurveyEngine.IsDefaultLanguageSet())
                    b.Enabled = true;
                
            }
            

            // With no current question, Next, Back and Clear stay disabled by the loop above, so
            // Add Question is the only button that can be on.
            if (mSurveyEngine.CurrQuestion != null)
            {
                int questionIndex = this.mSurveyEngine.CurrQuestionIdx;
                // Next stays off on the last question and Back on the first. With 5 questions,
                // index 4 disables Next and index 0 disables Back. This keeps GotoQuestion within
                // range.
                btnQuesNext.Enabled = questionIndex < mSurveyEngine.Survey.Questions.Count - 1;
                btnQuesBack.Enabled = questionIndex > 0;
                btnClearQuestion.Enabled = mSurveyEngine.IsDefaultLanguageSet();
            }

            // True only while the selected item is a question.
            Centered = mSurveyEngine.SelectedItemType == eSelectedItemType.Question;
        }


        /// <summary>
        /// The only caller of UpdateStates, so button states are recomputed only when the engine
        /// reports a new selection.
        /// </summary>
        private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
            UpdateStates();
        }

        #endregion
    }
}
