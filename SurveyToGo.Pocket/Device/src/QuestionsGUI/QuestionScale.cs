/*
 * Shows a scale question as a track bar between a low and a high label, with a label below that
 * shows a prompt text plus the current value. Render builds the controls, fills them from the
 * logic question and the stored answer, adds them to the answer panel and lays them out.
 * ReArrangeControls stacks the labels, bar and value label and returns the height used. Moving the
 * bar writes the value into the subject's numeric answer and clears the error message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;

namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionScale : PocketQuestion
    {
        private TrackBar mTrackBar;
        private Label mLabelCurrRate;
        private Label mLableLow;
        private Label mLableHigh;
        private const int INITIAL_MARGIN = 5;

        #region PocketQuestion

        public QuestionScale(Question inBaseQues)
            : base(inBaseQues)
        {
        }

        /// <summary>
        /// The base call runs first, then the control references are dropped.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();

            mTrackBar = null;
            mLabelCurrRate = null;
            mLableLow = null;
            mLableHigh = null;
        }

        public override void Render()
        {
            // InitRender must create the controls before UpdateRender sets their texts and values.
            InitRender();
            UpdateRender();

            AnswerPanel.Controls.Add(mLableHigh);
            AnswerPanel.Controls.Add(mLableLow);
            AnswerPanel.Controls.Add(mTrackBar);
            AnswerPanel.Controls.Add(mLabelCurrRate);

            mTrackBar.BringToFront();
            DoRelayout(null);
        }

        private void InitRender()
        {
            base.Render();

            // The labels go through Collector.Create; the track bar is constructed directly.
            mLableLow = Collector.Create(new Label());
            mLableHigh = Collector.Create(new Label());
            mLabelCurrRate = Collector.Create(new Label());
            // With UseMnemonic false, an '&' in survey text is shown rather than treated as an
            // access key.
            mLableLow.UseMnemonic = false;
            mLableHigh.UseMnemonic = false; 
            mLabelCurrRate.UseMnemonic = false;

            mTrackBar = new TrackBar();
            mTrackBar.ValueChanged += new EventHandler(answerChanged);

            mLableLow.Font = AnswerFont;
            mLableHigh.Font = AnswerFont;
            mLabelCurrRate.Font = AnswerFont;
            mLableLow.TextAlign = ContentAlignment.TopLeft;
            mLableLow.RightToLeft = RightToLeft.No;
            mLableLow.Left = INITIAL_MARGIN;
            if (!RTL)
            {
                mLableHigh.TextAlign = ContentAlignment.TopRight;
            }

            mTrackBar.Left = INITIAL_MARGIN;
            mTrackBar.Height = Scaler.GetFactorY(45);
            // In RTL surveys the bar stays left-to-right, so its minimum end stays on the left
            // beside the low label at the left margin.
            if (RTL)
            {
                mTrackBar.RightToLeft = RightToLeft.No;
            }
            mLabelCurrRate.Left = INITIAL_MARGIN;
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        #endregion

        /// <summary>
        /// Each label gets a fixed width of about half the panel, with the high label starting just
        /// past the midpoint. Height 0 in the size limits lets AutoSize wrap them to any height.
        /// The bar goes below the taller label, and the value label below the bar. The returned
        /// bottom plus margin is what ReArrangeAnswerPanel reports.
        /// </summary>
        public int ReArrangeControls()
        {
            int aMargin = Scaler.GetFactorY(INITIAL_MARGIN);

            mLableLow.Location = new Point(INITIAL_MARGIN, aMargin);
            mLableHigh.Location = new Point(MaxWidth / 2 + Scaler.GetFactorX(16), aMargin); // compensation for the ControlBordered 3 pixels and some space for my own

            mLableLow.MinimumSize = mLableLow.MaximumSize = new Size(MaxWidth / 2 - Scaler.GetFactorX(INITIAL_MARGIN * 3), 0);
            mLableHigh.MinimumSize = mLableHigh.MaximumSize = new Size(MaxWidth / 2 - Scaler.GetFactorX(INITIAL_MARGIN * 3 + 1) + Scaler.GetFactorX(5), 0);

            mLableLow.AutoSize = true;
            mLableHigh.AutoSize = true;

            mTrackBar.Width = MaxWidth;
            mTrackBar.Location = new Point(INITIAL_MARGIN, MaxBottomLabels() + aMargin);

            mLabelCurrRate.Width = MaxWidth;
            mLabelCurrRate.Location = new Point(INITIAL_MARGIN, mTrackBar.Bottom + Scaler.GetFactorY(2));

            return mLabelCurrRate.Bottom + aMargin;
        }

        private void UpdateCurrRateLabel()
        {
            mLabelCurrRate.Text = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionScaleCurrRate) + mTrackBar.Value.ToString();
        }

        /// <summary>
        /// Writes the answer only once mRendered is set.
        /// </summary>
        private void answerChanged(object sender, EventArgs e)
        {
            if (mRendered)
            {
                CurrSubjectAnswer.NumAnswer = mTrackBar.Value;
                UpdateCurrRateLabel();
                ErrorMsg = string.Empty;
            }
        }

        public override void Enter(bool inFromRender)
        {
            base.Enter(inFromRender);
        }

        public override void UpdateRender()
        {
            int aMargin = Scaler.GetFactorY(INITIAL_MARGIN);

            mLableLow.Text = mLogicQuestion.TranslatedLowerText;
            mLableHigh.Text = mLogicQuestion.TranslatedUpperText;

            // Detached while Minimum, Maximum and Value are assigned, so those changes do not
            // write answers. The handler is then called once by hand and reattached.
            mTrackBar.ValueChanged -= new EventHandler(answerChanged);
            mTrackBar.Minimum = (int)mLogicQuestion.RangeMin;
            mTrackBar.Maximum = (int)mLogicQuestion.RangeMax;
            mTrackBar.LargeChange = 1;
            // The default start is the lower range end; RangeMin 10 with RangeMax 1 gives 1. A
            // stored answer replaces it, and an exception while reading the answer keeps the
            // default.
            int aStart = Math.Min((int)mLogicQuestion.RangeMin, (int)mLogicQuestion.RangeMax);
            try
            {
                aStart = !CurrSubjectAnswer.IsEmpty() ? CurrSubjectAnswer.NumAnswer : aStart;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
            }
            mTrackBar.Value = aStart;

            // This stores the bar value as the answer whenever mRendered is set, even when that
            // value is only the default.
            answerChanged(this, EventArgs.Empty);
            mTrackBar.ValueChanged += new EventHandler(answerChanged);
            UpdateCurrRateLabel();
        }

        /// <summary>
        /// Sets the message only when the question is unanswered and nulls are not allowed;
        /// otherwise the message is left unchanged.
        /// </summary>
        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnswered && !mLogicQuestion.AllowNull)
            {
                ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgSelectRate);
            }
        }

        /// <summary>
        /// Returns the bottom of the taller label. When heights are equal, the low label's bottom
        /// is used.
        /// </summary>
        private int MaxBottomLabels()
        {
            int aRes = mLableLow.Bottom;
            if (mLableLow.Height < mLableHigh.Height)
            {
                aRes = mLableHigh.Bottom;
            }
            return aRes;
        }
    }
}
