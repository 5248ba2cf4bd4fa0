using System;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// Shows a yes/no question as two radio buttons, plus an optional link for adding a comment.
	/// The Tag of each button holds the coding that is stored as the answer's TextAnswer.
	/// </summary>
	public sealed class QuestionYesNo : PocketQuestion
	{
        private WrappingRadioButton mYesButton;
        private WrappingRadioButton mNoButton;
        private LinkLabel mClickLabel;
        private string mComment = String.Empty;
        /// <summary>
        /// Holds the comment edited through the link. Each edit is copied straight back to
        /// CurrSubjectAnswer.AnswerComment.
        /// </summary>
        private string mAnswerComment = String.Empty;


		public QuestionYesNo(Logic.Question inBaseQues) : base(inBaseQues)
		{
		}


        /// <summary>
        /// Drops the control references after the base detach. ReArrangeControls checks the two
        /// buttons for null, so once detached it skips the button layout.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mYesButton = null;
            mNoButton = null;
            mClickLabel = null;
        }


        /// <summary>
        /// Calls base.Render first, then builds and configures the controls. It does not add them
        /// to AnswerPanel; Render does that after restoring the checked state.
        /// </summary>
        private void InitRender()
        {
            base.Render();
            mYesButton = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());
            mNoButton = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());

            mYesButton.Text = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionYesNoYes);
            mYesButton.Location = ControlLib.Pocket.Scaler.CreatePoint(5, 2);
            mYesButton.Height = ControlLib.Pocket.Scaler.GetFactorY(20);
            mYesButton.Click += new EventHandler(answerChanged);            
            mYesButton.Font = AnswerFont;
            mYesButton.AutoSize = false;
            // answerChanged casts this Tag back to a string, so the coding must stay a string.
            mYesButton.Tag = mLogicQuestion.YesCoding;

            mNoButton.Text = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionYesNoNo);
            // Only the horizontal position is set here. Top is set in ReArrangeControls, which
            // places this button below the Yes button.
            mNoButton.Left = ControlLib.Pocket.Scaler.GetFactorX(5);
            mNoButton.Height = ControlLib.Pocket.Scaler.GetFactorY(20);
            mNoButton.Click += new EventHandler(answerChanged);
            mNoButton.Font = AnswerFont;
            mNoButton.AutoSize = false;
            mNoButton.Tag = mLogicQuestion.NoCoding;


            mYesButton.FlatStyle = FlatStyle.Flat;
            mNoButton.FlatStyle = FlatStyle.Flat;

            // The link is created only when ShowAddComment is set, and Render and
            // ReArrangeControls test the same flag before using it.
            if (LogicQuestion.ShowAddComment)
            {
                mClickLabel = new LinkLabel();
                mClickLabel.Text = Pocket.UILogic.GetSurveyText(ObneVan, Logic.eUIPartsSubType.QuestionsAddComment);
                mClickLabel.TextAlign = RTL ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
                mClickLabel.Click += new EventHandler(mClickLabel_Click);
                mClickLabel.Font = ControlLib.Pocket.FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
                mClickLabel.Left = ControlLib.Pocket.Scaler.GetFactorX(7);
                mClickLabel.Height = ControlLib.Pocket.Scaler.GetFactorY(16);
                mClickLabel.Tag = 0;
            }
        }


	    public override void Render()
	    {
            InitRender();
            // The stored TextAnswer is compared with each coding. If it matches neither, for
            // example when there is no answer yet, both buttons start unchecked.
            mYesButton.Checked = CurrSubjectAnswer.TextAnswer == mLogicQuestion.YesCoding;
            mNoButton.Checked = CurrSubjectAnswer.TextAnswer == mLogicQuestion.NoCoding;
            mComment = CurrSubjectAnswer.AdditionalText;
            mAnswerComment = CurrSubjectAnswer.AnswerComment;

            AnswerPanel.Controls.Add(mYesButton);
            AnswerPanel.Controls.Add(mNoButton);
            if (LogicQuestion.ShowAddComment)
            {
                AnswerPanel.Controls.Add(mClickLabel);
            }

            DoRelayout(null);
        }


        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }


        /// <summary>
        /// Stacks the controls vertically with a scaled 5-unit gap between them. It returns the
        /// bottom of the last control plus that gap as the height used. For example, if the Yes
        /// bottom is 22 and the factors are 1, No spans 27–47 and the result is 52.
        /// </summary>
        public int ReArrangeControls()
        {
            int result = 0;

            if ((mYesButton != null) && (mNoButton != null))
            {
                mYesButton.Width = MaxWidth;

                mNoButton.Top = mYesButton.Bottom + ControlLib.Pocket.Scaler.GetFactorY(5);
                mNoButton.Width = MaxWidth;

                result = mNoButton.Bottom + ControlLib.Pocket.Scaler.GetFactorY(5);
            }

            // When the link is shown, its bottom plus the gap replaces the result computed from
            // the No button.
            if (LogicQuestion.ShowAddComment)
            {
                mClickLabel.Width = MaxWidth - ControlLib.Pocket.Scaler.GetFactorX(2);
                mClickLabel.Top = mNoButton.Bottom + ControlLib.Pocket.Scaler.GetFactorY(5);

                result = mClickLabel.Bottom + ControlLib.Pocket.Scaler.GetFactorY(5);
            }

            return result;
        }


        private void answerChanged(object sender, EventArgs e)
        {
            // Clicks are ignored until mRendered is set, so the answer is not written during
            // setup.
            if (mRendered)
            {
                WrappingRadioButton radioButton = (WrappingRadioButton)sender;
                CurrSubjectAnswer.TextAnswer = (string)radioButton.Tag;

                // A choice has now been made, so any earlier error message is cleared before
                // listeners are notified.
                ErrorMsg = String.Empty;

                OnAnswered(ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
            }
        }


        private void mClickLabel_Click(object sender, EventArgs e)
        {
            // open window
            mAnswerComment = ControlLib.Pocket.SmallEdit.EditString(mAnswerComment, RTL);
            // The edited text is written back even when the editor returns it unchanged.
            CurrSubjectAnswer.AnswerComment = mAnswerComment;
        }
	}
}
