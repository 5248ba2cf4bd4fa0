/*
 * Shows a multiple-select question as a column of check boxes, with a text or numeric box for an
 * "other, specify" answer and an optional add-comment link. Render first calls InitRender to build
 * one slot per answer, then checks the boxes from the current subject answer and adds the controls
 * to AnswerPanel. Each click goes through answerChanged, which applies the exclusive-choice rules,
 * writes the choice IDs back and asks for a relayout. ReArrangeControls stacks the visible
 * controls top to bottom. SpecificWasAnsweredCorrectly checks the choice count against the
 * question's range and requires text when the other answer is chosen.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;
using Q = SurveyToGo.Logic.Question;

#endregion

namespace SurveyToGo.PCQuestionsGUI
{
    public sealed class QuestionMSelect : PocketQuestion
    {
        #region Fields (9) 

        /// <summary>
        /// ID of the other-specify answer, or -1 when the question has none;
        /// SpecificWasAnsweredCorrectly uses it to require text for that choice.
        /// </summary>
        private int mOtherAnswerId = -1;
        /// <summary>
        /// One slot per entry in Answers, at the same index; a slot is null for an answer that was
        /// invisible when rendered, so loops must skip nulls but can still use Answers[i].
        /// </summary>
        private List<Control> mChoices;
        /// <summary>
        /// Check boxes whose answers are exclusive; they are also present in mChoices.
        /// </summary>
        private List<Control> mExclusiveChoices;
        private TextBox mTextBoxOtherAnswer;
        private SPNumEdit mNumBoxOtherAnswer;
        /// <summary>
        /// Fixed in the constructor; it decides which of the two other-answer boxes InitRender
        /// creates, and the other one stays null.
        /// </summary>
        private bool mIsOtherAnswerNumeric;
        private string mComment = string.Empty;
        private string mAnswerComment = string.Empty;
        private LinkLabel mClickLabel;

        #endregion Fields 

        #region Constructors (1) 

        public QuestionMSelect(Q inBaseQues)
            : base(inBaseQues)
        {
            if ((inBaseQues != null))
            {
                mIsOtherAnswerNumeric = inBaseQues.OnlyIntegerInput || inBaseQues.OnlyNumericInput;
            }
        }

        #endregion Constructors 

        #region Methods (6) 

        // Protected Methods (2) 

        protected override void DetachSpecific()
        {
            // free the memory
            base.DetachSpecific();

            // if the (only) textbox for "other answer" is not attached, we can dispose of it
            if (mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent == null)
            {
                // A box that still has a parent is not disposed here, only dereferenced.
                mTextBoxOtherAnswer.Dispose();
            }
            if ((mNumBoxOtherAnswer != null) && (mNumBoxOtherAnswer.Parent == null))
            {
                mNumBoxOtherAnswer.Dispose();
            }
            mNumBoxOtherAnswer = null;

            // remove all references
            mChoices = null;
            mExclusiveChoices = null;
            mTextBoxOtherAnswer = null;
            mNumBoxOtherAnswer = null;
            mClickLabel = null;
        }

        /// <summary>
        /// Accepts any RearrangeArgs; when the caller did not pass MSRearrangeArgs, a fresh one is
        /// used, so FocusOtherSpec defaults to false.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            int lastAnswerBottom = -1;

            MSRearrangeArgs args = null;
            if (inArgs is MSRearrangeArgs)
            {
                args = inArgs as MSRearrangeArgs;
            }
            else
            {
                args = new MSRearrangeArgs();
            }

            lastAnswerBottom = ReArrangeControls(args.FocusOtherSpec);

            return lastAnswerBottom;
        }

        #endregion Methods 

        #region Methods (10) 

        // Private Methods (9) 

        private int ReArrangeControls(bool inFocusOnOtherSpec)
        {
            int lastAnswerBottom = -1;
            // Starting from the scroll offset keeps positions relative to the visible area:
            // scrolled down by 40 the first control is placed at -28, on top at 12.
            int currentTop = AnswerPanel.AutoScrollPosition.Y + 12; //AnswerPanel.AutoScrollPosition.Y represents the current scroll posision. If negative, scrolled down. If 0 then on top.
            List<int> invisibleIndices = InvisibleAnswerIndices;
            bool vis = true;

            //hide numeric box
            if (mIsOtherAnswerNumeric)
            {
                // The box is hidden first and shown again below only if the other-specify check
                // box is checked, so an unchecked other answer never leaves a stray box.
                mNumBoxOtherAnswer.Visible = false;
            }
            else
            {
                mTextBoxOtherAnswer.Visible = false;
            }

            SetKeyBoard(inFocusOnOtherSpec);

            // arrange answers
            for (int i = 0; i < mChoices.Count; i++)
            {
                Control ctrl = mChoices[i];
                // A null slot is an answer not created at render time; it takes no space.
                if (ctrl != null)
                {
                    WrappingCheckBox cb = ctrl as WrappingCheckBox;
                    Answer ans = Answers[i];

                    //answer invisibility
                    vis = !InvisibleAnswerIndices.Contains(ans.Index);

                    // Control
                    ctrl.Top = currentTop;
                    // Setting both minimum and maximum width to MaxWidth with height 0 pins the
                    // width so the wrapping check box grows in height rather than width.
                    ctrl.MinimumSize = ctrl.MaximumSize = new Size(MaxWidth, 0);

                    // increase the top postion for the next control only after the current one is visible (if it's not - it keeps the same mUsableTop)
                    if (vis)
                    {
                        // Each visible control moves the next one down by its height plus a
                        // 5-pixel gap; for heights 20 and 34 the tops are 12, 37 and 76.
                        currentTop += ctrl.Height + 5;
                        lastAnswerBottom = ctrl.Bottom;
                    }

                    // The other-specify box goes directly below its own check box, before the next
                    // answer, and pushes later answers down by its height plus 5.
                    if (ans.IsOtherSpecify)
                    {
                        // Other Specify - textbox
                        if (cb != null && cb.Checked)
                        {
                            if (mIsOtherAnswerNumeric)
                            {
                                mNumBoxOtherAnswer.Top = currentTop;
                                mNumBoxOtherAnswer.Width = MaxWidth;
                                mNumBoxOtherAnswer.Visible = true;
                                currentTop += mNumBoxOtherAnswer.Height + 5;
                                lastAnswerBottom = mNumBoxOtherAnswer.Bottom; //if the other spec is invisible - doesn't matter because it's invisible
                            }
                            else
                            {
                                mTextBoxOtherAnswer.Top = currentTop;
                                mTextBoxOtherAnswer.Width = MaxWidth;
                                mTextBoxOtherAnswer.Visible = true;
                                currentTop += mTextBoxOtherAnswer.Height + 5;
                                lastAnswerBottom = mTextBoxOtherAnswer.Bottom; //if the other spec is invisible - doesn't matter because it's invisible
                            }
                        }
                    }
                }
            }

            // The comment link is placed after all answers but does not advance currentTop, since
            // nothing follows it.
            if (LogicQuestion.ShowAddComment)
            {
                // Add a comment
                mClickLabel.Top = currentTop;
                lastAnswerBottom = mClickLabel.Bottom;
            }

            // Keyboard focus for other answer
            if (inFocusOnOtherSpec)
            {
                // Focus is given only when the other-specify box was just checked by the click
                // that triggered this relayout; SelectAll lets typing replace any old text.
                if (mIsOtherAnswerNumeric)
                {
                    mNumBoxOtherAnswer.Focus();
                    mNumBoxOtherAnswer.SelectAll();
                }
                else
                {
                    mTextBoxOtherAnswer.Focus();
                    mTextBoxOtherAnswer.SelectAll();
                }
            }

            // Keyboard
            if (mIsOtherAnswerNumeric)
            {
                // mUsesSIP follows whether the other-answer box ended up with focus.
                mUsesSIP = mNumBoxOtherAnswer.Focused;
            }
            else
            {
                mUsesSIP = mTextBoxOtherAnswer.Focused;
            }

            // Bottom of the last control placed, or -1 when nothing visible was laid out.
            return lastAnswerBottom;
        }

        private void InitRender()
        {
            // Base rendering runs before any control here is built.
            base.Render();

            // Create the "Click" label
            if (LogicQuestion.ShowAddComment)
            {
                mClickLabel = new LinkLabel();
                mClickLabel.Text = ResMgr.GetString(eQuestionStrings.QuestionsAddComment);
                mClickLabel.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                mClickLabel.Click += new EventHandler(mClickLabel_Click);
                mClickLabel.Font = FontLib.PCAnswerFonts.Tahoma7BoldUnderLine;
                mClickLabel.Left = 7;
                mClickLabel.Tag = 0;
                mClickLabel.AutoSize = true;
            }

            // Create the TextBox for OtherAnswerSpecify
            if (mIsOtherAnswerNumeric)
            {
                mNumBoxOtherAnswer = Collector.Create(new SPNumEdit());
                mNumBoxOtherAnswer.Font = AnswerFont;
                mNumBoxOtherAnswer.Left = 5;
                mNumBoxOtherAnswer.Visible = false;
                mNumBoxOtherAnswer.Text = string.Empty;
                mNumBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);

                // The constructor set the numeric flag from either input option, so when decimal
                // input is not allowed the box takes integers.
                mNumBoxOtherAnswer.InputType = LogicQuestion.OnlyNumericInput
                                                   ? eSPNumEditType.Decimal
                                                   : eSPNumEditType.Integer;
            }
            else
            {
                mTextBoxOtherAnswer = Collector.Create(new TextBox());
                mTextBoxOtherAnswer.Font = AnswerFont;
                mTextBoxOtherAnswer.Left = 5;
                mTextBoxOtherAnswer.Visible = false;
                mTextBoxOtherAnswer.Text = string.Empty;
                mTextBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);
                // Single-line height is the font height times 1.1, truncated: a 12.5-pixel font
                // gives 13.
                mTextBoxOtherAnswer.Height = (int)(AnswerFont.GetHeight() * 1.1);

                if (LogicQuestion.MediumSizeTextBox)
                {
                    mTextBoxOtherAnswer.Multiline = true;
                    mTextBoxOtherAnswer.ShortcutsEnabled = true;
                    mTextBoxOtherAnswer.ScrollBars = ScrollBars.Vertical;
                    mTextBoxOtherAnswer.WordWrap = true;
                    // The cast applies to the font height before the multiply, so 12.5 becomes 12
                    // and the box is 48 pixels, four lines.
                    mTextBoxOtherAnswer.Height =
                        (int)
                        AnswerFont.GetHeight()*4;
                }
            }

            // Create all checkboxes and labels
            mChoices = new List<Control>(Answers.Count);
            mExclusiveChoices = new List<Control>(Answers.Count);
            List<int> invIndices = InvisibleAnswerIndices;
            bool vis = false;
            for (int i = 0; i < Answers.Count; i++)
            {
                Answer answer = Answers[i];
                // Visibility is decided here once; a hidden answer gets no control at all, only a
                // null slot.
                vis = invIndices.IndexOf(answer.Index) == -1;

                if (answer.IsOtherSpecify)
                {
                    // If several answers were marked other-specify, the last one's ID is kept.
                    mOtherAnswerId = answer.ID;
                }

                Control answerControl = null;
                if (vis)
                {
                    // not-selectable labels
                    if (answer.NotSelectable)
                    {
                        Label lbl = null;
                        // Not-selectable answers are plain labels, so they never raise
                        // answerChanged and are skipped by the check-box loops.
                        answerControl = lbl = Collector.Create(new Label());
                        lbl.UseMnemonic = false;
                        lbl.Left = 5;
                        lbl.FlatStyle = FlatStyle.Flat;
                        lbl.Text = answer.FinalText;
                        UIHelper.SetTextPropsPC(null, answer, lbl);
                        lbl.AutoSize = true;
                        // Tag holds the answer ID; answerChanged casts it back to int to record
                        // and order choices.
                        lbl.Tag = answer.ID;
                    }
                    // selectable CheckBoxes
                    else
                    {
                        WrappingCheckBox newCb = null;
                        answerControl = newCb = Collector.Create(new WrappingCheckBox());

                        // Only selectable answers can be exclusive members, since labels never
                        // enter this list.
                        if (answer.IsExclusive)
                            mExclusiveChoices.Add(newCb);

                        newCb.Click +=
                            new EventHandler(answerChanged);
                        newCb.UseMnemonic = false;
                        newCb.Visible = vis;
                        newCb.Left = 5;
                        newCb.FlatStyle = FlatStyle.Flat;
                        newCb.Text = answer.FinalText;
                        UIHelper.SetTextPropsPC(null, answer, newCb);
                        newCb.AutoSize = true;
                        newCb.Tag = answer.ID;
                    }
                }
                mChoices.Add(answerControl);
            }
        }

        /// <summary>
        /// InitRender must run first because it fills mChoices and creates the other-answer box
        /// used below.
        /// </summary>
        public override void Render()
        {
            InitRender();

            // Fill in the correct answers
            for (int i = 0; i < Answers.Count; i++)
            {
                Answer answer = Answers[i];
                int answerId = answer.ID;

                // mChoices and Answers share indices, so the answer at i decides whether its box
                // starts checked.
                if (mChoices[i] != null)
                {
                    // if it is a checkbox, we have to mark the correct answers
                    if (mChoices[i] is WrappingCheckBox)
                    {
                        (mChoices[i] as WrappingCheckBox).Checked =
                            CurrSubjectAnswer.ExistChoiceID(answerId);
                    }

                    AnswerPanel.Controls.Add(mChoices[i]);
                }
            }

            // The same stored AdditionalText feeds both mComment and the other-answer box.
            mComment = CurrSubjectAnswer.AdditionalText;
            mAnswerComment = CurrSubjectAnswer.AnswerComment;
            if (LogicQuestion.ShowAddComment)
            {
                AnswerPanel.Controls.Add(mClickLabel);
            }
            if (mIsOtherAnswerNumeric)
            {
                mNumBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                AnswerPanel.Controls.Add(mNumBoxOtherAnswer);
            }
            else
            {
                mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                AnswerPanel.Controls.Add(mTextBoxOtherAnswer);
            }

            // set the left position and width of all controls
            DoRelayout(null);
        }

        /// <summary>
        /// Click handler for every answer check box; it does nothing until rendering has finished.
        /// </summary>
        private void answerChanged(object sender,
            EventArgs e)
        {
            if (mRendered)
            {
                AnswerPanel.SuspendLayout();

                bool focusOnOther = false;
                bool otherAnwerChecked = false;

                int[] pairIds = CurrSubjectAnswer.ChoicesIDs;
                // A copy of the choice IDs taken before ResetSubjectAnswer, so their previous
                // order is still known when KeepClickOrder rebuilds the list.
                var pairsForOrder = pairIds == null ? new List<int>() : new List<int>(pairIds);

                ResetSubjectAnswer(); //if necessary, create a new current subject answer.

                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;

                WrappingCheckBox cbo = sender as WrappingCheckBox;
                // True only when a check box raised the event and is now checked; unchecking skips
                // the exclusivity rules.
                bool cboChecked = cbo != null && cbo.Checked;

                if (cboChecked && mExclusiveChoices.Count > 0)
                {
                    // Checking an exclusive box clears every other check box, exclusive or not;
                    // checking a normal box clears only the exclusive ones.
                    if (mExclusiveChoices.Contains(cbo))
                    {
                        //this is an exclusive choice
                        //first uncheck all the not exclusive 
                        foreach (Control ctrl in mChoices)
                        {
                            if ((ctrl != null) && (ctrl != sender) && (ctrl is WrappingCheckBox))
                            {
                                WrappingCheckBox cb = (WrappingCheckBox)ctrl;
                                cb.Checked = false;
                               
                                if (pairsForOrder != null && pairsForOrder.Contains((int)cb.Tag))
                                {
                                    pairsForOrder.Remove((int)cb.Tag);
                                }
                            }
                        }
                    }
                    else
                    {
                        //this is a not-exclusive choice
                        //uncheck all exclusive
                        foreach (WrappingCheckBox cb in mExclusiveChoices)
                        {
                            if (cb != null)
                            {
                                cb.Checked = false;
                               
                                if (pairsForOrder != null && pairsForOrder.Contains((int)cb.Tag))
                                {
                                    pairsForOrder.Remove((int)cb.Tag);
                                }
                            }
                        }
                    }
                }

                for (int i = 0; i < mChoices.Count; i++)
                {
                    WrappingCheckBox cb = mChoices[i] as WrappingCheckBox;
                    if (cb != null && cb.Checked)
                    {
                        // if the pair doesn't exist (who knows why)  - add it
                        CurrSubjectAnswer.AddChoiceID((int)cb.Tag);

                        // if the current answer is "other answer specify" - we must set up the other controls as well.
                        if (Answers[i].IsOtherSpecify)
                        {
                            otherAnwerChecked = true;
                            // Focus moves to the other box only when the clicked box is the
                            // other-specify one and was just checked, not when it was already
                            // checked.
                            focusOnOther = cboChecked && (sender == cb);
                        }
                    }
                }

                if (LogicQuestion.KeepClickOrder)
                {

                    // Order is tracked for unchecks and for checks of non-exclusive boxes;
                    // checking an exclusive box skips this step.
                    if ((!cboChecked) || (cbo == null) || ((!mExclusiveChoices.Contains(cbo)))
                        )
                    {
                        int pairId = (cbo != null ? (int)cbo.Tag : -1);
                        if (pairId != -1)
                        {
                            if (cboChecked)
                            {
                                // Newly checked IDs are appended so ChoicesIDs keeps click order:
                                // with [7, 3] and a click on 5 the list becomes [7, 3, 5].
                                if (!pairsForOrder.Contains(pairId))
                                {
                                    pairsForOrder.Add(pairId);
                                    CurrSubjectAnswer.ChoicesIDs = pairsForOrder.ToArray();
                                }
                            }
                            else
                            {
                                if (pairsForOrder.Contains(pairId))
                                {
                                    // An unchecked ID is removed from the ordered list, leaving
                                    // the rest in their previous order.
                                    pairsForOrder.Remove(pairId);
                                    CurrSubjectAnswer.ChoicesIDs = pairsForOrder.ToArray();
                                }
                            }
                        }
                    }
                }

                // The args carry the focus flag; ReArrangeAnswerPanel reads it when it receives
                // MSRearrangeArgs.
                MSRearrangeArgs args = new MSRearrangeArgs();
                args.FocusOtherSpec = focusOnOther;
                DoRelayout(args);



                if (mIsOtherAnswerNumeric)
                {
                    if (otherAnwerChecked)
                    {
                        // Text is copied only from a box that is attached to a parent, after the
                        // relayout has shown it.
                        if ((mNumBoxOtherAnswer != null) && (mNumBoxOtherAnswer.Parent != null))
                        {
                            // NUL characters are stripped before storing the text.
                            CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
                        }
                    }
                }
                else
                {
                    if (otherAnwerChecked)
                    {
                        if ((mTextBoxOtherAnswer != null) && (mTextBoxOtherAnswer.Parent != null))
                        {
                            CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
                        }
                    }
                }

                // Any earlier error message is cleared after each click.
                ErrorMsg = string.Empty;
                AnswerPanel.ResumeLayout(true);
            }
        }

        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                // The resource string is formatted with the range minimum and maximum as its two
                // arguments.
                string strVal = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween);

                try
                {
                    ErrorMsg = string.Format(strVal, LogicQuestion.RangeMin, LogicQuestion.RangeMax);
                }
                catch
                {
                    ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween),
                        LogicQuestion.RangeMin, LogicQuestion.RangeMax);
                }
            }
        }

        // Properties (1) 

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // Valid when the question has no answer topics, or when the choice count lies
                // within RangeMin..RangeMax and the other answer is not chosen with empty text.
                // With range 1 to 3 and two choices, one being the other answer with no text, the
                // result is false.
                return IsQuestionWithNoAnswersTopics
                    || ((CurrSubjectAnswer.NumOfChoices >= LogicQuestion.RangeMin
                    && CurrSubjectAnswer.NumOfChoices <= LogicQuestion.RangeMax) &&
                    (!(CurrSubjectAnswer.ExistChoiceID(mOtherAnswerId) &&
                    CurrSubjectAnswer.AdditionalText == string.Empty)));
            }
        }

        /// <summary>
        /// Shared TextChanged handler for both box kinds; the numeric flag picks which box to read,
        /// and NUL characters are removed.
        /// </summary>
        private void mOtherAnswer_TextChanged(object sender,
            EventArgs e)
        {
            if (mIsOtherAnswerNumeric)
            {
                CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
            }
            else
            {
                CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
            }
        }

        #endregion Methods 

        private void mClickLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relayout arguments for this question, adding whether the other-answer box should take
        /// focus.
        /// </summary>
        private class MSRearrangeArgs : RearrangeArgs
        {
            #region Constructors (1) 

            public MSRearrangeArgs()
            {
            }

            #endregion Constructors 

            #region Fields (1) 

            /// <summary>
            /// False unless answerChanged sets it after checking the other-specify box.
            /// </summary>
            public bool FocusOtherSpec;

            #endregion Fields 
        }
    }
}
