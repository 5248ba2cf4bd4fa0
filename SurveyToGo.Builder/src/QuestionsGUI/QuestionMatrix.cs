/*
 * Builds and lays out a matrix rating question. Each visible topic gets a panel with one radio
 * button per scale value from RangeMin to RangeMax, an optional irrelevant radio tagged -1,
 * optional scale-number labels and optional low and high end labels. Render calls InitRender to
 * create the controls and UpdateRender to set the end-label text. It then checks radios from the
 * stored answer, adds the panels and relays out; ReArrangeAnswerPanel passes layout to
 * ReArrangeControls, which positions everything. A radio click rebuilds the subject answer from
 * every checked radio. SpecificWasAnsweredCorrectly treats a value above RangeMax as unanswered.
 */
namespace SurveyToGo.QuestionsGUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SurveyToGo.ControlLib.Pocket;
    using SurveyToGo.Logic;
    using SurveyToGo.Resources;

    /// <summary>
    /// Renders a matrix question
    /// </summary>
    public sealed class QuestionMatrix : PocketQuestion
    {
        /// <summary>
        /// Indexed by topic position in Topics, then by scale offset (value minus RangeMin); the
        /// extra last slot holds the irrelevant radio. Slots of invisible topics stay null, and
        /// NotSelectable topics get an inner array whose entries stay null.
        /// </summary>
        private WrappingRadioButton[][] mRadioArrays;
        /// <summary>
        /// Same indexing as mRadioArrays and allocated only when ShowScaleNums is set; the
        /// irrelevant slot never receives a label.
        /// </summary>
        private Label[][] mNumLabelsArrays;
        private DisposablePanel[] mTopicPanels;
        /// <summary>
        /// An entry is null when its topic is invisible or its label is hidden, and
        /// ReArrangeControls skips null entries.
        /// </summary>
        private Label[] mTopicLabels;
        private Label mLblLow;
        private Label mLblHigh;
        /// <summary>
        /// Decides whether mLblLow and mLblHigh exist at all, so every use of those labels sits
        /// behind this flag.
        /// </summary>
        private bool mHasHighLow = true;

        public QuestionMatrix(Logic.Question inBaseQues):
        base(inBaseQues)
        {
            // Trimming makes whitespace-only upper and lower texts count as absent.
            if (! string.IsNullOrEmpty(mLogicQuestion.TranslatedUpperText.Trim())        ||
                ! string.IsNullOrEmpty(mLogicQuestion.TranslatedLowerText.Trim()) )
            {
                mHasHighLow = true;
            }
            else
            {
                mHasHighLow = false;
            }
        }

        /// <summary>
        /// After this, ReArrangeControls finds mTopicPanels null and returns -1 without touching
        /// any control, until InitRender allocates new arrays.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();

            mRadioArrays = null;
            mNumLabelsArrays = null;
            mTopicPanels = null;
            mTopicLabels = null;
            mLblLow = null;
            mLblHigh = null;
        }

        public void InitRender()
        {
            base.Render();

            // Arrays are sized to all topics, invisible ones included, so index i always matches
            // Topics[i] here, in ReArrangeControls, Render and answerChanged.
            int lTopicPanelCount = this.Topics.Count;
            this.mRadioArrays = new WrappingRadioButton[lTopicPanelCount][];
            this.mTopicPanels = new DisposablePanel[lTopicPanelCount];
            this.mTopicLabels = new Label[lTopicPanelCount];
            if (this.mLogicQuestion.ShowScaleNums)
            {
                this.mNumLabelsArrays = new Label[this.Topics.Count][];
            }

            if (mHasHighLow == true)
            {
                this.mLblLow = ControlLib.Pocket.Collector.Create(new Label());
                this.mLblHigh = ControlLib.Pocket.Collector.Create(new Label());

                // In right-to-left mode only the high label reads right-to-left; both labels get
                // their alignment later in ReArrangeControls.
                if (RTL)
                {
                    mLblHigh.RightToLeft = RightToLeft.Yes;
                    mLblLow.RightToLeft = RightToLeft.No;
                }
            }


            //--- Various objects used in repeated loops below ---
            Label lTopicLabel;
            Label lLblNum;
            WrappingRadioButton lWrappingRB;
            Rectangle lButtonRect = Scaler.CreateRectangle(0, 0, 16, 16);
            Rectangle lNumRect = Scaler.CreateRectangle(0, 0, 18, 18);
            bool lIsAltRowColors = this.mLogicQuestion.AltRowColors;
            int lRangeMax = (int) mLogicQuestion.RangeMax;
            int lRangeMin = (int) mLogicQuestion.RangeMin;
            // The irrelevant radio takes the slot right after the scale slots. For range 1..5, the
            // scale uses slots 0..4, the irrelevant radio uses slot 5 and lNumOfRadios is 6.
            int lIndexOfIrrelColumn = (lRangeMax - lRangeMin + 1);
            int lNumOfRadios = (lRangeMax - lRangeMin + 1) + (mLogicQuestion.IsIrrelevantCol ? 1 : 0);

            if (mHasHighLow)
            {
                this.mLblLow.UseMnemonic = false;
                this.mLblHigh.UseMnemonic = false;
                mLblHigh.Font = AnswerFont;
                mLblLow.Font = AnswerFont;
                mLblLow.TextAlign = ContentAlignment.TopLeft;

                if (!this.RTL)
                {
                    // Left-to-right only; right-to-left alignment is set during layout.
                    mLblHigh.TextAlign = ContentAlignment.TopRight;
                }
            }

            // Starts at -1 so the first visible topic counts as 0. With AltRowColors, the 2nd, 4th
            // and later visible topics are grey, and invisible topics don't shift the striping.
            int lSelectableTopics = -1;
            for (int lIdx = 0; lIdx < this.Topics.Count; lIdx++) 
            {
                Topic lTopic = this.Topics[lIdx];
                if (!this.InvisibleTopicIndices.Contains(lTopic.Index))
                {
                    this.mRadioArrays[lIdx] = new WrappingRadioButton[lNumOfRadios];
                    if (this.mLogicQuestion.ShowScaleNums)
                    {
                        this.mNumLabelsArrays[lIdx] = new Label[lNumOfRadios];
                    }

                    lSelectableTopics ++;

                    this.mTopicPanels[lIdx] = (DisposablePanel) ControlLib.Pocket.Collector.Create((Panel) new DisposablePanel());
                    if (lSelectableTopics %2 == 1) // every second visible topic
                    {
                        if (lIsAltRowColors)
                        {
                            this.mTopicPanels[lIdx].BackColor = System.Drawing.Color.LightGray;
                        }
                    }

                    lTopicLabel = null;
                    //--- Topic Label ---
                    if (lTopic.EffectiveShowTopicLabel)
                    {
                        lTopicLabel = ControlLib.Pocket.Collector.Create(new Label());
                        lTopicLabel.UseMnemonic = false;
                        lTopicLabel.Text = lTopic.FinalText;
                        Pocket.UIHelper.SetTextPropsPDA(lTopic, lTopicLabel);
                        lTopicLabel.Location = new Point(Scaler.GetFactorX(4), 0);
                        lTopicLabel.Parent = this.mTopicPanels[lIdx];
                        this.mTopicLabels[lIdx] = lTopicLabel;						
                    }
                    // NotSelectable topics get a panel and maybe a label, but no radios.
                    if (!lTopic.NotSelectable)
                    {
                        //--- Radio Options ---
                        for (int lScaleNum = lRangeMin; lScaleNum <= lRangeMax; lScaleNum ++)
                        {
                            lWrappingRB = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());
                            // Tag is the value stored in the answer for this radio. FlipScale
                            // mirrors it, so for range 1..5 slot 0 gets tag 5 and slot 4 gets tag
                            // 1; the number label shows the same tag.
                            lWrappingRB.Tag = (mLogicQuestion.FlipScale ? lRangeMax -lScaleNum + lRangeMin : lScaleNum);
                            lWrappingRB.FlatStyle = FlatStyle.Flat;
                            lWrappingRB.MinimumSize = lWrappingRB.MaximumSize = new Size(lButtonRect.Width, lButtonRect.Height);
                            lWrappingRB.Bounds = lButtonRect;
                            lWrappingRB.Click += new EventHandler(answerChanged);
                            lWrappingRB.Parent = this.mTopicPanels[lIdx];

                            //--- Optional scale numbers displayed with Radio Options ---
                            if (this.mLogicQuestion.ShowScaleNums)
                            {
                                lLblNum = ControlLib.Pocket.Collector.Create(new Label());
                                lLblNum.Text = lWrappingRB.Tag.ToString();
                                lLblNum.MinimumSize = lLblNum.MaximumSize = new Size(lNumRect.Width, lNumRect.Height);
                                lLblNum.Bounds = lNumRect;
                                lLblNum.Parent = this.mTopicPanels[lIdx];
                                // Slots are indexed by position offset from RangeMin, not by tag,
                                // so slot 0 is always the leftmost position whether or not the
                                // scale is flipped.
                                this.mNumLabelsArrays[lIdx][lScaleNum - lRangeMin] = lLblNum;
                            }

                            this.mRadioArrays[lIdx][lScaleNum - lRangeMin] = lWrappingRB;
                        }
                        //--- Optional Irrelevant Radio Option ---
                        if (mLogicQuestion.IsIrrelevantCol)
                        {    
                            lWrappingRB = ControlLib.Pocket.Collector.Create(new WrappingRadioButton());
                            // -1 marks the irrelevant answer. It is not above RangeMax, so
                            // SpecificWasAnsweredCorrectly counts the topic as answered.
                            lWrappingRB.Tag = -1;
                            lWrappingRB.BackColor = Color.Red;
                            lWrappingRB.FlatStyle = FlatStyle.Flat;
                            lWrappingRB.MinimumSize = lWrappingRB.MaximumSize = new Size(lButtonRect.Width, lButtonRect.Height);
                            lWrappingRB.Bounds = lButtonRect;
                            lWrappingRB.Click += new EventHandler(answerChanged);
                            lWrappingRB.Parent = this.mTopicPanels[lIdx];
                            this.mRadioArrays[lIdx][lIndexOfIrrelColumn] = lWrappingRB;
                        }
                    }
                    //--- Left Align Topic Panel ---
                    this.mTopicPanels[lIdx].Left = Scaler.GetFactorX(5);
                }
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return this.ReArrangeControls();
        }

        /// <summary>
        /// Stacks visible topic panels top to bottom with GAP between them, below the end labels
        /// when they exist, and lays radios in a row under each topic label, counted from the right
        /// edge in right-to-left mode. Returns the bottom of the last visible panel plus GAP, or -1
        /// when no panels exist or no topic is visible.
        /// </summary>
        public int ReArrangeControls()
        {
            int lBottommost = -1;
            int lMaxWidth = MaxWidth;
            int lSizeSum;
            int lRangeMax = (int) mLogicQuestion.RangeMax;
            int lRangeMin = (int) mLogicQuestion.RangeMin;
            // Counts scale slots only, which is also the index of the irrelevant slot in
            // mRadioArrays.
            int lNumOfRadios = (lRangeMax - lRangeMin + 1);

            int lScaleNumsHeight = 0;
            int lSubLabelsHeight = 0;
            int WIDTH_OF_RADIO = Scaler.GetFactorX(20);
            int lTopMost = -1;

            int ANSWER_PANEL_X = Scaler.GetFactorX(4);
            int TOP_PADDING = Scaler.GetFactorY(2);
            int GAP = Scaler.GetFactorY(5);
            if (mTopicPanels != null)
            {
                //--- Get total width required ---
                int lTotalNumOfRadios = (lRangeMax - lRangeMin + 1) + (mLogicQuestion.IsIrrelevantCol ? 1 : 0);
                // Uses 20 units per radio, the same as WIDTH_OF_RADIO. For example, five scale
                // values plus the irrelevant column give GetFactorX(120).
                lSizeSum = Scaler.GetFactorX(lTotalNumOfRadios * 20);

                //--- Expand panel to hold all radio buttons ---
                if (lMaxWidth < lSizeSum - ANSWER_PANEL_X)
                {
                    lMaxWidth = lSizeSum;
                }

                //--- Calculate the height of the additional bits of some question types ---
                if (this.mLogicQuestion.ShowScaleNums)
                {
                    lScaleNumsHeight = Scaler.GetFactorY(13);
                }

                if (mHasHighLow == true)
                {
                    //--- Set label dimensions ---
                    int lW = MaxWidth > lSizeSum ? lSizeSum : MaxWidth;

                    if (RTL)
                    {
                        // In right-to-left mode the high label takes the left half and the low
                        // label the right half. In left-to-right mode the low label is at the left
                        // and the high label starts near the middle.
                        mLblHigh.Left = MaxWidth -lW + Scaler.GetFactorX(5);
                        mLblLow.Left  = MaxWidth -(lW/2) + Scaler.GetFactorX(21);

                        mLblHigh.TextAlign = ContentAlignment.TopRight;
                        mLblLow.TextAlign = ContentAlignment.TopRight;

                    }
                    else
                    {
                        mLblLow.Left  = 5;
                        mLblHigh.Left = (lW/2) +Scaler.GetFactorX(16);
                    }

                    // A height of 0 in Minimum and MaximumSize, together with AutoSize, keeps the
                    // width fixed while letting the text wrap and the height grow.
                    mLblLow.MinimumSize = mLblLow.MaximumSize = new Size((lW/2) - Scaler.GetFactorX(15), 0);
                    mLblHigh.MinimumSize = mLblHigh.MaximumSize = new Size((lW/2) - Scaler.GetFactorX(16) +5 , 0);
                    mLblLow.AutoSize = true;
                    mLblHigh.AutoSize = true;

                    // Panels start 5 scaled units below the taller end label. AutoSize is set
                    // first so that Bottom reflects the wrapped text.
                    lTopMost = MaxBottomLabels() + Scaler.GetFactorY(5);
                }
                else
                {
                    lTopMost = TOP_PADDING;
                }

                for (int topicPanelIdx = 0; topicPanelIdx < this.mTopicPanels.Length; topicPanelIdx++)
                {
                    if (!this.InvisibleTopicIndices.Contains(this.Topics[topicPanelIdx].Index))
                    {
                        lSubLabelsHeight = 0;
                        //--- Arrange the Topic Label ---
                        if (this.mTopicLabels[topicPanelIdx] != null)
                        {
                            mTopicLabels[topicPanelIdx].MinimumSize = mTopicLabels[topicPanelIdx].MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(8), 0);
                            mTopicLabels[topicPanelIdx].AutoSize = true;
                            // The radios are placed at this y, just under the topic label, or at 0
                            // when the topic has no label.
                            lSubLabelsHeight = mTopicLabels[topicPanelIdx].Bottom;

                            if (RTL)
                            {
                                // In right-to-left mode the label is pushed against the right edge
                                // of the possibly widened row.
                                mTopicLabels[topicPanelIdx].Left = lMaxWidth - mTopicLabels[topicPanelIdx].Width;
                            }

                        }

                        //--- Position and size the topic panel ---
                        mTopicPanels[topicPanelIdx].Top = lTopMost;
                        // A NotSelectable panel is only as tall as its label. Other panels add 20
                        // scaled units for the radios, plus 13 more when scale numbers are shown.
                        if (this.Topics[topicPanelIdx].NotSelectable)
                        {
                            this.mTopicPanels[topicPanelIdx].Size = new Size(MaxWidth, lSubLabelsHeight);
                        }
                        else
                        {
                            this.mTopicPanels[topicPanelIdx].Size = new Size(MaxWidth, 
                                lSubLabelsHeight +
                                Scaler.GetFactorY(20) +
                                lScaleNumsHeight);
                        }

                        //--- Scroll Bars ---
                        if (lMaxWidth > MaxWidth)
                        {
                            mTopicPanels[topicPanelIdx].AutoScroll = true;
                        }
                        else
                        {
                            mTopicPanels[topicPanelIdx].AutoScroll = false;
                        }

                        //--- Position and size the radio list ---
                        if (!this.Topics[topicPanelIdx].NotSelectable)
                        {
                            WrappingRadioButton lWrappingRB;
                            int lLblNumMargin;
                            for (int itemIdx = lRangeMin; itemIdx <= lRangeMax; itemIdx ++)
                            {
                                lWrappingRB = this.mRadioArrays[topicPanelIdx][itemIdx-lRangeMin];
                                // With unscaled factors, slot 2 sits at x = 4 + 40 = 44 in
                                // left-to-right mode. In right-to-left mode with lMaxWidth 200 it
                                // sits at 200 - 20 - 40 = 140.
                                lLblNumMargin = ((itemIdx-lRangeMin)*WIDTH_OF_RADIO);

                                lWrappingRB.Location = new Point( (RTL ? lMaxWidth - WIDTH_OF_RADIO -lLblNumMargin : ANSWER_PANEL_X + lLblNumMargin), lSubLabelsHeight);
                                if (this.mLogicQuestion.ShowScaleNums)
                                {
                                    Label lLblNum = mNumLabelsArrays[topicPanelIdx][itemIdx-lRangeMin];
                                    // Each number sits one pixel below its radio, sharing the
                                    // radio's left edge.
                                    lLblNum.Location = new Point(lWrappingRB.Left, lWrappingRB.Bottom +1);
                                }

                            }
                            if (mLogicQuestion.IsIrrelevantCol)
                            {
                                lWrappingRB = this.mRadioArrays[topicPanelIdx][lNumOfRadios];
                                // For range 1..5 with unscaled factors the margin is 104, giving x
                                // = 108 in left-to-right mode; the last scale radio is at 84.
                                lLblNumMargin = ((lRangeMax +1 -lRangeMin) * WIDTH_OF_RADIO) + ANSWER_PANEL_X;
                                lWrappingRB.Location = new Point( (RTL ? lMaxWidth - WIDTH_OF_RADIO -lLblNumMargin : ANSWER_PANEL_X + lLblNumMargin), lSubLabelsHeight);
                            }
                        }

                        // lTopMost moves down by the panel height plus GAP. lBottommost is
                        // overwritten on each pass, so it ends at the last visible panel.
                        lTopMost += mTopicPanels[topicPanelIdx].Height + GAP;

                        //--- Track the bottom most point for scrolling purposes ---
                        lBottommost = mTopicPanels[topicPanelIdx].Bottom + GAP;
                    }
                }
            }
            return lBottommost;
        }

        /// <summary>
        /// Controls must exist before UpdateRender sets the end-label text and before the radios
        /// are checked. Relayout comes last so it sees every added control.
        /// </summary>
        public override void Render()
        {
            //--- Create Actual Controls ---
            InitRender();

            //--- Initialize Actual Controls ---
            UpdateRender();

            if(mHasHighLow)
            {
                this.AnswerPanel.Controls.Add(mLblLow);
                this.AnswerPanel.Controls.Add(mLblHigh);
            }

            for (int i=0; i < Topics.Count; i ++)
            {				
                Topic lTopic = Topics[i];
                if (!this.InvisibleTopicIndices.Contains(lTopic.Index))
                {
                    // NotSelectable topics have only null entries, which the rb != null test
                    // skips.
                    for (int j=0; j < this.mRadioArrays[i].Length; j ++)
                    {
                        WrappingRadioButton rb = this.mRadioArrays[i][j];
                        try
                        {
                            if (rb != null)
                            {
                                // The stored answer is indexed by Topic.Index, not by position i.
                                // If the array is too short, every radio for that topic stays
                                // unchecked.
                                if (lTopic.Index < CurrSubjectAnswer.ChoicesNums.Length)
                                {
                                    // A radio is checked when the stored value equals its Tag, so
                                    // flipped scales and the -1 irrelevant choice are restored to
                                    // the right radio.
                                    rb.Checked = (CurrSubjectAnswer.ChoicesNums[lTopic.Index] == (int) rb.Tag);
                                }
                                else
                                {
                                    rb.Checked = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {							
                            ex.ToString();	
                            rb.Checked = false;
                        }
                    }
                    AnswerPanel.Controls.Add(this.mTopicPanels[i]);
                }
            }

            //--- Resize and relocate the added controls ---
            DoRelayout(null);
        }

        /// <summary>
        /// Acts only once mRendered is set. It then rebuilds the whole answer from every topic
        /// rather than updating only the clicked one.
        /// </summary>
        private void answerChanged(object sender, EventArgs e)
        {
            if (this.mRendered)
            {
                this.ResetSubjectAnswer();
                // RangeMax + 1 is passed here; a value above RangeMax is what
                // SpecificWasAnsweredCorrectly treats as unanswered.
                this.CurrSubjectAnswer.InitChoicesNums(this.Topics.Count, (int) this.mLogicQuestion.RangeMax +1, this.GetTopicsOrder());
                this.CurrSubjectAnswer.TopicScaleID = this.LogicQuestion.TopicScaleID;

                Control[] lControls;
                for (int i=0; i < this.Topics.Count; i ++)
                {
                    lControls = this.mRadioArrays[i];
                    if (lControls != null)
                    {
                        for (int j=0; j < lControls.Length; j ++)
                        {
                            WrappingRadioButton lWrappedRB = lControls[j] as WrappingRadioButton;
                            if (lWrappedRB != null && lWrappedRB.Checked)
                            {
                                // The first checked radio per topic wins, and its Tag is stored
                                // under the topic's Index.
                                this.CurrSubjectAnswer.SetChoiceNum(this.Topics[i].Index, (int) lWrappedRB.Tag);
                                break;
                            }
                        }
                    }
                }
                // Any change clears the previous validation message.
                this.ErrorMsg = string.Empty;
            }
        }

        protected override void UpdateErrorMsgNew()
        {
            // The message is set only when the answer fails; otherwise any current message is left
            // unchanged.
            if (!this.WasAnsweredCorrectly)
            {
                this.ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgRateTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // The answer array must hold exactly one entry per topic before anything else
                // counts as answered.
                bool lAllAnswered = this.CurrSubjectAnswer.ChoicesNums.Length == this.Topics.Count;
                int index = 0;
                foreach (int lChoiceNum in this.CurrSubjectAnswer.ChoicesNums)
                {
                    // A value above RangeMax marks the answer as incomplete unless its index is
                    // invisible or unselectable. For example, with range 1..5 and ChoicesNums {3,
                    // 6, -1}, a visible selectable topic 1 makes the result false.
                    if (((lChoiceNum > (int) this.mLogicQuestion.RangeMax) && (this.InvisibleTopicIndices.IndexOf(index) == -1)) && (Array.IndexOf<int>(this.UnselecableTopicIndices, index, 0, this.UnselecableTopicIndices.Length) == -1))
                    {
                        lAllAnswered = false;
                    }
                    index++;
                }
                // The question still passes when it has no answer topics or when AllowNull is set.
                return ((this.IsQuestionWithNoAnswersTopics || lAllAnswered) || this.LogicQuestion.AllowNull);
            }
        }

         #region for high and low labels

        public override void UpdateRender()
        {
            if (this.mHasHighLow == true)
            {				
                // Flipped tags put RangeMax in the leftmost slot, so the texts are swapped to keep
                // each end label beside its values.
                if (this.mLogicQuestion.FlipScale)
                {
                    mLblLow.Text  = mLogicQuestion.TranslatedUpperText;
                    mLblHigh.Text = mLogicQuestion.TranslatedLowerText;
                }
                else
                {
                    mLblLow.Text  = mLogicQuestion.TranslatedLowerText;
                    mLblHigh.Text = mLogicQuestion.TranslatedUpperText;
                }
            }						
        }

        /// <summary>
        /// Returns the Bottom of the taller end label; when the heights are equal, the low label's
        /// Bottom is used.
        /// </summary>
        private int MaxBottomLabels()
        {
            int n = this.mLblLow.Bottom;

            if (mLblLow.Height < mLblHigh.Height)
            {
                n = mLblHigh.Bottom;
            }

            return n;
        }
        #endregion
    }
}
