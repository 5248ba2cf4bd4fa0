/*
 * A question screen with no answer input. It can show a "not supported" notice for custom
 * questions and can show the question's attachments in its body. InitRender builds the controls
 * and Render adds them to AnswerPanel before relayout. ReArrangeControls then sizes them and
 * returns the height used. The question always reports itself as answered, so it never blocks
 * moving on.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket.Controls;

namespace SurveyToGo.QuestionsGUI
{
	
    public sealed class QuestionNoQuestion : PocketQuestion
    {
        #region Members

        private AttViewer mAttViewer;
        private Label mLabel;
        #endregion

        #region Construction

        public QuestionNoQuestion(Question inBaseQues) : base(inBaseQues)
        {
            // Lets the underlying question keep a null answer, since nothing here can produce one.
            this.mLogicQuestion.AllowNull = true;
        }
        #endregion

        #region Methods
        protected override void DetachSpecific()
        {
            base.DetachSpecific(); 
            mAttViewer = null;
            mLabel = null;
        }
        /// <summary>
        /// Creates the controls without adding them; Render adds only those whose condition is set,
        /// so the same flags must guard both places.
        /// </summary>
        void InitRender()
        {
            base.Render();
            if (this.mLogicQuestion.CustomQuestion)
            {
                mLabel = Collector.Create(new Label());
                mLabel.Text = "This Question Type Is Not Supported In Emulator";
                mLabel.Location = new Point(0, 5);
                mLabel.AutoSize = true;
            }

            if (this.mLogicQuestion.DisplayAttachmensInBody)
            {
                mAttViewer = new AttViewer();
                List<PocketQuestion> lst = new List<PocketQuestion>();
                lst.Add(this);
                mAttViewer.Init(mLogicQuestion.Survey, lst, true);
                mAttViewer.Location = new Point(0, 0);
                mAttViewer.FitImageChecked = !this.mLogicQuestion.DoNotAutoFitAttachments;
                mAttViewer.ShowToolBar = !mLogicQuestion.DoNotShowAttachToolBarInBody;
                mAttViewer.ShowCurr();
            }
            else
            {
                // With no attachment viewer the answer area collapses, leaving room for the notice
                // label only.
                AnswerPanel.Height = 0;
            }
        }
        public override void Render()
        {
            this.InitRender();
            if (this.mLogicQuestion.CustomQuestion)
            {
                AnswerPanel.Controls.Add(mLabel);
            }
            if (this.mLogicQuestion.DisplayAttachmensInBody)
            {
                AnswerPanel.Controls.Add(mAttViewer);
            }           
            this.DoRelayout(null);
        }
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return this.ReArrangeControls();
        }
        /// <summary>
        /// Returns the height used in the answer panel. With only the label at Bottom 20 it returns
        /// 25. When the viewer is shown too, its Bottom replaces that value.
        /// </summary>
        private int ReArrangeControls()
        {
            int retVal = 0;
            if (this.mLogicQuestion.CustomQuestion)
            {
                // Width is fixed to MaxWidth with no height limit, so the auto-sized label wraps
                // its text.
                mLabel.MinimumSize = mLabel.MaximumSize = new System.Drawing.Size(this.MaxWidth, 0);
                retVal = mLabel.Bottom + 5;
            }
            if (this.mLogicQuestion.DisplayAttachmensInBody)
            {
                mAttViewer.Width = this.MaxWidth;
                // The viewer fills the requested answer height less 4.
                mAttViewer.Height = QuestionAnswerRequestedSize - 4;
                retVal = mAttViewer.Bottom;
            }
            return retVal;
        }
        #endregion

        #region Properties
        public override bool WasAnswered
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The attachment viewer's app is stopped before a child survey opens.
        /// </summary>
        public override void OnOpeningChildSurvey()
        {
            base.OnOpeningChildSurvey();
            if (this.mAttViewer != null)
            {
                mAttViewer.StopApp();
            }

        }
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
