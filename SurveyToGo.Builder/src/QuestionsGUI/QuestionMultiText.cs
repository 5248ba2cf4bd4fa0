/*
 * Shows one free-text box per visible topic of a question and stores each box's text as that
 * topic's string answer. Render calls InitRender to build a panel for each visible topic, holding
 * an optional topic label and, for selectable topics, a text box. Render then loads the saved
 * strings into the boxes and adds the panels, and ReArrangeControls stacks the panels vertically
 * with each box beside or under its label. Every text change rebuilds the whole string answer from
 * all boxes. The three control arrays share positions with Topics and are cleared in
 * DetachSpecific.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using System.Drawing;
using SurveyToGo.Logic;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;


namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionMultiText : PocketQuestion
    {
        /// <summary>
        /// Vertical gap in pixels added after each topic panel when stacking; it is used as is,
        /// without going through Scaler.
        /// </summary>
        private const int kTopicDiff = 2;

        /// <summary>
        /// Indexed by position in Topics; a slot stays null for a hidden topic and for a topic
        /// marked NotSelectable.
        /// </summary>
        private TextBox[] mTextBoxes;

        /// <summary>
        /// Null for hidden topics, so every loop checks InvisibleTopicIndices before touching a
        /// slot.
        /// </summary>
        private DisposablePanel[] mTopicPanels;

        /// <summary>
        /// Null where the topic is hidden or its label is not shown; layout then takes the label
        /// bottom as 0.
        /// </summary>
        private Label[] mTopicLabels;

        public QuestionMultiText(Question inBaseQues)
            : base(inBaseQues)
        {
            // SetSIP(true) is called here and again in Enter when the first box takes the caret.
            SetSIP(true);
        }

        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            // Only InitRender fills these arrays again, so they are valid from a Render until the
            // next detach.
            mTextBoxes = null;
            mTopicPanels = null;
            mTopicLabels = null;
        }

        #region Implementation of PocketQuestion
        
        public override void Render()
        {
            // InitRender must run first: it allocates the arrays and creates the controls this
            // loop fills and adds.
            InitRender();
            for (int i = 0; i < Topics.Count; i++)
            {
                var aTopic = Topics[i];
                if (InvisibleTopicIndices.Contains(aTopic.Index))
                {
                    continue;
                }

                // Saved strings are read by topic Index, not by position; with a StringChoices of
                // length 3, a topic whose Index is 4 keeps an empty box, and a negative Index is
                // skipped too.
                if ((mTextBoxes[i] != null) && (aTopic.Index >= 0) && (aTopic.Index < CurrSubjectAnswer.StringChoices.Length))
                    mTextBoxes[i].Text = CurrSubjectAnswer.StringChoices[aTopic.Index];

                AnswerPanel.Controls.Add(mTopicPanels[i]);
            }
            // Panels are added unpositioned; their Top, Width and Height are set only in
            // ReArrangeControls.
            DoRelayout(null);
        }

        
        private void InitRender()
        {
            // The base rendering runs before the arrays are sized to Topics.Count, so array
            // positions line up with Topics.
            base.Render();
            int aSize = Topics.Count;
            bool altRowColors = mLogicQuestion.AltRowColors;
            mTextBoxes = new TextBox[aSize];
            mTopicPanels = new DisposablePanel[aSize];
            mTopicLabels = new Label[aSize];
            // Counts only visible topics so shading alternates over what is shown: with topics 0–3
            // and topic 1 hidden, topics 0, 2 and 3 get row indices 0, 1 and 2, and only topic 2
            // turns gray.
            int altRowIndex = -1;
            for (int i = 0; i < Topics.Count; i++)
            {
                var aTopic = Topics[i];
                if (InvisibleTopicIndices.Contains(aTopic.Index))
                    continue;

                mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                altRowIndex++;
                if (altRowIndex % 2 == 1)
                {
                    if (altRowColors)
                        mTopicPanels[i].BackColor = Color.LightGray;
                }

                Label aTopicLabel = null;
                if (aTopic.EffectiveShowTopicLabel)
                {
                    aTopicLabel = Collector.Create(new Label());
                    // Without this, an '&' in the topic text would be taken as a mnemonic prefix
                    // and hidden.
                    aTopicLabel.UseMnemonic = false;
                    aTopicLabel.Text = aTopic.FinalText;
                    UIHelper.SetTextPropsPDA(aTopic, aTopicLabel);
                    aTopicLabel.Location = new Point(4, 0);
                    aTopicLabel.Parent = mTopicPanels[i];
                    mTopicLabels[i] = aTopicLabel;
                }

                // A NotSelectable topic gets no box, so its string slot is never written and stays
                // empty.
                if (!aTopic.NotSelectable)
                {
                    TextBox aTextBox = Collector.Create(new TextBox());

                    aTextBox.BorderStyle = BorderStyle.FixedSingle;
                    aTextBox.TextChanged += answerChanged;
                    aTextBox.KeyPress += mTextBox_KeyPress;
                    aTextBox.GotFocus += mTextBox_GotFocus;
                    aTextBox.Left = 5;
                    aTextBox.Font = AnswerFont;
                    aTextBox.AcceptsReturn = true;
                    aTextBox.Parent = mTopicPanels[i];
                    // A single-line box keeps its default height scaled; a multiline box instead
                    // gets a fixed 80 scaled by the Y factor and a vertical scroll bar.
                    aTextBox.Height = Scaler.GetFactorY(aTextBox.Height);
                    if (!mLogicQuestion.SingleLineTextBox)
                    {
                        aTextBox.Multiline = true;
                        aTextBox.Height = Scaler.GetFactorY(80);
                        aTextBox.ScrollBars = ScrollBars.Vertical;
                    }

                    if (mLogicQuestion.ShowAsPassword)
                    {
                        // Only the display is masked; answerChanged stores the typed text.
                        aTextBox.PasswordChar = '*';
                    }
                    mTextBoxes[i] = aTextBox;
                }
            }
        }
        
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }
        
        private int ReArrangeControls()
        {
            //start from 2 because we don't want labels to be overlapping (sometimes)
            int height = -1;
            // t is the top of the next panel and grows by each panel's height plus kTopicDiff.
            int t = 2;

            // A TopicPercentage of zero or less falls back to 60 percent.
            float aPercentage = (base.LogicQuestion.TopicPercentage > 0) ? base.LogicQuestion.TopicPercentage : 60f;
            int aTopicWidth = MaxWidth;
            int aTextWidth = MaxWidth;
            int aLabelRight = 0;

            if (base.LogicQuestion.TopicInline)
            {
                // Example: with MaxWidth 300 and 60 percent, the topic column is 180, the text
                // column 120, and aLabelRight 179, which only serves as the box's left base when a
                // topic has no label.
                aTopicWidth = (int)(MaxWidth * (aPercentage / 100f));
                aTextWidth = MaxWidth - aTopicWidth;
                aLabelRight = MaxWidth - aTextWidth - 1;
            }

            if (mTopicPanels != null)
            {
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    if (InvisibleTopicIndices.Contains(Topics[i].Index))
                        continue;

                    if (mTopicLabels[i] != null)
                    {
                        // Equal minimum and maximum widths with height 0 make the auto-sized label
                        // wrap at a fixed width and grow only in height.
                        mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(aTopicWidth - Scaler.GetFactorX(5), 0);
                        mTopicLabels[i].AutoSize = true;
                    }

                    int xStarts = 0;
                    // The label's bottom is the top of a box stacked under it, or 0 when there is
                    // no label.
                    int xAnwerHeigth = (mTopicLabels[i] == null) ? 0 : mTopicLabels[i].Bottom;
                    int xRight = (mTopicLabels[i] == null) ? aLabelRight : mTopicLabels[i].Right;

                    if (Topics[i].NotSelectable == true)
                    {
                        xStarts = xAnwerHeigth + Scaler.GetFactorX(5);
                    }
                    else
                    {
                        mTextBoxes[i].Width = aTextWidth - Scaler.GetFactorX(8);
                        if (base.LogicQuestion.TopicInline)
                        {
                            mTextBoxes[i].Top = 0;
                            // Inline, the box sits on the label's row, 5 scaled pixels right of
                            // the label's right edge.
                            mTextBoxes[i].Left = xRight + Scaler.GetFactorX(5);
                        }
                        else
                        {
                            mTextBoxes[i].Top = xAnwerHeigth;
                        }
                        xStarts = ControlUtil.GetMaxBottom(mTopicLabels[i], mTextBoxes[i]) + Scaler.GetFactorX(5);
                    }

                    mTopicPanels[i].Top = t;
                    mTopicPanels[i].Width = MaxWidth;
                    mTopicPanels[i].Height = xStarts;

                    // Example: panels 40 and 30 high get tops 2 and 44, and the method returns 76;
                    // it returns -1 when no topic is visible.
                    t += mTopicPanels[i].Height + kTopicDiff;
                    height = mTopicPanels[i].Bottom + kTopicDiff;
                }
            }
            return height;
        }
        
        private void answerChanged(object sender, EventArgs e)
        {
            // Text changes before mRendered is set leave the answer untouched.
            if (!mRendered) return;
            // The answer is rebuilt on every change: reset, fresh empty slots for all topics, then
            // each existing box's text is written under its topic Index, so hidden and
            // NotSelectable topics stay empty.
            ResetSubjectAnswer();
            base.CurrSubjectAnswer.InitStringChoices(Topics.Count, String.Empty, GetTopicsOrder());
            base.CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
            for (int i = 0; i < Topics.Count; i++)
            {
                TextBox aTextBox = mTextBoxes[i];
                if (aTextBox != null)
                    base.CurrSubjectAnswer.SetStringChoice(Topics[i].Index, aTextBox.Text.Substring(0, aTextBox.Text.Length));
            }
            ErrorMsg = string.Empty;
        }
        #endregion

        private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox aSender = sender as TextBox;
            string aExclude = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";
            // Once the text holds FreeTextLimit characters, letters, digits, punctuation and
            // whitespace are swallowed, while control characters still pass: with a limit of 10
            // and 10 characters typed, 'a' is dropped but Backspace still deletes.
            if ((mLogicQuestion.LimitFreeText) && (aSender.Text.Length >= mLogicQuestion.FreeTextLimit))
            {
                if (char.IsPunctuation(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (aExclude.IndexOf(e.KeyChar) != -1)
                    e.Handled = true;
            }
        }

        private void mTextBox_GotFocus(object sender, EventArgs e)
        {
        } 
        
        protected override void UpdateErrorMsgNew()
        {
            // The message is set only when the answer is invalid; answerChanged clears it on the
            // next change.
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgAnswerTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // The slot count must equal the topic count, and each slot i that is neither
                // hidden nor unselectable must be nonempty and, when the limit is on, no longer
                // than FreeTextLimit.
                bool aResult = CurrSubjectAnswer.StringChoices.Length == Topics.Count;
                for (int i = 0; i < CurrSubjectAnswer.StringChoices.Length; i++)
                    {
                        if (InvisibleTopicIndices.IndexOf(i) == -1 && Array.IndexOf<int>(UnselecableTopicIndices, i) == -1)
                        if (string.IsNullOrEmpty(CurrSubjectAnswer.StringChoices[i]) || ((mLogicQuestion.LimitFreeText && CurrSubjectAnswer.StringChoices[i].Length > mLogicQuestion.FreeTextLimit)))
                            aResult = false;
                }
                
                return aResult;
            }
        }
        public override void Enter(bool inFromRender)
        {
            // Only the first existing box is handled: the caret goes after its text, and focus
            // moves there only when Enter is not called from rendering.
            for (int i = 0; i < Topics.Count; i++)
            {
                TextBox aTextBox = mTextBoxes[i];
                if (mRendered && aTextBox != null)
                {
                    if (!inFromRender)
                    {
                        aTextBox.Focus();
                    }
                    aTextBox.Select(aTextBox.Text.Length, aTextBox.Text.Length);
                    SetSIP(true);
                    break;
                }
            }
        }
    }
}
