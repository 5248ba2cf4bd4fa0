/*
 * Shows one numeric entry box per visible topic, each in its own panel, with an optional
 * running-total label, and writes the typed values into the subject answer's decimal choices.
 * Render calls InitRender to build the panels, labels and boxes, fills the boxes from any existing
 * answer, and then relays out through ReArrangeControls. Every text change rebuilds the whole
 * answer from all boxes. Validation checks each visible, selectable value against RangeMin and
 * RangeMax and checks their sum against GlobalMax. The three control arrays are indexed by
 * position in Topics, not by topic Index, and hold null where no control was built.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;

namespace SurveyToGo.PCQuestionsGUI
{
    public class QuestionMultiNumeric : PocketQuestion
	{
        /// <summary>
        /// Vertical gap between stacked rows, in unscaled units; every use passes it through
        /// ScaleByFont.
        /// </summary>
        const int kTopicDiff = 2;

        /// <summary>
        /// Running-total label; only created and used when ShowTotalNumeric is set.
        /// </summary>
        private Label mGlobalMax = null;

        /// <summary>
        /// One slot per Topics position; null for invisible or NotSelectable topics.
        /// </summary>
        private SPNumEdit[] mNumBoxes;

        /// <summary>
        /// One slot per Topics position; null for invisible topics.
        /// </summary>
        private DisposablePanel[] mTopicPanels;
        /// <summary>
        /// Null where the topic is invisible or its label is not shown, so layout code checks each
        /// entry before use.
        /// </summary>
        private Label[] mTopicLabels;

		public QuestionMultiNumeric(Question inBaseQues) : base(inBaseQues)
		{
            mUsesSIP = true;
        }

        /// <summary>
        /// Clears the references built by InitRender, so Render must run again before
        /// ReArrangeControls, Enter or UpdateRender index into the arrays.
        /// </summary>
        protected override void DetachSpecific()
        {
		    base.DetachSpecific();

            if (mGlobalMax != null)
            {
                // The total label is disposed here only when it has no parent; a label still
                // attached to a parent is left untouched.
                if (mGlobalMax.Parent == null)
                {
                    mGlobalMax.Dispose();
                    mGlobalMax = null;
                }
            }

            mNumBoxes = null;

            mTopicPanels = null;
            mTopicLabels = null;
        }

        /// <summary>
        /// Copied onto every box as its Min in UpdateRender.
        /// </summary>
        public decimal Minimum
        {
            get { return mLogicQuestion.RangeMin; }
        }

        public decimal Maximum
        {
            get { return mLogicQuestion.RangeMax; }
        }

        /// <summary>
        /// Controls are built before any value is applied. Setting a box's Text raises TextChanged,
        /// but answerChanged does nothing unless mRendered is set.
        /// </summary>
        public override void Render()
        {
            InitRender();

            for (int i = 0; i < Topics.Count; i++)
            {
                Topic aTopic = Topics[i];

                if (!InvisibleTopicIndices.Contains(aTopic.Index))
                {
                    // apply pre-exist value

                    if (aTopic.Index < CurrSubjectAnswer.ChoicesDec.Length)
                    {
                        decimal currDec = CurrSubjectAnswer.ChoicesDec[aTopic.Index];

                        if (currDec != -99999m)
                        {
                            mNumBoxes[i].Text = currDec.ToString();
                        }
                    }

                    AnswerPanel.Controls.Add(mTopicPanels[i]);
                }
            }

            // The order of Controls.Add does not decide position here; ReArrangeControls puts the
            // total label at the top before any topic panel.
            if (mLogicQuestion.ShowTotalNumeric)
            {
                UpdateGlobalMax();
                AnswerPanel.Controls.Add(mGlobalMax);
            }

            DoRelayout(null);
        }

        private void InitRender()
        {
            base.Render();

            // Arrays are sized to every topic, hidden ones included, so index i lines up with
            // Topics[i] everywhere.
            int aCount = Topics.Count;
            bool aAltRowColors = mLogicQuestion.AltRowColors;

            mNumBoxes = new SPNumEdit[aCount];
            mTopicPanels = new DisposablePanel[aCount];
            mTopicLabels = new Label[aCount];

            Label aLabel;

            SPNumEdit aNumBox;

            Topic aTopic;

            // Counts only visible topics, so shading follows displayed rows. With topic 0 hidden
            // and topics 1 and 2 visible, topic 1 is row 0 (unshaded) and topic 2 is row 1
            // (LightGray when AltRowColors is on).
            int currIndex = -1;

            for (int i = 0; i < Topics.Count; i++)
            {
                aTopic = Topics[i];

                if (!InvisibleTopicIndices.Contains(aTopic.Index))
                {
                    mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    currIndex++;
                    if (currIndex % 2 == 1)
                    {
                        if (aAltRowColors)
                        {
                            mTopicPanels[i].BackColor = Color.LightGray;
                        }
                    }

                    aLabel = null;

                    if (aTopic.EffectiveShowTopicLabel)
                    {
                        aLabel = Collector.Create(new Label());

                        aLabel.UseMnemonic = false;
                        aLabel.Text = aTopic.FinalText;
                        UIHelper.SetTextPropsPC(null, aTopic, aLabel);
                        aLabel.AutoSize = true;
                        aLabel.Location = new System.Drawing.Point(4, 0);
                        aLabel.Parent = mTopicPanels[i];

                        mTopicLabels[i] = aLabel;
                    }

                    if (!aTopic.NotSelectable)
                    {
                        aNumBox = Collector.Create(new SPNumEdit());
                        // These bounds are provisional; ReArrangeControls later resets the width
                        // and top, and the left edge when the layout is inline or RTL.
                        aNumBox.Bounds = new System.Drawing.Rectangle(5, 12, 100, 16);
                        if (RTL) aNumBox.Left = AnswerPanel.Width - 5 - 50;

                        // Integer-only entry unless mAllowFloat is set; UpdateRender applies the
                        // same choice again.
                        aNumBox.InputType = mLogicQuestion.mAllowFloat ? eSPNumEditType.Decimal : eSPNumEditType.Integer;

                        aNumBox.TextChanged += new EventHandler(answerChanged);
                        aNumBox.GotFocus += new EventHandler(mNumBox_GotFocus);

                        aNumBox.Font = AnswerFont;
                        aNumBox.Parent = mTopicPanels[i];

                        mNumBoxes[i] = aNumBox;
                    }
                }
            }

            if (LogicQuestion.ShowTotalNumeric)
            {
                // Only the font and size are set here; UpdateRender fills in the text.
                mGlobalMax = Collector.Create(new Label());
                mGlobalMax.Font = AnswerFont;
                mGlobalMax.Left = 5;
                mGlobalMax.Height = FontLib.PCAnswerFonts.ScaleByFont(16);
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        /// <summary>
        /// Stacks the total label and the visible topic panels from top 12 downward. Returns the
        /// bottom of the last placed element plus the gap, or -1 when nothing was placed.
        /// </summary>
        private int ReArrangeControls()
        {
            int lines = -1;

            int currTop = 12;

            // A TopicPercentage of zero or less falls back to giving labels 60% of the width.
            float aLabelWidthPercent = mLogicQuestion.TopicPercentage > 0 ? mLogicQuestion.TopicPercentage : 60;
            int aLabelWidth = MaxWidth;
            int aNumWidth = 100;
            int aHeightChange = 0;

            if (mLogicQuestion.ShowTotalNumeric)
            {
                mGlobalMax.Width = MaxWidth - 10;
                mGlobalMax.Top = currTop;
                currTop += mGlobalMax.Height + (FontLib.PCAnswerFonts.ScaleByFont(kTopicDiff));
                lines = mGlobalMax.Bottom + (FontLib.PCAnswerFonts.ScaleByFont(kTopicDiff));
            }

            // Inline example: MaxWidth 400 at 60% gives a 240 label width and a 160 box width (box
            // Width 155). aHeightChange comes back to 240 and serves as the box's left edge when
            // the topic has no label.
            if (LogicQuestion.TopicInline)
            {
                aLabelWidth = (int)(MaxWidth * (aLabelWidthPercent / 100));
                aNumWidth = MaxWidth - (aLabelWidth);
                aHeightChange = MaxWidth - (aNumWidth);
            }

            if (mTopicPanels != null)
            {
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    if (!InvisibleTopicIndices.Contains(Topics[i].Index))
                    {
                        if (mTopicLabels[i] != null)
                        {
                            // Fixing both the minimum and maximum width, with height 0, makes
                            // AutoSize wrap the text at that width and grow only in height.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(aLabelWidth - 10, 0);
                            mTopicLabels[i].AutoSize = true;
                        }

                        int currPanelHeight;
                        int currBottom = mTopicLabels[i] == null ? 0 : mTopicLabels[i].Bottom;
                        int currRight = mTopicLabels[i] == null ? aHeightChange : mTopicLabels[i].Right;

                        // A NotSelectable topic has no box (its mNumBoxes slot is null), so its
                        // panel is sized to the label alone plus a scaled margin of 5.
                        if (Topics[i].NotSelectable)
                        {
                            currPanelHeight = currBottom + (FontLib.PCAnswerFonts.ScaleByFont(5));
                        }
                        else
                        {
                            mNumBoxes[i].Width = aNumWidth - 5;

                            if (LogicQuestion.TopicInline)
                            {
                                mNumBoxes[i].Top = 0;

                                //This prevents the field from being too close to the edge on all resolutions
                                mNumBoxes[i].Left = currRight + 5;
                            }
                            else
                            {
                                // Stacked layout puts the box under the label. In RTL it is
                                // right-aligned with a further 25 pixels of margin.
                                mNumBoxes[i].Top = currBottom;
                                if (RTL) mNumBoxes[i].Left = AnswerPanel.Width - mNumBoxes[i].Width - 5 - 25;
                            }

                            currPanelHeight = ControlUtil.GetMaxBottom(mTopicLabels[i], mNumBoxes[i]) + (FontLib.PCAnswerFonts.ScaleByFont(5));
                        }

                        mTopicPanels[i].Top = currTop;
                        mTopicPanels[i].Width = MaxWidth;
                        mTopicPanels[i].Height = currPanelHeight;

                        // currTop moves down by each panel height plus the gap, and lines follows
                        // the latest bottom.
                        currTop += mTopicPanels[i].Height + (FontLib.PCAnswerFonts.ScaleByFont(kTopicDiff));
                        lines = mTopicPanels[i].Bottom + (FontLib.PCAnswerFonts.ScaleByFont(kTopicDiff));
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Rebuilds the entire answer on every keystroke, not just the changed box. It resets the
        /// answer, fills Topics.Count slots with the -99999 marker in GetTopicsOrder order, then
        /// writes each parsed box value at its topic Index. Empty or unparsable text leaves that
        /// slot at the marker.
        /// </summary>
        private void answerChanged(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                CurrSubjectAnswer.InitChoicesDec(Topics.Count, -99999m, GetTopicsOrder());
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;

                
                // The total is computed from each box's Value, not from the answer, so refreshing
                // it before the slots are written does not change the sum.
                if (LogicQuestion.ShowTotalNumeric)
                {
                    UpdateGlobalMax();
                }

                SPNumEdit currNumBox;
                decimal newValue;

                for (int i = 0; i < Topics.Count; i++)
                {
                    currNumBox = mNumBoxes[i];

                    if (currNumBox != null && !string.IsNullOrEmpty(currNumBox.Text))
                    {
                        if (decimal.TryParse(currNumBox.Text, out newValue))
                        {
                            CurrSubjectAnswer.SetChoiceDec(Topics[i].Index, newValue);
                        }
                    }
                }

                ErrorMsg = string.Empty;
            }
        }

        /// <summary>
        /// Focusing any box turns the on-screen keyboard on.
        /// </summary>
        private void mNumBox_GotFocus(object sender, EventArgs e)
        {
            mUsesSIP = true;
            SetKeyBoard(true);
        }

        /// <summary>
        /// Starts from the range message and replaces it with a global-max message only when every
        /// value is in range, so range errors take precedence. Example: GlobalMax 100 with
        /// MustReachGlobalMax and values 30 and 50 gives a total of 80, which is not 100, so the
        /// not-reached message is used.
        /// </summary>
        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                string currFormat = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween);

                try
                {
                    ErrorMsg = string.Format(currFormat, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
                }
                catch
                {
                    ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween), mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
                }

                decimal total;

                if (LogicQuestion.SupportGlobalMax && IsAllInRange(out total))
                {
                    if (LogicQuestion.MustReachGlobalMax && total != (decimal)LogicQuestion.GlobalMax)
                    {
                        ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgNotGlobalMax) + LogicQuestion.GlobalMax;
                    }
                    else if (total > (decimal)LogicQuestion.GlobalMax)
                    {
                        ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgGlobalMax) + LogicQuestion.GlobalMax;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no topic is visible. Otherwise every value must pass IsAllInRange, and
        /// when SupportGlobalMax is set the sum must equal GlobalMax (MustReachGlobalMax) or not
        /// exceed it. Any exception counts as a failed answer.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                bool bRes = true;

                try
                {
                    if (VisibleTopicCount > 0)
                    {
                        decimal total;

                        bRes = IsAllInRange(out total);

                        if (bRes && LogicQuestion.SupportGlobalMax)
						{
							if (LogicQuestion.MustReachGlobalMax)
							{
								bRes = (total == (decimal)LogicQuestion.GlobalMax);
							}
							else
							{
								bRes = (total <= (decimal)LogicQuestion.GlobalMax);
							}
						}
					}
                }
                catch
                {
                    bRes = false;
                }

                return bRes;
            }
        }

		/// <summary>
		/// An empty answer passes only when AllowNull is set. Otherwise each slot position i is
		/// skipped if it is invisible or unselectable. A marker slot fails unless AllowNull is set
		/// and is never summed. Any other value must lie within RangeMin..RangeMax. Example with
		/// range 0..10 and values 3, marker, 12 under AllowNull: 3 is summed, the marker is
		/// skipped, 12 fails.
		/// </summary>
		private bool IsAllInRange(out decimal outTotal)
        {
            bool bRes = false;
            outTotal = 0;

            if (!CurrSubjectAnswer.IsEmpty())
            {
                bool bValid = true;

                try
                {
					// The loop stops at the first invalid slot, so outTotal is then partial.
					// Callers read the total only when the result is true.
					for (int i = 0; bValid && i < CurrSubjectAnswer.ChoicesDec.Length; i++)
					{
						if (InvisibleTopicIndices.IndexOf(i) != -1) continue;
						if (Array.IndexOf(UnselecableTopicIndices, i) != -1) continue;

						decimal currValue = CurrSubjectAnswer.ChoicesDec[i];

						if ((currValue == -99999m && !LogicQuestion.AllowNull) ||
                            ((currValue < mLogicQuestion.RangeMin || currValue > mLogicQuestion.RangeMax) && currValue != -99999m))
                        {
                            bValid = false;
                        }
                        else if (currValue != -99999m)
                        {
                            outTotal += currValue;
                        }
                    }

                    bRes = bValid;
                }
                catch
                {
                    bRes = false;
                }
            }
            else if (LogicQuestion.AllowNull)
                bRes = true;

            return bRes;
        }

        protected override bool HasHardValidations
        {
            get { return true; }
        }

        /// <summary>
        /// Focuses the first box, in Topics order, that already holds text, with the caret at its
        /// end. If every box is empty, no box receives focus here.
        /// </summary>
        public override void Enter()
        {
            base.Enter();

            for (int i = 0; i < Topics.Count; i++)
            {
                if (mNumBoxes[i] != null && !string.IsNullOrEmpty(mNumBoxes[i].Text))
                {
                    mNumBoxes[i].Focus();
                    mNumBoxes[i].Select(mNumBoxes[i].Text.Length, mNumBoxes[i].Text.Length);
                    break;
                }
            }
        }

        private void UpdateGlobalMax()
        {
            UpdateRender();
        }
        /// <summary>
        /// Needs InitRender to have run, since it indexes mNumBoxes and, with ShowTotalNumeric set,
        /// writes to mGlobalMax. Example: boxes 30 and 45 with GlobalMax 100 and MustReachGlobalMax
        /// show the total text, then 75, then the remain text, then 25.
        /// </summary>
        public override void UpdateRender()
        {
            decimal Total;

            if (LogicQuestion.ShowTotalNumeric)
            {
                mGlobalMax.Text = LogicQuestion.TranslatedTotalText;

                Total = 0;
                if (mNumBoxes != null && mNumBoxes.Length > 0)
                {
                    foreach (SPNumEdit numBox in mNumBoxes)
                    {
                        if (numBox != null)
                        {
                            // Each box value is summed as a decimal, matching the exact total used
                            // by validation.
                            Total += (decimal)numBox.Value;
                        }
                    }
                }

                mGlobalMax.Text += " " + Total.ToString();

                if (LogicQuestion.MustReachGlobalMax)
                {
                    mGlobalMax.Text += "   " + mLogicQuestion.TranslatedRemainText + " " + ((decimal)mLogicQuestion.GlobalMax - Total).ToString();
                }
            }

            // Min, Max and input type are applied to every built box on each update, so changes to
            // the range or to mAllowFloat take effect without rebuilding the controls.
            for (int i = 0; i < Topics.Count; i++)
            {
                if (mNumBoxes[i] != null)
                {
                    mNumBoxes[i].Min = Minimum;
                    mNumBoxes[i].Max = Maximum;
                    mNumBoxes[i].InputType = mLogicQuestion.mAllowFloat ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
                }
            }
        }
    }
}
