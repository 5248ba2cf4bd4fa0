/*
 * Builds a free-text question with one text box for each selectable topic, placed in one panel per
 * visible topic, and stores each box's text as that topic's string choice. Render calls InitRender
 * to create panels, optional labels and text boxes in arrays indexed by topic position, then
 * copies saved strings into the boxes, attaches the panels and requests a relayout that
 * ReArrangeControls carries out. Every TextChanged rebuilds the whole answer from all boxes,
 * KeyPress enforces the optional length limit, and SpecificWasAnsweredCorrectly requires non-empty
 * text within that limit for each shown, selectable topic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionMultiText : PocketQuestion
    {
        /// <summary>
        /// Unlike the gaps inside a panel, this value is not passed through Scaler.
        /// </summary>
        const int kTopicDiff = 2;   // px Vertical difference between topic-panel-bottom and next topic-panel-top
        /// <summary>
        /// All three arrays are indexed by position in Topics, not by Topic.Index; entries stay
        /// null for hidden topics, text boxes are also null for NotSelectable topics, and labels
        /// are null when a topic label is not shown.
        /// </summary>
        private TextBox[] mTextBoxes;
        private DisposablePanel[] mTopicPanels;
        private Label[] mTopicLabels;

        public QuestionMultiText(Question inBaseQues) : base(inBaseQues)
        {
            SetSIP(true);
        }

        /// <summary>
        /// Only the references are dropped here; handlers and layout read these arrays again only
        /// after InitRender has rebuilt them.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mTextBoxes = null;
            mTopicPanels = null;
            mTopicLabels = null;
        }

        public override void Render()
        {
            InitRender();
            for (int i = 0; i < Topics.Count; i++)
            {
                Topic currTopic = Topics[i];

                // Hide Topic if one of answers has necassery
                if (!this.InvisibleTopicIndices.Contains(currTopic.Index))
                {
                    // The saved string is looked up by Topic.Index, not by position, and the range
                    // check skips an index that StringChoices is too short to hold.
                    if (mTextBoxes[i] != null && currTopic.Index >= 0 && currTopic.Index < CurrSubjectAnswer.StringChoices.Length)
                    {
                        mTextBoxes[i].Text = CurrSubjectAnswer.StringChoices[currTopic.Index];
                    }

                    // Panels are attached only now, after their text has been set; hidden topics
                    // have no panel and are skipped.
                    this.AnswerPanel.Controls.Add(mTopicPanels[i]);
                }
            }
            DoRelayout(null);
        }

        private void InitRender()
        {
            base.Render();
            int mCtrlCount = Topics.Count;
            bool bAltRowColors = mLogicQuestion.AltRowColors;
            mTextBoxes = new TextBox[mCtrlCount];
            mTopicPanels = new DisposablePanel[mCtrlCount];
            mTopicLabels = new Label[mCtrlCount];
            // Starts at -1 and counts only visible topics, so shading alternates on the rows
            // actually shown: with topics 0, 1, 2 and topic 1 hidden, topic 2 gets count 1 and is
            // grey.
            int topicIndex = -1;

            for (int i = 0; i < Topics.Count; i++)
            {
                Topic currTopic = Topics[i];

                // Hide Topic if one of answers has necassery
                if (!this.InvisibleTopicIndices.Contains(currTopic.Index))
                {
                    mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    topicIndex++;
                    if ((topicIndex % 2) == 1)
                    {
                        if (bAltRowColors)
                        {
                            mTopicPanels[i].BackColor = Color.LightGray;
                        }
                    }

                    Label lbl = null;
                    if (currTopic.EffectiveShowTopicLabel)
                    {
                        lbl = Collector.Create(new Label());
                        lbl.UseMnemonic = false;
                        lbl.Text = currTopic.FinalText;
                        UIHelper.SetTextPropsPDA(currTopic, lbl);
                        // The label sits at the panel's top; ReArrangeControls later puts the text
                        // box under it or, in inline mode, to its right.
                        lbl.Location = new Point(4, 0);
                        lbl.Parent = mTopicPanels[i];
                        mTopicLabels[i] = lbl;
                    }

                    if (!currTopic.NotSelectable)
                    {
                        TextBox txt = Collector.Create(new TextBox());
                        txt.BorderStyle = BorderStyle.FixedSingle;
                        // Every edit rewrites the answer, KeyPress applies the length limit, and
                        // focus shows the input panel.
                        txt.TextChanged += new EventHandler(answerChanged);
                        txt.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
                        txt.GotFocus += new EventHandler(mTextBox_GotFocus);
                        txt.Left = 5;
                        txt.Font = AnswerFont;
                        txt.AcceptsReturn = true;
                        txt.Parent = mTopicPanels[i];
                        // The default height is scaled for single-line boxes; multi-line boxes
                        // override it below with a scaled height of 80.
                        txt.Height = Scaler.GetFactorY(txt.Height);

                        if (!mLogicQuestion.SingleLineTextBox)
                        {
                            txt.Multiline = true;
                            txt.Height = Scaler.GetFactorY(80);
                            txt.ScrollBars = ScrollBars.Vertical;
                        }

                        if (mLogicQuestion.ShowAsPassword)
                        {
                            // The mask only changes what is displayed; the stored answer still
                            // holds the typed text.
                            txt.PasswordChar = '*';
                        }

                        mTextBoxes[i] = txt;
                    }
                }
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        private int ReArrangeControls()
        {
            int ret = -1;
            int topY = 2;
            // A TopicPercentage of zero or less falls back to 60 percent for the label column.
            float topicPercentage = LogicQuestion.TopicPercentage > 0 ? LogicQuestion.TopicPercentage : 60;

            int topicWidth = MaxWidth;
            int answerWidth = MaxWidth;
            int topicInline = 0;

            if (LogicQuestion.TopicInline)
            {
                // Worked example: MaxWidth 200 with the default 60 gives topicWidth 120,
                // answerWidth 80 and topicInline 119, the x used when a topic has no label.
                topicWidth = (int)(MaxWidth * (topicPercentage / 100f));
                answerWidth = MaxWidth - topicWidth;
                topicInline = (MaxWidth - answerWidth - 1);
            }

            if (mTopicPanels != null)
            {
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    if (!this.InvisibleTopicIndices.Contains(Topics[i].Index))
                    {
                        if (mTopicLabels[i] != null)
                        {
                            // Fixing the minimum and maximum width to the label column, with
                            // height 0, lets AutoSize wrap the text and grow only downwards, so
                            // Bottom below reflects the wrapped height.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(topicWidth - Scaler.GetFactorX(5), 0);
                            mTopicLabels[i].AutoSize = true;
                        }

                        int newTop;
                        // Without a label the answer starts at the panel's top.
                        int localTop = (mTopicLabels[i] == null) ? 0 : mTopicLabels[i].Bottom;

                        int topicLabelRight = (mTopicLabels[i] == null) ? topicInline : mTopicLabels[i].Right;

                        if (Topics[i].NotSelectable)
                        {
                            // A topic with no text box still gets a scaled 5 pixel margin under
                            // its label.
                            newTop = localTop + Scaler.GetFactorX(5);
                        }
                        else
                        {
                            mTextBoxes[i].Width = answerWidth - Scaler.GetFactorX(8);

                            if (LogicQuestion.TopicInline)
                            {
                                mTextBoxes[i].Top = 0;
                                // Inline mode puts the box on the panel's first row, just right of
                                // the label's right edge.
                                mTextBoxes[i].Left = topicLabelRight + Scaler.GetFactorX(5);
                            }
                            else
                            {
                                mTextBoxes[i].Top = localTop;
                            }
                            // 5px Gap between topic-label and answer-control
                            newTop = ControlUtil.GetMaxBottom(mTopicLabels[i], mTextBoxes[i]) + Scaler.GetFactorX(5);
                        }

                        mTopicPanels[i].Top = topY;
                        mTopicPanels[i].Width = MaxWidth;
                        mTopicPanels[i].Height = newTop;

                        topY += mTopicPanels[i].Height + kTopicDiff;	// add kTopicDiff to avoid bottom/top topic cross
                        // Returns the last visible panel's bottom plus the gap, or -1 when no
                        // topic is visible.
                        ret = mTopicPanels[i].Bottom + kTopicDiff;
                    }
                }
            }
            return ret;
        }

        private void answerChanged(object sender, EventArgs e)
        {
            // Changes arriving while mRendered is false are ignored, so they do not rewrite the
            // saved answer.
            if (mRendered)
            {
                this.ResetSubjectAnswer();
                // The answer is rebuilt from scratch on every change: all choices are reset to
                // empty, then each existing text box writes its full text under its topic's Index,
                // so hidden and NotSelectable topics keep empty strings.
                CurrSubjectAnswer.InitStringChoices(Topics.Count, string.Empty, GetTopicsOrder());
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;

                for (int i = 0; i < Topics.Count; i++)
                {
                    TextBox text = mTextBoxes[i];
                    if (text != null)
                    {
                        CurrSubjectAnswer.SetStringChoice(Topics[i].Index, text.Text.Substring(0, text.Text.Length));
                    }
                }

                // Any edit clears the error message; UpdateErrorMsgNew sets it again if the answer
                // is still incomplete.
                this.ErrorMsg = string.Empty;
            }
        }

        private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // Once a box holds FreeTextLimit characters, further letters, digits, punctuation,
            // whitespace (Enter included) and the listed symbols are swallowed; other keys such as
            // backspace pass, so text can still be deleted. With a limit of 10 and 10 characters
            // typed, 'a' is blocked but backspace works.
            if (mLogicQuestion.LimitFreeText && txt.Text.Length >= mLogicQuestion.FreeTextLimit)
            {
                string forbin = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";
                if (Char.IsPunctuation(e.KeyChar) || Char.IsLetterOrDigit(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
                {
                    e.Handled = true;
                }
                else
                {
                    if (forbin.IndexOf(e.KeyChar) != -1)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void mTextBox_GotFocus(object sender, System.EventArgs e)
        {
            SurveyToGo.ControlLib.Pocket.InputPanelDI.Visible = true;
        }

        protected override void UpdateErrorMsgNew()
        {
            if (!this.WasAnsweredCorrectly)
            {
                ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgAnswerTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // Starts as incomplete when StringChoices does not hold one entry per topic.
                bool correct = (CurrSubjectAnswer.StringChoices.Length == Topics.Count);
                for (int i = 0; i < CurrSubjectAnswer.StringChoices.Length; i++)
                {
                    // Hidden or unselectable entries are not checked; a shown, selectable entry
                    // fails when empty or when it is longer than an active FreeTextLimit.
                    if (this.InvisibleTopicIndices.IndexOf(i) == -1 && Array.IndexOf(UnselecableTopicIndices, i) == -1)
                    {
                        if (string.IsNullOrEmpty(CurrSubjectAnswer.StringChoices[i])
                            || (mLogicQuestion.LimitFreeText && CurrSubjectAnswer.StringChoices[i].Length > mLogicQuestion.FreeTextLimit))
                        {
                            correct = false;
                        }
                    }
                }

                return correct;
            }
        }

        public override void Enter(bool inFromRender)
        {
            // Only the first topic with a text box is used; it gets focus unless called from
            // rendering, the caret goes to the end of its text, and the loop stops.
            for (int i=0; i < Topics.Count; i++) {
                if (mRendered && mTextBoxes[i] != null)
                {
                    if (!inFromRender)
                    {
                        this.mTextBoxes[i].Focus();
                    }
                    this.mTextBoxes[i].Select(mTextBoxes[i].Text.Length, mTextBoxes[i].Text.Length);
                    SetSIP(true);
                    break;
                }
            }
        }
    }
}
