/*
 * Shows a yes/no question as two radio buttons, plus an "add comment" link when the question
 * enables it. The chosen button's coding value is stored as the subject's text answer. Render
 * calls InitRender to create and set up the controls, adds them to AnswerPanel, checks the button
 * that matches the saved answer, then triggers layout. ReArrangeAnswerPanel stacks the controls
 * vertically and returns the bottom edge it used. DetachSpecific drops the control references.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.Resources;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.PCQuestionsGUI
{
	public sealed class QuestionYesNo : PocketQuestion
	{		
		private WrappingRadioButton mYesButton;
		private WrappingRadioButton mNoButton;
		private System.Windows.Forms.LinkLabel mClickLabel;

		private string mComment = string.Empty;

		public QuestionYesNo(Logic.Question inBaseQues): base(inBaseQues)
		{			
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			mYesButton = null;
			mNoButton = null;
			mClickLabel = null;
		}					

		private void InitRender()
		{
			base.Render();

			// Each button keeps its coding value in Tag, and answerChanged reads it back from
			// there.
			mYesButton = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());
			mNoButton = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());

			// Setting the minimum and maximum size to the same width with height 0 fixes the width
			// at MaxWidth while AutoSize lets the height follow the text.
			mYesButton.MinimumSize = mYesButton.MaximumSize = new Size(MaxWidth, 0);
			mYesButton.AutoSize = true;

			mYesButton.Text = ResMgr.GetString(eQuestionStrings.QuestionYesNoYes);
			mYesButton.Location = new Point(5, 12);
			mYesButton.Click += new EventHandler(answerChanged);
			mYesButton.Font = AnswerFont;
			mYesButton.Tag = mLogicQuestion.YesCoding;
			
			mNoButton.Text = ResMgr.GetString(eQuestionStrings.QuestionYesNoNo);
			// Only Left is set for the No button; its Top comes from ReArrangeAnswerPanel, below
			// the Yes button.
			mNoButton.Left = 5;
			mNoButton.Click += new EventHandler(answerChanged);
			mNoButton.Font = AnswerFont;
			mNoButton.MinimumSize = mNoButton.MaximumSize = new Size(MaxWidth, 0);
			mNoButton.AutoSize = true;

			mNoButton.Tag = mLogicQuestion.NoCoding;

			mYesButton.FlatStyle = FlatStyle.Flat;
			mNoButton.FlatStyle = FlatStyle.Flat;

			if (LogicQuestion.ShowAddComment) 
			{
				mClickLabel = new LinkLabel();					
					mClickLabel.Text = ResMgr.GetString(eQuestionStrings.QuestionsAddComment);
					mClickLabel.TextAlign = (ContentAlignment) (RTL ? 64 : 16);		
					mClickLabel.Click += new EventHandler(mClickLabel_Click);
					
					mClickLabel.Font = 
						FontLib.PCAnswerFonts.Tahoma7BoldUnderLine;
					mClickLabel.Left = QuestionSizes.kDeltaFromLeft + 2;
					mClickLabel.Tag = 0;
					mClickLabel.AutoSize = true;
			}
		}
					
		public override void Render()
		{						
			InitRender();
		
			AnswerPanel.Controls.Add(mYesButton);
			AnswerPanel.Controls.Add(mNoButton);

			// If the saved answer matches neither coding, for example when it is empty, both
			// buttons stay unchecked.
			mYesButton.Checked = CurrSubjectAnswer.TextAnswer == mLogicQuestion.YesCoding;
			mNoButton.Checked = CurrSubjectAnswer.TextAnswer == mLogicQuestion.NoCoding;

			mComment = CurrSubjectAnswer.AdditionalText;

			if (LogicQuestion.ShowAddComment) 
			{
				AnswerPanel.Controls.Add(mClickLabel);
			}

			DoRelayout(null);
		}		

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int liBottom = 0;
			
			// The buttons are null after DetachSpecific; in that case the comment link, if shown,
			// is placed at 0.
			if (mYesButton != null && mNoButton != null) 
			{
				mYesButton.Width = MaxWidth;
				
				mNoButton.Top = mYesButton.Bottom + 5;
				mNoButton.Width = MaxWidth;				

				// Example: if the No button's bottom is at 60, the panel height returned is 65, or
				// the link starts at 65.
				liBottom = mNoButton.Bottom + 5;
			}

			if (LogicQuestion.ShowAddComment) 
			{
				mClickLabel.Top = liBottom;
				liBottom = mClickLabel.Bottom + 5;
			}
			return liBottom;
		}

		private void answerChanged(object sender, EventArgs e)
		{			
			// Clicks only change the answer once the base class marks the question as rendered.
			if (mRendered)
			{
				WrappingRadioButton loSender =(WrappingRadioButton) sender;				
				
				CurrSubjectAnswer.TextAnswer = (string) loSender.Tag;

				ErrorMsg = string.Empty;
				OnAnswered(SurveyToGo.ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
			}
		}


		private void mClickLabel_Click(object sender, System.EventArgs e)
		{		
		}				
	}
}
