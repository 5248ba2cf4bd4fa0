/*
 * Renders a rating-scale matrix in which each visible topic becomes a row panel holding an
 * optional caption, one radio button per scale value from RangeMin to RangeMax, optional number
 * labels under the buttons and an optional extra column tagged -1. Render builds every control
 * through InitRender, fills the low and high end captions through UpdateRender, checks the buttons
 * that match the stored answer and then requests a relayout, while ReArrangeControls stacks the
 * rows top to bottom. Each button's Tag holds its scale value; a click rebuilds the whole answer
 * from the checked buttons, and SpecificWasAnsweredCorrectly validates that answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Logic = SurveyToGo.Logic;
using ControlLib = SurveyToGo.ControlLib;
using MobileComponents = SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.ControlLib.Pocket.FontLib;
using SurveyToGo.Pocket;

namespace SurveyToGo.PCQuestionsGUI {
    public sealed class QuestionMatrix : PocketQuestion {

        /// <summary>
        /// Indexed by position in Topics, then by screen column: slot k holds the button for column
        /// k and slot normCols holds the -1 button. Rows of invisible topics stay null, and rows of
        /// unselectable topics hold only nulls.
        /// </summary>
        private RadioButton[][] mRadioArrays;
        /// <summary>
        /// Parallel to mRadioArrays and allocated only when ShowScaleNums is set; the extra -1
        /// column never gets a number label.
        /// </summary>
        private Label[][] mNumLabelsArrays;
        /// <summary>
        /// One slot per topic position, null for invisible topics; ReArrangeControls walks its full
        /// length and skips those slots.
        /// </summary>
        private DisposablePanel[] mTopicPanels;
        /// <summary>
        /// Null where the topic hides its caption; a caption's bottom becomes the vertical offset
        /// of that row's buttons.
        /// </summary>
        private Label[] mTopicLabels;
        
        private Label mLblLow;
        private Label mLblHigh;
        private bool mHasHighLow = true;
        
		public QuestionMatrix(Logic.Question inBaseQues) : base (inBaseQues) {
            // Either end caption being non-blank is enough to create both labels; text made only
            // of whitespace counts as blank.
            mHasHighLow = !String.IsNullOrEmpty(mLogicQuestion.TranslatedUpperText.Trim()) || !String.IsNullOrEmpty(mLogicQuestion.TranslatedLowerText.Trim());
		}

        protected override void DetachSpecific()
        {
            // Once these are null, ReArrangeControls lays out nothing and returns -1 until
            // InitRender builds the controls again.
            base.DetachSpecific();
            mRadioArrays = null;
            mNumLabelsArrays = null;
            mTopicPanels = null;
            mTopicLabels = null;
            mLblLow = null;
            mLblHigh = null;
        }

        /// <summary>
        /// Builds and configures every control but adds none of them to AnswerPanel; Render does
        /// that after captions and checked states are set.
        /// </summary>
        public void InitRender() {
            base.Render();

            int numTopics = Topics.Count;
            mRadioArrays = new RadioButton[numTopics][];
            mTopicPanels = new DisposablePanel[numTopics];
            mTopicLabels = new Label[numTopics];
            if (mLogicQuestion.ShowScaleNums)
            {
                mNumLabelsArrays = new Label[Topics.Count][];
            }
            if (mHasHighLow) {
                mLblLow = new Label();
                mLblHigh = new Label();

                // In right-to-left layouts only the high caption reads right to left, since it
                // sits at the left edge of the mirrored scale.
                if (RTL)
                {
                    mLblHigh.RightToLeft = RightToLeft.Yes;
                    mLblLow.RightToLeft = RightToLeft.No;
                }
            }
            // Buttons are 16 by 16 scaled by the topic font factor, and number labels use an 18 by
            // 18 box passed through the Scaler.
            Rectangle rectRadioButtons = new Rectangle(0, 0, (int)(16 * FontLib.PCTopicFonts.FontFactor), (int)(16 * FontLib.PCTopicFonts.FontFactor));
            Label lblTemplate;
            RadioButton radioBtn;
            Label txtTemplate;

            Rectangle rect2 = Scaler.CreateRectangle(0, 0, (int)(18 * FontLib.PCTopicFonts.FontFactor), (int)(18 * FontLib.PCTopicFonts.FontFactor));

            bool alt = mLogicQuestion.AltRowColors;
            int rangeMax = (int)mLogicQuestion.RangeMax;
            int rangeMin = (int)mLogicQuestion.RangeMin;
            // For example, RangeMin 1 and RangeMax 5 give normCols 5, and totalCols 6 when the
            // extra column is on.
            int normCols = rangeMax - rangeMin + 1;
            int totalCols = normCols + (mLogicQuestion.IsIrrelevantCol ? 1 : 0);

            if (mHasHighLow)
            {
                mLblLow.UseMnemonic = false;
                mLblHigh.UseMnemonic = false;
                mLblHigh.Font = TopicFont;
                mLblLow.Font = TopicFont;
                mLblLow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            }

            Logic.Topic topicIter;
            // Counts only visible rows, so shading alternates over what the user sees: the first
            // visible row stays plain and the second turns light gray.
            int altIndex = -1;
            for (int currTopic = 0; currTopic < (int)Topics.Count; currTopic++)
            {
                topicIter = Topics[currTopic];
                if (!InvisibleTopicIndices.Contains(topicIter.Index)) {
                    mRadioArrays[currTopic] = new RadioButton[totalCols];
                    if (mLogicQuestion.ShowScaleNums)
                    {
                        mNumLabelsArrays[currTopic] = new Label[totalCols];
                    }
                    // Each row gets its own container, and WinForms groups radio buttons by
                    // parent, so buttons in one row exclude each other while rows stay
                    // independent.
                    mTopicPanels[currTopic] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    altIndex++;
                    if (altIndex % 2 == 1)
                    {
                        if (alt)
                        {
                            mTopicPanels[currTopic].BackColor = Color.LightGray;
                        }
                    }

                    lblTemplate = null;
                    if (topicIter.EffectiveShowTopicLabel)
                    {
                        lblTemplate = (Label)Collector.Create(new Label());
                        lblTemplate.UseMnemonic = false;
                        lblTemplate.Text = topicIter.FinalText;
                        UIHelper.SetTextPropsPC(null, topicIter, lblTemplate);
                        lblTemplate.AutoSize = true;
                        lblTemplate.Location = new Point(4, 0);
                        lblTemplate.Parent = mTopicPanels[currTopic];
                        mTopicLabels[currTopic] = lblTemplate;
                    }

                    // Unselectable topics keep their panel and caption but get no buttons, so
                    // their row slots stay null.
                    if (!topicIter.NotSelectable) {

                        for (int currNumButton = rangeMin; currNumButton <= rangeMax; currNumButton++)
                        {
                            
                            radioBtn = new RadioButton();
                            // With FlipScale on a 1–5 scale, the leftmost button (currNumButton 1)
                            // gets Tag 5 and the rightmost gets 1, while the array slot still
                            // follows screen position. The conditional is typed as object, so Tag
                            // is a boxed int either way, which the later (int) casts rely on.
                            radioBtn.Tag = mLogicQuestion.FlipScale ? rangeMax - (currNumButton - rangeMin) : (object)(currNumButton);
                            radioBtn.FlatStyle = FlatStyle.Flat;
                            radioBtn.Bounds = rectRadioButtons;
                            radioBtn.Click += new EventHandler(answerChanged);

                            radioBtn.Parent = mTopicPanels[currTopic];
                            radioBtn.Font = TopicFont;

                            mRadioArrays[currTopic][currNumButton - rangeMin] = radioBtn;
                            if (mLogicQuestion.ShowScaleNums)
                            {
                                txtTemplate = (Label)Collector.Create(new Label());
                                // The label shows the Tag rather than the loop value, so a flipped
                                // scale's numbers match the values that get stored.
                                txtTemplate.Text = radioBtn.Tag.ToString();
                                txtTemplate.MinimumSize = txtTemplate.MaximumSize = new Size(rect2.Width, rect2.Height);
                                txtTemplate.Bounds = rect2;
                                txtTemplate.Font = TopicFont;
                                txtTemplate.Parent = mTopicPanels[currTopic];
                                mNumLabelsArrays[currTopic][currNumButton - rangeMin] = txtTemplate;
                            }

                        }

                        if (mLogicQuestion.IsIrrelevantCol)
                        {
                            radioBtn = (RadioButton)Collector.Create(new RadioButton());
                            // SpecificWasAnsweredCorrectly only rejects values above RangeMax, so
                            // choosing this column counts as answering the row.
                            radioBtn.Tag = -1;
                            radioBtn.BackColor = System.Drawing.Color.Red;
                            radioBtn.FlatStyle = FlatStyle.Flat;
                            radioBtn.Bounds = rectRadioButtons;
                            radioBtn.Click += new EventHandler(answerChanged);

                            radioBtn.Parent = mTopicPanels[currTopic];

                            mRadioArrays[currTopic][normCols] = radioBtn;
                        }

                    }

                    // Only Left is fixed here; Top, size and button positions are set by
                    // ReArrangeControls.
                    mTopicPanels[currTopic].Left = 5;

                }
            }
        }

		public override void Render(){
            // Order matters: controls must exist before UpdateRender writes caption text, and
            // everything is added to AnswerPanel before the relayout.
            InitRender();

            UpdateRender();

            if (mHasHighLow){
                AnswerPanel.Controls.Add(mLblLow);
                AnswerPanel.Controls.Add(mLblHigh);
            }
                
            Logic.Topic topicIter;
            for (int currTopic = 0; currTopic < Topics.Count; currTopic++)
            {
                topicIter = Topics[currTopic];
                if (!InvisibleTopicIndices.Contains(topicIter.Index)){
                    for (int currRadioBtn = 0; currRadioBtn < mRadioArrays[currTopic].Length; currRadioBtn++ )
                    {
                        RadioButton radioButton = mRadioArrays[currTopic][currRadioBtn];
                        try {
                            if (radioButton != null){
                                // A stored answer shorter than this topic's index, such as one
                                // with no choices yet, leaves the row unchecked.
                                if (topicIter.Index < CurrSubjectAnswer.ChoicesNums.Length){
                                    // Matching on the Tag value rather than the column restores a
                                    // flipped scale to the correct screen position.
                                    radioButton.Checked = CurrSubjectAnswer.ChoicesNums[topicIter.Index] == (int)(radioButton.Tag);
                                }else {
                                    radioButton.Checked = false;
                                }
                            }
                        }catch(Exception ex)
                        {
                            // A failure while reading or comparing the stored value leaves this
                            // button unchecked instead of stopping the render.
                            string s = ex.ToString();
                            radioButton.Checked = false;
                        }
                    }
                    AnswerPanel.Controls.Add(mTopicPanels[currTopic]);
                }
            }
            
            
            // Until this point rows have only their Left set, and only ReArrangeControls gives
            // them their Top, size and button positions.
            DoRelayout(null);

        }

        #region methods for fixed topics column
        /// <summary>
        /// Stacks the visible rows under the end captions and returns the bottom of the last
        /// visible row plus 5, or -1 when no row is laid out.
        /// </summary>
        private int ReArrangeControls()
        {
            int bottom = -1;
            int width = MaxWidth;
            int maxTopicPanelWidth;
            int rangeMax = (int)mLogicQuestion.RangeMax;
            int rangeMin = (int)mLogicQuestion.RangeMin;
            int currX;
            RadioButton radioBtn;
            int normCols = rangeMax - rangeMin + 1;
            int numRangeCols = 0;
            Label txtTemplate;
            int currX1 = 0;
            // Top of the first row when there are no end captions; otherwise it becomes the taller
            // caption's bottom plus 5.
            int maxBottomLabels = 12;

            int rectButtonsSize = (int)(FontLib.PCTopicFonts.FontFactor * 20);
            int rectButtonsHeight = (int)(FontLib.PCTopicFonts.FontFactor * 16);

            if (this.mTopicPanels != null){
                
                int totalCols = rangeMax - rangeMin + 1 + (mLogicQuestion.IsIrrelevantCol ? 1 : 0);

                // Width of the full button strip: with font factor 1 and 6 columns it is 6 × 20 =
                // 120 before X scaling.
                maxTopicPanelWidth = Scaler.GetFactorX(totalCols * rectButtonsSize);

                // An overflow of up to 4 scaled pixels is tolerated. Beyond that, width grows to
                // the strip width, which later turns on row scrolling and moves the right-to-left
                // anchor.
                if (width < maxTopicPanelWidth - Scaler.GetFactorX(4))
                {
                    width = maxTopicPanelWidth;
                }


                if (mLogicQuestion.ShowScaleNums)
                {
                    // Extra row height that leaves room for the number labels under the buttons.
                    numRangeCols = (int)(FontLib.PCTopicFonts.FontFactor * 13);
                }

                if (mHasHighLow)
                {
                    // The end captions share the strip width, capped at MaxWidth, and each takes
                    // roughly half of it.
                    int maxHighLowWidth = this.MaxWidth > maxTopicPanelWidth ? maxTopicPanelWidth : MaxWidth;

                    if (RTL)
                    {
                        mLblHigh.Left = MaxWidth - maxHighLowWidth + 5;
                        mLblLow.Left = MaxWidth - (maxHighLowWidth / 2) + rectButtonsHeight + 5;
                        mLblHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
                        mLblLow.TextAlign = System.Drawing.ContentAlignment.TopRight;
                    }
                    else
                    {
                        mLblLow.Left = 5;
                        mLblHigh.Left = maxHighLowWidth / 2 + 16;
                    }
                    // Equal minimum and maximum widths combined with AutoSize make each caption
                    // wrap at a fixed width and grow only in height, because a maximum height of 0
                    // leaves height free.
                    mLblLow.MinimumSize = mLblLow.MaximumSize = new System.Drawing.Size(maxHighLowWidth / 2 - rectButtonsHeight, 0);
                    mLblHigh.MinimumSize = mLblHigh.MaximumSize = new System.Drawing.Size(maxHighLowWidth / 2 - rectButtonsHeight + 5, 0);
                    mLblLow.AutoSize = true;
                    mLblHigh.AutoSize = true;
                    maxBottomLabels = MaxBottomLabels() + 5;
                }

                int i, j;
                for (i = 0; i < this.mTopicPanels.Length; i++)
                {
                    if (!InvisibleTopicIndices.Contains(Topics[i].Index))
                    {
                        currX1 = 0;
                        if (mTopicLabels[i] != null) {
                            // Topic captions wrap at MaxWidth - 8 and grow downward.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new System.Drawing.Size(MaxWidth - 8, 0);
                            mTopicLabels[i].AutoSize = true;
                            // Despite its name, currX1 is a vertical offset: buttons sit just
                            // under the caption, or at 0 when there is no caption.
                            currX1 = mTopicLabels[i].Bottom;

                            if (RTL)
                            {
                                mTopicLabels[i].Left = width - mTopicLabels[i].Width;
                            }
                        }
                        
                        mTopicPanels[i].Top = maxBottomLabels;

                        if (Topics[i].NotSelectable)
                        {
                            // An unselectable row is only as tall as its caption, and zero high
                            // without one.
                            mTopicPanels[i].Size = new System.Drawing.Size(this.MaxWidth, currX1);
                        }
                        else
                        {
                            mTopicPanels[i].Size = new System.Drawing.Size(this.MaxWidth, currX1 + rectButtonsSize + numRangeCols);
                        }

                        // When the strip is wider than MaxWidth, the row scrolls horizontally
                        // instead of clipping its buttons.
                        if (width > this.MaxWidth)
                        {
                            mTopicPanels[i].AutoScroll = true;
                        }
                        else
                        {
                            mTopicPanels[i].AutoScroll = false;
                        }

                        for (j = rangeMin; j <= rangeMax; j++)
                        {
                            radioBtn = mRadioArrays[i][j - rangeMin];
                            if (radioBtn != null)
                            {
                                // For example, with rangeMin 1 and size 20, value 3 gives currX
                                // 40, so x is 44 left to right or width - 60 right to left.
                                currX = (j - rangeMin) * rectButtonsSize;
                                radioBtn.Location = new Point(RTL ? width - rectButtonsSize - currX : 4 + currX, currX1);
                                if (mLogicQuestion.ShowScaleNums)
                                {
                                    txtTemplate = mNumLabelsArrays[i][j - rangeMin];
                                    // Each number label sits 1 pixel below its button, at the same
                                    // Left.
                                    txtTemplate.Location = new Point(radioBtn.Left, radioBtn.Bottom + 1);
                                }
                            }
                        }

                        if (mLogicQuestion.IsIrrelevantCol)
                        {
                            radioBtn = mRadioArrays[i][normCols];
                            if (radioBtn != null)
                            {
                                // The extra column gets an additional 4-pixel gap: on a 1–5 scale
                                // with size 20, currX is 104, so x is 108 left to right.
                                currX = (rangeMax + 1 - rangeMin) * rectButtonsSize + 4;
                                radioBtn.Location = new Point(RTL ? width - rectButtonsSize - currX : 4 + currX, currX1);
                            }
                        }

                        // Running y position: the next row starts 5 pixels below this one.
                        maxBottomLabels += this.mTopicPanels[i].Height + 5;

                        bottom = mTopicPanels[i].Bottom + 5;
                    }
                }
            }

            return bottom;
        }


        #endregion

        private void answerChanged(object sender, EventArgs e) 
        {
            
            // Ignores clicks until the question is rendered, so answers are never rebuilt from a
            // half-built matrix.
            if(mRendered)
            {
                ResetSubjectAnswer();
                // Every choice starts at RangeMax + 1, a value outside the scale that validation
                // treats as unanswered until a checked button overwrites it.
                CurrSubjectAnswer.InitChoicesNums(Topics.Count, (int)mLogicQuestion.RangeMax + 1, GetTopicsOrder());
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
                int rangeMax = (int)mLogicQuestion.RangeMax;
                int rangeMin = (int)mLogicQuestion.RangeMin;
                bool isIrrelevantCol = mLogicQuestion.IsIrrelevantCol;

                for (int currRow = 0; currRow < Topics.Count; currRow++)
                {
                    RadioButton[] rowRadioButtons = mRadioArrays[currRow];
                    if (rowRadioButtons != null)
                    {
                        for (int currCol = 0; currCol < rowRadioButtons.Length; currCol++ )
                        {
                            RadioButton currRadioBtn = rowRadioButtons[currCol];
                            if (currRadioBtn != null && currRadioBtn.Checked)
                            {
                                // Stores the Tag, which is the flipped value or -1, under the
                                // topic's Index rather than its row position. Only the first
                                // checked button in a row counts.
                                CurrSubjectAnswer.SetChoiceNum(Topics[currRow].Index, (int)currRadioBtn.Tag);
                                break;
                            }
                        }
                    }

                }
                // Clears any earlier error once the answer has been rebuilt.
                ErrorMsg = String.Empty;
            }
        }

        protected override void UpdateErrorMsgNew() {
            if (!WasAnsweredCorrectly) {
                // Only sets the message; clearing it happens in answerChanged.
                ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgRateTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly {
            get {
                bool correct;
                // The answer must hold exactly one entry per topic before entries are checked one
                // by one.
                correct = (CurrSubjectAnswer.ChoicesNums.Length == Topics.Count);

                int idx = 0;
                foreach (int choiceNum in CurrSubjectAnswer.ChoicesNums) {
                    // An entry above RangeMax, still the initial RangeMax + 1, fails unless its
                    // position is invisible or unselectable. On a 1–5 scale, a visible topic left
                    // at 6 fails, while 3 or -1 passes.
                    if ((choiceNum > (int)mLogicQuestion.RangeMax) && (InvisibleTopicIndices.IndexOf(idx) == -1) && Array.IndexOf(UnselecableTopicIndices, idx) == -1) {
                        correct = false;
                    }
                    idx++;
                }

                // A question with no answerable topics, or one that allows a null answer, passes
                // regardless of the entries.
                return (IsQuestionWithNoAnswersTopics || correct || this.LogicQuestion.AllowNull);
            }
        }

        public override void UpdateRender()
        {
            if (mHasHighLow) {
                
                // Flipping swaps which caption goes on which side, keeping the captions consistent
                // with the reversed Tag values.
                if (mLogicQuestion.FlipScale)
                {
                    mLblLow.Text = mLogicQuestion.TranslatedUpperText;
                    mLblHigh.Text = mLogicQuestion.TranslatedLowerText;
                }
                else
                {
                    mLblLow.Text = mLogicQuestion.TranslatedLowerText;
                    mLblHigh.Text = mLogicQuestion.TranslatedUpperText;
                }
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            // The relayout hook returns the bottom reported by ReArrangeControls, or -1 when
            // nothing is laid out.
            return ReArrangeControls();
        }

        private int MaxBottomLabels()
        {
            // Returns the bottom of the taller caption; when both are the same height, the low
            // caption's bottom is used.
            int maximum = mLblLow.Bottom;
            if (mLblLow.Height < mLblHigh.Height)
            {
                maximum = mLblHigh.Bottom;
            }
            return maximum;
        }
    }
}
