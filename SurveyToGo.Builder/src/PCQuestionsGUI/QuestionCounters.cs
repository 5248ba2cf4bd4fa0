/*
 * Shows a counter question: each visible topic gets a panel with an optional label, a green plus
 * button, a counter display, a red minus button and a reset button. The counter display is a plain
 * label, or an SPNumEdit box when manual input is allowed. Render builds the controls with
 * InitRender, adds the panels to AnswerPanel, sets up the interval log, requests layout and then
 * runs InitTopics. Every click or typed edit changes mValues, may log a timed interval, and then
 * calls answerChanged, which rebuilds the subject answer's ChoicesNums from mValues. The
 * mHandleTextChange flag keeps the code's own writes to the counter text from being treated as
 * user input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;
using SurveyToGo.ControlLib.Pocket;
using System.Drawing.Text;

namespace SurveyToGo.PCQuestionsGUI
{
    public sealed class QuestionCounters : PocketQuestion
    {
        /// <summary>
        /// Ends each logged interval entry, so the log reads as a chain of
        /// "topic;value;elapsed&amp;" records.
        /// </summary>
        const string kIntervalDelimiter = "&";
        /// <summary>
        /// Appended once after interval text restored from an earlier answer, marking where newly
        /// logged intervals begin.
        /// </summary>
        const string kIntervalInitialized = "*";

        /// <summary>
        /// These arrays run in parallel and are indexed by position in Topics, not by topic.Index.
        /// Slots for invisible topics stay null, and a NotSelectable topic gets only a panel and
        /// possibly a label.
        /// </summary>
        private SurveyToGo.QuestionsGUI.DisposablePanel[] mTopicPanels = null;
        /// <summary>
        /// Holds SPNumEdit instances when AllowManualInput is set, otherwise Labels. InitRender
        /// creates the array with the matching element type.
        /// </summary>
        private Control[] mCounterLables = null;
        private Label[] mTopicLabels = null;
        private Button[] mPlusButtons = null;
        private Button[] mMinusButtons = null;
        private Button[] mResetButtons = null;
        /// <summary>
        /// Current count for each topic position. answerChanged shows -1 as "0" and stores it as no
        /// answer.
        /// </summary>
        private int[] mValues = null;

        private bool mSmallCounter = true;
        /// <summary>
        /// Is false while the class itself writes counter text, so counterLabel_TextChanged ignores
        /// those changes.
        /// </summary>
        private bool mHandleTextChange = true;
        private StringBuilder sbIntervals = new StringBuilder();
        /// <summary>
        /// Assigned only in Render, so every logged elapsed time is measured from when the question
        /// was rendered, not from the previous click.
        /// </summary>
        private DateTime mLastTimeStamp;

        public QuestionCounters(Question inBaseQues) : base(inBaseQues)
        {
            // SmallRender selects the compact fixed-size layout; otherwise sizes are scaled by the
            // font factor.
            mSmallCounter = base.LogicQuestion.SmallRender;
        }

        protected override void DetachSpecific()
        {
            // Drops the control and value references after the base detach; the next Render
            // rebuilds them all through InitRender.
            base.DetachSpecific();

            mTopicPanels   = null;
            mCounterLables = null;
            mTopicLabels   = null;
            mPlusButtons   = null;
            mMinusButtons  = null;
            mResetButtons  = null;
            mValues        = null;

        }

        /// <summary>
        /// Creates all the controls but does not add the panels to AnswerPanel; Render does that
        /// afterwards. Every counter starts at InitialCounterValue until layout reads the stored
        /// answer.
        /// </summary>
        public void InitRender()
        {
            base.Render();

            int questionTopicsCount = Topics.Count;

            mTopicPanels = new SurveyToGo.QuestionsGUI.DisposablePanel[questionTopicsCount];
            mValues      = new int[questionTopicsCount];
            for (int i = 0; i < mValues.Length; i++)
                mValues[i] = base.LogicQuestion.InitialCounterValue;

            // Clears the interval log so that rendering again does not duplicate restored entries.
            this.sbIntervals.Length = 0;

            // The element type is fixed here, and storing a Label into an SPNumEdit array would
            // throw. The branch at the creation step tests the same flag, so the types always
            // match.
            if(mLogicQuestion.AllowManualInput)
                mCounterLables = new SPNumEdit[questionTopicsCount];

            else
                mCounterLables = new Label[questionTopicsCount];

            
            mTopicLabels   = new Label[questionTopicsCount];
            mPlusButtons   = new Button[questionTopicsCount];
            mMinusButtons  = new Button[questionTopicsCount];
            mResetButtons  = new Button[questionTopicsCount];

            Label lab;
            SurveyToGo.QuestionsGUI.DisposablePanel panel;
            Control counterLabel;
            Font plusFont =null, resetFont = null;
            Rectangle plusRect, minusRect, resetRect;
            // Scales the large-mode button sizes. For example, a factor of 1.5 makes the plus
            // button 90 by 63.
            float fFactor = FontLib.PCTopicFonts.FontFactor;
                

            if (mSmallCounter)
            {
                plusFont =  FontLib.PCTopicFonts.Tahoma975Bold;
                resetFont = FontLib.PCTopicFonts.Tahoma7Regular;
                plusRect    = new Rectangle(0, 0, 60, 30);
                minusRect   = new Rectangle(0, 0, 35, 30);
                resetRect   = new Rectangle(0, 0, 55, 30);
            }
            else
            {
                plusFont    = FontLib.PCTopicFonts.Arial22Bold;
                resetFont   = FontLib.PCTopicFonts.Arial12Bold;
                plusRect    = new Rectangle(0, 0, (int)(60 * fFactor), (int)(42 * fFactor));
                minusRect   = new Rectangle(0, 0, (int)(35 * fFactor), (int)(20 * fFactor));
                resetRect   = new Rectangle(0, 0, (int)(55 * fFactor), (int)(20 * fFactor));
            }

            List<int> invisibleTopics = base.InvisibleTopicIndices;
                     
            // Counts only the topics that are shown, so alternate shading follows the displayed
            // rows. The second visible topic (visibleOrderI 1) turns gray even if hidden topics
            // come before it.
            int visibleOrderI = -1;
            bool inline = base.LogicQuestion.TopicInline;

            for (int i = 0; i < Topics.Count; i++)
            {
                Topic topic = Topics[i];
                if (invisibleTopics.Contains(topic.Index))
                    continue;

                visibleOrderI++;

                panel = (SurveyToGo.QuestionsGUI.DisposablePanel)Collector.Create((Panel)new SurveyToGo.QuestionsGUI.DisposablePanel());
                // Stored at the topic's position i, matching every other per-topic array.
                mTopicPanels[i] = panel;
                panel.Left = 5;            
                if ((visibleOrderI % 2) == 1 && mLogicQuestion.AltRowColors)
                    panel.BackColor = Color.LightGray;


                lab = null;
                if (topic.EffectiveShowTopicLabel)
                {
                    // In inline mode the topic text goes on the plus button instead, so a separate
                    // label is made only when inline is off or when the topic has no button
                    // because it is NotSelectable.
                    if (!inline || topic.NotSelectable)
                    {
                        lab = Collector.Create(new Label());
                        lab.UseMnemonic = false;
                        lab.Text = topic.FinalText;

                        UIHelper.SetTextPropsPC(null, topic, lab);

                        lab.AutoSize = true;
                        lab.Left = 0;
                        lab.Parent = panel;
                        mTopicLabels[i] = lab;
                    }
                }
                
                if (!topic.NotSelectable)
                {
                    Button plusBut = new Button();
                    // An inline topic with non-blank text shows that text in the smaller reset
                    // font. Otherwise the button shows a large "+".
                    if (inline && topic.FinalText.Trim() != string.Empty)
                    {
                        plusBut.Font = resetFont;
                        plusBut.Text = topic.FinalText;
                    }
                    else
                    {
                        plusBut.Font = plusFont;
                        plusBut.Text = "+";
                    }
                    plusBut.Bounds = plusRect;
                    plusBut.BackColor = Color.Green;
                    plusBut.Click += new EventHandler(plusButton_Click);
                    plusBut.Parent = panel;
                    mPlusButtons[i] = plusBut;

                    if (mLogicQuestion.AllowManualInput)
                        counterLabel = Collector.Create(new SPNumEdit());
                    else
                    {
                        counterLabel = Collector.Create(new Label());
                        ((Label)counterLabel).AutoSize = true;
                    }
                    // This "0" is only a placeholder; ReArrangeControls overwrites it with the
                    // stored or initial value.
                    counterLabel.Text = "0";
                    counterLabel.Left = plusBut.Right;
                    

                    counterLabel.Font = plusFont;
                    if (mLogicQuestion.AllowManualInput)
                    {
                        ((SPNumEdit)counterLabel).InputType = eSPNumEditType.Integer;
                        // Max is set only under LimitCounter, the same condition that makes the
                        // plus click stop at RangeMax.
                        if (mLogicQuestion.LimitCounter)
                            ((SPNumEdit)counterLabel).Max = mLogicQuestion.RangeMax;

                        ((SPNumEdit)counterLabel).ValidateOnKeyPressed = true;
                        ((Control)((SPNumEdit)counterLabel)).MouseUp += new MouseEventHandler(QuestionCounters_MouseUp);
                        // Only the editable box needs TextChanged handling, because a plain label
                        // never receives user edits.
                        counterLabel.TextChanged += new EventHandler(counterLabel_TextChanged);
                        counterLabel.GotFocus += new EventHandler(counterLabel_GotFocus);
                    }
                    counterLabel.Parent = panel;
                    mCounterLables[i] = counterLabel;

                    Button minusBut = new Button();
                    minusBut.Font = FontLib.PCTopicFonts.Tahoma9Bold;
                    minusBut.Text = "-";
                    
                    minusBut.Bounds = minusRect;
                    minusBut.BackColor = Color.Red;
                    minusBut.Click += new EventHandler(minusButton_Click);
                    minusBut.Parent = panel;
                    mMinusButtons[i] = minusBut;

                    Button resetBut = new Button();
                    if (mSmallCounter)
                    {
                        resetBut.Font = FontLib.PCTopicFonts.Tahoma7Regular;
                        resetBut.AutoSize = true;
                    }
                    else
                        resetBut.Font = FontLib.PCTopicFonts.Tahoma9Regular;
                    resetBut.Text = ResMgr.GetString(eQuestionStrings.QuestionCounterResetButtonText);
                    resetBut.Bounds = resetRect;
                    // Bounds is given first for the size, then the position is reset to the
                    // rectangle origin. ReArrangeControls later sets the final Left and Top.
                    resetBut.Location = new Point(resetRect.X, resetRect.Y);
                    resetBut.BackColor = SystemColors.Control;
                    resetBut.Click += new EventHandler(resetButton_Click);
                    resetBut.Parent = panel;
                    mResetButtons[i] = resetBut;

                    minusBut.FlatStyle = resetBut.FlatStyle = plusBut.FlatStyle = FlatStyle.Flat;
                    // Every control of the row carries the topic position i. The click and text
                    // handlers use it to index mValues, the control arrays and Topics.
                    counterLabel.Tag = resetBut.Tag = plusBut.Tag = minusBut.Tag = i;
                }
            }
        }

        private void QuestionCounters_Click(object sender, EventArgs e) 
        {
            ((SPNumEdit)sender).SelectAll();
        }

        /// <summary>
        /// Selects the whole number on mouse up, so that typing replaces the value instead of
        /// inserting digits into it.
        /// </summary>
        private void QuestionCounters_MouseUp(object sender, MouseEventArgs e)
        {
            ((SPNumEdit)sender).SelectAll();
        }


        /// <summary>
        /// Takes effect only when CountersStartAsZero is set. It makes every visible topic that has
        /// no stored value (-1) hold 0, both in mValues and in the answer, so the question counts
        /// as answered before any click. ChoicesNums is indexed by topic.Index, whereas mValues is
        /// indexed by position.
        /// </summary>
        private void InitTopics()
        {
            CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
            
            if (mLogicQuestion.CountersStartAsZero)
            {
                // An empty answer is first filled with -1 for every topic, in the topic order.
                if (CurrSubjectAnswer.IsEmpty())
                    CurrSubjectAnswer.InitChoicesNums(Topics.Count, -1, GetTopicsOrder());

                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic topic = Topics[i];
                    int value = -1;
                    if (!InvisibleTopicIndices.Contains(topic.Index))
                    {
                        // Guards against a stored answer shorter than this topic's index; the
                        // value then stays -1 and is replaced by 0.
                        if (CurrSubjectAnswer.ChoicesNums.Length > topic.Index)
                            value = CurrSubjectAnswer.ChoicesNums[topic.Index];

                        if (value == -1)
                        {
                            mValues[i] = 0; // no answer -> 0
                            CurrSubjectAnswer.SetChoiceNum(topic.Index, 0);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The order matters: controls must exist before panels are added and laid out. InitTopics
        /// runs last, after layout has already copied the stored values into the counters.
        /// </summary>
        public override void Render()
        {
            InitRender();
            if (mTopicPanels != null)
            {
                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic topic = Topics[i];
                    if (InvisibleTopicIndices.Contains(topic.Index))
                        continue;
                    AnswerPanel.Controls.Add(mTopicPanels[i]);
                }

                if(mLogicQuestion.KeepCounterTimes)
                {
                    // Keeps intervals from an earlier visit and marks the join. For example,
                    // "1;2;00:00:03&" becomes "1;2;00:00:03&*", and new entries follow it.
                    if (!string.IsNullOrEmpty(base.CurrSubjectAnswer.AdditionalText))
                    {
                        sbIntervals.Append(base.CurrSubjectAnswer.AdditionalText);
                        sbIntervals.Append(kIntervalInitialized);
                    }
                    mLastTimeStamp = DateTime.Now;
                }    
            }

            DoRelayout(null);
            InitTopics();
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            // Layout is done by ReArrangeControls; its result is the bottom edge of the last
            // visible panel plus 5.
            return (ReArrangeControls());
        }
        
        /// <summary>
        /// Rebuilds the whole answer from mValues rather than patching a single entry. It resets
        /// the answer, fills every topic with -1, then writes the value of each visible topic.
        /// Hidden topics therefore remain -1. The answer is only touched once the question has been
        /// rendered.
        /// </summary>
        private void answerChanged(object sender, EventArgs e)
        {
            mHandleTextChange = false;
            if (mRendered)
            {
                ResetSubjectAnswer();
                // Gives all topics -1 first, including hidden ones, so that only visible topics
                // receive counts.
                CurrSubjectAnswer.InitChoicesNums(Topics.Count, -1, GetTopicsOrder());

                List<int> invisibleTopics = base.InvisibleTopicIndices;
                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic topic = Topics[i];
                    if (invisibleTopics.Contains(topic.Index))
                        continue;

                    try
                    {
                        CurrSubjectAnswer.SetChoiceNum(topic.Index, mValues[i]);
                        if (mValues[i] != -1)
                            mCounterLables[i].Text = mValues[i].ToString();

                        else
                            mCounterLables[i].Text = "0";

                        mCounterLables[i].Refresh();
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
                
                // Rewrites the complete interval log into AdditionalText on every change, so the
                // stored text always equals the whole log.
                if(mLogicQuestion.KeepCounterTimes)
                    CurrSubjectAnswer.AdditionalText = this.sbIntervals.ToString();

                MessageBeep(0xFFFFFFFF);

                
                // A change that just went through clears any earlier validation error text.
                ErrorMsg = String.Empty;
            }

            mHandleTextChange = true;
        }

        /// <summary>
        /// Appends one entry only when KeepCounterTimes is set. The index passed in is topic.Index
        /// and is written 1-based. For example, Index 2 with value 5, logged 3.5 seconds after
        /// render, gives "3;5;00:00:03.5000000&amp;".
        /// </summary>
        private void AddInterval(int inTopicIdx, int inValue)
        {
            if (mLogicQuestion.KeepCounterTimes)
            {
                DateTime dtNow = DateTime.Now;
                TimeSpan time = new TimeSpan();
                time = dtNow.Subtract(mLastTimeStamp);
                sbIntervals.AppendFormat("{0};{1};{2}{3}", inTopicIdx+1, inValue, time, kIntervalDelimiter);
            }
        }

        
        protected override void UpdateErrorMsgNew()
        {
            // The count-topics error is set only when the answer fails the check below.
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgCountTopics);
            }
        }

        /// <summary>
        /// Answered means ChoicesNums has one entry per topic and holds no -1 except at hidden or
        /// unselectable indices; i here is the topic index within ChoicesNums. For example, with 3
        /// topics, [-1,4,0] and topic 0 hidden, the check passes. AllowNull and questions without
        /// answer topics always pass.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get 
            {               
                bool answered = CurrSubjectAnswer.ChoicesNums.Length == Topics.Count;
                int i = 0;
                foreach (int value in CurrSubjectAnswer.ChoicesNums)
                {
                    if (value == -1 && InvisibleTopicIndices.IndexOf(i) == -1 && Array.IndexOf(UnselecableTopicIndices, i) == -1)
                    {
                        answered = false;
                        break;
                    }
                    i++;
                }
                return IsQuestionWithNoAnswersTopics || answered || LogicQuestion.AllowNull;
             }
        }

        private void minusButton_Click(object sender, EventArgs e)
        {
            mHandleTextChange = false;
            int idx = (int)((Control)sender).Tag;
            // Stops at zero, yet still logs an interval and rebuilds the answer even when the
            // value was already 0.
            if (mValues[idx] > 0)
                mValues[idx]--;
            AddInterval(Topics[idx].Index, mValues[idx]);
            answerChanged(null, null);
            mHandleTextChange = true;
        }

        private void plusButton_Click(object sender, EventArgs e)
        {
            mHandleTextChange = false;
            int idx = (int)((Control)sender).Tag;

            // Once the counter has reached RangeMax under LimitCounter, the click does nothing and
            // no interval is logged. For example, with RangeMax 10 and a value of 10, the click is
            // ignored.
            if (!mLogicQuestion.LimitCounter || mValues[idx] < mLogicQuestion.RangeMax)
            {
                // A value of zero or below, such as -1 for no answer, jumps straight to 1 instead
                // of being incremented by one.
                if (mValues[idx] <= 0)
                    mValues[idx] = 1;

                else
                    mValues[idx]++;

                AddInterval(Topics[idx].Index, mValues[idx]);
                answerChanged(null, null);
            }           

            mHandleTextChange = true;
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            mHandleTextChange = false;
              String msg = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionCounterResetText);
              String caption = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionCounterResetCaption);
              // The reset needs confirmation; answering No leaves the value and the interval log
              // unchanged.
              if (MessageBox.Show(msg, caption,
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                  MessageBoxDefaultButton.Button1) == DialogResult.Yes)
              {
                  int idx = (int)((Control)sender).Tag;
                  // Logs the interval with the new value 0 before the value itself is cleared.
                  AddInterval(Topics[idx].Index, 0);
                  mValues[(int)((Control)sender).Tag] = 0;
                  answerChanged(null, null);
              }

           
            mHandleTextChange = true;
        }

        void counterLabel_GotFocus(object sender, EventArgs e)
        {
            SetKeyBoard(true);
        }

        private void counterLabel_TextChanged(object sender, EventArgs e)
        {
            // Ignores text changes made by the class's own writes, such as those in answerChanged
            // and layout.
            if (mHandleTextChange)
            {
                int idx = (int)((TextBox)sender).Tag;
                int value = 0;
                // Empty or unparsable text is stored as 0. Every accepted text change logs an
                // interval and rebuilds the answer.
                if (string.IsNullOrEmpty(mCounterLables[idx].Text) == false)
                {
                    try { value = int.Parse((mCounterLables[idx]).Text); }
                    catch { }
                }
                mValues[idx] = value;

                AddInterval(Topics[idx].Index, mValues[idx]);
                answerChanged(null, null);
            }
        }

        /// <summary>
        /// Stacks the visible topic panels vertically, starting from the current scroll offset. It
        /// fills each counter from the stored answer and syncs mValues to it. It returns the bottom
        /// of the last visible panel plus 5, or -1 when no topic is visible.
        /// </summary>
        public int ReArrangeControls()
        {
            int retVal = -1;
            // AutoScrollPosition.Y is zero or negative when the panel is scrolled, so the rows are
            // placed relative to the visible area.
            int barPosY = AnswerPanel.AutoScrollPosition.Y;
            int value = 0;
            bool noAnswer = false;

            Topic topic;
            List<int> invisibleTopics = base.InvisibleTopicIndices;
            for (int i = 0; i < Topics.Count; i++)
            {
                topic = Topics[i];
                if (invisibleTopics.Contains(topic.Index))
                    continue;

                mTopicPanels[i].Width = this.MaxWidth;
                if (mTopicLabels[i] != null)
                    mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(this.MaxWidth - 4, 0);

                int topicLabelBottom = mTopicLabels[i] == null ? 0 : mTopicLabels[i].Bottom;
                // Without a label, the buttons are placed against the full usable width (MaxWidth
                // - 4) instead.
                int topicLabelWidth  = mTopicLabels[i] == null ? MaxWidth - 4 : mTopicLabels[i].Width;

                if (topic.NotSelectable)
                {
                    mTopicPanels[i].Height = topicLabelBottom;
                }
                else
                {
                    mMinusButtons[i].Top = mPlusButtons[i].Top = topicLabelBottom + 2;
                    
                    
                    // A topic with no stored answer displays 0 under CountersStartAsZero, or the
                    // initial value otherwise.
                    value = mLogicQuestion.CountersStartAsZero ? 0 : base.LogicQuestion.InitialCounterValue;
                    noAnswer = true;
                    if (CurrSubjectAnswer.ChoicesNums.Length > topic.Index && CurrSubjectAnswer.ChoicesNums[topic.Index] != -1)
                    {
                        value = CurrSubjectAnswer.ChoicesNums[topic.Index];
                        noAnswer = false;
                    }

                    // Writing the stored value back can fire TextChanged, so the handler is
                    // suppressed while the text is written during layout.
                    bool prevHandleTextChange = mHandleTextChange;
                    mHandleTextChange = false;
                    mCounterLables[i].Text = value.ToString();
                    mHandleTextChange = prevHandleTextChange;

                    if(mSmallCounter)
                    {
                        mCounterLables[i].Top = mPlusButtons[i].Top;
                        // In small mode the minus button sits left of the reset button with a
                        // 37-pixel allowance. For example, a label width of 296 and a reset width
                        // of 55 give a Left of 204.
                        mMinusButtons [i].Left = topicLabelWidth - (mResetButtons[i].Width + 35 + 2);
                        mResetButtons [i].Top = topicLabelBottom + 2;
                        mTopicPanels[i].Height = Math.Max(mPlusButtons[i].Bottom, mResetButtons[i].Bottom) + 3;
                    }
                    else
                    {
                        mCounterLables[i].Top = mPlusButtons[i].Top;
                        // In large mode the minus button ends where the reset button begins, and
                        // the reset button drops below the minus button. The row height is then
                        // set by the taller plus button.
                        mMinusButtons[i].Left = topicLabelWidth - mResetButtons[i].Width;
                        mResetButtons[i].Top = mMinusButtons[i].Bottom + 2;
                        mTopicPanels[i].Height = mPlusButtons[i].Bottom + 5;
                    }
                    // The reset button is aligned to the panel's right edge in both modes.
                    mResetButtons[i].Left = mTopicPanels[i].Width - mResetButtons[i].Width;
                    // A topic without a stored answer goes back to InitialCounterValue in mValues,
                    // even when the display shows 0.
                    mValues[i] = noAnswer ? base.LogicQuestion.InitialCounterValue : value;
                }
                // barPosY accumulates panel heights, so each panel starts directly below the
                // previous visible one.
                mTopicPanels[i].Top = barPosY;

                barPosY += mTopicPanels[i].Height;
                retVal = mTopicPanels[i].Bottom + 5;
            }           

            return retVal;
        }

        private void numBox_DroppedDownChanged(object sender, EventArgs e)
        {
            if (mRendered)
                UpdateRender();
        }

        private int GetPanelIdx(Control inChild)
        {
            int retVal = -1;
            int i = 0;
            foreach (Panel panel in mTopicPanels)
            {
                if (inChild.Parent == panel)
                {
                    retVal = i;
                    break;
                }
                i++;
            }
            return (retVal);
        }
    }
}
