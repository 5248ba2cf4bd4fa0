/*
 * Shows one text box per topic of a question, each inside its own panel with an optional label,
 * and copies every edit back into the subject's answer. Render first calls InitRender to build the
 * per-topic arrays of panels, labels and boxes. It then fills the boxes from the stored answer and
 * adds the panels, and DoRelayout leads to ReArrangeAnswerPanel, which stacks them vertically. The
 * three arrays are indexed by topic position rather than by topic.Index. Their slots stay null for
 * invisible topics, and the box slot also stays null for unselectable topics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Pocket;

namespace SurveyToGo.PCQuestionsGUI
{
    /// <summary>
    /// Displays a MulitText question on a PC and takes user input.
    /// </summary>
    public sealed class QuestionMultiText : PocketQuestion
    {
        /// <summary>
        /// The vertical gap in pixels that ReArrangeControls leaves between consecutive topic
        /// panels.
        /// </summary>
        private const int kTopicDiff = 2;

        // -*-<members>-*-
        private TextBox[] mTextBoxes;
        private DisposablePanel[] mTopicPanels;  // each topic has its label, textbox and maybe formatting panel
        private Label[] mTopicLabels;            // each topic can have its label

        // -*-<constructors>-*-
        /// <summary>
        /// Contructor used by on-the-fly editor preview
        /// </summary>
        public QuestionMultiText(Question inBaseQues)
            : base(inBaseQues)
        {
            mUsesSIP = true;
        }

        // -*-<virtuals>-*-
        /// <summary>
        /// This is where we clean up the disposable members
        /// </summary>
        protected override void  DetachSpecific()
        {
 	        // The arrays only drop their references here. The controls themselves were created
 	        // through Collector, and the base teardown handles them.
 	        base.DetachSpecific();
            mTextBoxes = null;
            mTopicPanels = null;
            mTopicLabels = null;
        }

        /// <summary>
        /// Renders the MultiTextQuestion.
        /// </summary>
        public override void Render()
        {
            // InitRender must run first, because the loop below reads the arrays it allocates.
            InitRender();

            // Add controls, set their properties, and locations.
            for (int topicIdx = 0; topicIdx < this.Topics.Count; topicIdx++)
            {
                Topic topic = this.Topics[topicIdx];
                if (this.InvisibleTopicIndices.Contains(topic.Index)) continue;

				// Stored choices are keyed by topic.Index, not by loop position. The bounds check
				// skips topics whose index falls outside the saved answer.
				if (mTextBoxes[topicIdx] != null && topic.Index >= 0 && topic.Index < CurrSubjectAnswer.StringChoices.Length)
				{
					mTextBoxes[topicIdx].Text = CurrSubjectAnswer.StringChoices[topic.Index] as string;
				}
                // Panels are added only for visible topics, which are the only ones InitRender
                // created.
                AnswerPanel.Controls.Add(mTopicPanels[topicIdx]);
            }
            // Fixes the positions; until this runs, every panel sits at its default location.
            DoRelayout(null);
        }

        private void InitRender()
        {
            base.Render();
            int numTopics = this.Topics.Count;
            bool inAltRowColors = mLogicQuestion.AltRowColors;
            mTextBoxes = new TextBox[numTopics];
            mTopicPanels = new DisposablePanel[numTopics];
            mTopicLabels = new Label[numTopics];

            // Counts only visible topics, so shading alternates on the rows actually shown. If the
            // visible topics are at positions 0, 2 and 3, the counter gives 0, 1 and 2, and only
            // the row at position 2 is shaded.
            int topicCounter = -1; // because of visibility rules, we need to count sequentially for the row color rule

            for (int topicIdx = 0; topicIdx < this.Topics.Count; topicIdx++)
            {
                Topic topic = this.Topics[topicIdx];
                if (this.InvisibleTopicIndices.Contains(topic.Index)) continue;

                // Every visible topic gets a panel, even an unselectable one, so its label still
                // takes up a row.
                mTopicPanels[topicIdx] = (DisposablePanel)Collector.Create(new DisposablePanel());

                topicCounter++;
                if (topicCounter % 2 == 1)
                {
                    if (inAltRowColors)
                    {
                        mTopicPanels[topicIdx].BackColor = Color.LightGray;
                    }
                }

                Label lblTopic = null;
                if (topic.EffectiveShowTopicLabel)
                {
                    lblTopic = Collector.Create(new Label());
                    lblTopic.UseMnemonic = false;
                    lblTopic.Text = topic.FinalText;
                    UIHelper.SetTextPropsPC(null, topic, lblTopic);
                    lblTopic.AutoSize = true;
                    lblTopic.Location = new Point(4, 0);
                    lblTopic.Parent = mTopicPanels[topicIdx];
                    mTopicLabels[topicIdx] = lblTopic;
                }

                // Unselectable topics get a label but no box, leaving mTextBoxes null at that
                // slot. Later loops check for that null.
                if (!topic.NotSelectable)
                {
                    TextBox tbxAnswer = Collector.Create(new TextBox());
                    tbxAnswer.BorderStyle = BorderStyle.FixedSingle;
                    tbxAnswer.TextChanged += new EventHandler(answerChanged);
                    tbxAnswer.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
                    tbxAnswer.GotFocus += new EventHandler(mTextBox_GotFocus);
                    tbxAnswer.Left = 5;
                    tbxAnswer.Font = this.AnswerFont;
                    tbxAnswer.AcceptsReturn = true;
                    tbxAnswer.Parent = mTopicPanels[topicIdx];
                    if (!mLogicQuestion.SingleLineTextBox)
                    {
                        tbxAnswer.Multiline = true;
                        tbxAnswer.ShortcutsEnabled = true;
                        tbxAnswer.ScrollBars = ScrollBars.Vertical;
                        tbxAnswer.WordWrap = true;
                        if (mLogicQuestion.MediumSizeTextBox)
                        {
                            // Height is measured in lines of the answer font. A font height of
                            // 15.6 is truncated to 15, which gives 60 pixels here and 150 in the
                            // other branch.
                            tbxAnswer.Height = (int)(this.AnswerFont.GetHeight()) * 4;
                        }
                        else
                        {
                            tbxAnswer.Height = (int)(this.AnswerFont.GetHeight()) * 10;
                        }
                    }
                    if (mLogicQuestion.ShowAsPassword)
                    {
                        tbxAnswer.PasswordChar = '*';
                    }
                    mTextBoxes[topicIdx] = tbxAnswer;
                }
            }
        }

        /// <summary>
        /// Lays out the topic panels of the answer panel.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return this.ReArrangeControls();
        }

        private int ReArrangeControls()
        {
            int maxBottom = -1;

            int currTop = 12;
            // The label column's share of the width, in percent, falls back to 60 when
            // TopicPercentage is not set.
            float topicSize = this.LogicQuestion.TopicPercentage > 0 ? this.LogicQuestion.TopicPercentage : 60f;
            int maxTopicWidth = this.MaxWidth;
            int maxAnswerWidth = this.MaxWidth;
            int rightTopicLoc = 0;
            // Inline mode splits the width between the label and the box. With MaxWidth 400 at
            // 60%, labels get 240 and boxes get 160. Otherwise both use the full width, and the
            // box goes under its label.
            if (this.LogicQuestion.TopicInline)
            {
                maxTopicWidth = (int)(this.MaxWidth * (topicSize / 100.0f));
                maxAnswerWidth = this.MaxWidth - maxTopicWidth;
                rightTopicLoc = this.MaxWidth - maxAnswerWidth - 4;
            }
            if (mTopicPanels != null)
            {
                for (int i = 0; i < mTopicPanels.Length; ++i)
                {
                    // Invisible topics have null panels, so skipping them here avoids
                    // dereferencing those slots.
                    if (this.InvisibleTopicIndices.Contains(this.Topics[i].Index)) continue;

                    if (mTopicLabels[i] != null)
                    {
                        // Setting the minimum and maximum to the same width with zero height keeps
                        // the label at that width. AutoSize then wraps the text and grows the
                        // height, so Bottom reflects the wrapped text.
                        mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(maxTopicWidth - 8, 0);
                        mTopicLabels[i].AutoSize = true;
                    }

                    int currMaxBottom;
                    int localBottom = mTopicLabels[i] == null ? 0 : mTopicLabels[i].Bottom;
                    // Without a label, an inline box starts at the column boundary. With MaxWidth
                    // 400 and 60%, that is 400 - 160 - 4 = 236, so the box's Left becomes 241.
                    int localRight = mTopicLabels[i] == null ? rightTopicLoc : mTopicLabels[i].Right;
                    if (this.Topics[i].NotSelectable)
                    {
                        currMaxBottom = localBottom + 5;
                    }
                    else
                    {
                        mTextBoxes[i].Width = maxAnswerWidth - 8;
                        if (this.LogicQuestion.TopicInline)
                        {
                            mTextBoxes[i].Top = 0;
                            mTextBoxes[i].Left = localRight + 5;
                        }
                        else
			            {
                            mTextBoxes[i].Top = localBottom;
                        }
                        // The panel is tall enough for whichever of label and box reaches lower,
                        // plus 5 pixels of padding.
                        currMaxBottom = ControlUtil.GetMaxBottom(mTopicLabels[i], mTextBoxes[i]) + 5;
                    }

                    mTopicPanels[i].Top = currTop;
                    mTopicPanels[i].Width = this.MaxWidth;
                    mTopicPanels[i].Height = currMaxBottom;
                    
                    // Panels stack downward from 12 pixels. For heights 30 and 50, the tops are 12
                    // and 44.
                    currTop = currTop + mTopicPanels[i].Height + kTopicDiff;
                    maxBottom = mTopicPanels[i].Bottom + 2;
                }
            }

            // This is the last visible panel's bottom plus 2, or -1 if no panel is visible.
            return maxBottom;
        }

        int GetMaxBottom(Label inTopicLabel, TextBox inTexbox)
        { 
            int bottom = inTexbox.Bottom;
            if (inTopicLabel.Bottom > inTexbox.Bottom)
            {
                bottom = inTopicLabel.Bottom;
            }
            return bottom;
        }

        private void answerChanged(object sender, EventArgs e)
        {
            // Edits made while mRendered is false are ignored, so the answer is not rebuilt from a
            // half-built set of boxes.
            if (mRendered)
            {
                // The whole answer is rebuilt from every box on each change, not only the box that
                // changed. Topics without a box keep the empty string set by InitStringChoices.
                this.ResetSubjectAnswer();
                this.CurrSubjectAnswer.InitStringChoices(this.Topics.Count, "", GetTopicsOrder());
                this.CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
                for (int topicIdx = 0; topicIdx < this.Topics.Count; topicIdx++)
                {
                    TextBox tbxAnswer = mTextBoxes[topicIdx];
                    if (tbxAnswer != null)
                    {
                        this.CurrSubjectAnswer.SetStringChoice(this.Topics[topicIdx].Index, tbxAnswer.Text.Substring(0, tbxAnswer.Text.Length));
                    }
                }
                this.ErrorMsg = String.Empty;
            }
        }

        private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox curTextbox = sender as TextBox;
            // Applies only once the limit is reached. After that, letters, digits, punctuation and
            // whitespace (which includes Enter) are swallowed. Keys such as backspace are still
            // allowed, so text can be shortened.
            if ((this.mLogicQuestion.LimitFreeText && curTextbox.Text.Length >= this.mLogicQuestion.FreeTextLimit))
            {
                const String strDisAllowKeys = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";
                if (Char.IsPunctuation(e.KeyChar) || Char.IsLetterOrDigit(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
                {
                    e.Handled = true;
                }
                else if (strDisAllowKeys.IndexOf(e.KeyChar) != -1)
                {
                    e.Handled = true;
                }
            }
        }

        private void mTextBox_GotFocus(object sender, EventArgs e)
        {
            this.SetKeyBoard(true);
        }

        protected override void UpdateErrorMsgNew()
        {
            if (!this.WasAnsweredCorrectly)
            {
                ErrorMsg = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionsErrMsgAnswerTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // The answer must hold one slot per topic. After that, every slot except invisible
                // and unselectable ones needs non-empty text within the limit when a limit is set.
                // Typing stops at the limit, but pasted text can exceed it, and this check catches
                // that.
                bool wasCorrect = this.CurrSubjectAnswer.StringChoices.Length == this.Topics.Count;
                for (int i = 0; i < this.CurrSubjectAnswer.StringChoices.Length; i++)
                {
                    // Here i is a slot index into StringChoices, which matches the topic.Index
                    // keys used in answerChanged.
                    if (this.InvisibleTopicIndices.IndexOf(i) != -1) continue;
                    if (Array.IndexOf(this.UnselecableTopicIndices, i) != -1) continue;
                    string strQuestionAnswer = this.CurrSubjectAnswer.StringChoices[i] as string;
                    if (string.IsNullOrEmpty(strQuestionAnswer) || (mLogicQuestion.LimitFreeText && strQuestionAnswer.Length > this.mLogicQuestion.FreeTextLimit))
                    {
                        wasCorrect = false;
                    }
                }
                return wasCorrect;
            }
        }

        public override void Enter()
        {
            base.Enter();
            // Focuses only the first topic that has a box and puts the caret after its existing
            // text. The mRendered check keeps this from touching boxes before Render has created
            // them.
            for (int i = 0; i < this.Topics.Count; i++)
            {
                if (this.mRendered && mTextBoxes[i] != null)
                {
                    mTextBoxes[i].Focus();
                    mTextBoxes[i].Select(mTextBoxes[i].Text.Length, mTextBoxes[i].Text.Length);
                    this.mUsesSIP = true;
                    break;
                }
            }
        }
    }
}
