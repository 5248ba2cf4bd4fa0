/*
 * Renders a counter question. Each visible topic gets a panel with an optional label, a plus
 * button, a count display, a minus button and a reset button; the display is an editable number
 * box when manual input is allowed and a label otherwise. Render builds the controls through
 * InitRender, adds the panels, calls DoRelayout and then InitTopics, and the layout override
 * positions the panels through ReArrangeControls. Clicks and typed edits change mValues, which is
 * indexed by a topic's position in Topics. answerChanged then rebuilds the stored answer's choice
 * numbers from mValues and rewrites the displays. When counter times are kept, each change also
 * adds a record to an interval history saved in the answer's additional text.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

// SurveyToGo
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;

// Pocket SrvToGO
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
    /// <summary>
    /// counter question 
    /// </summary>
    public sealed class QuestionCounters : PocketQuestion
    {
        #region declaration

        //new implementation
        private DisposablePanel[] mTopicPanels = null;
        /// <summary>
        /// Holds either SPNumEdit or Label elements, depending on the array type InitRender
        /// creates. Storing the other control type in it would throw ArrayTypeMismatchException, so
        /// creation and allocation must follow the same AllowManualInput test.
        /// </summary>
        private Control[] mCounterLables = null;
        private Label[] mTopicLabels = null;
        private Button[] mPlusButtons = null;
        private Button[] mMinusButtons = null;
        private Button[] mResetButtons = null;

        /// <summary>
        /// Current count per topic, indexed by position in Topics rather than by Topic.Index; -1 is
        /// displayed as 0 and left out of the minus step.
        /// </summary>
        private int[] mValues = null;
        /// <summary>
        /// Chooses between the compact and the large fonts and button sizes in InitRender, and the
        /// matching offsets in ReArrangeControls.
        /// </summary>
        Boolean mSmallCounter = true;
        /// <summary>
        /// Interval history as delimited records of topic number, value and time, rebuilt on each
        /// render and copied to AdditionalText by answerChanged.
        /// </summary>
        private StringBuilder sbIntervals = new StringBuilder();
        private const string kIntervalDelimiter = "&";
        /// <summary>
        /// Written after history loaded from an earlier session so the new session's records follow
        /// a visible separator.
        /// </summary>
        private const string kIntervalInitialized = "*";
        /// <summary>
        /// Set once per Render; every interval is measured from this moment, not from the previous
        /// change.
        /// </summary>
        DateTime mLastTimeStamp;

        //  New approach to handle the text changed multiple events.
        private Boolean mHandleTextChange = true;
        #endregion

        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public QuestionCounters(Question inBaseQues) : base(inBaseQues)
        {

            mSmallCounter = base.LogicQuestion.SmallRender;
        }

        #endregion

        #region Overwritten base functions
        /// <summary>
        /// Drops every control and value reference after the base detach, so InitRender must run
        /// again before any handler or layout code indexes these arrays.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mTopicPanels	= null;
            mCounterLables	= null;
            mTopicLabels	= null;
            mPlusButtons	= null;
            mMinusButtons	= null;
            mResetButtons	= null;
            mValues			= null;

        }

        /// <summary>
        /// renderring function to draw the question in the wizard
        /// </summary>
        public void InitRender()
        {
            base.Render();

            // All per-topic arrays are sized to the full topic count. Entries for invisible topics
            // stay null, and for not-selectable topics only the label slot can be filled.
            int tCtrlCount = Topics.Count;
            
            this.mTopicPanels = new DisposablePanel[tCtrlCount];
            this.mValues      = new int[tCtrlCount];

            // init all values
            for (int i = 0; i < mValues.Length; i++)
            {
                // Every position, including invisible ones, starts at the configured initial
                // value; ReArrangeControls later overwrites selectable topics from the stored
                // answer.
                this.mValues[i] = this.LogicQuestion.InitialCounterValue;
            }
            // Clears the history so that Render's append of the stored AdditionalText does not
            // duplicate records on a re-render.
            this.sbIntervals.Length = 0;

            if (mLogicQuestion.AllowManualInput) 
            {
                this.mCounterLables = new SPNumEdit[tCtrlCount];
            } 
            else 
            {
                this.mCounterLables = new Label[tCtrlCount];
            }

            this.mTopicLabels   = new Label[tCtrlCount];
            this.mPlusButtons   = new Button[tCtrlCount];
            this.mMinusButtons  = new Button[tCtrlCount];
            this.mResetButtons  = new Button[tCtrlCount];
        
            Font tTopicFont = null;
            Font tButtonsFont = null;
            Rectangle tPlusButtonsRect;
            Rectangle tNumLabelRect;
            Rectangle tMinusButtonsRect;
            Rectangle tResetButtonsRect;
            
            // Only fonts, plus button and display sizes differ between the two modes; the minus
            // and reset rectangles are the same in both.
            if( mSmallCounter)
            {
                tTopicFont = FontLib.PDATopicFonts.Tahoma975Bold;
                tButtonsFont = FontLib.PDATopicFonts.Tahoma7Regular;
                
                tPlusButtonsRect   = Scaler.CreateRectangle(0,  0, 60, 20);
                tNumLabelRect      = Scaler.CreateRectangle(64, 0, 35, 20);
                tMinusButtonsRect  = Scaler.CreateRectangle(0,  0, 35, 20);
                tResetButtonsRect  = Scaler.CreateRectangle(0,  0, 55, 20);
                Rectangle tPanelRect = Scaler.CreateRectangle(0,  0, 60, 90);
            }
            else
            {
                tTopicFont = FontLib.PDATopicFonts.Arial22Bold;
                tButtonsFont = FontLib.PDATopicFonts.Arial12Bold;
                
                tPlusButtonsRect   = Scaler.CreateRectangle(0,  0, 60, 42);
                tNumLabelRect      = Scaler.CreateRectangle(64, 0, 70, 32);
                tMinusButtonsRect  = Scaler.CreateRectangle(0,  0, 35, 20);
                tResetButtonsRect  = Scaler.CreateRectangle(0,  0, 55, 20);
                Rectangle tPanelRect = Scaler.CreateRectangle(0,  0, 60, 90);
            }

            // Counts only visible topics, so alternate shading follows what is shown: the second,
            // fourth and later visible panels turn gray even if hidden topics sit between them.
            int tPanelCounter = -1;
            // In inline mode a selectable topic's text goes on its plus button instead of a
            // separate label.
            bool tFlatQuestion = LogicQuestion.TopicInline;
            //Create the controls based on the Topics
            for (int i = 0; i < Topics.Count; i++)
            {
                Topic tTopic = Topics[i];
                
                // Hidden topics get no panel, so their array slots remain null and Render and
                // ReArrangeControls skip them by the same test.
                if (!InvisibleTopicIndices.Contains(tTopic.Index))
                {
                    tPanelCounter++;

                    DisposablePanel tOnePanel = (DisposablePanel)Collector.Create(new DisposablePanel());
                    this.mTopicPanels[i] = tOnePanel;
                    tOnePanel.Left = Scaler.GetFactorX(5);
                    tOnePanel.Height = Scaler.GetFactorY(50);
                    if (tPanelCounter % 2 == 1 && mLogicQuestion.AltRowColors)
                    {
                        tOnePanel.BackColor = Color.LightGray;		
                    }
            
                    //labels
                    if (tTopic.EffectiveShowTopicLabel == true) 
                    {
                        //if it's regular Counters, the button is the topicLabel
                        if (!tFlatQuestion || tTopic.NotSelectable)
                        {
                            // Created for any topic in normal mode, and for not-selectable topics
                            // in inline mode, since those have no plus button to carry the text.
                            Label tLabel = Collector.Create(new Label());
                            tLabel.UseMnemonic = false;
                            tLabel.Text = tTopic.FinalText;
                                                        
                            UIHelper.SetTextPropsPDA(tTopic, tLabel);
                            tLabel.AutoSize = true;
                            
                            tLabel.Left = 0;
                            tLabel.Parent = tOnePanel;
                            
                            this.mTopicLabels[i] = tLabel;
                        
                        }
                    }

                    //counters if it's not a not-selectable
                    if (!tTopic.NotSelectable)
                    {
                        Button tPlusButton = new Button();
                        // A blank topic text in inline mode falls back to a "+" in the topic font,
                        // so the button is never left empty.
                        if (tFlatQuestion && tTopic.FinalText.Trim() != string.Empty)
                        {
                            tPlusButton.Font = tButtonsFont;
                            tPlusButton.Text = tTopic.FinalText;
                        }
                        else
                        {
                            tPlusButton.Font = tTopicFont;
                            tPlusButton.Text = "+";
                        }

                        tPlusButton.Bounds = tPlusButtonsRect;
                        tPlusButton.BackColor = Color.Green;
                        tPlusButton.Click += new System.EventHandler(plusButton_Click);
                        tPlusButton.Parent = tOnePanel;

                        this.mPlusButtons[i] = tPlusButton;

                        Control tCounterDisplay;
                        if (mLogicQuestion.AllowManualInput) 
                        {
                            tCounterDisplay = Collector.Create(new SPNumEdit());
                        } 
                        else 
                        {
                            tCounterDisplay = Collector.Create(new Label());
                        }
                        // Set before the TextChanged handler is attached, so this initial value
                        // does not trigger counterLabel_TextChanged; the stored value is written
                        // later during layout.
                        tCounterDisplay.Text = "0";
                        tCounterDisplay.Bounds = tNumLabelRect;
                        tCounterDisplay.Font = tTopicFont;
                        if (mLogicQuestion.AllowManualInput) 
                        {

                            // enable decimal keyboard
                            ((SPNumEdit)tCounterDisplay).InputType = eSPNumEditType.Decimal;

                            // With a limit, typed input is checked against RangeMax as keys are
                            // pressed, matching the cap the plus button applies.
                            if (mLogicQuestion.LimitCounter)
                            {
                                // set the limit
                                ((SPNumEdit)tCounterDisplay).Max = mLogicQuestion.RangeMax;
                                ((SPNumEdit)tCounterDisplay).ValidateOnKeyPressed = true;
                            }


                            // on focus show the input panel
                            tCounterDisplay.GotFocus += new System.EventHandler(mNumBox_GotFocus);

                            // hook for changes 
                            tCounterDisplay.TextChanged += new EventHandler(counterLabel_TextChanged);
                        }
                        tCounterDisplay.Parent = tOnePanel;
                        this.mCounterLables[i] = tCounterDisplay;
                        
                        Button tMinusButton = new Button();
                        tMinusButton.Font = tTopicFont;
                        tMinusButton.Text = "-";
                        tMinusButton.Bounds = tMinusButtonsRect;
                        tMinusButton.BackColor = Color.Red;
                        tMinusButton.Click += new System.EventHandler(minusButton_Click);
                        tMinusButton.Parent = tOnePanel;
                        tMinusButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        this.mMinusButtons[i] = tMinusButton;

                        Button tResetButton = new Button();
                        tResetButton.Font = AnswerFont;
                        tResetButton.Text = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionCounterResetButtonText);
                        tResetButton.Bounds = tResetButtonsRect;
                        tResetButton.BackColor = SystemColors.Control;
                        tResetButton.Click += new System.EventHandler(resetButton_Click);
                        tResetButton.Parent = tOnePanel;
                        tResetButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        this.mResetButtons[i] = tResetButton;



                        tResetButton.FlatStyle = tMinusButton.FlatStyle = tPlusButton.FlatStyle = FlatStyle.Flat;

                        // Every control of a topic carries its position in Topics, which the click
                        // and text handlers unbox to index mValues and the control arrays.
                        tCounterDisplay.Tag = tResetButton.Tag = tPlusButton.Tag = tMinusButton.Tag = i;
                    }
                }
            }			
        }

        /// <summary>
        /// Applies the start-at-zero option after layout: any visible topic still unanswered (-1,
        /// or beyond the stored array) is set to 0 both in mValues and in the answer.
        /// </summary>
        private void InitTopics()
        {
            CurrSubjectAnswer.TopicScaleID = LogicQuestion.TopicScaleID;
            if (mLogicQuestion.CountersStartAsZero)
            {
                // An empty answer first gets one -1 entry per topic, so the checks below read -1
                // and zero every visible topic.
                if (CurrSubjectAnswer.IsEmpty())
                {
                    CurrSubjectAnswer.InitChoicesNums(Topics.Count, -1, GetTopicsOrder());
                }
        
                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic tTopic = Topics[i];
                    int tChoiceNums = -1;
                    if (!InvisibleTopicIndices.Contains(tTopic.Index))
                    {
                        // A stored array shorter than the topic's Index is treated as unanswered
                        // rather than read out of range.
                        if (CurrSubjectAnswer.ChoicesNums.Length > tTopic.Index)
                        {
                            tChoiceNums = CurrSubjectAnswer.ChoicesNums[tTopic.Index];
                        }
                    
                        if (tChoiceNums == -1)
                        {
                            this.mValues[i] = 0;
                            CurrSubjectAnswer.SetChoiceNum(tTopic.Index, 0);
                        }
                    }
                }
            }
        }
        #endregion
        #region Rendering


        /// <summary>
        /// renderring function to draw the question in the wizard
        /// </summary>
        public override void Render()
        {
            this.InitRender();
            
            // Guards the case where InitRender built no panel array; in that case no panels are
            // added and no history is started.
            if (mTopicPanels != null)
            {
                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic tTopic = Topics[i];
                    if (!InvisibleTopicIndices.Contains(tTopic.Index))
                    {
                        AnswerPanel.Controls.Add(mTopicPanels[i]);
                    }
                }
            
                if (mLogicQuestion.KeepCounterTimes)
                {
                    // Resumes an earlier session's history: the saved records come first, then the
                    // separator, then a start record for this session.
                    if (!String.IsNullOrEmpty(CurrSubjectAnswer.AdditionalText))
                    {
                        this.sbIntervals.Append(CurrSubjectAnswer.AdditionalText);
                        this.sbIntervals.Append(kIntervalInitialized);
                    }
                    mLastTimeStamp = DateTime.Now;
                    // The start record uses topic -999 and value 0 with the wall-clock time, e.g.
                    // "-999;0;14:05:10&"; later records carry elapsed time instead.
                    this.sbIntervals.AppendFormat(CultureInfo.CurrentCulture, "-999;0;{0}{1}", this.mLastTimeStamp.ToString("HH:mm:ss"),kIntervalDelimiter);
                }
            }
            DoRelayout();

            // reset all topics  
            this.InitTopics();

    }
        /// <summary>
        /// Returns the bottom edge computed by ReArrangeControls, or -1 when no topic is visible.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }



        #endregion

        #region Events

        /// <summary>
        /// counter answer changed function 
        /// </summary>
        private void answerChanged(object sender, System.EventArgs e)
        {
			// Turned off because rewriting each display's Text below would otherwise re-enter
			// counterLabel_TextChanged and record a second interval.
			this.mHandleTextChange = false;
		
            if (this.mRendered)
            {
                // The answer is rebuilt from scratch on each change: all entries start at -1 and
                // only visible selectable topics receive their mValues entry, so hidden and
                // not-selectable topics remain -1.
                ResetSubjectAnswer();
                CurrSubjectAnswer.InitChoicesNums(Topics.Count, -1, GetTopicsOrder());
                for (int i = 0; i < Topics.Count; i++)
                {
                    Topic tTopic = Topics[i];
                    if (!InvisibleTopicIndices.Contains(tTopic.Index))
                    {
                        if (tTopic.NotSelectable == false)
                        {
                            try
                            {
                                this.CurrSubjectAnswer.SetChoiceNum(tTopic.Index, this.mValues[i]);
                                // A -1 count is shown as "0" while the stored choice number keeps
                                // -1.
                                if (mValues[i] != -1)
                                {
                                    this.mCounterLables[i].Text = this.mValues[i].ToString();
                                }
                                else
                                {
                                    this.mCounterLables[i].Text = "0";
                                }
                                this.mCounterLables[i].Refresh();
                            }
                            catch (Exception exp)
                            {
                                // Any failure while storing or displaying one topic is swallowed
                                // so the remaining topics still update.
                                exp.ToString();
                            }
                        }
                    }
                }

                if (mLogicQuestion.KeepCounterTimes)
                {
                    // The whole history, including earlier sessions' records, replaces
                    // AdditionalText on each change.
                    this.CurrSubjectAnswer.AdditionalText = this.sbIntervals.ToString();
                }

                // Plays a beep as feedback for each accepted change.
                MessageBeep(0xFFFFFFFF);

                this.ErrorMsg = String.Empty;
            }

            // Resets to true unconditionally, so callers that cleared the flag must not rely on it
            // staying false after this call.
            this.mHandleTextChange = true;
        }

        protected override void UpdateErrorMsgNew()
        {
            // Only sets the message when the answer fails the check; a passing answer keeps
            // whatever message is there, which answerChanged clears.
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgCountTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // Positions in ChoicesNums are compared with InvisibleTopicIndices and
                // UnselecableTopicIndices. For example, [3, -1, 0] with position 1 invisible still
                // passes, while the same array with position 1 visible and selectable fails.
                bool tWasAnswerdCorrectly = CurrSubjectAnswer.ChoicesNums.Length == Topics.Count;
                int i = 0;
                foreach (int tCounterVal in CurrSubjectAnswer.ChoicesNums)
                {
                    if (tCounterVal == -1 && InvisibleTopicIndices.IndexOf(i) == -1 && Array.IndexOf<int>(UnselecableTopicIndices, i) == -1)
                    {
                        tWasAnswerdCorrectly = false;						
                        break;
                    }
                    i++;
                }
                // A question with no answer topics, or one that allows null, passes regardless of
                // the counts.
                return IsQuestionWithNoAnswersTopics || tWasAnswerdCorrectly || mLogicQuestion.AllowNull;
            }
        }
        /// <summary>
        /// finctionality of the minus buttons
        /// </summary>
        private void minusButton_Click(object sender, System.EventArgs e)
        {
			mHandleTextChange = false;
			
            int tTopicIndex = (int) ((Button) sender).Tag;
            // Counts never go below 0; a -1 count also stays unchanged.
            if (mValues[tTopicIndex] > 0) 
            {
                mValues[tTopicIndex]--;
            }

            // add history
            AddInterval(Topics[tTopicIndex].Index, mValues[tTopicIndex]);
            
            // The interval is recorded even when the count was already 0 and did not change.
            answerChanged(null, null);
			
			mHandleTextChange = true;
        }

        /// <summary>
        /// finctionality of the plus buttons
        /// </summary>
        private void plusButton_Click(object sender, System.EventArgs e)
        {
            mHandleTextChange = false;

            int tTopicIndex = (int) ((Button) sender).Tag;
            // With a limit, a count already at RangeMax is left alone and no interval or answer
            // update happens; e.g. RangeMax 5 and count 5 ignores the click.
            if (!mLogicQuestion.LimitCounter || mValues[tTopicIndex] < mLogicQuestion.RangeMax)
            {
                // Any count of 0 or below, including -1, jumps straight to 1.
                if (mValues[tTopicIndex] <= 0) 
                {
                    mValues[tTopicIndex] = 1;
                } 
                else 
                {
                    mValues[tTopicIndex]++;
                }
                // add history
                AddInterval(Topics[tTopicIndex].Index, mValues[tTopicIndex]);

                answerChanged(null, null);
            				
            }

			mHandleTextChange = true;
		}

        /// <summary>
        /// finctionality of the reset buttons
        /// </summary>
        private void resetButton_Click(object sender, System.EventArgs e)
        {
            mHandleTextChange = false;
			
			string tQuestionText = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionCounterResetText);
 
			string tTitleText = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionCounterResetCaption); 
			
			// The reset only happens after the user confirms with Yes; on No nothing is recorded.
			DialogResult tAns = MsgBox.Show(null, tQuestionText, tTitleText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (tAns == DialogResult.Yes) 
			{
                // The interval with value 0 is recorded before the count is cleared; both orders
                // give the same record since the value is passed explicitly.
                int tTopicIndex = (int) ((Button) sender).Tag;

                // add history
                AddInterval(Topics[tTopicIndex].Index, 0);

                mValues[tTopicIndex] = 0;
				answerChanged(null, null);
			}
			
			mHandleTextChange = true;
		}

        /// <summary>
        /// Occurs when the focus has been respectively set and received by the number labels
        /// </summary>
        private void mNumBox_GotFocus(object sender, EventArgs e)
        {
            // Shows the soft input panel whenever a number box gains focus.
            InputPanelDI.Visible = true;

            if (mLogicQuestion.LimitCounter)
            {
                try
                {
                    TextBox tb = sender as TextBox;
                    // Selecting the text directly in GotFocus may be overridden by the focus
                    // change itself, so a one-shot 100 ms timer selects all text afterwards and
                    // then disposes itself; any exception, including from a sender that is not a
                    // TextBox, is swallowed.
                    Timer timer = new Timer();
                    timer.Interval = 100;
                    timer.Enabled = true;
                    timer.Tick += delegate(object obj, EventArgs args)
                    {
                        try
                        {
                            timer.Enabled = false;
                            tb.SelectAll();
                            timer.Dispose();
                        }
                        catch { }
                    };
                }
                catch { }
            }
        }

        /// <summary>
        /// Occurs when the numbers labels clicked
        /// </summary>
        private void counterLabel_Click(object sender, EventArgs e)
        {
            ((SPNumEdit)sender).SelectAll();

            InputPanelDI.Visible = true;
        }
        
        /// <summary>
        /// Occurs when the value of the numbers labels changed
        /// </summary>
        private void counterLabel_TextChanged(object sender, EventArgs e)
        {
            // Ignores Text changes made by the code itself (answerChanged, ReArrangeControls) and
            // reacts only to user edits.
            if (mHandleTextChange)
            {
                int i= (int) ((TextBox) sender).Tag;

                Int32 tNewVal = 0;
                if(!String.IsNullOrEmpty(this.mCounterLables[i].Text))
                {
                    try
                    {
                        // Text that is not a whole number in Int32 range, such as "3.5" or a very
                        // large value, throws and leaves the count at 0; empty text also gives 0.
                        tNewVal = Int32.Parse(this.mCounterLables[i].Text);
                    }
                    catch
                    {}
                }
                // Typed values are taken as they are, without the 0 floor the minus button
                // applies; the RangeMax cap comes only from the number box's own Max setting.
                mValues[i] = tNewVal;

                // add history
                AddInterval(Topics[i].Index, mValues[i]);
                // answerChanged then writes the parsed value back, so a rejected entry like "abc"
                // is shown as "0".
                answerChanged(null, null);
            }
        }

        #endregion
        #region (Nested) helper functions
        /// <summary>
        /// Records one change as "topic;value;elapsed&amp;", where topic is Topic.Index plus one
        /// and elapsed is the TimeSpan since Render. For example, Index 2 set to 3 seven seconds
        /// after render gives "3;3;00:00:07" plus any fraction of a second, then "&amp;".
        /// </summary>
        private void AddInterval(int inTopicIdx, int inValue)
        {
            if (mLogicQuestion.KeepCounterTimes)
            {
                DateTime tNow = DateTime.Now;
                TimeSpan ts = new TimeSpan();
                ts = tNow.Subtract(mLastTimeStamp);
                this.sbIntervals.AppendFormat(CultureInfo.CurrentCulture, "{0};{1};{2}{3}", inTopicIdx + 1, inValue, ts, kIntervalDelimiter);		
            }	
         }
        /// <summary>
        /// new implementation
        /// </summary>
        private int ReArrangeControls()
        {
            // Stays -1 when no topic is visible, and the caller receives that value.
            int tLastBottom = -1;
            int tTop = Scaler.GetFactorY(5);
            int tValue = 0;
            bool tNotSet = false;
            for (int i = 0; i < Topics.Count; i++)
            {
                Topic tTopic = Topics[i];
                if (!InvisibleTopicIndices.Contains(tTopic.Index))        
                {
                    // Each topic starts as not set with value 0, then takes the stored choice
                    // number when one exists and is not -1.
                    tValue = 0;
                    tNotSet = true;
                    if (CurrSubjectAnswer.ChoicesNums.Length > tTopic.Index && CurrSubjectAnswer.ChoicesNums[tTopic.Index] != -1)
                    {
                        tValue = CurrSubjectAnswer.ChoicesNums[tTopic.Index];
                        tNotSet = false;
                    }

                    int tHeight = 0;
                    // Panels span the available width minus the left margin set in InitRender.
                    int tWidth = MaxWidth - Scaler.GetFactorX(5);
                    mTopicPanels[i].Width = tWidth;
                    if (mTopicLabels[i] != null)
                    {
                        // Fixing both minimum and maximum width with height 0 lets the auto-sized
                        // label wrap to the panel width and grow only in height.
                        mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(tWidth, 0);
                    }
                    int tLabelBottom = mTopicLabels[i] == null ? 0 : mTopicLabels[i].Bottom;
                    if (tTopic.NotSelectable)
                    {
                        // A not-selectable topic has no buttons, so its panel is just tall enough
                        // for its label, or 2 units if it has none.
                        tHeight = tLabelBottom + Scaler.GetFactorY(2);
                    }
                    else
                    {
                        // Suppressed so that writing the stored value during layout does not
                        // re-enter counterLabel_TextChanged.
                        bool tPrevHandleTextChange = mHandleTextChange;
                        mHandleTextChange = false;
                        // A not-set topic shows 0 here even when the configured initial value
                        // differs.
                        this.mCounterLables[i].Text = tValue.ToString();
                        mHandleTextChange = tPrevHandleTextChange;

                        // The counter row sits just under the topic label, or at the top of the
                        // panel when there is no label.
                        this.mMinusButtons[i].Top = this.mPlusButtons[i].Top = tLabelBottom + Scaler.GetFactorY(2);

                        if (mSmallCounter)
                        {
                            this.mCounterLables[i].Top = this.mPlusButtons[i].Top;
                            // The minus button is placed left of the reset button in compact mode
                            // and at the right edge in large mode, where the reset button moves
                            // down a row.
                            this.mMinusButtons[i].Left = tWidth - Scaler.GetFactorX(92);

                            this.mResetButtons[i].Top = tLabelBottom + Scaler.GetFactorY(2);
                            tHeight = this.mPlusButtons[i].Bottom + Scaler.GetFactorY(5);
                        }
                        else
                        {
                            this.mCounterLables[i].Top = this.mPlusButtons[i].Top;
                            this.mMinusButtons[i].Left = tWidth - Scaler.GetFactorX(55);

                            this.mResetButtons[i].Top = tLabelBottom + Scaler.GetFactorY(24);
                            tHeight = this.mPlusButtons[i].Bottom + Scaler.GetFactorY(5);
                        }
                        this.mResetButtons[i].Left = mTopicPanels[i].Width - Scaler.GetFactorX(55);
                        // Resyncs mValues with the stored answer on each layout, using the initial
                        // value for topics with no stored count.
                        mValues[i] = tNotSet ? LogicQuestion.InitialCounterValue : tValue;
                    }

                    mTopicPanels[i].Top = tTop;
                    mTopicPanels[i].Height = tHeight;
                    // Panels are stacked without gaps: with a scale of 1 and heights 30 and 40,
                    // tops are 5 and 35, and the method returns 75 + 5 = 80.
                    tTop += mTopicPanels[i].Height;
                    tLastBottom = mTopicPanels[i].Bottom + Scaler.GetFactorY(5);
                }
            }
            return tLastBottom;
        }

        /// <summary>
        /// Occurs when NumBox.DroppedDownChanged raised
        /// </summary>
        private void numBox_DroppedDownChanged(object sender, System.EventArgs e)
        {
            // Ignored until the question has been rendered, since the controls do not exist before
            // that.
            if (this.mRendered)
            {
                UpdateRender();
            }
        }

        /// <summary>
        /// gets the index of panel contains inChild
        /// </summary>
        /// <param name="inChild"></param>
        /// <returns></returns>
        private int GetPanelIdx(Control inChild)
        {
            // Returns -1 when no panel is the control's parent. A control with no parent matches
            // the first null entry, which belongs to a hidden topic.
            int tResult = -1;
            int i = 0;

            // get the parent panel of child
            foreach (DisposablePanel tPanel in this.mTopicPanels)
            {
                if (inChild.Parent == tPanel)
                {
                    tResult = i;
                    break;
                }
                i++;
            }

            return tResult;
        }
        #endregion
    }
}
