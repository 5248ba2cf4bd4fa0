/*
 * Renders a matrix question as a grid with one panel per visible topic row. Each row holds a radio
 * button for every value in the question's range, optional number labels beneath them and an
 * optional "not relevant" radio, and optional low/high end labels sit above the grid. Render calls
 * InitRender to build the controls into arrays indexed by topic position, then UpdateRender to set
 * the end texts, then checks radios from the stored answer and adds everything to AnswerPanel
 * before relayout. The ReArrangeAnswerPanel override positions the controls through
 * ReArrangeControls. Each radio click rebuilds the whole answer from the checked radios, and
 * SpecificWasAnsweredCorrectly scans the stored choices for visible, selectable rows still unset.
 */
using System;
using System.IO;

using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.QuestionsGUI;

namespace SurveyToGo.PCQuestionsGUI
{
    public sealed class QuestionMatrix : PocketQuestion
    {
        /// <summary>
        /// Outer index is the topic's position in Topics; inner slots hold scale value minus
        /// RangeMin, with the "not relevant" radio last. Outer entries are null for hidden topics,
        /// and inner entries are null for non-selectable topics.
        /// </summary>
        private System.Windows.Forms.RadioButton[][] mRadioArrays;
        /// <summary>
        /// Allocated only when ShowScaleNums is set and shaped like mRadioArrays, but no label is
        /// made for the "not relevant" column, so that slot stays null.
        /// </summary>
        private System.Windows.Forms.Label[][] mNumLabelsArrays;
        private DisposablePanel[] mTopicPanels;
        /// <summary>
        /// Null where the topic is hidden or its label is switched off; ReArrangeControls tests
        /// each entry before sizing it.
        /// </summary>
        private System.Windows.Forms.Label[] mTopicLabels;
        private System.Windows.Forms.Label mLblLow;
        private System.Windows.Forms.Label mLblHigh;
        /// <summary>
        /// Every use of mLblLow and mLblHigh is guarded by this flag, so those labels stay null
        /// when it is false.
        /// </summary>
        private bool mHasHighLow = true;

        /// <summary>
        /// Trim is called on both translated texts before the emptiness test, so both must be
        /// non-null here.
        /// </summary>
        public QuestionMatrix(Question inBaseQues)
            : base(inBaseQues)
        {
            // End labels are created only when at least one translated end text is non-blank.
            mHasHighLow =
                !String.IsNullOrEmpty(mLogicQuestion.TranslatedUpperText.Trim()) ||
                !String.IsNullOrEmpty(mLogicQuestion.TranslatedLowerText.Trim());
        }

        /// <summary>
        /// ReArrangeControls tests mTopicPanels for null and returns -1 after this, so layout is a
        /// no-op until InitRender builds the arrays again.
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

        /// <summary>
        /// Builds and sizes the controls only; it checks no radios and adds nothing to AnswerPanel,
        /// which Render does afterwards.
        /// </summary>
        public void InitRender()
        {
            base.Render();

            #region init arrays and panels for topics
            int topCount = Topics.Count;

            mRadioArrays = new System.Windows.Forms.RadioButton[topCount][];
            mTopicPanels = new DisposablePanel[topCount];
            mTopicLabels = new System.Windows.Forms.Label[topCount];
            if (mLogicQuestion.ShowScaleNums) { mNumLabelsArrays = new System.Windows.Forms.Label[Topics.Count][]; }
            #endregion

            #region for high/low texts
            if (mHasHighLow)
            {
                mLblLow = new System.Windows.Forms.Label();
                mLblHigh = new System.Windows.Forms.Label();

                if (RTL) // RtoL language
                {
                    mLblHigh.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    mLblLow.RightToLeft = System.Windows.Forms.RightToLeft.No;
                }
            }
            #endregion

            // Radio and number-label sizes scale with the topic font factor, e.g. a factor of 1.5
            // gives 24-unit radios and 27-unit labels.
            int radioSize = (int)(16.0F * SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.FontFactor);
            System.Drawing.Rectangle radioSizeRect = new System.Drawing.Rectangle(0, 0, radioSize, radioSize);
            int lblSize = (int)(18.0F * SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.FontFactor);
            System.Drawing.Rectangle lblSizeRect = SurveyToGo.ControlLib.Pocket.Scaler.CreateRectangle(0, 0, lblSize, lblSize);

            #region pre-set variables to increase lookup speed
            bool altRowClrs = mLogicQuestion.AltRowColors;

            // The casts truncate the range bounds, so all column arithmetic below is in whole
            // values.
            int max = (int)mLogicQuestion.RangeMax;
            int min = (int)mLogicQuestion.RangeMin;

            // iresp is the count of scale columns and also the slot of the "not relevant" radio,
            // e.g. min 1, max 5 gives 5.
            int iresp = max - min + 1;
            // Columns per row: one per scale value plus an optional "not relevant" column, e.g.
            // min 1, max 5 with the column gives 6.
            int next = max - min + 1 + (mLogicQuestion.IsIrrelevantCol ? 1 : 0);
            #endregion

            #region Format style
            if (mHasHighLow)
            {
                mLblLow.UseMnemonic = false;
                mLblHigh.UseMnemonic = false;

                mLblHigh.Font = TopicFont;
                mLblLow.Font = TopicFont;

                // Only the low label's alignment is set here; in right-to-left layout
                // ReArrangeControls sets both labels to TopRight.
                mLblLow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            }
            #endregion

            #region build topics and response radios with question data
            Topic topic;

            // Starting at -1 makes the first visible row 0 and unshaded, and the second visible
            // row gets LightGray when AltRowColors is on.
            int altIdx = -1;
            for (int i = 0; i < Topics.Count; i++)
            {
                topic = Topics[i];

                // Hidden topics keep null entries in every array, so later loops must test
                // InvisibleTopicIndices or null before indexing.
                if (!InvisibleTopicIndices.Contains(topic.Index))
                {
                    mRadioArrays[i] = new System.Windows.Forms.RadioButton[next];
                    if (mLogicQuestion.ShowScaleNums) { mNumLabelsArrays[i] = new System.Windows.Forms.Label[next]; }

                    mTopicPanels[i] = (DisposablePanel)ControlLib.Pocket.Collector.Create(new DisposablePanel());
                    // altIdx counts only visible rows, so shading alternates on what is shown
                    // rather than on topic index.
                    altIdx++;
                    if (altIdx % 2 == 1)
                    {
                        if (altRowClrs) { mTopicPanels[i].BackColor = System.Drawing.Color.LightGray; }
                    }

                    System.Windows.Forms.Label label = null;
                    if (topic.EffectiveShowTopicLabel)
                    {
                        label = ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());
                        label.UseMnemonic = false;

                        label.Text = topic.FinalText;
                        SurveyToGo.Pocket.UIHelper.SetTextPropsPC(ObneVan.PCProps, topic, label);

                        // AutoSize lets the label take its natural height; ReArrangeControls later
                        // caps its width so long topic text wraps.
                        label.AutoSize = true;
                        label.Location = new System.Drawing.Point(4, 0);
                        label.Parent = mTopicPanels[i];
                        mTopicLabels[i] = label;
                    }

                    // Non-selectable topics get a row array of nulls and no radios; only their
                    // label is shown.
                    if (!topic.NotSelectable)
                    {
                        for (int j = min; j <= max; j++)
                        {
                            #region Radio Button
                            System.Windows.Forms.RadioButton radio = new System.Windows.Forms.RadioButton();

                            // With FlipScale the stored value mirrors across the range, e.g. min
                            // 1, max 5 puts 5 in the first column and 1 in the last.
                            radio.Tag = mLogicQuestion.FlipScale ? max - j + min : j;
                            radio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                            radio.Bounds = radioSizeRect;
                            // All radios of a row share the row panel as parent, so WinForms keeps
                            // them mutually exclusive within that row; Click then triggers a full
                            // answer rebuild.
                            radio.Click += new EventHandler(answerChanged);
                            radio.Parent = mTopicPanels[i];

                            radio.Font = TopicFont;

                            // Slot j - min keeps scale columns zero-based; the "not relevant"
                            // radio takes the slot after them at index iresp.
                            mRadioArrays[i][j - min] = radio;
                            #endregion

                            #region add labels with numbers bellow each radio button
                            if (mLogicQuestion.ShowScaleNums)
                            {
                                System.Windows.Forms.Label lblNum = ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());

                                // The number shows the stored value, so under FlipScale the labels
                                // read 5 4 3 2 1 across a 1 to 5 range.
                                lblNum.Text = radio.Tag.ToString();
                                // Equal minimum and maximum sizes pin the label to the computed
                                // square so text length cannot resize it.
                                lblNum.MinimumSize = lblNum.MaximumSize = new System.Drawing.Size(lblSizeRect.Width, lblSizeRect.Height);
                                lblNum.Bounds = lblSizeRect;
                                lblNum.Font = TopicFont;

                                lblNum.Parent = mTopicPanels[i];

                                mNumLabelsArrays[i][j - min] = lblNum;
                            }
                            #endregion
                        }

                        //Add IrrelevantCol
                        if (mLogicQuestion.IsIrrelevantCol)
                        {
                            System.Windows.Forms.RadioButton radio = ControlLib.Pocket.Collector.Create(new System.Windows.Forms.RadioButton());
                            // -1 marks the "not relevant" answer, outside any scale value.
                            radio.Tag = -1;
                            radio.BackColor = System.Drawing.Color.Red;
                            radio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                            radio.Bounds = radioSizeRect;
                            radio.Click += new EventHandler(answerChanged);
                            radio.Parent = mTopicPanels[i];

                            // No number label is created for this column, so mNumLabelsArrays
                            // keeps null in this slot.
                            mRadioArrays[i][iresp] = radio;
                        }
                    }

                    // Only Left is fixed here; Top, Size and AutoScroll are set in
                    // ReArrangeControls.
                    mTopicPanels[i].Left = 5;
                }
            }
            #endregion
        }

        /// <summary>
        /// The order matters: InitRender creates the labels that UpdateRender fills, and both must
        /// run before the controls are added to AnswerPanel.
        /// </summary>
        public override void Render()
        {
            InitRender();
            UpdateRender();

            #region Add for high/low texts
            if (mHasHighLow)
            {
                this.AnswerPanel.Controls.Add(mLblLow);
                this.AnswerPanel.Controls.Add(mLblHigh);
            }
            #endregion

            #region join controls with panels
            Topic topic;
            for (int i = 0; i < Topics.Count; i++)
            {
                topic = Topics[i];
                if (!InvisibleTopicIndices.Contains(topic.Index))
                {
                    // mRadioArrays[i] is non-null here because InitRender allocated it under the
                    // same visibility test; only its inner entries can be null.
                    for (int j = 0; j < mRadioArrays[i].Length; j++)
                    {
                        System.Windows.Forms.RadioButton radio = mRadioArrays[i][j];
                        try
                        {
                            // Example: a stored choice 3 checks the radio tagged 3, which under
                            // FlipScale on 1 to 5 is the third column; a stored 6 (unset with
                            // RangeMax 5) matches no radio.
                            if (radio != null)
                            {
                                // ChoicesNums may be shorter than the topic list; missing entries
                                // leave the radio unchecked.
                                if (topic.Index < CurrSubjectAnswer.ChoicesNums.Length) { radio.Checked = (CurrSubjectAnswer.ChoicesNums[topic.Index] == (int)radio.Tag); }
                                else { radio.Checked = false; }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                            radio.Checked = false;
                        }
                    }

                    //Add panels
                    this.AnswerPanel.Controls.Add(mTopicPanels[i]);
                }
            }
            #endregion

            // Layout runs after all panels are added so sizes are measured with the controls
            // parented.
            DoRelayout(null);
        }

        /// <summary>
        /// The result is the bottom of the last visible row plus spacing, or -1 when there are no
        /// panels or no visible rows.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        #region Event handlers
        /// <summary>
        /// Sizes the end labels to halves of the grid width, stacks the rows beneath them and lays
        /// out each row's radios on a fixed column pitch, mirrored from the right edge in
        /// right-to-left layout.
        /// </summary>
        private int ReArrangeControls()
        {
            int max;
            int min;

            int newBottom = -1;

            // numSize is the column pitch and is larger than radioSize, so adjacent radios keep a
            // gap; e.g. at factor 1 the pitch is 20 and the radio 16.
            int numSize = (int)(20.0F * SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.FontFactor);
            int radioSize = (int)(16.0F * SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.FontFactor);

            int compRequiredWidth = MaxWidth;
            max = (int)mLogicQuestion.RangeMax;
            min = (int)mLogicQuestion.RangeMin;

            // 12 is where the first row starts when there are no end labels.
            int lblLowHighPos = 12;
            if (mTopicPanels != null)
            {
                #region Calculate maximum coll width
                // Width needed is one numSize cell per column; the grid widens only when it
                // exceeds MaxWidth by more than the 4-unit margin.
                int numOfResponseColumns = (max - min + 1 + (mLogicQuestion.IsIrrelevantCol ? 1 : 0));
                // Example: min 1, max 5 plus the "not relevant" column gives 6 columns, 120 units
                // before GetFactorX scaling.
                int neededWidth = SurveyToGo.ControlLib.Pocket.Scaler.GetFactorX(numOfResponseColumns * numSize);
                // compRequiredWidth never drops below MaxWidth; e.g. with a needed width of 120
                // and a scaled margin of 4, a MaxWidth of 100 widens to 120 while 118 stays 118.
                if (compRequiredWidth < (neededWidth - SurveyToGo.ControlLib.Pocket.Scaler.GetFactorX(4))) { compRequiredWidth = neededWidth; }
                #endregion

                #region If high/low texts exist
                if (mHasHighLow)
                {
                    // The labels split the smaller of MaxWidth and the grid width; e.g. 120 gives
                    // the low label 120 / 2 - 16 = 44 units and the high label 49.
                    int fixedWidth = MaxWidth > neededWidth ? neededWidth : MaxWidth;

                    //Depending on rtl/ltr, labels should be placed in their respective positions
                    if (RTL) //RtoL language
                    {
                        // In right-to-left layout the high text goes to the left half and the low
                        // text to the right; e.g. MaxWidth 200 and fixedWidth 120 put the high
                        // label at 85 and the low label at 161.
                        mLblHigh.Left = MaxWidth - fixedWidth + 5;
                        mLblLow.Left = MaxWidth - (fixedWidth / 2) + radioSize + 5;

                        mLblHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
                        mLblLow.TextAlign = System.Drawing.ContentAlignment.TopRight;
                    }
                    else
                    {
                        // Example: fixedWidth 120 puts the low label at 5 and the high label at
                        // 76.
                        mLblLow.Left = 5;
                        mLblHigh.Left = (fixedWidth / 2) + 16;
                    }

                    // A zero height in MaximumSize leaves height unconstrained, so with AutoSize
                    // the labels keep this fixed width and wrap their text downward.
                    mLblLow.MinimumSize = mLblLow.MaximumSize = new System.Drawing.Size(fixedWidth / 2 - radioSize, 0);
                    mLblHigh.MinimumSize = mLblHigh.MaximumSize = new System.Drawing.Size(fixedWidth / 2 - radioSize + 5, 0);
                    mLblLow.AutoSize = true;
                    mLblHigh.AutoSize = true;

                    // Topic rows start below the taller of the two end labels.
                    lblLowHighPos = MaxBottomLabels() + 5;
                }
                #endregion

                #region position of controls
                int topPanelTextSize;

                // currScroll holds the horizontal offset of the current column from the row's
                // start edge.
                int currScroll = 0;

                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    if (!InvisibleTopicIndices.Contains(Topics[i].Index))
                    {
                        topPanelTextSize = 0;

                        if (mTopicLabels[i] != null)
                        {
                            // Capping the width at MaxWidth - 8 makes long topic text wrap, and
                            // the label's resulting Bottom becomes the radio row's top.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new System.Drawing.Size(MaxWidth - 8, 0);
                            mTopicLabels[i].AutoSize = true;

                            topPanelTextSize = mTopicLabels[i].Bottom;

                            // In right-to-left layout labels align to the computed width so they
                            // line up with the mirrored radios.
                            if (RTL) { mTopicLabels[i].Left = compRequiredWidth - mTopicLabels[i].Width; } //RtoL
                        }

                        mTopicPanels[i].Top = lblLowHighPos;

                        // Example: at factor 1, with a label bottom of 15 and ShowScaleNums on, a
                        // selectable row is 15 + 20 + 13 = 48 tall; a non-selectable row is 15.
                        if (Topics[i].NotSelectable) { mTopicPanels[i].Size = new System.Drawing.Size(MaxWidth, topPanelTextSize); }
                        else { mTopicPanels[i].Size = new System.Drawing.Size(MaxWidth, topPanelTextSize + numSize + (mLogicQuestion.ShowScaleNums ? (int)(13.0F * SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.FontFactor) : 0)); }

                        // When the grid is wider than MaxWidth, the panel gets scroll bars instead
                        // of clipping the right-hand columns.
                        if (compRequiredWidth > MaxWidth) { mTopicPanels[i].AutoScroll = true; }
                        else { mTopicPanels[i].AutoScroll = false; }

                        #region set bounds for radios and num labels
                        for (int j = min; j <= max; j++)
                        {
                            System.Windows.Forms.RadioButton radio = mRadioArrays[i][j - min];
                            if (radio != null)
                            {
                                currScroll = (j - min) * numSize;
                                // Example: min 1, pitch 20 and compRequiredWidth 200 place value 3
                                // at x 44 left-to-right or x 140 right-to-left.
                                radio.Location = new System.Drawing.Point(RTL ? compRequiredWidth - numSize - currScroll : 4 + currScroll, topPanelTextSize);

                                if (mLogicQuestion.ShowScaleNums)
                                {
                                    // Non-null whenever the radio is, since both arrays are filled
                                    // under the same conditions when ShowScaleNums is set.
                                    System.Windows.Forms.Label num = mNumLabelsArrays[i][j - min];
                                    num.Location = new System.Drawing.Point(radio.Left, radio.Bottom + 1);
                                }
                            }
                        }

                        //Offset Irrelevant to the right
                        if (mLogicQuestion.IsIrrelevantCol)
                        {
                            // This slot equals iresp from InitRender, the one after the last scale
                            // column.
                            System.Windows.Forms.RadioButton radio = mRadioArrays[i][max - min + 1];
                            if (radio != null)
                            {
                                // The extra 4 separates the "not relevant" radio from the scale.
                                currScroll = ((max + 1 - min) * numSize) + 4;
                                // Example: 5 scale columns at pitch 20 give an offset of 104, so
                                // the radio sits at x 108 left-to-right.
                                radio.Location = new System.Drawing.Point(RTL ? compRequiredWidth - numSize - currScroll : 4 + currScroll, topPanelTextSize);
                            }
                        }
                        #endregion

                        // Each row stacks under the previous one with 5 units of spacing; the
                        // return value is the bottom of the last visible row, or -1 if none.
                        lblLowHighPos += mTopicPanels[i].Height + 5;
                        // Overwritten by each visible row, so only the last visible row's bottom
                        // is returned.
                        newBottom = mTopicPanels[i].Bottom + 5; //extra spacing of 5 to avoid overlap
                    }
                }
                #endregion
            }

            return newBottom; //returns total height of AnswerPanel plus padding
        }

        /// <summary>
        /// Ignored while mRendered is false; once it is true, any click discards the stored answer
        /// and rebuilds it.
        /// </summary>
        private void answerChanged(object sender, System.EventArgs e)
        {
            if (mRendered)
            {
                // The answer is rebuilt from all radios on every click, so each row's state is
                // read fresh rather than patched.
                ResetSubjectAnswer();
                // Choices are sized RangeMax + 1, so a value above RangeMax marks a row with no
                // choice yet.
                CurrSubjectAnswer.InitChoicesNums(Topics.Count, (int)mLogicQuestion.RangeMax + 1, GetTopicsOrder());
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;

                for (int i = 0; i < Topics.Count; i++)
                {
                    System.Windows.Forms.RadioButton[] rowRadio = mRadioArrays[i];
                    if (rowRadio != null)
                    {
                        // Only the first checked radio of a row is recorded; hidden and
                        // non-selectable rows are skipped and keep the unset marker.
                        for (int j = 0; j < rowRadio.Length; j++)
                        {
                            System.Windows.Forms.RadioButton currRadio = rowRadio[j];
                            if (currRadio != null)
                            {
                                if (currRadio.Checked)
                                {
                                    // Choices are keyed by topic.Index rather than position i,
                                    // matching the index Render reads back through ChoicesNums.
                                    CurrSubjectAnswer.SetChoiceNum(Topics[i].Index, ((int)currRadio.Tag));
                                    break;
                                }
                            }
                        }
                    }
                }
                // Any click clears the error message; it is recomputed later by UpdateErrorMsgNew.
                ErrorMsg = string.Empty;
            }
        }
        #endregion

        #region Sense answer/correctness
        protected override void UpdateErrorMsgNew()
        {
            // The message is only set, never cleared, here; a correct answer leaves ErrorMsg
            // unchanged.
            if (!WasAnsweredCorrectly) { ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgAnswerTopics); }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // A stored choice count that differs from Topics.Count is enough on its own to
                // mark the answer incomplete.
                bool requiredAnswerCountAnswered = CurrSubjectAnswer.ChoicesNums.Length == Topics.Count;
                int counter = 0;
                // counter is the index into ChoicesNums and is compared against
                // InvisibleTopicIndices and UnselecableTopicIndices. Example: RangeMax 5 and
                // choices [3, 6, 2] make the answer incomplete if topic 1 is visible and
                // selectable.
                foreach (int choice in CurrSubjectAnswer.ChoicesNums)
                {
                    // Only visible, selectable rows with no choice make the answer incomplete.
                    if (choice > (int)mLogicQuestion.RangeMax
                        && InvisibleTopicIndices.IndexOf(counter) == -1
                        && Array.IndexOf(UnselecableTopicIndices, counter) == -1
                        ) { requiredAnswerCountAnswered = false; }

                    counter++;
                }

                // Any one of the three conditions is enough, so AllowNull accepts even an entirely
                // unanswered matrix.
                return IsQuestionWithNoAnswersTopics || requiredAnswerCountAnswered || LogicQuestion.AllowNull;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Only the end-label texts change here, so InitRender must already have created the labels
        /// when mHasHighLow is true.
        /// </summary>
        public override void UpdateRender()
        {
            //Paying regard to high/low translations...
            if (mHasHighLow)
            {
                // With FlipScale the end labels swap to match the mirrored scale values.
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

        /// <summary>
        /// Returns the Bottom of the taller end label; when the heights are equal, mLblLow is used.
        /// </summary>
        private int MaxBottomLabels()
        {
            System.Windows.Forms.Label lbl = mLblLow;
            if (mLblLow.Height < mLblHigh.Height) { lbl = mLblHigh; }
            return lbl.Bottom;
        }
        #endregion
    }
}
