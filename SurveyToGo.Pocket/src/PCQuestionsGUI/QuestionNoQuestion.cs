/*
 * Displays a question that collects no answer: for custom questions it shows a notice label, and
 * when attachments belong in the body it shows an attachment viewer; it always counts as answered
 * and correct. Render calls InitRender to create these controls, adds them to AnswerPanel and
 * requests a relayout, which calls ReArrangeAnswerPanel to size them and return the panel's
 * content bottom. DetachSpecific drops both references, so a later Render creates fresh controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using SurveyToGo.Logic;
using SurveyToGo.Pocket.Controls;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.PCQuestionsGUI
{
    public sealed class QuestionNoQuestion : PocketQuestion
    {
        AttViewer mAttViewer;
        Label mLabel;

        public QuestionNoQuestion(Question inBaseQues)
            : base(inBaseQues)
        {
            // There is nothing for the respondent to enter, so an empty answer has to be accepted.
            mLogicQuestion.AllowNull = true;
        }

        public override void OnOpenChildSurvey()
        {
            base.OnOpenChildSurvey();
            // The viewer exists only if attachments were shown in the body during Render, hence
            // the null check before stopping it when a child survey opens.
            if (mAttViewer != null)
            {
                mAttViewer.StopApp();
            }
        }

        protected override void DetachSpecific()
        {
            mAttViewer = null;
            mLabel = null;
            base.DetachSpecific();
        }

        private void InitRender()
        {
            // Render checks the same two flags as this method to add mLabel and mAttViewer, so the
            // flags must stay unchanged between creating and adding the controls.
            base.Render();
            if (mLogicQuestion.CustomQuestion)
            {
                mLabel = Collector.Create(new Label());
                mLabel.Text = "This Question Type Is Not Supported In Emulator";
                mLabel.Location = new Point(0, 5);
                mLabel.AutoSize = true;
            }
            if (mLogicQuestion.DisplayAttachmensInBody)
            {
                mAttViewer = new AttViewer();
                List<PocketQuestion> lQues = new List<PocketQuestion>();
                lQues.Add(this);
                mAttViewer.Init(mLogicQuestion.Survey, lQues, true);
                mAttViewer.FitImageChecked = !mLogicQuestion.DoNotAutoFitAttachments;
                mAttViewer.ShowToolBar = !mLogicQuestion.DoNotShowAttachToolBarInBody;
            }
            else
            {
                // With no attachment viewer, the panel is collapsed to zero height.
                AnswerPanel.Height = 0;
            }
        }

        public override void Render()
        {
            InitRender();
            if (mLogicQuestion.CustomQuestion)
            {
                AnswerPanel.Controls.Add(mLabel);
            }
            if (mLogicQuestion.DisplayAttachmensInBody)
            {
                AnswerPanel.Controls.Add(mAttViewer);
            }
            DoRelayout(null);
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            int lBottom = 0;
            if (mLogicQuestion.CustomQuestion)
            {
                // Minimum and maximum widths are both MaxWidth, and a height of 0 sets no height
                // limit, so the auto-sized label wraps to the panel width and grows downward.
                mLabel.MinimumSize = mLabel.MaximumSize = new Size(MaxWidth, 0);
                lBottom = mLabel.Bottom + 5;
            }
            // When both controls exist, the viewer's bottom replaces the label's bottom in the
            // result. For example, with QuestionAnswerRequestedSize 200 the viewer is 192 high and
            // the method returns its Bottom plus 8.
            if (mLogicQuestion.DisplayAttachmensInBody)
            {
                mAttViewer.Width = MaxWidth;
                mAttViewer.Height = QuestionAnswerRequestedSize - 8;
                lBottom = mAttViewer.Bottom + 8;
            }
            return lBottom;
        }

        public override bool WasAnswered
        {
            get
            {
                // No answer can be given, so the question always reports itself as answered.
                return true;
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                return true;
            }
        }
    }
}
