/*
 * A scale question shown as a trackbar between a low caption and a high caption, with a label
 * beneath showing the current value. Render creates the controls in InitRender, fills caption
 * text, range and value in UpdateRender, then adds them to the answer panel. ReArrangeAnswerPanel
 * stacks the captions, trackbar and value label vertically. Trackbar moves write the value to the
 * current subject's NumAnswer only once mRendered is set. DetachSpecific drops the control
 * references, so they must be created again before use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Resources;

namespace SurveyToGo.PCQuestionsGUI
{
	public sealed class QuestionScale : PocketQuestion
	{
		private TrackBar mTrackBar;
		private Label mLabelCurrRate;
		private Label mLableLow;
		private Label mLableHigh;

		public QuestionScale(Logic.Question inBaseQues)
			: base(inBaseQues)
		{
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			mTrackBar = null;
			mLabelCurrRate = null;
			mLableLow = null;
			mLableHigh = null;
		}

		/// <summary>
		/// InitRender must run before UpdateRender, because UpdateRender writes into the controls
		/// it creates.
		/// </summary>
		public override void Render()
		{
			this.InitRender();
			this.UpdateRender();
			this.AnswerPanel.Controls.Add(this.mLableHigh);
			this.AnswerPanel.Controls.Add(this.mLableLow);
			this.AnswerPanel.Controls.Add(this.mTrackBar);
			this.AnswerPanel.Controls.Add(this.mLabelCurrRate);

			this.mTrackBar.BringToFront();
			this.DoRelayout(null);
		}

		/// <summary>
		/// Calls base.Render first. UseMnemonic is false so an ampersand in a caption is shown as
		/// typed.
		/// </summary>
		private void InitRender()
		{
			base.Render();

			this.mLableLow = Collector.Create(new Label());
			this.mLableHigh = Collector.Create(new Label());
			this.mLabelCurrRate = Collector.Create(new Label());

			this.mLableLow.UseMnemonic = false;
			this.mLableHigh.UseMnemonic = false;
			this.mLabelCurrRate.UseMnemonic = false;

			this.mTrackBar = new TrackBar();
			this.mTrackBar.ValueChanged += new EventHandler(this.answerChanged);

			this.mLableLow.Font = this.AnswerFont;
			this.mLableHigh.Font = this.AnswerFont;
			this.mLabelCurrRate.Font = this.AnswerFont;

			this.mLableLow.TextAlign = ContentAlignment.TopLeft;
			this.mLableLow.RightToLeft = RightToLeft.No;
			this.mLableLow.Left = 5;
			this.mLableLow.AutoSize = true;

			// The high caption starts just past the middle of the panel, and its text is
			// right-aligned only in left-to-right layouts.
			if (!this.RTL)
				this.mLableHigh.TextAlign = ContentAlignment.TopRight;
			this.mLableHigh.Left = (this.MaxWidth / 2) + 16;
			this.mLableHigh.AutoSize = true;

			this.mTrackBar.Left = 5;
			this.mTrackBar.Width = this.MaxWidth;
			this.mTrackBar.Height = 45;
			// In RTL the trackbar is kept left-to-right, so its minimum stays at the left end
			// under the low caption.
			if (this.RTL)
				this.mTrackBar.RightToLeft = RightToLeft.No;

			this.mLabelCurrRate.Left = 5;
			this.mLabelCurrRate.AutoSize = true;
		}

		/// <summary>
		/// Each caption gets a fixed width of about half the panel, e.g. MaxWidth 300 gives the
		/// high caption a start at x 166. Returns the value label's bottom plus a scaled 5-unit
		/// gap.
		/// </summary>
		protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
		{
			int ret = -1;
			int span = Scaler.GetFactorY(5);

			this.mLableLow.Location = new Point(5, 5);
			this.mLableHigh.Location = new Point((MaxWidth / 2) + 16, 5);
			this.mLableLow.MinimumSize =
				this.mLableLow.MaximumSize = new Size((this.MaxWidth / 2) - Scaler.GetFactorX(15), 0);
			this.mLableHigh.MinimumSize =
				this.mLableHigh.MaximumSize = new Size((this.MaxWidth / 2) - Scaler.GetFactorX(16) + Scaler.GetFactorX(5), 0);

			this.mLableLow.AutoSize = true;
			this.mLableHigh.AutoSize = true;

			this.mTrackBar.Width = this.MaxWidth;
			// Placed below the taller caption, so wrapped caption text does not overlap the
			// trackbar.
			this.mTrackBar.Location = new Point(5, this.MaxBottomLabels() + 5);

			this.mLabelCurrRate.Width = this.MaxWidth;
			this.mLabelCurrRate.Location = new Point(5, this.mTrackBar.Bottom + 2);

			ret = this.mLabelCurrRate.Bottom + span;
			return ret;
		}

		/// <summary>
		/// The localized prefix followed by the value, e.g. value 7 appends "7".
		/// </summary>
		private void UpdateCurrRateLabel()
		{
			this.mLabelCurrRate.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionScaleCurrRate) +
				this.mTrackBar.Value.ToString();
		}

		private void answerChanged(object sender, EventArgs e)
		{
			// Value changes before mRendered is set write no answer.
			if (!this.mRendered)
				return;

			this.CurrSubjectAnswer.NumAnswer = this.mTrackBar.Value;
			this.UpdateCurrRateLabel();
			this.ErrorMsg = String.Empty;
		}

		public override void Enter()
		{
			base.Enter();
		}

		public override void UpdateRender()
		{
			this.mLableLow.Top = 5;
			this.mLableHigh.Top = 5;
			this.mLableLow.Text = this.mLogicQuestion.TranslatedLowerText;
			this.mLableHigh.Text = this.mLogicQuestion.TranslatedUpperText;
			// Detached so that setting the range and value below does not fire answerChanged.
			this.mTrackBar.ValueChanged -= new EventHandler(this.answerChanged);
			this.mTrackBar.Minimum = (int)this.mLogicQuestion.RangeMin;
			this.mTrackBar.Maximum = (int)this.mLogicQuestion.RangeMax;
			this.mTrackBar.LargeChange = 1;
			// With no stored answer the lower range end is shown, e.g. a 1..10 range starts at 1.
			int defaultValue = Math.Min((int)this.mLogicQuestion.RangeMin, (int)this.mLogicQuestion.RangeMax);
			bool hasStoredAnswer = false;
			// If IsEmpty throws, the default is shown as unanswered. If only NumAnswer throws,
			// hasStoredAnswer stays true and the default is written as the answer.
			try
			{
				hasStoredAnswer = !this.CurrSubjectAnswer.IsEmpty();
				defaultValue = hasStoredAnswer ?
					this.CurrSubjectAnswer.NumAnswer : defaultValue;
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
			this.mTrackBar.Value = defaultValue;
			// This is called directly because the handler is detached. While mRendered is set, it
			// stores the shown value as the answer, only when an answer was stored before.
			if (hasStoredAnswer)
				answerChanged(this, EventArgs.Empty);
			this.mTrackBar.ValueChanged += new EventHandler(this.answerChanged);
			UpdateCurrRateLabel();
		}

		protected override void UpdateErrorMsgNew()
		{
			// Leaves ErrorMsg unchanged when the question was answered or null answers are
			// allowed.
			if (!this.WasAnswered && !this.mLogicQuestion.AllowNull)
				this.ErrorMsg = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionsErrMsgNotAnswered);
		}

		/// <summary>
		/// Returns the bottom of the taller caption; when both are the same height, the low
		/// caption's bottom is used.
		/// </summary>
		private int MaxBottomLabels()
		{
			int ret = this.mLableLow.Bottom;
			if (this.mLableLow.Height < this.mLableHigh.Height)
				ret = this.mLableHigh.Bottom;
			return ret;
		}
	}
}
