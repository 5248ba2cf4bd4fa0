/*
 * Binds a question to a set of host-supplied labels, panels and checkboxes, and stacks them
 * vertically: question text and instructions, then the error label, then the answer panel, then an
 * optional end-of-list checkbox. Attach stores the controls, sizes the text panel through
 * HandleQuestionText, places the error label and answer panel beneath it, and then calls the
 * virtual Render, which subclasses override to build answer controls. Later, DoRelayout asks the
 * subclass for the bottom of its laid-out answers and resizes the answer panel and its parent to
 * fit. AdjustHeights re-stacks the controls and raises HeightChanged when the answer panel moves.
 * Dettach drops the control references so the question can be attached again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SurveyToGo.Resources;
using SurveyToGo.ControlLib;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.PCQuestionsGUI
{
	/// <summary>
	/// This is the ancestor for all PocketPC/CE questions classes. They are derived from
	/// the ExecuteQuestion class.
	/// </summary>
	public class PocketQuestion : ExecuteQuestion
	{
        /// <summary>
        /// Win32 MessageBeep from user32.dll, which plays the system sound selected by the given
        /// type code.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBeep")]
        protected static extern int MessageBeep(uint n);

		#region AnswerEventHandler delegate and delete delegate and events and deleagte declarations

        public event ShowKeyboardDelegate ShowKeyboard;
        public event EventHandler HeightChanged;
        public event NavigatorControl.IdxChangeEventHandler Answered;

		/// <summary>
		/// Listeners see Answered only when the logic question has AutoAdvanceAfterAnswer set;
		/// otherwise the answer is not reported here at all.
		/// </summary>
		protected virtual void OnAnswered(IdxChangeEventArgs e)
		{
            if (mLogicQuestion.AutoAdvanceAfterAnswer && Answered != null)
                Answered(this, e);
		}

        /// <summary>
        /// Called by AdjustHeights only when the bottom edge of the answer panel has actually
        /// moved.
        /// </summary>
        protected void OnHeightChanged(EventArgs e)
		{
            if (this.HeightChanged != null)
                this.HeightChanged(this, e);
		}

        public override void ResetSubjectAnswer()
        {
            base.ResetSubjectAnswer();
        }

        public Logic.Survey Survey
        {
            get
            {
                return Engine.Survey;
            }
        }

        public virtual void OnOpenChildSurvey()
        {
        }

		#endregion
        #region Fonts 

        private System.Drawing.Font mAnswerFont = null;
        private System.Drawing.Font mTopicFont = null;

        /// <summary>
        /// Falls back to PCAnswerFonts.Tahoma9Regular whenever SetFonts was never called or was
        /// given null for the answer font.
        /// </summary>
        public System.Drawing.Font AnswerFont
        {
            get
            {
                System.Drawing.Font lRet = mAnswerFont;
                if (mAnswerFont == null)
                    lRet = ControlLib.Pocket.FontLib.PCAnswerFonts.Tahoma9Regular;
                return lRet;
            }
        }

        public System.Drawing.Font TopicFont
        {
            get
            {
                System.Drawing.Font lRet = mTopicFont;
                if (mTopicFont == null)
                    lRet = ControlLib.Pocket.FontLib.PCTopicFonts.Tahoma9Regular;
                return lRet;
            }
        }

        /// <summary>
        /// inDefaultFont is not stored. Passing null for either of the other fonts brings back the
        /// Tahoma fallback in its getter.
        /// </summary>
        public void SetFonts(System.Drawing.Font inDefaultFont,
            System.Drawing.Font inAnswerFont, System.Drawing.Font inTopicFont)
        {
            mAnswerFont = inAnswerFont;
            mTopicFont = inTopicFont;
        }

        #endregion
        #region Class Variables

        /// <summary>
        /// Ticks every 100 ms once enabled; RenderPPC disables it on its first tick, so each
        /// enabling yields a single deferred render.
        /// </summary>
        protected Timer mTimer = null;

        /// <summary>
        /// Set false at the start of Attach and in Dettach, and true after Render has run; Enter
        /// and Dettach check it before touching subclass controls.
        /// </summary>
        protected bool mRendered = false;

		private Panel mAnswerPanel = null;
        private Panel mQuesTextPanel = null;

        private RichTextBox mQuestionRTF = null;
        protected Label mQuestionLabel = null;
		protected Label mErrorLabel = null;
		protected Label mInstructionLabel = null;
        protected CheckBox mCheckNoAnswer = null;
        protected CheckBox mCheckEndOfList = null;
        /// <summary>
        /// Passed to SetKeyBoard whenever Enter runs on a rendered question.
        /// </summary>
        protected bool mUsesSIP = false;

		#endregion
        #region Consctructor and initialization

        /// <summary>
        /// Computed by HandleQuestionText: true when either the question text or the instructions
        /// will show. It also decides whether a 3-pixel gap sits above the error label.
        /// </summary>
        private bool mShowQTextPanel;

        public PocketQuestion(Question inBaseQues)
            : this(inBaseQues, null)
		{ }

        /// <summary>
        /// The timer is created and wired here but not started.
        /// </summary>
        public PocketQuestion(Question inBaseQues, ExecuteEngine inEngine)
            : base(inBaseQues, inEngine)
		{
            SetTextProps();

            mTimer = new Timer();
            mTimer.Interval = 100;
            mTimer.Tick += new EventHandler(mTimer_Tick);
		}

        /// <summary>
        /// The base render only syncs the No Answer checkbox with whether the current subject
        /// answer is a null answer. During Attach it runs while mRendered is still false.
        /// </summary>
        public virtual void Render()
        {
            if (mCheckNoAnswer != null)
                mCheckNoAnswer.Checked = this.CurrSubjectAnswer.IsNullAnswer;
        }

        public bool Rendered
        {
            get
            {
                return mRendered;
            }
        }

        public virtual void UpdateRender()
        {
        }

        public virtual bool RenderCurrentPage()
        {
            return false; 
        }

        /// <summary>
        /// Does nothing until rendered. It focuses the question text panel only if that panel still
        /// exists and is not disposed.
        /// </summary>
        public virtual void Enter()
        {
            if(this.mRendered)
            {
                if (mQuesTextPanel != null && !mQuesTextPanel.IsDisposed)
                    mQuesTextPanel.Focus();
                SetKeyBoard(this.mUsesSIP);
            }
        }

		/// <summary>
		/// Subclasses lay out their answer controls and return the lowest Y they used; that value
		/// becomes the panel height in AdjustHeight. The base returns -1.
		/// </summary>
		protected virtual int  ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return -1;
        }

        public void DoRelayout(RearrangeArgs inArgs)
        {
            int lYPosBottom = ReArrangeAnswerPanel(inArgs);
            AdjustHeight(lYPosBottom);
        }

        /// <summary>
        /// Keeps a 5-pixel left margin and 20 reserved pixels on the right; for example, a
        /// 240-pixel panel gives 215. It needs Attach to have set the answer panel.
        /// </summary>
        protected int MaxWidth
        {
            get
            {
                int lRightReserved = 20;
                return mAnswerPanel.Width - 5 - lRightReserved;
            }
        }

        protected Panel AnswerPanel
        {
            get
            {
                return mAnswerPanel;
            }
        }

        /// <summary>
        /// The setter acts only when the text changes. Non-empty text shows and autosizes the
        /// label; an empty string hides it. Because of that visibility, GetAnswerPanelTop moves the
        /// answer panel below the label.
        /// </summary>
        protected override string ErrorMsg
        {
            get
            {
                return mErrorText;
            }
            set
            {
                if (mErrorText != value)
                {
                    mErrorText = value;
                    if (mErrorLabel != null)
                    {
                        if (mErrorText != String.Empty)
                        {
                            mErrorLabel.Visible = true;
                            mErrorLabel.AutoSize = true;
                            mErrorLabel.Text = mErrorText;
                        }
                        else
                            mErrorLabel.Visible = false;
                    }
                }
            }
        }

        protected virtual void DetachSpecific()
        {
        }

        /// <summary>
        /// Subclass cleanup runs only for a rendered question. Clearing Answered removes every
        /// subscriber, so a later attach starts with none. The answer panel, text panel and No
        /// Answer checkbox references are kept.
        /// </summary>
        public void Dettach()
        {
            if (mRendered)
                DetachSpecific();
            mQuestionLabel = null;
            mQuestionRTF = null;
            mErrorLabel = null;
            mInstructionLabel = null;
            mRendered = false;
			
            this.Answered = null;

            mQControl = null;
            mCheckEndOfList = null;
        }

        /// <summary>
        /// Host container; APanelHeightPixel asks it for the maximum height when the answer panel
        /// should fill the page.
        /// </summary>
        IQuestionContainer mQControl = null;

        /// <summary>
        /// The order of steps matters: the text panel is sized first, the error label is placed
        /// under it, the answer panel under the error label, and the end-of-list checkbox under the
        /// answer panel. Each step reads the bottom edge set by the step before.
        /// </summary>
        public void Attach(RichTextBox inRTFLabel,
            Label inQText, Label inError, Label inInstruction,
            Panel inAnswersPanel, Panel inQuesTextPanel, CheckBox inCheckNoAnswer, CheckBox inCheckEndOfList,
            IQuestionContainer inQControl)
        {
            mQControl = inQControl;
            mRendered = false;

            this.mQuestionLabel = inQText;
            this.mQuestionRTF = inRTFLabel;
            this.mErrorLabel = inError;
            this.mInstructionLabel = inInstruction;
            this.mCheckNoAnswer = inCheckNoAnswer;
            this.mCheckEndOfList = inCheckEndOfList;
            this.mQuesTextPanel = inQuesTextPanel;
            
            // Every argument except inRTFLabel is dereferenced directly in Attach. The RTF box is
            // used only when UseRTF is set.
            this.mCheckEndOfList.Font = this.AnswerFont;
            this.mCheckEndOfList.Text = ResMgr.GetString("QuestionFormEndOfListText");
            this.mAnswerPanel = inAnswersPanel;

            inAnswersPanel.RightToLeft = base.RTL ? RightToLeft.Yes : RightToLeft.No;
            inQuesTextPanel.RightToLeft = base.RTL ? RightToLeft.Yes : RightToLeft.No;
            mCheckEndOfList.RightToLeft = base.RTL ? RightToLeft.Yes : RightToLeft.No;
     
            // For right-to-left surveys, the RTF box is forced to left-to-right; the No Answer
            // checkbox is always left-to-right.
            if (mQuestionRTF != null)
            {
                if (base.RTL)
                    mQuestionRTF.RightToLeft = RightToLeft.No;
            }
            mCheckNoAnswer.RightToLeft = RightToLeft.No;

            HandleQuestionText();

            // Any exception while setting the scrollbars, such as a missing RTF box in RTF mode,
            // is swallowed so that attaching continues.
            try
            {
                if (this.UseRTF && mLogicQuestion.DoNotShowScrollInRTF)
                {
                    mQuestionRTF.ScrollBars = RichTextBoxScrollBars.None;
                }
                else if (this.UseRTF)
                {
                    mQuestionRTF.ScrollBars = RichTextBoxScrollBars.Both;
                }
            }
            catch
            {
            }

            this.mErrorLabel.Top = mQuesTextPanel.Bottom + (this.mShowQTextPanel ? 3:0);
            this.mErrorLabel.Visible = false;

            // Showing this message makes the error label visible, so the answer panel placed just
            // below starts under it.
            if (mLogicQuestion.mExcluded)
                this.ErrorMsg = "Excluded Question!";


            this.mAnswerPanel.Top = GetAnswerPanelTop();
            this.mCheckNoAnswer.Visible = false;
            // The hidden No Answer checkbox still counts here: the panel is at least tall enough
            // to reach its bottom, and at least APanelHeightPixel.
            this.mAnswerPanel.Height = Math.Max(mCheckNoAnswer.Bottom - mAnswerPanel.Top, APanelHeightPixel);

            this.Render();
            mRendered = true;

			// Tabbing visits the question text before the answers.
			this.mQuesTextPanel.TabIndex = 0;
			this.mAnswerPanel.TabIndex = 1;

            if (this.ShowEndOfList)
            {
                mCheckEndOfList.Visible = true;
                this.mCheckEndOfList.Top = GetEndOfListTop();
            }
            else
                this.mCheckEndOfList.Visible = false;
        }

        /// <summary>
        /// Question text shows unless DoNotRenderText is set or the final text is empty.
        /// Instructions show when EffectiveShowInstructions is on and the trimmed text is
        /// non-empty. The text panel is then sized either as a fixed page area or from the heights
        /// of its contents.
        /// </summary>
        public void HandleQuestionText()
        {
            string lDisplayText = string.Empty;
            lDisplayText = FinalDisplayText;
            bool lShowQuestionText = !mLogicQuestion.DoNotRenderText && !string.IsNullOrEmpty(lDisplayText);
            bool lShowInstructionText = base.LogicQuestion.EffectiveShowInstructions && !string.IsNullOrEmpty(base.LogicQuestion.Instructions.Trim());

            mShowQTextPanel = lShowQuestionText ? true : lShowInstructionText;
            if (this.UseRTF)
            {
                Pocket.UIHelper.SetTextPropsPC(null, base.LogicQuestion, mQuestionRTF);
                if (lShowQuestionText)
                {
                    mQuestionRTF.Rtf = lDisplayText;
                    mQuestionRTF.Visible = true;
                    mQuestionLabel.Visible = false;
                    mQuestionRTF.ZoomFactor = 1;
                    mQuestionRTF.ZoomFactor = FontLib.PCQuestionFonts.RTFFactor;
                }
                else
                {
                    mQuestionRTF.Rtf = String.Empty;
                    mQuestionRTF.Visible = false;
                }
            }
            else
            {
                Pocket.UIHelper.SetTextPropsPC(null, base.LogicQuestion, mQuestionLabel);
                if(lShowQuestionText)
                {
                    this.mQuestionLabel.Text = lDisplayText;
                    this.mQuestionLabel.Visible = true;
                }
                else
                {
                    this.mQuestionLabel.Text = String.Empty;
                    mQuestionLabel.Visible = false;
                }
            }

            // A provisional height; the block at the end of this method refines it whenever the
            // panel is shown.
            mQuesTextPanel.Height = this.mShowQTextPanel ? QPanelHeightPixel : 0;
            mQuesTextPanel.Visible = this.mShowQTextPanel;

            Pocket.UIHelper.SetInstructionTextProps(base.LogicQuestion, mInstructionLabel, false);
            if (lShowInstructionText)
            {
                this.mInstructionLabel.Text = base.LogicQuestion.TranslatedInstructionText;
                this.mInstructionLabel.Visible = true;
            }
            else
            {
                this.mInstructionLabel.Text = String.Empty;
                this.mInstructionLabel.Visible = false;
            }

            // The instructions sit 10 scaled pixels below the question label, or at the very top
            // when no question text shows. In fixed-panel RTF mode this is overridden below the
            // RTF box.
            mInstructionLabel.Top = lShowQuestionText ? mQuestionLabel.Bottom + ControlLib.Pocket.Scaler.GetFactorX(10) : 0;

            // A label with no text contributes no height, even if its control still has a size.
            int lQInstructionHeight = string.IsNullOrEmpty(mInstructionLabel.Text) ? 0 : mInstructionLabel.Height;
            int lQTextHeight = string.IsNullOrEmpty(mQuestionLabel.Text) ? 0 : mQuestionLabel.Height;

            if (this.mShowQTextPanel)
            {
                int lQHeightSep = 13;

                // A fixed panel is QPanelHeightPixel plus 10 scaled pixels. In RTF mode the RTF
                // box takes what remains after the instructions and a 10-pixel gap, with a minimum
                // of 28. For example, panel 110 and instructions 30 give an RTF height of 70. The
                // panel scrolls only when instructions are present.
                if (base.FixedQPanel)
                {
                    int lQHeightEffective = QPanelHeightPixel;
                    mQuesTextPanel.Height = lQHeightEffective + ControlLib.Pocket.Scaler.GetFactorX(10);

                    if (this.UseRTF)
                    {
                        this.mQuesTextPanel.AutoScroll = lQInstructionHeight > 0;
                        int Diff = lQInstructionHeight > 0 ? lQInstructionHeight + 10 : 0;

                        int lRTFlQHeightEffective = Math.Max(mQuesTextPanel.Height - Diff, 28);
                        mQuestionRTF.Bounds = new Rectangle(5, 0, mQuesTextPanel.Width - (lQHeightSep + 5), lRTFlQHeightEffective);

                        mInstructionLabel.Top = mQuestionRTF.Bottom + 10;
                    }
                }
                else
                {
                    // The height fits the content: for example, text 40 and instructions 20 give
                    // 40+20+10+10 = 80. When question-text scrolling is on, the height is capped
                    // at QPanelHeightPixel; with a cap of 60 the panel becomes 60 and scrolls.
                    int lQHeightEffective = lQTextHeight + lQInstructionHeight + 10 + (lQInstructionHeight > 0 ? 10 : 0);
                    if (base.EffectiveShowQuestionTextScroll)
                    {
                        mQuesTextPanel.Height = Math.Min(QPanelHeightPixel, lQHeightEffective);
                        mQuesTextPanel.AutoScroll = QPanelHeightPixel < lQHeightEffective;
                    }
                    else
                    {
                        mQuesTextPanel.Height = lQHeightEffective;
                    }
                }
            }
        }

        /// <summary>
        /// BaseQPanelHeight scaled by PanelFactor; the cast to int truncates any fraction.
        /// </summary>
        private int QPanelHeightPixel
        {
            get
            {
                return (int)(this.BaseQPanelHeight * FontLib.PCGeneralFonts.PanelFactor);
            }
        }

        /// <summary>
        /// A hidden error label takes no space: the answer panel takes its top. A visible label
        /// pushes the panel 3 pixels below it.
        /// </summary>
        private int GetAnswerPanelTop()
        {
            if (mErrorLabel.Visible)
                return mErrorLabel.Bottom + 3;
            else
                return mErrorLabel.Top;
        }

        public override int QuestionAnswerRequestedSize
        {
            get
            {
                // One pixel less than the answer panel height that the page allows.
                return (this.APanelHeightPixel - 1);
            }
        }

        private int MinPanelHeight
        {
            get
            {
                return FontLib.PCGeneralFonts.ScaleByPanel(60);
            }
        }

        /// <summary>
        /// When IsAPanelMaxPage is set, the panel fills the container below its top edge, but never
        /// goes below MinPanelHeight. For example, a container max of 400 with the top at 120 gives
        /// 280. Otherwise BaseAPanelHeight is scaled. The first case needs an attached container.
        /// </summary>
        private int APanelHeightPixel
        {
            get
            {
                int lRet = 0;
                if (this.IsAPanelMaxPage)
                {
                    lRet = Math.Max(MinPanelHeight, mQControl.GetMaxHeight() - GetAnswerPanelTop());
                }
                else
                {
                    lRet = FontLib.PCGeneralFonts.ScaleByPanel(this.BaseAPanelHeight);
                }
                return lRet;
            }
        }

        #endregion
        #region Init and adjust panels

        private void mTimer_Tick(object sender, System.EventArgs e)
        {
            this.RenderPPC();
        }

        /// <summary>
        /// The timer is disabled first so it fires only once. mRendered must be true before Enter,
        /// or Enter does nothing.
        /// </summary>
        protected void RenderPPC()
        {
            mTimer.Enabled = false;
            this.Render();
            this.AdjustHeights();
            mRendered = true;
            this.Enter();
        }

        /// <summary>
        /// The bottom edge is captured before anything moves. Only the error label, answer panel
        /// and end-of-list tops change here, so HeightChanged fires exactly when the answer panel's
        /// top shifted.
        /// </summary>
        public void AdjustHeights()
        {
            int lMaxBottom = mAnswerPanel.Bottom;

            this.mErrorLabel.Top = mQuesTextPanel.Bottom + (this.mShowQTextPanel ? 3 : 0);
            this.mAnswerPanel.Top = GetAnswerPanelTop();
            if (this.ShowEndOfList)
                this.mCheckEndOfList.Top = GetEndOfListTop();

            if (lMaxBottom != mAnswerPanel.Bottom)
                OnHeightChanged(EventArgs.Empty);
        }

        /// <summary>
        /// The bottom of the lowest child plus an 8-pixel spacer; an empty panel yields 8.
        /// </summary>
        protected int CalcAnswerPanelHeight()
        {
			int lMaxBottom = 0;
            foreach (Control lChildControl in mAnswerPanel.Controls)
                lMaxBottom = Math.Max(lMaxBottom, lChildControl.Bottom);
            lMaxBottom += 8;//8 is a fixed controller spacer for the answer control

            return lMaxBottom;
        }

        /// <summary>
        /// With answer scrolling on, the height is capped at APanelHeightPixel and applied only
        /// when it does not grow the panel. For example, content 300, cap 200 and current height
        /// 250 give 200. Without scrolling, the panel takes the full content height. In both cases
        /// the parent is resized to end at the panel, or at the end-of-list checkbox when that is
        /// shown.
        /// </summary>
        protected void AdjustHeight(int inMaxBottom)
        {
            if (this.EffectiveShowQuestionAnswerScroll)
            {
                int lOldHeight = mAnswerPanel.Height;
                int lHeightEffective = Math.Min(inMaxBottom, APanelHeightPixel);

                if (lOldHeight >= lHeightEffective)//we have to set the height twice, when the si we need to extend
                {
                    mAnswerPanel.Height = lHeightEffective;
                    mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;
                    mAnswerPanel.Height = lHeightEffective;
                }
                mAnswerPanel.AutoScroll = true;
            }
            else
            {
                mAnswerPanel.Height = inMaxBottom;
                mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;
            }

            if (this.ShowEndOfList)
            {
                this.mCheckEndOfList.Top = GetEndOfListTop();
                mAnswerPanel.Parent.Height = mCheckEndOfList.Bottom;
            }
        }

        private int GetEndOfListTop()
        {
            return mAnswerPanel.Bottom + 3;
        }

        /// <summary>
        /// Returns -1 if reading the bottom edge throws, for example when no controls are attached.
        /// </summary>
        public int GetBottom()
        {
            int lRet = -1;
            try
            {
                if (this.ShowEndOfList)
                    lRet = mCheckEndOfList.Bottom;
                else
                    lRet = mAnswerPanel.Bottom;
            }
            catch
            {
            }
            return lRet;
        }

        /// <summary>
        /// Null before any answer panel has been attached; otherwise it searches that panel's
        /// controls for the focused one.
        /// </summary>
        public virtual Control FocusedControl
        {
            get
            {
                if (this.mAnswerPanel == null)
                    return null;
                return ControlLib.Pocket.ControlUtil.FindFocusedControl(this.mAnswerPanel);
            }
        }

        /// <summary>
        /// Carries no data in this class; DoRelayout passes it unchanged to ReArrangeAnswerPanel.
        /// </summary>
        public class RearrangeArgs
        {
            public RearrangeArgs()
            {
            }
        }

        #endregion
        #region Events processing

        protected void OnSmallEditClick(string inComment, bool inRTL)
		{
		}

        /// <summary>
        /// Reads as ticked (true) if the checkbox cannot be read, for example after Dettach has
        /// cleared it.
        /// </summary>
        protected override bool EndOfListTicked
        {
            get
            {
                bool lRet = true;
                try
                {
                    lRet = this.mCheckEndOfList.Checked;
                }
                catch
                {
                }
                return lRet;
            }
        }

        public virtual void SetAnswerComment(string inComment)
        {
            //the default behavior is to silently ignore the comments
        }
 
        #endregion

        public void SetKeyBoard(bool inShowKeyboard)
        {
        }

        /// <summary>
        /// Signature for the ShowKeyboard event: whether the soft keyboard should be shown.
        /// </summary>
        public delegate void ShowKeyboardDelegate(bool ShowKeyboard);

        #region Question string resource names

        /*** WARNING !!!! ***/
      
        /************ ADD NEW ENUMS ONLY AT THE END OF THIS LIST - NO MATTER HOW ***************/
        /******************* OTHERWISE TRANSLATIONS BEEING CORRUPTED *************************/

        public enum eQuestionStrings
        {
            /// <summary>
            /// Each member takes its implicit value from its position, starting at 0. Inserting a
            /// member anywhere but the end shifts the value of every member after it.
            /// </summary>
            QuestionsAddComment, QuestionsAutoCompleteLong,
            QuestionsErrMsgSelectAnswer, QuestionsErrMsgCountTopics, QuestionsErrMsgRateTopics,
            QuestionsErrMsgNotAnswered,
            QuestionsErrMsgSelectBetween, QuestionsErrMsgAnswerTopics,
            QuestionsErrMsgTimeTopics, QuestionsErrMsgValueBetween,
            QuestionsErrMsgGlobalMax, QuestionsErrMsgNotGlobalMax,

            QuestionCounterResetText, QuestionCounterResetCaption,
            QuestionDateTimeNow, QuestionDateTimeToday,

            QuestionFreeTextClear, QuestionFreeTextLettersLeft, QuestionFreeTextToLong,

            QuestionNumericStore, QuestionNumericSwitch, QuestionNumericReset, QuestionNumericClear,
            QuestionNumericResetText, QuestionNumericResetCaption,

            QuestionScaleCurrRate,

            QuestionStopperStart, QuestionStopperStop,
            QuestionStopperResetText, QuestionStopperResetCaption,

            QuestionYesNoYes, QuestionYesNoNo, QuestionCounterResetButtonText, QuestionStopperLap, QuestionMultiNumericGlobalMax
        };

        #endregion
    }
}
